/*
 * Each time the panel is enabled, it builds a list entry under m_GiftTrans for every released
 * video, followed by every upcoming one. Both lists are fetched from CloudBaseVideoManager only
 * the first time. Disabling destroys the entries and increments m_BuildCount. A build compares its
 * captured count after each await and stops when they differ, so a stale build never adds to the
 * new list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class VideoMenuPanel : MonoBehaviour
{
    [SerializeField]
    private Transform m_GiftTrans;

    private Object m_ResVideoFrameObj;


    private List<CloudBaseVideoManager.VideoInfo> m_UpInfos;
    private List<CloudBaseVideoManager.VideoInfo> m_ReadyInfos;

    private List<GameObject> m_InsObjList = new List<GameObject>();
    // Raised by OnDisable, so a build still running stops there.
    private int m_BuildCount;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnDisable()
    {
        foreach (GameObject go in m_InsObjList)
        {
            Destroy(go);
        }
        m_InsObjList.Clear();
        m_BuildCount++;
    }

    private void OnEnable()
    {
        GetVideoInfo();
    }

    public async void GetVideoInfo()
    {
        // Captured before any await and compared after each await below.
        int build = m_BuildCount;
        if (m_UpInfos == null)
        {
            m_UpInfos = await CloudBaseManager.Ins.CloudBaseVideoManager.UpVideoInfos;
        }
        if (m_ReadyInfos == null)
        {
            m_ReadyInfos = await CloudBaseManager.Ins.CloudBaseVideoManager.ReadyVideoInfos;
        }
        if (build != m_BuildCount)
        {
            return;
        }

        // The prefab is released after each complete build, so every full rebuild loads it again
        // here.
        if (m_ResVideoFrameObj == null)
        {
            m_ResVideoFrameObj = Resources.Load<GameObject>("Video/VideoFramePanel");
        }

        //解决 刷新列表问题
        m_GiftTrans.GetComponent<ContentSizeFitter>().enabled = true;

        foreach (CloudBaseVideoManager.VideoInfo item in m_UpInfos)
        {
            //创建Item
            GameObject go = Instantiate(m_ResVideoFrameObj, m_GiftTrans) as GameObject;
            go.GetComponent<VideoFrameInfoEvent>().SetInfo(item);
            m_InsObjList.Add(go);

            //解决LayoutGroup重构问题
            await Task.Delay(100);
            // Checked after every 100 ms pause. For example, disabling 250 ms into the build
            // leaves three entries, which OnDisable has already destroyed, and the build returns
            // at the next check.
            if (build != m_BuildCount)
            {
                return;
            }
        }

        foreach (CloudBaseVideoManager.VideoInfo item in m_ReadyInfos)
        {
            //创建Item
            GameObject go = Instantiate(m_ResVideoFrameObj, m_GiftTrans) as GameObject;
            // Passing true marks these entries as upcoming.
            go.GetComponent<VideoFrameInfoEvent>().SetInfo(item,true);
            m_InsObjList.Add(go);

            //解决LayoutGroup重构问题
            await Task.Delay(100);
            if (build != m_BuildCount)
            {
                return;
            }
        }

        if (m_ResVideoFrameObj != null)
        {
            m_ResVideoFrameObj = null;
            Resources.UnloadUnusedAssets();
        }

        //解决 刷新列表问题
        StartCoroutine(_RestLayoutGroup());
    }

    /// <summary>
    /// Waits until the end of the frame so the fitter sizes the content to all entries, then turns
    /// it off until the next build.
    /// </summary>
    System.Collections.IEnumerator _RestLayoutGroup()
    {
        yield return new WaitForEndOfFrame();
        m_GiftTrans.GetComponent<ContentSizeFitter>().enabled = false;
    }
}
