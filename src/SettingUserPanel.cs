/*
 * Fills the user settings form from the cloud user record, if one is loaded, and tracks the
 * selected gender button. Choosing a button tweens the previous choice back to normal size and
 * enlarges the new one to 1.5 times. The bool overload only stores the choice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.PlayerIdentity;
using UnityEngine.PlayerIdentity.UI;
using UnityEngine.UI;

public class SettingUserPanel : MonoBehaviour
{
    private bool m_SelectSex;
    [SerializeField] private InputField m_NicknameIF;
    [SerializeField] private Image m_WeChatIconImage;
    private Button m_SexBtn; //选中的Btn
    private float m_Duration = 0.3f;

    private void Start()
    {
        if (UserManager.Ins.UserInfo_ByCloudBase != null)
        {
            m_NicknameIF.text = UserManager.Ins.UserInfo_ByCloudBase.nickname.ToString();
            m_WeChatIconImage.GetComponent<LoadNetworkImage>().LoadNetImage(UserManager.Ins.UserInfo_ByCloudBase.wxicon);
        }
    }
    public void SelectSexBtnCliecked(bool isBoy)
    {
        m_SelectSex = isBoy;
    }

    public void SelectSexBtnCliecked(Button thisBtn)
    {
        if (m_SexBtn != null)
        {
            m_SexBtn.transform.DOScale(Vector3.one, m_Duration);
        }
        m_SexBtn = thisBtn;
        m_SexBtn.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), m_Duration);
    }
}
