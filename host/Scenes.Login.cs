// The main scene's managers, the login gate and its sub-panels, PanelControl, PopPanel, URLManager.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PlayerIdentity;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public static void Login(SceneBuilder b)
        {
            foreach (var t in new[] { typeof(CloudBaseManager), typeof(GetCityByTectentMapForIP), typeof(URLManager), typeof(CheckAppUpdateManager),
                typeof(HomeSceneManager), typeof(EventSystem) })
            {
                b.Obj(t.Name).AddComponent(t);
            }
            var users = b.Add<UserManager>(b.Obj("UserManager"));

            var pop = b.Obj("Pop Canvas");
            var popWindow = b.Child<Canvas>(pop, "Pop Window");
            b.Add<PopPanel>(pop, "m_PopWindow", popWindow, "m_PopInfoText", b.Child<Text>(popWindow.gameObject, "Info"));

            var documents = b.Obj("User Agreement");
            b.Add<Canvas>(documents);
            var agreementDocs = b.Add<UserAgreementManager>(documents);

            var canvas = b.Obj("Main Canvas");
            b.Add<Canvas>(canvas);
            b.Add<CanvasGroup>(canvas);
            var login = b.Add<CanvasGroup>(b.Obj("Login", canvas));
            var home = LoginGroup(b, "Home", canvas);
            b.Add<PanelControl>(canvas, "MainPanelContainer", new PanelControl.MainPanel { LoginPanel = login, HomePanel = home });

            // The WeChat panel is made before the LoginPanel's object: Start runs in creation order, so WechatPanel
            // subscribes to LoginPanel.UserAgreementEvent before LoginPanel raises it in its Start.
            var wechatGroup = b.Add<CanvasGroup>(b.Obj("WeChat Panel", login.gameObject));
            var btnPanel = b.Obj("Btn Panel", wechatGroup.gameObject, false);
            b.Add<IOSDisableEvent>(btnPanel);
            var loading = b.Obj("Loading Panel", wechatGroup.gameObject, false);
            var spinner = b.Child<Image>(loading, "Loading Image");
            b.Add<LoadingEvent>(spinner.gameObject, "Direction", Vector3.back, "m_RotateSpeed", 180f);
            var reset = b.Obj("Reset Panel", wechatGroup.gameObject, false);
            b.Child<Button>(reset, "Retry Button");
            var wechat = b.Add<WechatPanel>(wechatGroup.gameObject, "m_BtnPanel", btnPanel, "m_LoadingPanel", loading, "m_LoadingImage", spinner, "m_ResetPanel", reset);
            foreach (var name in new[] { "WeChat", "Apple" })
            {
                // The sign-in handlers write to the button's own label.
                var button = b.Child<Button>(btnPanel, name + " Button");
                button.onClick.AddPersistentListener(wechat, "On" + name + "BtnClicked", b.Child<Text>(button.gameObject, "Text"));
            }
            b.Add<AppleLoginBtnEvent>(b.Find("Apple Button"));

            var linkGroup = LoginGroup(b, "Link Phone Panel", login.gameObject);
            var phoneLink = b.Add<PhoneLinkPanel>(linkGroup.gameObject);
            var link = b.Add<LinkPanel>(linkGroup.gameObject, "m_PhoneLinkPanel", phoneLink);
            var phoneInput = b.Child<InputField>(linkGroup.gameObject, "Phone Input");
            var smsButton = b.Button(linkGroup.gameObject, "Sms Code Button", () => phoneLink.OnSmsCodeClicked(phoneInput));
            b.Child<Text>(smsButton.gameObject, "Text").text = "发送";
            SceneBuilder.Set(phoneLink, "m_SmsCodeBtn", smsButton);
            SceneBuilder.Set(phoneLink, "m_SmsCodeInputField", b.Child<InputField>(linkGroup.gameObject, "Code Input"));
            b.Button(linkGroup.gameObject, "Link Button", phoneLink.LinkPhone);
            b.Button(linkGroup.gameObject, "Back Button", link.Back);

            var jobGroup = LoginGroup(b, "Job Grade Panel", login.gameObject);
            var submit = b.Child<Button>(jobGroup.gameObject, "Submit Button");
            var jobs = b.Add<JobPanel>(jobGroup.gameObject, "m_SumitBtn", submit, "m_IsOnColor", new Color(0.2f, 0.6f, 1f), "m_IsOffColor", Color.white);
            submit.onClick.AddPersistentListener(jobs, "SelectJobConfirmClicked");
            for (var e = JobGradeEvent.JobGradeEnum.学生; e < JobGradeEvent.JobGradeEnum.empty; e++)
            {
                var toggle = b.Child<Toggle>(jobGroup.gameObject, e.ToString());
                b.Add<JobGradeEvent>(toggle.gameObject, "JobGradeType", e);
                b.Child<Text>(toggle.gameObject, "Label").text = e.ToString();
                b.Child<Image>(toggle.gameObject, "Highlight");
                toggle.onValueChanged.AddPersistentListener(jobs, e <= JobGradeEvent.JobGradeEnum.教师 ? "SelectJobToggleClicked" : "SelectGradeToggleClicked", toggle);
            }

            var gate = b.Obj("Login Gate", login.gameObject);
            var agreement = LoginGroup(b, "Agreement Panel", gate);
            var loginPanel = b.Add<LoginPanel>(gate, "m_UserAgreementCanvasGroup", agreement, "m_LoginSubPanel", new LoginPanel.LoginSubPanelObj { WeChatPanel = wechatGroup, LinkPhonePanel = linkGroup, JobGradePanel = jobGroup });
            b.Button(agreement.gameObject, "Agree Button", () => loginPanel.AgreementBtnClick(true));
            b.Button(agreement.gameObject, "Decline Button", () => loginPanel.AgreementBtnClick(false));
            b.Button(agreement.gameObject, "User Agreement Link", agreementDocs.ShowUserAgreement);
            b.Button(agreement.gameObject, "Privacy Link", agreementDocs.ShowPrivateAgreement);

            var homePanel = b.Add<HomePanelManager>(home.gameObject);
            wechat.OnLoginSuccessEvent = new UnityEngine.Events.UnityEvent();
            wechat.OnLoginSuccessEvent.AddPersistentListener(homePanel, "LoginSuccessCount");
            wechat.OnLoginSuccessEvent.AddPersistentListener(homePanel, "LoginSuccessSetPlatform");
            var badge = b.Obj("User Info", home.gameObject);
            var icon = b.Child<Image>(badge, "WeChat Icon");
            b.Add<LoadNetworkImage>(icon.gameObject);
            var info = b.Add<HomeUserInfoPanel>(badge, "m_WeChatIcon", icon, "m_NickNameText", b.Child<Text>(badge, "NickName"));
            users.OnGetUserInfoEvent = new UnityEngine.Events.UnityEvent();
            users.OnGetUserInfoEvent.AddPersistentListener(info, "OnWeChatSuccess");

            // The sign-in plug-in's component: its events call the handlers the scene links to them.
            var identity = b.Add<PlayerIdentityCore>(b.Obj("PlayerIdentity"));
            identity.onLogin.AddPersistentListener(wechat, "OnWeChatLoginSuccessEvent");
            identity.onLink.AddPersistentListener(link, "OnLinkPhoneComplete");
            identity.onError.AddPersistentListener(phoneLink, "OnLinkPhoneSmsCodeError");
        }

        // A hidden panel that takes no input until it is switched to.
        static CanvasGroup LoginGroup(SceneBuilder b, string name, GameObject parent)
        {
            var g = b.Add<CanvasGroup>(b.Obj(name, parent));
            g.alpha = 0;
            g.interactable = g.blocksRaycasts = false;
            return g;
        }
    }
}
