/*
 * Sends user feedback to the cloud database's feedback collection. Blank feedback is refused with
 * a popup. The sender fields hold fixed anonymous strings unless the identity system reports
 * LoggedIn. The form is cleared and a thank-you shown only when the add succeeds; on failure
 * nothing is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PlayerIdentity;


public class SettingFeedbackPanel : MonoBehaviour
{
    [SerializeField] private InputField m_FeedbackIF;
    [SerializeField] private InputField m_PhoneMailIF;

    void Start()
    {

    }

    public async void SubmitFeedbackInfo()
    {
        if (m_FeedbackIF.text.ToString().Length == 0)
        {
            PopPanel.Ins.PopInfo("请填写您的建议或意见", 1);
            return;
        }
        string senderName = "匿名";
        string userId = "匿名Id";
        if (PlayerIdentityManager.Current.loginStatus == LoginStatus.LoggedIn)
        {
            senderName = PlayerIdentityManager.Current.userInfo.displayName;
            userId = PlayerIdentityManager.Current.userInfo.userId;
        }
        object feedback = new
        {
            content = m_FeedbackIF.text.ToString(),
            contact = m_PhoneMailIF.text.ToString(),
            sendId = senderName,
            userId = userId
        };
        // Awaited before the form is cleared, so the inputs keep their text if the write fails.
        var ok = await CloudBaseManager.Ins.CloudBaseDataBaseManager.AddData(CloudBaseDataBaseManager.DBCollectionEnum.feedback, feedback);
        if (ok)
        {
            m_FeedbackIF.text = "";
            m_PhoneMailIF.text = "";
            PopPanel.Ins.PopInfo("已经收到您的宝贵意见,我们的客服专员将在24小时内跟您联系解决问题", 2);
        }
    }
    /// <summary>
    /// 调用Android方法，弹出Toast
    /// </summary>
    private void _ShowToast_UnityCallAndroid(string tipStr)
    {
        // Calls a ShowToast method on the current Unity Android activity through
        // AndroidJavaObject, which needs an Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowToast", tipStr);
    }
}
