/*
 * Reads update metadata from Firebase into static fields, then downloads the listed files one at a
 * time to a single path. VeriAl must run first so the links are filled. Each guncelle call starts
 * one asynchronous download, and a successful completion advances file_counter. Callers poll
 * status and call guncelle again for each next file, with update_gec set to 1 and update_location
 * set beforehand.
 */
using System;
using System.ComponentModel;
using System.Net;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;

namespace LIBRARY1
{
    public class Main
    {
        public static int update_version;
        public static int update_start;
        public static int update_gec;
        public static string update_link;
        public static string dll1_link;
        public static int file_counter;
        public static string update_batch;
        public static string gncl_not;
        public static string update_location;
        public static int status = 0;

        public static string extrafıle1_link;
        public static string extrafıle1_name;
        public static string extrafıle2_link;
        public static string extrafıle2_name;

        public static FireBaseConnnection con = new FireBaseConnnection();


        /// <summary>
        /// Any failure in the request or deserialization is swallowed, and the static fields keep
        /// their earlier values, so a failed read looks the same as no read.
        /// </summary>
        public void VeriAl()
        {
            try
            {
                con.client = new FireSharp.FirebaseClient(con.config);
                con.response = con.client.Get("Update/");
                Veri gelen_veri = con.response.ResultAs<Veri>();

                update_link = gelen_veri.update_link;
                dll1_link = gelen_veri.dll1_link;
                update_start = gelen_veri.update_start;
                update_version = gelen_veri.update_version;
                gncl_not = gelen_veri.guncel_not;
                update_batch = gelen_veri.update_batch;
                extrafıle1_link = gelen_veri.extrafile1_link;
                extrafıle1_name = gelen_veri.extrafile1_name;
                extrafıle2_link = gelen_veri.extrafile2_link;
                extrafıle2_name = gelen_veri.extrafile2_name;
            }
            catch (Exception) { }

        }

        public void guncelle()
        {
            if (update_gec == 1)
            {
                if (update_start == 1)
                {
                    WebClient wClient = new WebClient();
                    wClient.DownloadFileCompleted += new AsyncCompletedEventHandler(WClient_DownloadFileCompleted);
                    wClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(WClient_DownloadProgressChanged);
                    // file_counter picks the source: 0 is update_link, 1 is dll1_link, and 2 and 3
                    // are the extra files. At 4 or more nothing starts. Every file is written to
                    // update_location, so each one must be moved before the next download replaces
                    // it.
                    if (file_counter == 0)
                    {
                        wClient.DownloadFileAsync(new Uri(update_link), update_location);
                    }
                    else if(file_counter == 1)
                    {
                        wClient.DownloadFileAsync(new Uri(dll1_link), update_location);
                    }
                    else if(file_counter == 2)
                    {
                        wClient.DownloadFileAsync(new Uri(extrafıle1_link), update_location);
                    }
                    else if (file_counter == 3)
                    {
                        wClient.DownloadFileAsync(new Uri(extrafıle2_link), update_location);
                    }
                }
            }
        }
        void WClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            status = e.ProgressPercentage;
        }

        /// <summary>
        /// On an error or cancellation file_counter is left unchanged, so the next guncelle call
        /// retries the same file, and status keeps its last percentage.
        /// </summary>
        private void WClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled) return;
            status = 100;
            file_counter++;
        }
    }
}
