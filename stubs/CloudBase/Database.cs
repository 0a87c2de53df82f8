// Stand-in for the Tencent CloudBase SDK (com.unity.cloudbase): the document database, kept by DataStore.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.unity.cloudbase.data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.unity.cloudbase
{
    /// <summary>
    /// This stub's Command has no query operators, unlike the CloudBase SDK's command object, so a
    /// query can only match fields by equality through Where.
    /// </summary>
    public class Command
    {
    }

    public class Database
    {
        readonly DataStore m_Store;

        internal Database(DataStore store)
        {
            m_Store = store;
        }

        public Command Command { get; } = new Command();

        public Collection Collection(string name)
        {
            return new Collection(m_Store, name);
        }
    }

    public class DbQueryResponse
    {
        internal DbQueryResponse(JArray data)
        {
            Data = data;
        }

        public JArray Data { get; }
    }

    public class DbCreateResponse
    {
        internal DbCreateResponse(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    public class DbUpdateResponse
    {
        internal DbUpdateResponse(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    // Each call gives a new query; Where matches fields by equality, Field keeps (true) or drops (false) fields.
    public class Query
    {
        internal readonly DataStore Store;
        internal readonly string Name;
        JObject m_Where;
        JObject m_Field;
        List<(string Path, bool Desc)> m_Order = new List<(string, bool)>();

        internal Query(DataStore store, string name)
        {
            Store = store;
            Name = name;
        }

        public Query Where(object condition)
        {
            return With(q => q.m_Where = JObject.FromObject(condition));
        }

        public Query Field(object projection)
        {
            return With(q => q.m_Field = JObject.FromObject(projection));
        }

        public Query OrderBy(string fieldPath, string directionStr)
        {
            return With(q => q.m_Order = m_Order.Append((fieldPath, directionStr == "desc")).ToList());
        }

        public Task<DbQueryResponse> GetAsync()
        {
            List<JObject> docs = Store.Run(Name, false, all => all.Children<JObject>().Where(Match).Select(d => (JObject)d.DeepClone()).ToList());
            var order = Comparer<JObject>.Create((a, b) =>
            {
                foreach (var (path, desc) in m_Order)
                {
                    int c = Compare(a.SelectToken(path), b.SelectToken(path));
                    if (c != 0)
                    {
                        return desc ? -c : c;
                    }
                }
                return 0;
            });
            return CloudBaseApp.Later(new DbQueryResponse(new JArray(docs.OrderBy(d => d, order).Select(Project))));
        }

        Query With(Action<Query> change)
        {
            var query = (Query)MemberwiseClone();
            change(query);
            return query;
        }

        bool Match(JObject doc)
        {
            return m_Where == null || m_Where.Properties().All(p => JToken.DeepEquals(doc[p.Name], p.Value));
        }

        JObject Project(JObject doc)
        {
            if (m_Field != null)
            {
                bool only = m_Field.Properties().Any(p => (bool)p.Value);
                foreach (JProperty p in doc.Properties().ToList())
                {
                    JToken rule = m_Field[p.Name];
                    if (rule != null ? !(bool)rule : only && p.Name != "_id")
                    {
                        p.Remove();
                    }
                }
            }
            return doc;
        }

        static int Compare(JToken a, JToken b)
        {
            if (a is JValue x && b is JValue y)
            {
                return x.CompareTo(y);
            }
            return (a == null ? 0 : 1) - (b == null ? 0 : 1);
        }
    }

    public class Collection : Query
    {
        internal Collection(DataStore store, string name) : base(store, name)
        {
        }

        // Gives the document a new _id unless it has one; an _id already in the collection is refused.
        public Task<DbCreateResponse> AddAsync(object data)
        {
            JObject doc = JObject.FromObject(data);
            if (doc["_id"] == null || doc["_id"].Type == JTokenType.Null)
            {
                doc["_id"] = Guid.NewGuid().ToString("N");
            }
            string id = (string)doc["_id"];
            string code = Store.Run(Name, true, all =>
            {
                if (all.Any(d => (string)d["_id"] == id))
                {
                    return "DATABASE_DUPLICATE_WRITE";
                }
                all.Add(doc);
                return null;
            });
            return CloudBaseApp.Later(new DbCreateResponse(code));
        }

        public Document Doc(string docId)
        {
            return new Document(this, docId);
        }
    }

    public class Document
    {
        readonly Collection m_Collection;
        readonly string m_Id;

        internal Document(Collection collection, string id)
        {
            m_Collection = collection;
            m_Id = id;
        }

        // Merges the given fields into the document.
        public Task<DbUpdateResponse> UpdateAsync(object data)
        {
            JObject patch = JObject.FromObject(data);
            patch.Remove("_id");
            string code = m_Collection.Store.Run(m_Collection.Name, true, all =>
            {
                JObject doc = all.Children<JObject>().FirstOrDefault(d => (string)d["_id"] == m_Id);
                if (doc == null)
                {
                    return "DOCUMENT_NOT_FOUND";
                }
                doc.Merge(patch, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                return null;
            });
            return CloudBaseApp.Later(new DbUpdateResponse(code));
        }
    }
}
