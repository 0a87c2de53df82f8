using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源加载: loads asset name from the bundle folder path (under Resources), once per asset
/// </summary>
public class AssetBundleLoaderMgr
{
    public static readonly AssetBundleLoaderMgr instance = new AssetBundleLoaderMgr();
    private Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

    /// <summary>
    /// Forgets every loaded asset, so the next loads read them again.
    /// </summary>
    public void Init()
    {
        m_Loaded.Clear();
    }

    public T LoadAsset<T>(string path, string name) where T : Object
    {
        string key = path.TrimEnd('/') + "/" + name;
        Object asset;
        if (!m_Loaded.TryGetValue(key, out asset) || asset == null)
        {
            asset = Resources.Load<T>(key);
            m_Loaded[key] = asset;
        }
        return asset as T;
    }
}
