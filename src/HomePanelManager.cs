/*
 * Runs the home screen: keeps one sub-panel active at a time, forwards a WeChat mini program jump,
 * and updates the user's cloud record after login. LoginSuccessCount makes sure login_count exists
 * (defaulting to "0"), reads the record, opens the gift panel only when the count is zero and
 * otherwise destroys it, then writes the count plus one. LoginSuccessSetPlatform makes sure
 * platform exists, reads it back and rewrites it to "android" when it holds anything else. Both
 * read the record into UserRecord.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PlayerIdentity.Utils.DeJson;

/// <summary>
/// Home界面功能管理
/// </summary>
/// 
public class HomePanelManager : MonoBehaviour
{
    private GameObject m_CurrentHomeSubPanel;
    [SerializeField] GameObject m_GiftPanel;
    /// <summary>
    /// 切换面板
    /// </summary>
    /// <param name="homeSubPanel"></param>
    public void HomeBtnClicked(GameObject homeSubPanel)
    {
        // Clicking the active panel's button again is ignored rather than toggling it off.
        if (m_CurrentHomeSubPanel == homeSubPanel)
            return;
        if (m_CurrentHomeSubPanel != null)
        {
            m_CurrentHomeSubPanel.SetActive(false);
        }
        m_CurrentHomeSubPanel = homeSubPanel;
        m_CurrentHomeSubPanel.SetActive(true);
    }

    /// <summary>
    /// 跳转到微信小程序
    /// </summary>
    public void OnJumpWeChatClicked()
    {

        WeChatMiniProgramLiveManager.Ins.JumpWeChatMiniLive("");
    }

    /// <summary>
    /// 登陆成功计数，登陆一次后不弹出礼物面板
    /// </summary>
    public async void LoginSuccessCount()
    {
        string userId = UserManager.Ins.UserId;
        if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsHasField(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, "login_count") == false)
        {
            // New users get the default stored as the text "0".
            await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, new { login_count = "0" });
        }

        var info = await CloudBaseManager.Ins.CloudBaseDataBaseManager.GetRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userId);
        UserRecord userRecord = info.To<UserRecord>();
        // The stored text is parsed as a float, so "0" gives 0 and opens the gift panel below.
        float loginCount = float.Parse(userRecord.login_count.ToString());
        if (loginCount == 0)
        {
            if (m_GiftPanel != null && m_GiftPanel.GetComponent<GiftPanel>() != null)
            {
                m_GiftPanel.GetComponent<GiftPanel>().OpenPanel(true);
            }
        }
        else
        {
            // Returning users lose the gift panel object for the rest of the scene.
            Destroy(m_GiftPanel);
        }
        // Writes the incremented number, so a first login turns 0 into 1 and later logins skip the
        // gift.
        var loginCountData = new { login_count = (++loginCount) };
        if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, loginCountData))
        {
            Debug.Log("LoginCount 更新成功 ---->" + loginCount);
        }
    }

    /// <summary>
    /// 登陆检测，标记平台字段
    /// </summary>
    public async void LoginSuccessSetPlatform()
    {
        string userId = UserManager.Ins.UserId;
        if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsHasField(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, "platform") == false)
        {
            await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, new { platform = "android" });
        }
        var info = await CloudBaseManager.Ins.CloudBaseDataBaseManager.GetRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userId);
        UserRecord userRecord = info.To<UserRecord>();
        string platform = userRecord.platform.ToString();
        Debug.Log(platform + ".............");
        string stringValue = "android";
        bool isOtherPlatform = false;
        // Any other value is replaced, including the "待处理" placeholder that JobPanel and LinkPanel
        // write.
        if (platform != "android")
        {
            isOtherPlatform = true;
        }
        if (isOtherPlatform == true)
        {
            if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, new { platform = stringValue }))
            {
                Debug.Log("LoginCount 更新成功 ---->");
            }
        }
    }

    /// <summary>
    /// Only these two fields of the fetched record are read.
    /// </summary>
    internal class UserRecord
    {
        public string login_count;
        public string platform;
    }
}
