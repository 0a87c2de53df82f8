using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// AR模式的页码目录: which textbook page carries which asset, from the asset catalogue
/// </summary>
public class PageMenuPanle : MonoBehaviour
{
    [SerializeField] private Text m_PageListText;
    private ARAssetManager m_ARAssetManager = new ARAssetManager();

    /// <summary>
    /// Lists each page with its assets, one page a line.
    /// </summary>
    public async void OnShowMenuPanel()
    {
        List<string> lines = new List<string>();
        foreach (var item in await m_ARAssetManager.AssetDic)
        {
            List<string> titles = new List<string>();
            foreach (ARAssetManager.InfoItem info in item.Value)
            {
                titles.Add(info.titleName);
            }
            lines.Add("第 " + item.Key + " 页  " + string.Join("、", titles));
        }
        m_PageListText.text = string.Join("\n", lines);
    }

    /// <summary>
    /// The page key (e.g. "58_59") on which the asset with this title is scanned, "" when none.
    /// </summary>
    public async Task<string> GetCurrentPage(string assetName)
    {
        foreach (var item in await m_ARAssetManager.AssetDic)
        {
            foreach (ARAssetManager.InfoItem info in item.Value)
            {
                if (info.titleName == assetName)
                {
                    return item.Key;
                }
            }
        }
        return "";
    }
}
