using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

// system record, one per app version: { _id: "<app version>", release: "true"|"false", latest_version: "x.y.z" }
/// <summary>
/// 版本发布状态与更新检查, 数据来自云数据库 system 集合
/// </summary>
public class CheckAppUpdateManager : MonoBehaviour
{
    public static CheckAppUpdateManager Ins;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// Only a record of this version saying release "false" answers false; no record, any other
    /// value or a failed query answers true, so login and the activation gate stay in force.
    /// </summary>
    public async Task<bool> GetRelease()
    {
        JObject record = await _GetSystemRecord();
        if (record == null || record["release"] == null)
        {
            return true;
        }
        return !string.Equals(record["release"].ToString(), "false", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// 检查更新: a newer latest_version opens the download link; isShowTip also reports "up to date".
    /// </summary>
    public async void CheckUpdate(bool isShowTip)
    {
        JObject record = await _GetSystemRecord();
        string latest = record == null || record["latest_version"] == null ? null : record["latest_version"].ToString();
        if (_IsNewer(latest, Application.version))
        {
#if UNITY_IPHONE
            string url = URLManager.Ins.GetUrl(URLManager.URLEnum.ios_downloadlink);
#else
            string url = URLManager.Ins.GetUrl(URLManager.URLEnum.android_downloadlink);
#endif
            PopPanel.Ins.PopInfo("发现新版本 " + latest + "，正在前往下载", 2);
            Application.OpenURL(url);
        }
        else if (isShowTip)
        {
            PopPanel.Ins.PopInfo("当前已是最新版本");
        }
    }

    private async Task<JObject> _GetSystemRecord()
    {
        try
        {
            string json = await CloudBaseManager.Ins.CloudBaseDataBaseManager.GetRecordById(CloudBaseDataBaseManager.DBCollectionEnum.system.ToString(), Application.version);
            return json == null ? null : JObject.Parse(json);
        }
        catch (Exception e)
        {
            Debug.Log("读取版本信息失败 " + e.Message);
            return null;
        }
    }

    private bool _IsNewer(string latest, string current)
    {
        Version latestVersion;
        Version currentVersion;
        return Version.TryParse(latest, out latestVersion) && Version.TryParse(current, out currentVersion) && latestVersion > currentVersion;
    }
}
