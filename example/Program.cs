/*
 * Reads the update record from the Firebase database at args[0] and prints its version and note.
 * When update_start is 1, it downloads four files into folder args[1], one at a time, polling
 * file_counter between them.
 */
using FireSharp.Config;
using LIBRARY1;

Main.con.config = new FirebaseConfig { BasePath = args[0] };
var updater = new Main();
updater.VeriAl();
Console.WriteLine($"version {Main.update_version}: {Main.gncl_not}");
if (Main.update_start == 1)
{
    Main.update_gec = 1;
    Directory.CreateDirectory(args[1]);
    string[] names = { Path.GetFileName(Main.update_link), Path.GetFileName(Main.dll1_link), Main.extrafıle1_name, Main.extrafıle2_name };
    for (int i = 0; i < 4; i++)
    {
        Main.update_location = Path.Combine(args[1], names[i]);
        updater.guncelle();
        while (Main.file_counter == i)
            Thread.Sleep(50);
        Console.WriteLine($"{names[i]}: {Main.status}");
    }
}
