// Stand-in for a Firebase Realtime Database (GET /<path>/.json answers that node of db.json)
// and for the web host of the update files (any other GET answers that file of the folder).
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class FirebaseServer
{
    public static void Main(string[] args)
    {
        Start(args[0], args[1]);
        Thread.Sleep(-1);
    }

    public static void Start(string folder, string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() => { while (true) Answer(listener.GetContext(), folder); }) { IsBackground = true }.Start();
    }

    static void Answer(HttpListenerContext context, string folder)
    {
        var path = context.Request.Url.LocalPath;
        byte[] body = null;
        if (path.EndsWith("/.json"))
        {
            var node = JToken.Parse(File.ReadAllText(folder + "/db.json"));
            foreach (var key in path.Split('/')[1..^1])
                node = (node as JObject)?[key];
            body = Encoding.UTF8.GetBytes(node?.ToString(Formatting.None) ?? "null");
        }
        else if (File.Exists(folder + path))
            body = File.ReadAllBytes(folder + path);
        if (body == null)
            context.Response.StatusCode = 404;
        context.Response.Close(body ?? [], true);
    }
}
