// Stand-in for the FireSharp client (not served): FirebaseConfig, IFirebaseClient, FirebaseClient
// and FirebaseResponse with only the members POSRest calls, on the JSON tree of JsonTreeStore.cs.
using System.Collections.Generic;
using System.Threading.Tasks;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using FireSharp.StandIn;

namespace FireSharp.Config
{
    public class FirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        public FirebaseResponse(string body) { Body = body; }
        public string Body { get; }
    }
}

namespace FireSharp.Interfaces
{
    public interface IFirebaseClient
    {
        FirebaseResponse Get(string path);
        Task<FirebaseResponse> GetTaskAsync(string path);
        Task<FirebaseResponse> SetTaskAsync<T>(string path, T data);
        Task<FirebaseResponse> UpdateTaskAsync<T>(string path, T data);
        FirebaseResponse Update<T>(string path, T data);
        FirebaseResponse Delete(string path);
        Task<FirebaseResponse> DeleteTaskAsync(string path);
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        readonly JsonTreeStore store;

        /// <summary>
        /// Unlike FireSharp, which sends REST requests to BasePath with AuthSecret as its auth,
        /// this stub reads and writes a local JSON file named after the BasePath host and ignores
        /// AuthSecret.
        /// </summary>
        public FirebaseClient(FirebaseConfig config) { store = new JsonTreeStore(config.BasePath); }

        public FirebaseResponse Get(string path) => new FirebaseResponse(store.Get(path));
        public Task<FirebaseResponse> GetTaskAsync(string path) => Task.Run(() => Get(path));
        public Task<FirebaseResponse> SetTaskAsync<T>(string path, T data) => Task.Run(() => new FirebaseResponse(store.Set(path, data)));
        public Task<FirebaseResponse> UpdateTaskAsync<T>(string path, T data) => Task.Run(() => Update(path, data));
        public FirebaseResponse Update<T>(string path, T data) => new FirebaseResponse(store.Update(path, data));
        public FirebaseResponse Delete(string path) => new FirebaseResponse(store.Delete(path));
        public Task<FirebaseResponse> DeleteTaskAsync(string path) => Task.Run(() => Delete(path));
    }
}
