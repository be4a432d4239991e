/*
 * Shape of the Firebase Update node that ResultAs fills. Main copies each property into a matching
 * static field, and guncel_not goes into gncl_not.
 */
namespace LIBRARY1
{
    public class Veri
    {
        public int update_version { get; set; }
        public string update_link { get; set; }
        public int update_start { get; set; }

        public string dll1_link { get; set; }

        public string guncel_not { get; set; }

        public string update_batch { get; set; }

        public string extrafile1_link { get; set; }
        public string extrafile1_name { get; set; }

        public string extrafile2_link { get; set; }
        public string extrafile2_name { get; set; }
    }
}
