/*
 * Reads video entries from the video collection and filters them by their date strings. Two lazily
 * cached tasks expose the results. The first access to ReadyVideoInfos or UpVideoInfos starts the
 * query, and later accesses return that same task, so each list is fetched at most once per
 * manager.
 */
using com.unity.cloudbase;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
public class CloudBaseVideoManager
{
    private CloudBaseApp m_App;
    public CloudBaseVideoManager(CloudBaseApp app)
    {
        m_App = app;
    }

    private Task<List<VideoInfo>> m_VidoInfos;
    private Task<List<VideoInfo>> m_ReadyVideoInfos;
    /// <summary>
    /// 已经更新的视屏信息
    /// </summary>
    public Task<List<VideoInfo>> ReadyVideoInfos
    {
        get
        {
            // Caching the Task rather than the list lets concurrent awaiters share one query.
            if (m_ReadyVideoInfos == null)
            {
                m_ReadyVideoInfos = _GetReadyVideoInfo();
            }
            return m_ReadyVideoInfos;
        }
    }
    /// <summary>
    /// 没有发布的视屏信息
    /// </summary>
    public Task<List<VideoInfo>> UpVideoInfos
    {
        get
        {
            if (m_VidoInfos == null)
            {
                m_VidoInfos = GetUpVideoInfo();
            }
            return m_VidoInfos;
        }
    }
    /// <summary>
    /// 获得已经发布的视频
    /// </summary>
    private async Task<List<VideoInfo>> _GetReadyVideoInfo()
    {
        List<VideoInfo> infolist = await _GetAllVideoInfo(true);
        List<VideoInfo> readyInfoList = new List<VideoInfo>();
        foreach (var item in infolist)
        {
            // date is expected as year/month/... separated by slashes. Entries are kept when year
            // and month equal those of one month from now, so in December only entries for January
            // of the next year match.
            string[] date = item.date.Split('/');
            if (int.Parse(date[0]) == DateTime.Now.AddMonths(1).Year)
            {
                if (int.Parse(date[1]) == DateTime.Now.AddMonths(1).Month)
                {
                    readyInfoList.Add(item);
                }
            }
        }
        return readyInfoList;
    }

    /// <summary>
    /// 获得未到发布时间的视频
    /// </summary>
    public async Task<List<VideoInfo>> GetUpVideoInfo()
    {
        List<VideoInfo> infolist = await _GetAllVideoInfo(false);
        String dateTime = DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day;
        List<VideoInfo> videoInfoList = new List<VideoInfo>();
        for (int i = 0; i < infolist.Count; i++)
        {
            // Compare returns zero or less when the entry's date is on or before today at
            // midnight, so those entries are kept.
            if (Judgetdate(infolist[i].date, dateTime) <= 0)
            {
                videoInfoList.Add(infolist[i]);
            }
        }
        return videoInfoList;
    }
    /// <summary>
    /// 比较两个日期的先后
    /// </summary>
    private int Judgetdate(string date1, string date2)
    {
        // Parse uses the current culture, so both strings must be in a format that culture
        // accepts.
        DateTime DateTime1 = System.DateTime.Parse(date1);
        DateTime DateTime2 = System.DateTime.Parse(date2);
        return System.DateTime.Compare(DateTime1, DateTime2);
    }

    /// <summary>
    /// 得到用户视屏集合信息根据时间
    /// </summary>
    /// <param name="isasc"></param>
    private async Task<List<VideoInfo>> _GetAllVideoInfo(bool isasc)
    {
        Database db = m_App.Db;
        string collectionName = CloudBaseDataBaseManager.DBCollectionEnum.video.ToString();
        Collection collectionRef = db.Collection(collectionName);

        // Only documents whose use field is the string "true" are returned, ordered by _id
        // ascending or descending per isasc, with the id field excluded from the projection.
        DbQueryResponse Result = await collectionRef.Field(new Dictionary<string, bool> { { "id", false } }).Where(new { use = "true" }).OrderBy("_id", isasc ? "asc" : "desc").GetAsync();
        Debug.Log(Result.Data.ToString());

        List<VideoInfo> videoInfos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<VideoInfo>>(Result.Data.ToString());
        return videoInfos;

    }

    /// <summary>
    /// 视频内容信息
    /// </summary>
    public class VideoInfo
    {
        public string _id;
        public string title;
        public string presentation;
        public string videoaddr;
        public string picaddr;
        public string type;
        public string use;
        public string date;

    }


}
