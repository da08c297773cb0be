// Stand-in for the Firebase.Database client (not served): FirebaseClient, the abstract
// FirebaseQuery, child/order/filter queries and OnceAsync, reading the JSON tree that the FireSharp
// stand-in keeps (JsonTreeStore.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database.Query;
using FireSharp.StandIn;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        internal readonly string BaseUrl;

        public FirebaseClient(string baseUrl) { BaseUrl = baseUrl; }

        public ChildQuery Child(string resourceName) => new ChildQuery(null, () => resourceName, this);
    }

    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj) { Key = key; Object = obj; }
        public string Key { get; }
        public T Object { get; }
    }
}

namespace Firebase.Database.Query
{
    public abstract class FirebaseQuery
    {
        protected internal readonly FirebaseQuery Parent;
        protected internal readonly FirebaseClient Client;

        protected FirebaseQuery(FirebaseQuery parent, FirebaseClient client) { Parent = parent; Client = client; }

        protected abstract string BuildUrlSegment(FirebaseQuery child);

        internal string BuildPath(FirebaseQuery child) => (Parent?.BuildPath(this) ?? "") + BuildUrlSegment(child);

        internal virtual IEnumerable<KeyValuePair<string, JToken>> Apply(IEnumerable<KeyValuePair<string, JToken>> items) => Parent?.Apply(items) ?? items;

        /// <summary>
        /// The real client sends a GET to the service, passing orderBy, startAt and limitToFirst as
        /// URL parameters. This stub instead reads the local JSON file and applies those filters in
        /// memory, in the order they were chained.
        /// </summary>
        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            string path = BuildPath(null).Replace(".json", "").Split('?')[0];
            string body = await Task.Run(() => new JsonTreeStore(Client.BaseUrl).Get(path));
            var items = JToken.Parse(body) is JObject o ? o.Properties().Select(p => new KeyValuePair<string, JToken>(p.Name, p.Value)) : Enumerable.Empty<KeyValuePair<string, JToken>>();
            return Apply(items).Select(p => new FirebaseObject<T>(p.Key, p.Value.ToObject<T>())).ToList();
        }
    }

    public class ChildQuery : FirebaseQuery
    {
        readonly Func<string> path;

        public ChildQuery(FirebaseQuery parent, Func<string> pathFactory, FirebaseClient client) : base(parent, client) { path = pathFactory; }

        protected override string BuildUrlSegment(FirebaseQuery child)
        {
            string p = path();
            if (p != "" && !p.EndsWith("/")) p += "/";
            return child is ChildQuery ? p : p + ".json";
        }
    }

    /// <summary>OrderByKey, StartAt and LimitToFirst: each filters the parent's items.</summary>
    public class FilterQuery : FirebaseQuery
    {
        readonly Func<IEnumerable<KeyValuePair<string, JToken>>, IEnumerable<KeyValuePair<string, JToken>>> filter;

        internal FilterQuery(FirebaseQuery parent, Func<IEnumerable<KeyValuePair<string, JToken>>, IEnumerable<KeyValuePair<string, JToken>>> filter) : base(parent, parent.Client)
        {
            this.filter = filter;
        }

        protected override string BuildUrlSegment(FirebaseQuery child) => "";

        internal override IEnumerable<KeyValuePair<string, JToken>> Apply(IEnumerable<KeyValuePair<string, JToken>> items) => filter(Parent.Apply(items));
    }

    public static class QueryExtensions
    {
        /// <summary>
        /// Keys are compared as ordinal strings here. The service puts keys that parse as 32-bit
        /// integers first, in numeric order.
        /// </summary>
        public static FilterQuery OrderByKey(this FirebaseQuery q) => new FilterQuery(q, items => items.OrderBy(p => p.Key, StringComparer.Ordinal));
        public static FilterQuery StartAt(this FirebaseQuery q, string key) => new FilterQuery(q, items => items.Where(p => string.CompareOrdinal(p.Key, key) >= 0));
        public static FilterQuery LimitToFirst(this FirebaseQuery q, int count) => new FilterQuery(q, items => items.Take(count));
    }
}
