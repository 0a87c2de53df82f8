// Stand-in for Unity Addressables (UnityEngine.AddressableAssets): assets by key from <ContentRoot>/Addressables/, a download cache kept in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public interface IResourceLocation
    {
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public enum MergeMode
        {
            Union = 1
        }

        sealed class Location : IResourceLocation, IResourceLocator
        {
        }

        static string CacheFile => Path.Combine(Application.persistentDataPath, "addressables-cache.json");

        // The catalogue as read here (its files under Addressables/ with their hashes) and the one the last UpdateCatalogs recorded.
        static string CatalogFile => Path.Combine(Application.persistentDataPath, "addressables-catalog.txt");

        static string Catalog()
        {
            string root = Path.Combine(EngineLoop.ContentRoot, "Addressables");
            // Hashes the files under the local Addressables folder instead of reading a remote
            // catalogue.
            var files = Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
            return string.Join(";", files.Select(f => Path.GetRelativePath(root, f) + ":" + Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(f)))));
        }

        static string[] Files(object key)
        {
            string p = Path.Combine(EngineLoop.ContentRoot, "Addressables", key.ToString());
            return new[] { p, p + ".json" }.Where(File.Exists).ToArray();
        }

        static List<string> Keys(IEnumerable keys)
        {
            return keys is string s ? new List<string> { s } : keys.Cast<object>().Select(k => k.ToString()).ToList();
        }

        static HashSet<string> Cached()
        {
            return File.Exists(CacheFile) ? JsonConvert.DeserializeObject<HashSet<string>>(File.ReadAllText(CacheFile)) : new HashSet<string>();
        }

        static void SetCached(List<string> keys, bool cached)
        {
            var set = Cached();
            foreach (string k in keys)
            {
                if (cached)
                {
                    set.Add(k);
                }
                else
                {
                    set.Remove(k);
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(CacheFile));
            File.WriteAllText(CacheFile, JsonConvert.SerializeObject(set));
        }

        static AsyncOperationHandle<T> Later<T>(T value, string error = null, bool release = false)
        {
            var op = new Op<T>();
            EngineLoop.Post(() =>
            {
                if (error != null)
                {
                    Debug.LogError("Addressables: " + error);
                }
                op.Finish(error == null, value, release);
            });
            return new AsyncOperationHandle<T>(op);
        }

        static string Missing(IEnumerable<string> keys)
        {
            var missing = keys.Where(k => Files(k).Length == 0).ToList();
            return missing.Count == 0 ? null : "InvalidKeyException: no asset for key(s) " + string.Join(", ", missing);
        }

        static object Load(Type type, object key)
        {
            string file = Files(key).FirstOrDefault();
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(key.ToString());
            if (type == typeof(GameObject))
            {
                // A GameObject loads only from a key.json file. Any type other than GameObject,
                // TextAsset or Sprite gives null here, which Addressables would load from bundles.
                return file.EndsWith(".json") ? PrefabLoader.Load(file.Substring(0, file.Length - 5)) : null;
            }
            if (type == typeof(TextAsset))
            {
                return new TextAsset(File.ReadAllText(file)) { name = name };
            }
            if (type == typeof(Sprite))
            {
                var tex = WebFetch.Texture(File.ReadAllBytes(file));
                var sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite;
            }
            return null;
        }

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync()
        {
            return Later<IResourceLocator>(new Location());
        }

        public static AsyncOperationHandle<List<string>> CheckForCatalogUpdates(bool autoReleaseHandle = true)
        {
            // Reports an update whenever the content hash differs from the one the last
            // UpdateCatalogs wrote, including before any update has run.
            bool same = File.Exists(CatalogFile) && File.ReadAllText(CatalogFile) == Catalog();
            return Later(same ? new List<string>() : new List<string> { "Addressables" }, null, autoReleaseHandle);
        }

        public static AsyncOperationHandle<List<IResourceLocator>> UpdateCatalogs(IEnumerable<string> catalogs = null, bool autoReleaseHandle = true)
        {
            File.WriteAllText(CatalogFile, Catalog());
            return Later(new List<IResourceLocator> { new Location() }, null, autoReleaseHandle);
        }

        public static AsyncOperationHandle<IList<IResourceLocation>> LoadResourceLocationsAsync(object key, Type type = null)
        {
            return Later<IList<IResourceLocation>>(Files(key).Select(f => (IResourceLocation)new Location()).ToList());
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            object asset = Load(typeof(TObject), key);
            return Later(asset is TObject t ? t : default, asset == null ? "InvalidKeyException: no " + typeof(TObject).Name + " for key " + key : null);
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null)
        {
            var asset = (GameObject)Load(typeof(GameObject), key);
            var op = new Op<GameObject> { IsInstance = true };
            EngineLoop.Post(() =>
            {
                if (asset == null)
                {
                    Debug.LogError("Addressables: InvalidKeyException: no GameObject for key " + key);
                }
                op.Finish(asset != null, asset != null ? Object.Instantiate(asset, parent) : null);
            });
            return new AsyncOperationHandle<GameObject>(op);
        }

        public static AsyncOperationHandle<long> GetDownloadSizeAsync(IEnumerable keys)
        {
            var list = Keys(keys);
            var cached = Cached();
            // The size is the local file length of keys not yet marked cached, not the size of
            // remote bundles.
            long size = list.Where(k => !cached.Contains(k)).SelectMany(Files).Sum(f => new FileInfo(f).Length);
            return Later(size, Missing(list));
        }

        public static AsyncOperationHandle DownloadDependenciesAsync(IEnumerable keys, MergeMode mode, bool autoReleaseHandle = false)
        {
            var list = Keys(keys);
            string error = Missing(list);
            if (error != null)
            {
                return Later<object>(null, error, autoReleaseHandle);
            }
            var op = new Op<object>();
            Action tick = null;
            tick = () =>
            {
                // Progress rises 0.1 per frame, so every download finishes after about ten frames
                // whatever its size, and nothing is fetched.
                op.Percent = Math.Min(1, op.Percent + 0.1f);
                if (op.Percent >= 1)
                {
                    EngineLoop.OnFrame -= tick;
                    SetCached(list, true);
                    op.Finish(true, null, autoReleaseHandle);
                }
            };
            EngineLoop.OnFrame += tick;
            return new AsyncOperationHandle(op);
        }

        public static AsyncOperationHandle<bool> ClearDependencyCacheAsync(IEnumerable keys, bool autoReleaseHandle)
        {
            SetCached(Keys(keys), false);
            return Later(true, null, autoReleaseHandle);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle)
        {
            Release((AsyncOperationHandle)handle);
        }

        public static void Release(AsyncOperationHandle handle)
        {
            if (handle.m_Op != null)
            {
                // Only marks the handle as released here; no asset is unloaded and no reference
                // count is kept, unlike Addressables.
                handle.m_Op.Released = true;
            }
        }

        public static bool ReleaseInstance(AsyncOperationHandle<GameObject> handle)
        {
            if (!handle.IsValid() || !handle.m_Op.IsInstance)
            {
                return false;
            }
            if (handle.Result != null)
            {
                Object.Destroy(handle.Result);
            }
            Release(handle);
            return true;
        }
    }
}
