// Stand-in for the Tencent CloudBase back end (com.unity.cloudbase.data): each environment's collections in one JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace com.unity.cloudbase.data
{
    // Kept in <CLOUDBASE_DATA>/<env>.json (default <persistentDataPath>/cloudbase), read at Init, written after each change.
    internal class DataStore
    {
        static readonly Dictionary<string, DataStore> s_Stores = new Dictionary<string, DataStore>();
        readonly string m_File;
        JObject m_Data = new JObject();

        DataStore(string file)
        {
            m_File = file;
        }

        internal bool Kept => m_File != null;

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("CLOUDBASE_DATA");
                return string.IsNullOrEmpty(folder) ? Path.Combine(UnityEngine.Application.persistentDataPath, "cloudbase") : folder;
            }
        }

        // Apps of one environment share its store; a bad environment id gets a store of its own that is not kept.
        internal static DataStore Open(string env)
        {
            if (env == null || !Regex.IsMatch(env, "^[A-Za-z0-9_-]+$"))
            {
                return new DataStore(null);
            }
            string file = Path.GetFullPath(Path.Combine(Folder, env + ".json"));
            DataStore store;
            lock (s_Stores)
            {
                if (!s_Stores.TryGetValue(file, out store))
                {
                    s_Stores[file] = store = new DataStore(file);
                }
            }
            lock (store)
            {
                store.m_Data = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            }
            return store;
        }

        // Runs an action on a collection (a missing one is empty), and saves afterwards when asked.
        internal T Run<T>(string collection, bool save, Func<JArray, T> action)
        {
            lock (this)
            {
                if (!(m_Data[collection] is JArray docs))
                {
                    docs = new JArray();
                    if (save)
                    {
                        m_Data[collection] = docs;
                    }
                }
                T result = action(docs);
                if (save && Kept)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(m_File));
                    File.WriteAllText(m_File, m_Data.ToString());
                }
                return result;
            }
        }
    }
}
