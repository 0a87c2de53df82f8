/*
 * Once WeChat login succeeds, shows the nickname and loads the avatar from the icon URL in the
 * user's cloud profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeUserInfoPanel : MonoBehaviour
{
    [SerializeField] private Image m_WeChatIcon;
    [SerializeField] private Text m_NickNameText;

    public void OnWeChatSuccess()
    {
        m_NickNameText.text = UserManager.Ins.UserInfo_ByCloudBase.nickname;
        m_WeChatIcon.GetComponent<LoadNetworkImage>().LoadNetImage(UserManager.Ins.UserInfo_ByCloudBase.wxicon);
    }
}
