// Stand-in for the Firebase Realtime Database service (can't be had here): one JSON tree per
// BasePath host, kept in the folder named by FIREBASE_STANDIN_DIR (default: firebase-data under
// the working folder), with the REST rules GET, PUT, PATCH and DELETE.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FireSharp.StandIn
{
    internal class JsonTreeStore
    {
        static readonly object gate = new object();
        readonly string file;

        public JsonTreeStore(string basePath)
        {
            string dir = Environment.GetEnvironmentVariable("FIREBASE_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.CurrentDirectory, "firebase-data");
            Directory.CreateDirectory(dir);
            file = Path.Combine(dir, new Uri(basePath).Host + ".json");
        }

        static string[] Split(string path) => (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

        JObject Load() => File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();

        void Save(JObject root) => File.WriteAllText(file, root.ToString(Formatting.None));

        static JToken Find(JToken node, string[] keys)
        {
            foreach (string key in keys)
            {
                node = (node as JObject)?[key];
                if (node == null) return null;
            }
            return node;
        }

        static void Put(JObject root, string[] keys, JToken value)
        {
            // In this stub, writing or deleting at the root path throws. The Realtime Database
            // service accepts a PUT or DELETE at the root.
            if (keys.Length == 0) throw new InvalidOperationException("the root can't be replaced");
            JObject node = root;
            foreach (string key in keys.Take(keys.Length - 1))
            {
                if (!(node[key] is JObject child)) node[key] = child = new JObject();
                node = child;
            }
            string last = keys[keys.Length - 1];
            if (value == null || value.Type == JTokenType.Null) node.Remove(last);
            else node[last] = value;
            Prune(root, keys);
        }

        static void Prune(JObject root, string[] keys)
        {
            // Only the parents of the written key are checked, so an empty object written at the
            // key itself stays as {} in this stub. The service stores no empty objects.
            for (int n = keys.Length - 1; n > 0; n--)
            {
                if (Find(root, keys.Take(n).ToArray()) is JObject o && !o.HasValues)
                    ((JObject)Find(root, keys.Take(n - 1).ToArray())).Remove(keys[n - 1]);
            }
        }

        static void CheckKeys(JToken value)
        {
            foreach (JProperty p in (value as JContainer)?.Descendants().OfType<JProperty>() ?? Enumerable.Empty<JProperty>())
                if (p.Name.IndexOfAny("/.#$[]".ToCharArray()) >= 0)
                    throw new ArgumentException("Invalid key: " + p.Name + " (keys can't hold / . # $ [ ])");
        }

        public string Get(string path)
        {
            lock (gate) return AsArrays(Find(Load(), Split(path)))?.ToString(Formatting.None) ?? "null";
        }

        /// <summary>
        /// As the service does, keys come back in key order (integer keys first, by value), and an
        /// object whose keys are all small integers (0, 1, ...) with over half of the slots filled
        /// is returned as an array, null where a key is missing.
        /// </summary>
        static JToken AsArrays(JToken node)
        {
            if (!(node is JObject o)) return node;
            var props = o.Properties().OrderBy(p => long.TryParse(p.Name, out long n) ? n : long.MaxValue).ThenBy(p => p.Name, StringComparer.Ordinal)
                .Select(p => new JProperty(p.Name, AsArrays(p.Value))).ToList();
            if (props.Count > 0 && props.All(p => int.TryParse(p.Name, out int n) && n >= 0 && p.Name == n.ToString()))
            {
                int max = props.Max(p => int.Parse(p.Name));
                if (max < 2 * props.Count)
                {
                    var array = new JArray(Enumerable.Range(0, max + 1).Select(i => (object)JValue.CreateNull()));
                    props.ForEach(p => array[int.Parse(p.Name)] = p.Value);
                    return array;
                }
            }
            return new JObject(props);
        }

        public string Set(string path, object data)
        {
            JToken value = data == null ? JValue.CreateNull() : JToken.FromObject(data);
            CheckKeys(value);
            lock (gate) { JObject root = Load(); Put(root, Split(path), value); Save(root); }
            return value.ToString(Formatting.None);
        }

        public string Update(string path, object data)
        {
            JObject value = JObject.FromObject(data);
            lock (gate)
            {
                JObject root = Load();
                foreach (JProperty p in value.Properties())
                {
                    CheckKeys(p.Value);
                    Put(root, Split(path).Concat(Split(p.Name)).ToArray(), p.Value);
                }
                Save(root);
            }
            return value.ToString(Formatting.None);
        }

        public string Delete(string path)
        {
            lock (gate) { JObject root = Load(); Put(root, Split(path), null); Save(root); }
            return "null";
        }
    }
}
