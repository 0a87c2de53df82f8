using System;
using System.Threading.Tasks;
using com.unity.cloudbase;
using UnityEngine;

// activationcode record: { _id: "<code>", user_id: "<user id>" }; a code bound to a user activates that user
/// <summary>
/// AR 激活检查: 当前用户在云数据库 activationcode 集合中是否有激活记录
/// </summary>
public class QRScanManager : MonoBehaviour
{
    public static QRScanManager Ins;
    [SerializeField] private GameObject m_ActivatePanel;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// No user, no record or a failed query answers false.
    /// </summary>
    public async Task<bool> JudgeActivation()
    {
        string userId = UserManager.Ins.UserId;
        if (string.IsNullOrEmpty(userId))
        {
            return false;
        }
        try
        {
            Collection collection = CloudBaseManager.Ins.App.Db.Collection(CloudBaseDataBaseManager.DBCollectionEnum.activationcode.ToString());
            DbQueryResponse response = await collection.Where(new { user_id = userId }).GetAsync();
            return response.Data.Count > 0;
        }
        catch (Exception e)
        {
            Debug.Log("激活查询失败 " + e.Message);
            return false;
        }
    }

    public void ShowActivatePanel(bool isShow)
    {
        m_ActivatePanel.SetActive(isShow);
    }
}
