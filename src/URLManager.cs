/*
 * Loads URL.json through Addressables at Start and keeps its raw text. Each GetUrl call parses
 * that text again and returns the value under "URL" for the given key, and OpenURL hands that
 * value to the system browser.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.AddressableAssets;

public class URLManager : MonoBehaviour
{
    public static URLManager Ins;
    /// <summary>
    /// GetUrl uses the member names as JSON keys, so renaming a member changes which key is read.
    /// </summary>
    public enum URLEnum
    {
        联系我们,//0
        关于我们,//1
        android_downloadlink,//2
        ios_downloadlink,//3
    }

    private string m_Data;

    private void Awake()
    {
        Ins = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (m_Data == null)
        {
            _LoadData();
        }
    }

    private void LoadCompleted(AsyncOperationHandle<TextAsset> obj)
    {
        m_Data = obj.Result.text;
    }

    private void _LoadData()
    {
        // Completion arrives later; until LoadCompleted runs, m_Data is null and GetUrl has
        // nothing to parse.
        Addressables.LoadAssetAsync<TextAsset>("URL.json").Completed += LoadCompleted;
    }

    public void OpenURL(URLEnum urltype)
    {
        Application.OpenURL(GetUrl(urltype));
    }
    public void OpenURL(string urltype)
    {
        Application.OpenURL(GetUrl(urltype));
    }

    public string GetUrl(string urltype)
    {
        // 字符串解析
        JObject jo = JObject.Parse(m_Data);
        return jo["URL"][urltype].ToString();
    }
    public string GetUrl(URLEnum urltype)
    {
        // 字符串解析
        JObject jo = JObject.Parse(m_Data);
        return jo["URL"][urltype.ToString()].ToString();
    }
}
