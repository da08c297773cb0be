/*
 * Holds a FireSharp client configuration and a static client field shared by all instances, plus a
 * Firebase.Database query type that builds REST URL segments from a path supplied at call time.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using FireSharp.Config;
using FireSharp.Interfaces;
using System.Management;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Drawing.Printing;
using System.Text.Json;
using com.clover.remotepay.sdk;
using Firebase.Database;
using Firebase.Database.Query;

namespace POSRest
{
    class firebase_query
    {
        FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-database.example/"
        };

        static IFirebaseClient firebaseClient;
        private EventHandler<ChildChangedEventArgs> ChildChanged;

        public firebase_query()
        {
        }

        public class ChildQuery : FirebaseQuery
        {
            private readonly Func<string> pathFactory;

            public ChildQuery(FirebaseQuery parent, Func<string> pathFactory, FirebaseClient client) : base(parent, client)
            {
                this.pathFactory = pathFactory;
            }

            public ChildQuery(FirebaseClient client, Func<string> pathFactory) : this(null, pathFactory, client) { }

            /// <summary>
            /// pathFactory is called on each build, and any non-empty path gets a trailing slash.
            /// .json is appended only when the next segment is not another ChildQuery: "orders"
            /// gives "orders/" inside a chain and "orders/.json" at its end; an empty path gives
            /// ".json".
            /// </summary>
            protected override string BuildUrlSegment(FirebaseQuery child)
            {
                string childPath = this.pathFactory();

                if (!string.Equals(childPath, string.Empty) && !childPath.EndsWith("/"))
                    childPath += "/";

                return child is ChildQuery ? childPath : childPath + ".json";
            }

            /// <summary>
            /// Reads the first two entries ordered by key, starting at pterodactyl, from a sample
            /// collection and prints each key with its height.
            /// </summary>
            private async Task Run()
            {
                var dinosaurs = await new FirebaseClient("https://dinosaur-facts.firebaseio.com/").Child("dinosaurs").OrderByKey().StartAt("pterodactyl").LimitToFirst(2).OnceAsync<Dinosaur>();
                foreach (var dinosaur in dinosaurs)
                {
                    Console.WriteLine(string.Format("{0} is {1}m high.", dinosaur.Key, dinosaur.Object.Height));
                }
            }

            public class Dinosaur
            {
                public double Height { get; set; }
            }
        }
    }

    class ChildChangedEventArgs
    {
        public ChildChangedEventArgs()
        {
        }
    }
}
