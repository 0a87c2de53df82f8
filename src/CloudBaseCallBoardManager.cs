/*
 * Reads every announcement in the callboard collection through the CloudBaseApp given to the
 * constructor. It turns the response's JSON data into CallBoardCardInfo objects.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using com.unity.cloudbase;
using Newtonsoft.Json;

/// <summary>
/// CloudBase中的公告栏管理
/// </summary>
public class CloudBaseCallBoardManager
{
    private CloudBaseApp m_App;
    public CloudBaseCallBoardManager(CloudBaseApp app)
    {
        m_App = app;
    }

    /// <summary>
    /// 公告内容信息
    /// </summary>
    public class CallBoardCardInfo
    {
        /// <summary>
        /// Json.NET fills these fields by matching names, so each name must match a key of the
        /// stored record. Keys with no matching field are ignored.
        /// </summary>
        public int number;
        public string title;
        public string date;
        public string body;
        public string header_image;
        public string display_android;
    }

    /// <summary>
    /// 获取 callboard 集合的全部公告
    /// </summary>
    public async Task<List<CallBoardCardInfo>> GetCallBoardInfo()
    {
        Collection collection = m_App.Db.Collection(CloudBaseDataBaseManager.DBCollectionEnum.callboard.ToString());
        DbQueryResponse response = await collection.GetAsync();
        List<CallBoardCardInfo> infos = JsonConvert.DeserializeObject<List<CallBoardCardInfo>>(response.Data.ToString());
        // A null result from deserialization, for example from the JSON text null, becomes an
        // empty list. A failed query or malformed JSON throws to the caller instead.
        return infos ?? new List<CallBoardCardInfo>();
    }
}
