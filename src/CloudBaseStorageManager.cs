/*
 * Turns storage file names into download metadata through the shared CloudBase app, but only while
 * the current sign-in is of the custom type.
 */
using com.unity.cloudbase;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
public class CloudBaseStorageManager
{
    private CloudBaseApp m_App;
    public CloudBaseStorageManager(CloudBaseApp app)
    {
        m_App = app;
    }
    /// <summary>
    /// 根据文件名列表去获取下载链接
    /// </summary>
    public async Task<List<DownloadMetadata>> GetFileDownloadUrl(List<string> fileNameList)
    {
        if ((await m_App.Auth.GetAuthStateAsync()).AuthType != "custom")
        {
            Debug.Log("没有登录CloudBase..........");
            // Callers get null, not an empty list, when not signed in with a ticket.
            return null;
        }
        return (await m_App.Storage.GetFileDownloadUrlAsync(fileNameList)).FileList;
    }
}
