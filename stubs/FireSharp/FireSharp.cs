// Stand-in for the FireSharp client: the members LIBRARY1 calls, over the Firebase Realtime Database REST interface.
using System.Net;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;

namespace FireSharp.Interfaces
{
    /// <summary>
    /// Imitates FireSharp's client. Get fetches BasePath, path, .json and the auth query by
    /// WebClient, and ResultAs parses the text with Json.NET.
    /// </summary>
    public interface IFirebaseConfig { string AuthSecret { get; set; } string BasePath { get; set; } }
    public interface IFirebaseClient { FirebaseResponse Get(string path); }
}
namespace FireSharp.Config
{
    public class FirebaseConfig : IFirebaseConfig { public string AuthSecret { get; set; } public string BasePath { get; set; } }
}
namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        readonly string body;
        public FirebaseResponse(string body) { this.body = body; }
        public T ResultAs<T>() => JsonConvert.DeserializeObject<T>(body);
    }
}
namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        readonly IFirebaseConfig config;
        public FirebaseClient(IFirebaseConfig config) { this.config = config; }
        public FirebaseResponse Get(string path)
        {
            using (var web = new WebClient())
                return new FirebaseResponse(web.DownloadString(config.BasePath + path + ".json?auth=" + config.AuthSecret));
        }
    }
}
