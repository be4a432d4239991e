/*
 * Tests Main against the local FirebaseServer, which serves database records and update files from
 * the data folder. Main keeps its state in static fields, so each test sets the fields it relies
 * on before calling VeriAl or guncelle.
 */
using FireSharp.Config;
using LIBRARY1;
using Xunit;

public class MainTests
{
    /// <summary>
    /// Climbs four levels from the build output folder back to the repository root to reach the
    /// server's data files.
    /// </summary>
    static readonly string data = AppContext.BaseDirectory + "../../../../stubs/FirebaseServer/data/";

    static MainTests() => FirebaseServer.Start(data, "http://127.0.0.1:5080/");

    static Main ReadRecord(string basePath = "http://127.0.0.1:5080/")
    {
        Main.con.config = new FirebaseConfig { BasePath = basePath };
        var main = new Main();
        main.VeriAl();
        return main;
    }

    [Fact]
    public void VeriAlCopiesTheUpdateRecord()
    {
        ReadRecord();
        Assert.Equal(2, Main.update_version);
        Assert.Equal("Faster start", Main.gncl_not);
        Assert.Equal("extra2.txt", Main.extrafıle2_name);
    }

    [Fact]
    public void VeriAlKeepsTheFieldsWhenTheDatabaseCannotBeRead()
    {
        Main.update_version = 7;
        Main.gncl_not = "kept";
        // Nothing is expected to listen on port 9, so the read fails and the values set just above
        // must survive.
        ReadRecord("http://127.0.0.1:9/");
        Assert.Equal(7, Main.update_version);
        Assert.Equal("kept", Main.gncl_not);
    }

    [Fact]
    public void GuncelleDownloadsEachFileInTurn()
    {
        var main = ReadRecord();
        Main.update_gec = 1;
        Main.file_counter = 0;
        foreach (var (i, name) in new[] { (0, "update.exe"), (1, "library.dll"), (2, "extra1.txt"), (3, "extra2.txt") })
        {
            Main.status = 0;
            Main.update_location = Path.GetTempFileName();
            main.guncelle();
            // Waits at most ten seconds for the counter to move past i, so a stalled download
            // fails the assertion instead of hanging the test.
            for (var end = DateTime.Now.AddSeconds(10); Main.file_counter == i && DateTime.Now < end;)
                Thread.Sleep(20);
            Assert.Equal(i + 1, Main.file_counter);
            Assert.Equal(100, Main.status);
            Assert.Equal(File.ReadAllText(data + name), File.ReadAllText(Main.update_location));
        }
    }

    [Fact]
    public void GuncelleDownloadsNothingUnlessAcceptedAndStarted()
    {
        var main = ReadRecord();
        Main.file_counter = 0;
        Main.update_location = Path.GetTempFileName();
        // Breaks the link, so even a download that slipped through would find no file to copy.
        Main.update_link += "x";
        foreach (var (gec, start) in new[] { (0, 1), (1, 0), (1, 1) })
        {
            Main.update_gec = gec;
            Main.update_start = start;
            main.guncelle();
        }
        // Gives any background download time to start before the counter and the file are checked.
        Thread.Sleep(300);
        Assert.Equal(0, Main.file_counter);
        Assert.Equal("", File.ReadAllText(Main.update_location));
    }
}
