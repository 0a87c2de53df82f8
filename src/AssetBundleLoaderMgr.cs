using UnityEngine;

/// <summary>
/// 资源加载: loads asset name from the bundle folder path (under Resources), which keeps what it has loaded
/// </summary>
public class AssetBundleLoaderMgr
{
    public static readonly AssetBundleLoaderMgr instance = new AssetBundleLoaderMgr();

    /// <summary>
    /// Nothing to set up: the folders are read when an asset is first asked for.
    /// </summary>
    public void Init()
    {
    }

    public T LoadAsset<T>(string path, string name) where T : Object
    {
        return Resources.Load<T>(path.TrimEnd('/') + "/" + name);
    }
}
