/*
 * Runs the login panel's sign-in flow and switches between its buttons, loading and retry views.
 * Once the agreement is accepted, it tries an anonymous cloud login and a release check, and
 * enters home directly when the login succeeds and GetRelease returns false. An external sign-in
 * callback records the user id and runs the cloud login. That login creates the user record if it
 * is missing, then routes to home or the job-grade panel. CloudBaseLoginSuccess switches
 * PanelControl to home, raises OnLoginSuccessEvent and destroys the parent object.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PlayerIdentity.UI;
using UnityEngine.PlayerIdentity;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WechatPanel : MonoBehaviour
{
    /// <summary>
    /// Each value maps to one combination of panels in _ChangeState.
    /// </summary>
    private enum UIState
    {
        Login,// 登录
        Loading,// 数据同步中
        Reset,// 已加载时间过长，请重进应用
    }
    [SerializeField] private GameObject m_BtnPanel;
    [SerializeField] private GameObject m_LoadingPanel;
    [SerializeField] private Image m_LoadingImage;
    [SerializeField] private GameObject m_ResetPanel;

    //-----------------PlayerIdentity
    public static WechatPanel Ins;
    private IPlayerIdentityCore m_PlayerIdentityCore;
    private string m_UserId; //电话号码/微信昵称

    /// <summary>
    /// Set once an external sign-in has returned; it keeps a late anonymous-login result from
    /// switching the view back to the buttons.
    /// </summary>
    private bool m_IsPlayerIdLogin;
    //----------------OnLoginSuccess
    public UnityEvent OnLoginSuccessEvent; //登录成功Event

    public void Awake()
    {
        Ins = this;
    }

    private void Start()
    {
        StartCoroutine(_Init());
        // The stored answer raised in LoginPanel.Start reaches this handler only if this
        // subscription is made first; a later click on the agreement button always reaches it.
        LoginPanel.Ins.UserAgreementEvent += OnUserAgreement;
    }

    private void OnUserAgreement(bool isAgree)
    {
        if (isAgree)
        {
            _AnonymousLogin(); //同意用户协议，将自动进入悬浮窗状态
        }
    }
    /// <summary>
    /// 进入悬浮窗状态
    /// </summary>
    private async void _AnonymousLogin()
    {
        // Without a successful anonymous login, the sign-in buttons show, so the user can sign in
        // and the login tries the cloud again.
        _ChangeState(UIState.Loading);
        bool isSuccess = await CloudBaseManager.Ins.CloudBaseUserManager.AnonymousLogin(); //云开发-匿名登录
        if (isSuccess)
        {
            // A true result sends the user to the sign-in buttons instead of entering home.
            bool isAppUpdata = await CheckAppUpdateManager.Ins.GetRelease(); //是否需要强制更新
            if (!isAppUpdata)
            {
                CloudBaseLoginSuccess();
            }
            else
            {
                // The buttons are only shown if no external sign-in has started in the meantime.
                if (!m_IsPlayerIdLogin)
                {
                    _ChangeState(UIState.Login); //未登录，呈现 可以登录的状态
                }
            }

        }
        else if (!m_IsPlayerIdLogin)
        {
            _ChangeState(UIState.Login);
        }
    }

    private IEnumerator _Init()
    {
        // Reads PlayerIdentityManager.Current at the end of the first frame; the button handlers
        // use m_PlayerIdentityCore and need this to have run.
        yield return new WaitForEndOfFrame();
        m_PlayerIdentityCore = PlayerIdentityManager.Current;
    }

    //---------------Button
    public void OnWeChatBtnClicked(Text text)
    {
        SetLoginType(true);
        text.text = "登录中...";
        // Uses the first registered provider; OnAppleBtnClicked picks the same index and differs
        // only in the LoginType it stores.
        string providerId = m_PlayerIdentityCore.loginProviders[0].SubsystemDescriptor.loginProviderID;
        m_PlayerIdentityCore.ExternalLogin(providerId, null); //微信第一次登录
        Debug.Log("1..............." + m_PlayerIdentityCore.loginStatus.ToString() + ".................");
    }

    public void OnAppleBtnClicked(Text text)
    {
        SetLoginType(false);
        string providerId = m_PlayerIdentityCore.loginProviders[0].SubsystemDescriptor.loginProviderID;
        m_PlayerIdentityCore.ExternalLogin(providerId, null);
    }
    /// <summary>
    /// 设定登录的方式 微信/手机
    /// </summary>
    /// <param name="isWeChat">true/false</param>
    private void SetLoginType(bool isWeChat)
    {
        if (isWeChat)
        {
            // IsUserConnectedViaPhone reads 0 as a WeChat sign-in; any other value takes its phone
            // branch.
            PlayerPrefs.SetInt("LoginType", 0);
        }
        else
        {
            PlayerPrefs.SetInt("LoginType", 1);
        }
    }
    /// <summary>
    /// 编辑器下测试按钮有委托
    /// </summary>
    public async void OnWeChatLoginClickedEditorTest()
    {
        // Runs the success path directly without an external sign-in, so
        // PlayerIdentityManager.Current.userInfo must already be set.
        OnWeChatLoginSuccessEvent();
    }
    /// <summary>
    /// 微信登录Sdk返回
    /// </summary>
    public void OnWeChatLoginSuccessEvent()
    {
        Debug.Log("微信登录成功...............");
        m_IsPlayerIdLogin = true;
        // The identity user id becomes the shared UserManager id, which _OnCloudBaseLogin uses as
        // the key of the cloud user record.
        m_UserId = PlayerIdentityManager.Current.userInfo.userId;
        UserManager.Ins.UserId = m_UserId;
        _ChangeState(UIState.Loading);//开始加载，数据同步
        _OnCloudBaseLogin();
    }

    /// <summary>
    /// Login, Loading and Reset each show exactly one of the button, loading and reset panels; the
    /// loading image's LoadingEvent is enabled only in Loading.
    /// </summary>
    private void _ChangeState(UIState state)
    {
        switch (state)
        {
            case UIState.Login:
                m_BtnPanel.SetActive(true);
                m_LoadingPanel.SetActive(false);
                m_LoadingImage.GetComponent<LoadingEvent>().enabled = false;
                m_ResetPanel.gameObject.SetActive(false);
                break;
            case UIState.Loading:
                m_BtnPanel.SetActive(false);
                m_LoadingPanel.SetActive(true);
                m_LoadingImage.GetComponent<LoadingEvent>().enabled = true;
                m_ResetPanel.gameObject.SetActive(false);
                break;
            case UIState.Reset:
                m_ResetPanel.gameObject.SetActive(true);
                m_BtnPanel.SetActive(false);
                m_LoadingPanel.SetActive(false);
                m_LoadingImage.GetComponent<LoadingEvent>().enabled = false;
                break;
        }
    }
    /// <summary>
    /// 重载场景
    /// </summary>
    private void _ResetLoadScene()
    {
        _ChangeState(UIState.Reset);
        // The listener of an earlier Reset is removed first, so one click starts one login.
        m_ResetPanel.GetComponentInChildren<Button>().onClick.RemoveAllListeners();
        // A retry reruns the whole cloud login, which shows Loading again and restarts the
        // 5-second timer.
        m_ResetPanel.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            _OnCloudBaseLogin();
        });

    }
    /// <summary>
    /// 请求登录----云开发认证，生成唯一用户ID
    /// </summary>
    private async void _OnCloudBaseLogin()
    {
        Debug.Log("CloudBase登录中。。。。。。。。。。");
        _ChangeState(UIState.Loading);//开始加载，数据同步
        string userId = UserManager.Ins.UserId;
        // Photo URL and display name come straight from the identity user info and are used only
        // when a new record is created.
        string userPhotoUrl = PlayerIdentityManager.Current.userInfo.photoUrl;
        string displayName = PlayerIdentityManager.Current.userInfo.displayName;
        // If this method has not routed the user on in 5 seconds, the Reset panel replaces Loading;
        // the timer is cancelled once it has.
        Invoke(nameof(_ResetLoadScene), 5);
        // A null auth state means there is no cloud session yet, so an anonymous login is made
        // before any database call.
        if (await CloudBaseManager.Ins.App.Auth.GetAuthStateAsync()==null)
        {
            var isLogin = await CloudBaseManager.Ins.CloudBaseUserManager.AnonymousLogin();
            if (!isLogin)
            {
                Debug.Log("cloudBase登录失败");
                // Loads the main scene by its GameScene index when the anonymous cloud login
                // fails.
                SceneManager.LoadScene((int)GameScene.MainScene);
                return;
            }
        }//判断数据云登录状态
        // Creates the user record only on first login. A failed write stops here, so the Reset panel
        // offers a retry.
        bool isRecord = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsCheckRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userId);//判断是否存在
        Debug.Log("是否是否有记录了" + isRecord + ".....");
        if (!isRecord)
        {
            Debug.Log("user数据库没有对应的Record  " + userId);

            UserRecord userRecord = new UserRecord(userId, displayName, userPhotoUrl); //创建对象
            var isSetData = await CloudBaseManager.Ins.CloudBaseDataBaseManager.AddUserData(CloudBaseDataBaseManager.DBCollectionEnum.user, userRecord);//储存
            if (isSetData)
            {
                Debug.Log("数据储存成功");
            }
            else
            {
                Debug.Log("数据储存失败");
                return;
            }
        }//判断是否已经有记录，没有则新建记录
        // Each iteration checks the same global status, so isLoggedIn is true when the status is
        // LoggedIn and at least one provider is registered.
        bool isLoggedIn = false;
        foreach (var item in m_PlayerIdentityCore.loginProviders) //判断本地是否登录
        {
            if (PlayerIdentityManager.Current.loginStatus == LoginStatus.LoggedIn)
            {
                isLoggedIn = true;
            }
        }
        // When this is false the method ends with the timer still pending.
        if (isLoggedIn)
        {
            //检查grade是否有值
            bool isHasGradeValue = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsFieldHasValue(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, "grade");
            Debug.Log(isHasGradeValue + ">>>>>>>>>>>>>>");

            // With this set to true, routing depends on the grade value alone: a grade leads to
            // home, no grade to the job-grade panel.
            bool isHasPhoneValue = true;//暂时设定 为无登录状态  true---有手机    false--没有手机
            if (isHasPhoneValue && isHasGradeValue)
            {
                CloudBaseLoginSuccess();
            }
            else if (!isHasPhoneValue)//转到验证码
            {
                LoginPanel.Ins.SwitchPanel(LoginPanel.Ins.LoginSubPanel.LinkPhonePanel);
            }
            else if (!isHasGradeValue)//转到职称页面
            {
                LoginPanel.Ins.SwitchPanel(LoginPanel.Ins.LoginSubPanel.JobGradePanel);
            }
            CancelInvoke(nameof(_ResetLoadScene));
        }
    }
    /// <summary>
    /// 云登录成功
    /// </summary>
    public void CloudBaseLoginSuccess()
    {
        PanelControl.Ins.SwitchPanel(PanelControl.Ins.MainPanelContainer.HomePanel);//切换至Home
        OnLoginSuccessEvent?.Invoke();
        // Listeners run first; then the parent object, and with it this component, is destroyed.
        Destroy(transform.parent.gameObject);
    }

    private void TestLogin()
    {
        CloudBaseLoginSuccess();
    }

    /// <summary>
    /// Provider id that marks an external id entry as a phone number in _SetCloudBasePhone.
    /// </summary>
    string PhoneLoginMethodId = "phone";

    /// <summary>
    /// 设置CloudBase的手机字段
    /// </summary>
    /// <returns></returns>
    private async Task<bool> _SetCloudBasePhone()
    {
        string userid = UserManager.Ins.UserId;
        bool ishasPhoneField_ByPlayerId = true;//判断表格是否有手机的字段
        var field = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsFieldHasValue(CloudBaseDataBaseManager.DBCollectionEnum.user, userid, "phone");//有完善的手机字段

        if (ishasPhoneField_ByPlayerId)
        {
            string phoneNumber = "";
            // If several entries carry the phone id, the last one wins; with none, an empty string
            // is written.
            foreach (var item in m_PlayerIdentityCore.userInfo.externalIds)
            {
                if (item.providerId == PhoneLoginMethodId)
                {
                    phoneNumber = item.externalId;
                }
            }//更新手机号
            bool ishasRecord = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsCheckRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userid);//检查是否有记录
            if (ishasRecord)
            {
                object phoneData = new { phone = phoneNumber }; //创建对象
                // Writes only the phone field into the existing record and returns whether that
                // write succeeded.
                bool isSucceed = await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userid, phoneData);//储存
                if (isSucceed)
                {
                    Debug.Log("同步数据，手机 成功");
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
            }

        }
        // Reached when no user record exists for the id.
        return false;
    }
    /// <summary>
    /// 云端是否有设置 手机号
    /// </summary>
    /// <returns></returns>
    private async Task<bool> IsUserConnectedViaPhone()
    {
        // Syncs the phone from the identity's external ids into the cloud record first, so the
        // field check below sees the update.
        await _SetCloudBasePhone();
        bool ishasPhoneField = await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsFieldHasValue(CloudBaseDataBaseManager.DBCollectionEnum.user, UserManager.Ins.UserId, "phone");
        // LoginType 0 returns the phone field check. Otherwise the result is true, unless
        // GetRelease returns true, in which case the field check decides.
        if (PlayerPrefs.GetInt("LoginType") == 0) //微信登录
        {
            return ishasPhoneField;
        }
        else //手机登录
        {
            if (await CheckAppUpdateManager.Ins.GetRelease())
            {
                return ishasPhoneField;
            }
            else
            {
                return true;
            }
        }

    }

    private bool IsAlreadyLinkedToProvider(string providerId)
    {
        // False when the user info or its external ids are null; otherwise true if any entry's
        // provider id equals providerId exactly.
        return m_PlayerIdentityCore.userInfo?.externalIds != null &&
               m_PlayerIdentityCore.userInfo.externalIds.Any(p => providerId.Equals(p.providerId));
    }

    private string m_loginClickedStr = "数据同步中...";
}
