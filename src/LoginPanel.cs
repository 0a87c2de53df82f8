/*
 * Drives the login screen: it shows one of three sub-panels at a time by switching CanvasGroup
 * visibility, and gates entry on a stored agreement flag. At Start it reads the flag from
 * PlayerPrefs and, if a value is stored, raises UserAgreementEvent with that answer. Listeners
 * must therefore subscribe before this Start runs. Clicking the agreement button stores a yes, or
 * quits on a no, and raises the event again.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.PlayerIdentity.UI;
using UnityEngine.PlayerIdentity;
using UnityEngine.UI;

public class LoginPanel : MonoBehaviour
{
    //-------------PlayerIdentity
    private IPlayerIdentityCore m_PlayerIdentityCore;

    public static LoginPanel Ins;

    [SerializeField] private LoginSubPanelObj m_LoginSubPanel;
    private CanvasGroup m_CurrentPanel;
    [SerializeField] private CanvasGroup m_UserAgreementCanvasGroup; //用户协议Pnael
    /// <summary>
    /// PlayerPrefs key whose value 1 means the user agreed; any other stored value counts as not
    /// agreed.
    /// </summary>
    private string m_UserAgreementkey = "ReadAgreement"; //用户协议本地存储KEY
    [SerializeField] private GameObject m_LoginBtnPanel;

    private void Awake()
    {
        Ins = this;
    }

    public LoginSubPanelObj LoginSubPanel
    {
        get { return m_LoginSubPanel; }
    }
    private void Start()
    {
        m_PlayerIdentityCore = PlayerIdentityManager.Current;
        // SwitchPanel hides whatever m_CurrentPanel holds, so it must be set here before the first
        // switch.
        m_CurrentPanel = m_LoginSubPanel.WeChatPanel; //默认 微信登录Panel
        _JudgementUserAgreement(); //判断用户是否勾选用户协议
    }
    /// <summary>
    /// 切换 登录Panel
    /// </summary>
    public void SwitchPanel(CanvasGroup loginSubPanel)
    {
        m_CurrentPanel.alpha = 0;
        m_CurrentPanel.interactable = false;
        m_CurrentPanel.blocksRaycasts = false;

        loginSubPanel.alpha = 1;
        loginSubPanel.interactable = true;
        loginSubPanel.blocksRaycasts = true;

        m_CurrentPanel = loginSubPanel;

    }
    public event Action<bool> UserAgreementEvent;

    /// <summary>
    /// 判断用户是否勾选 用户协议
    /// </summary>
    private void _JudgementUserAgreement()
    {
        // With no stored key, no event is raised and only the agreement panel is shown.
        if (PlayerPrefs.HasKey(m_UserAgreementkey))
        {
            if (PlayerPrefs.GetInt(m_UserAgreementkey) == 1)
            {
                _ShowUserAgreementPanel(false);
                UserAgreementEvent?.Invoke(true);
            }
            else
            {
                UserAgreementEvent?.Invoke(false);
                _ShowUserAgreementPanel(true);
            }
        }
        else
        {
            _ShowUserAgreementPanel(true);
        }
    }
    /// <summary>
    /// 显示(隐藏)用户协议Panel
    /// </summary>
    /// <param name="isShow"></param>
    private void _ShowUserAgreementPanel(bool isShow)
    {
        m_UserAgreementCanvasGroup.DOFade(isShow ? 1 : 0, 0.3f);
        m_UserAgreementCanvasGroup.interactable = isShow;
        m_UserAgreementCanvasGroup.blocksRaycasts = isShow;
        // Hiding removes the agreement panel object for good instead of keeping it for reuse.
        if (!isShow) Destroy(m_UserAgreementCanvasGroup.gameObject);
    }
    /// <summary>
    /// 用户协议Btn Clicked
    /// PlayerPrefs 本地存储 bool(1/0)
    /// </summary>
    public void AgreementBtnClick(bool isAgree)
    {
        if (isAgree)
        {
            _ShowUserAgreementPanel(false);
            PlayerPrefs.SetInt(m_UserAgreementkey, 1);
        }
        else
        {
            //点击-“不同意”
            Application.Quit();
        }
        // Raised for both answers; on a decline it still runs, because requesting Application.Quit
        // does not end this method.
        UserAgreementEvent?.Invoke(isAgree);
    }
    /// <summary>
    /// Serializable so the three sub-panel CanvasGroups can be assigned in the Inspector through
    /// m_LoginSubPanel.
    /// </summary>
    [Serializable]
    public class LoginSubPanelObj
    {
        public CanvasGroup WeChatPanel;
        public CanvasGroup LinkPhonePanel;
        public CanvasGroup JobGradePanel;
    }
}
