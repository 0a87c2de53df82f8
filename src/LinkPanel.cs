/*
 * Handles the phone binding screen. When binding completes, it fills the existing user record with
 * the identity provider's display name, photo URL, the phone number from PhoneLinkPanel, a
 * platform placeholder and the current time. After a successful write it moves the login panel to
 * the job and grade step. Back logs out and loads the main scene.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.PlayerIdentity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 绑定电话号码 界面
/// </summary>
public class LinkPanel : MonoBehaviour
{
    [SerializeField] PhoneLinkPanel m_PhoneLinkPanel;

    /// <summary>
    /// 是否绑定电话号码
    /// </summary>
    /// <returns></returns>
    static internal bool IsUserConnectedViaPhone() => true
;

    /// <summary>
    /// 提交电话号码事件
    /// </summary>
    public void OnSubmitClicked()
    {
        //检测是否已绑定手机号码
        if (IsUserConnectedViaPhone() == false)
        {
            Debug.Log("没有绑定手机");
            Debug.Log("去绑定手机");
            return;
        }
    }

    /// <summary>
    /// 绑定电话号码成功事件
    /// </summary>
    public async void OnLinkPhoneComplete()
    {

        // The success flag is dropped here; moving to the next step happens inside _SyncPhoneData.
        await _SyncPhoneData();
    }


    /// <summary>
    /// 上传电话号码
    /// </summary>
    async Task<bool> _SyncPhoneData()
    {
        

        var userInfo = PlayerIdentityManager.Current.userInfo;
        // Only an existing record is updated; without one the method logs and returns false.
        bool hasRecord = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsCheckRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userInfo.userId);

        string phoneNumber = m_PhoneLinkPanel.PhoneNumber;
        if (hasRecord)
        {
            // The entry time is local DateTime.Now as text, in the format of the current culture.
            var reData = new
            {
                nickname = userInfo.displayName,
                avatarUrl = userInfo.photoUrl,
                phone = phoneNumber,
                platform = "待处理",
                mostRecentEntryTime = System.DateTime.Now.ToString()
            };
            if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userInfo.userId, reData))
            {
                Debug.Log("同步数据，手机 成功");
                // Moves to the job and grade step only after the write succeeds, so a failed write
                // leaves the user on this screen.
                LoginPanel.Ins.SwitchPanel(LoginPanel.Ins.LoginSubPanel.JobGradePanel);
                return true;
            }
            else
            {
                Debug.Log("同步数据，手机 失败");
                return false;
            }
        }
        else
        {
            Debug.Log("没有对应的数据字段");
            return false;
        }

    }

    /// <summary>
    /// 回退
    /// </summary>
    public void Back()
    {
        // Logs out before loading the main scene.
        PlayerIdentityManager.Current.Logout(null);
        // 跳转到入口场景
        SceneManager.LoadScene((int)GameScene.MainScene);
    }
}
