/*
 * Holds the FireSharp config, client and last response, shared by Main through one static instance
 * to read update data from Firebase.
 */
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using FireSharp;

namespace LIBRARY1
{
    public class FireBaseConnnection
    {
        public static string abc;

        public IFirebaseConfig config = new FireSharp.Config.FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://YOUR_DATABASE.firebaseio.com/"
        };
        public IFirebaseClient client;
        public FirebaseResponse response;


    }
}
