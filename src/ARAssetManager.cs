/*
 * Loads a CSV TextAsset through Addressables, turns each data row into an InfoItem, and groups the
 * rows by their first column. Rows whose version is above the app's version are left out. Chapter
 * name and color scheme come from the page-number range in _GetChapter. The result is exposed as
 * cached tasks: AssetDic holds the dictionary, AssetConfigItem wraps each group in an
 * AssetConfigurationItem, and GetAssetInfo flattens it into a lookup by title. Each property
 * starts its own CSV load on first read and returns the same task afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using Newtonsoft.Json;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
public class ARAssetManager
{
    /// <summary>
    /// Holds one CSV row: the Addressables key, display title, chapter label, a position read from
    /// an "x;y;z" cell, a color scheme name, and the lowest app version that shows the row.
    /// </summary>
    [Serializable]
    public class InfoItem
    {
        public string loadName;
        public string titleName;
        public string chapter;
        public Vector3 posHeight;
        public string colorScheme;
        public float version;

        public InfoItem(string _loadName,string _titleName,string _chapter,Vector3 _posHeight,string _colorScheme,float _version)
        {
            loadName = _loadName;
            titleName = _titleName;
            chapter = _chapter;
            posHeight = _posHeight;
            colorScheme = _colorScheme;
            version = _version;
        }
    }

    [Serializable]
    public class AssetConfigurationItem
    {
        public string image;
        public List<InfoItem> info;

        public AssetConfigurationItem(string _image,List<InfoItem> _infoItems)
        {
            image = _image;
            info = _infoItems;
        }
    }


    /// <summary>
    /// Created lazily by the getter. Setting it to null makes the next read parse the CSV again.
    /// </summary>
    private Task<List<AssetConfigurationItem>> m_AssetConfigurationItem;

    public Task<List<AssetConfigurationItem>> AssetConfigItem
    {
        get
        {
            if (m_AssetConfigurationItem == null)
            {
                m_AssetConfigurationItem = _GetAsset();
            }
            return m_AssetConfigurationItem;
        }
        set
        {
            m_AssetConfigurationItem = value;
        }
    }

    /// <summary>
    /// Awaits a fresh parse and wraps each key/list pair, so list order follows the dictionary's
    /// enumeration.
    /// </summary>
    private async Task<List<AssetConfigurationItem>> _GetAsset()
    {

        List<AssetConfigurationItem> assetItems =new List<AssetConfigurationItem>();
        Dictionary<string, List<InfoItem>> dic = await _GetAssetByCsv();
        foreach(var item in dic)
        {
            assetItems.Add(new AssetConfigurationItem(item.Key,item.Value));
        }
        return assetItems;
    }


    /// <summary>
    /// Cached apart from m_AssetConfigurationItem, whose task runs its own parse of the same CSV.
    /// </summary>
    private Task<Dictionary<string, List<InfoItem>>> m_AssetDic;

    public Task<Dictionary<string, List<InfoItem>>> AssetDic
    {
        get
        {
            if (m_AssetDic == null)
            {
                m_AssetDic = _GetAssetByCsv();
            }
            return m_AssetDic;
        }
    }

    public async Task<Dictionary<string, InfoItem>> GetAssetInfo()
    {
        Dictionary<string, InfoItem> assetDic = new Dictionary<string, InfoItem>();


        // Add throws ArgumentException when two kept rows share a title, so titles must be unique
        // across all groups.
        foreach (List<InfoItem> item in (await AssetDic).Values)
        {
            foreach (InfoItem infoItem in item)
            {
                assetDic.Add(infoItem.titleName, infoItem);
                Debug.Log($"{infoItem.titleName}>>>>>>>>");
            }
        }
        return assetDic;
    }

    //解析csv
    private async Task<Dictionary<string, List<InfoItem>>> _GetAssetByCsv()
    {
        // Rows read "page,loadName,title,x;y;z,version". For example, "10_11,a,b,0;1.5;0,1.0"
        // lands under key "10_11" with the 10–57 chapter and scheme_1.
        Dictionary<string,List<InfoItem>> dic = new Dictionary<string, List<InfoItem>>();
        AsyncOperationHandle<TextAsset> csvHandle = Addressables.LoadAssetAsync<TextAsset>("AssetConfiguration.csv");
        await csvHandle.Task;
        string content = csvHandle.Result.text;
        string[] strs = content.Split('\n');

        // Starting at 1 skips the header row.
        for (int i = 1;i<strs.Length;i++)
        {
            // Strips the carriage return that CRLF line endings leave at the end of each line.
            strs[i] = strs[i].Replace("\r", "");
            if (string.IsNullOrWhiteSpace(strs[i]))
                continue;
            string[] cellInfo = strs[i].Split(',');
            string pageNumber = cellInfo[0].ToString();
            string loadName = cellInfo[1].ToString();
            string titleName = cellInfo[2].ToString();
            string colorScheme = "scheme_0";
            // Only the part before the first underscore is parsed, so the first column must start
            // with an integer or int.Parse throws.
            string chapter =_GetChapter(int.Parse( pageNumber.Split('_')[0]),ref colorScheme);
            string[] posStr = cellInfo[3].Split(';');
            // The position cell uses ';' because ',' already separates columns; a malformed cell
            // makes float.Parse throw and fails the whole load. The numbers use '.' whatever the device locale.
            Vector3 posHeight = new Vector3(float.Parse(posStr[0], CultureInfo.InvariantCulture), float.Parse(posStr[1], CultureInfo.InvariantCulture), float.Parse(posStr[2], CultureInfo.InvariantCulture));
            float version = float.Parse(cellInfo[4], CultureInfo.InvariantCulture);

            // Example: app version "1.2" keeps rows of version 1.0 or 1.2 and drops 1.3, so newer
            // content stays hidden in older builds.
            if(float.Parse(Application.version, CultureInfo.InvariantCulture) >= version)
            {

            InfoItem infoItem = new InfoItem(loadName, titleName, chapter, posHeight,colorScheme,version);
            var infoItems = new List<InfoItem>();
            // A list is stored under its key the first time a page appears, then reused for that
            // page's later rows.
            if (dic.ContainsKey(pageNumber))
            {
                infoItems = dic[pageNumber];
            }
            else
            {
                dic[pageNumber] = infoItems;
            }
                dic[pageNumber].Add(infoItem);
            }
        }
        // The asset is held only while its text is split; the handle is released before returning.
        Addressables.Release(csvHandle);
        return dic;
    }

    //根据页数确定章节
    private string _GetChapter(int pageNumber,ref string colorScheme)
    {
        // Each range includes its lower bound and excludes its upper, so 58 gives scheme_2. Pages
        // below 2 or from 328 up keep this default chapter and whatever colorScheme the caller
        // passed, which is "scheme_0" from _GetAssetByCsv.
        string chapter = "地球地图";
        if (pageNumber >= 2 && pageNumber < 10)
        {
            chapter = "地球地图";
            colorScheme = "scheme_0";
        }
        else if (pageNumber >= 10 && pageNumber < 58)
        {
            chapter = "必修第一册 自然地理";
            colorScheme = "scheme_1";
        }
        else if (pageNumber >= 58 && pageNumber < 98)
        {
            chapter = "必修第二册 必修第二册 人口、环境与发展";
            colorScheme = "scheme_2";
        }
        else if (pageNumber >= 98 && pageNumber < 146)
        {
            chapter = "选修性必修1 自然地理基础";
            colorScheme = "scheme_3";
        }
        else if (pageNumber >= 146 && pageNumber < 194)
        {
            chapter = "选择性必修2 区域发展";
            colorScheme = "scheme_4";
        }
        else if (pageNumber >= 194 && pageNumber < 226)
        {
            chapter = "选择性必修3 资源、环境与国家安全";
            colorScheme = "scheme_5";
        }
        else if (pageNumber >= 226 && pageNumber < 282)
        {
            chapter = "世界地理";
            colorScheme = "scheme_6";
        }
        else if (pageNumber >= 282 && pageNumber < 328)
        {
            chapter = "中国地理";
            colorScheme = "scheme_7";
        }
        return chapter;
    }


    public enum PageImage
    {
        p2_3,
        p10_11,
        p12_13,
        p14_15,
        p16_17,
        p20_21,
        p24_25,
        p28_29,
        p32_33,
        p36_37,
        p38_39,
        p58_59,
        p60_61,
        p120_121,
        p122_123,
        p124_125,
        p128_129,
        p130_131,
        p228_229,
        p276_277,
        p232_233,
    }
}
