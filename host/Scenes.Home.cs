// The main scene's home panels, settings and their prefabs' managers.
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The home sub-panels go under PanelControl's home CanvasGroup (Scenes.Login); the tabs switch them and the
        // login event opens the home page.
        static void Home(SceneBuilder b)
        {
            var home = b.Find<PanelControl>().MainPanelContainer.HomePanel.gameObject;
            var manager = b.Find<HomePanelManager>();
            var managers = b.Obj("Home Managers");
            b.Add<AudioManager>(managers);
            b.Add<LoadQRCodeManager>(managers);
            b.Add<SaveImageManager>(managers);
            b.Add<WeChatMiniProgramLiveManager>(managers);
            b.Add<VCRPlay>(managers);

            var page = b.Obj("Home Page", home);
            Cards<HomeCard_ARCardPanel>(b, page, "AR Cards");
            Cards<HomeCard_VideoCardPanel>(b, page, "Video Cards");
            Banner(b, page);
            b.Button(page, "Mini Program", manager.OnJumpWeChatClicked);
            b.Find<WechatPanel>().OnLoginSuccessEvent.AddListener(() => manager.HomeBtnClicked(page));

            var videos = b.Obj("Video Menu", home, false);
            b.Add<VideoMenuPanel>(videos, "m_GiftTrans", b.Child<ContentSizeFitter>(videos, "Content").transform);

            var board = b.Obj("Call Board", home, false);
            var details = b.Obj("Details", board, false);
            var callBoard = b.Add<CallBoardPanel>(board,
                "m_CardInfoContainer", b.Obj("Cards", board).transform,
                "m_EmptyText", b.Child<Text>(board, "Empty"),
                "InfoCardDetailsPageContainer", b.Child<VerticalLayoutGroup>(details, "Page").transform,
                "CallboardDetailsObj", details);
            b.Button(details, "Back", callBoard.BackBtnClicked);

            var settings = Settings(b, home);
            var tabs = b.Obj("Tabs", home);
            foreach (var panel in new[] { page, videos, board, settings })
            {
                b.Button(tabs, panel.name, () => manager.HomeBtnClicked(panel));
            }
            tabs.transform.Find("Call Board").GetComponent<Button>().onClick.AddListener(callBoard.LoadCallBoardCard);

            b.Add<QRCodePanelControl>(b.Obj("QRCode Layer", home));
            var gift = b.Obj("Gift Panel", home);
            b.Add<CanvasGroup>(gift);
            b.Button(gift, "Free Live", b.Add<GiftPanel>(gift, "m_PlayvideoPanel", b.Obj("Gift Video", home, false)).JumpFreeLiveClicked);
            SceneBuilder.Set(manager, "m_GiftPanel", gift);
        }

        static GameObject Settings(SceneBuilder b, GameObject home)
        {
            var settings = b.Obj("Settings", home, false);
            var setting = b.Add<SettingPanelManager>(settings);
            var loading = b.Obj("Loading", settings, false);
            b.Button(settings, "Clear Cache", () => setting.ClearCache(loading));
            b.Button(settings, "Check Update", () => setting.CheckAndroidUpdate(loading));
            b.Button(settings, "Log Out", setting.LogoutBtn);
            b.Button(settings, "Quit", setting.CloseAppBtn);

            var volume = b.Add<SettingVolumPanel>(settings);
            var sound = b.Child<Toggle>(settings, "Sound", "m_IsOn", true);
            var knob = b.Obj("Background", sound.gameObject);
            b.Obj("Fill", knob);
            b.Child<Image>(knob, "Knob");
            sound.onValueChanged.AddListener(_ => volume.VolumOnOffBtnCliecked(sound));

            var about = SubPanel(b, settings, "About");
            b.Add<SettingAboutUsPanel>(about, "m_VersionText", b.Child<Text>(about, "Version"));
            b.Button(about, "About Us", setting.AboutUs);
            b.Button(about, "Contact Us", setting.FeedBack);

            var feedback = SubPanel(b, settings, "Feedback");
            b.Button(feedback, "Send", b.Add<SettingFeedbackPanel>(feedback,
                "m_FeedbackIF", b.Child<InputField>(feedback, "Content"),
                "m_PhoneMailIF", b.Child<InputField>(feedback, "Contact")).SubmitFeedbackInfo);

            var user = SubPanel(b, settings, "User");
            var icon = b.Child<Image>(user, "Icon");
            b.Add<LoadNetworkImage>(icon.gameObject);
            var profile = b.Add<SettingUserPanel>(user, "m_NicknameIF", b.Child<InputField>(user, "Nickname"), "m_WeChatIconImage", icon);
            foreach (bool boy in new[] { true, false })
            {
                var sex = b.Child<Button>(user, boy ? "Boy" : "Girl");
                sex.onClick.AddListener(() =>
                {
                    profile.SelectSexBtnCliecked(boy);
                    profile.SelectSexBtnCliecked(sex);
                });
            }
            return settings;
        }

        // An inactive panel, opened by a button beside it and closed by its Back button.
        static GameObject SubPanel(SceneBuilder b, GameObject parent, string name)
        {
            var panel = b.Obj(name, parent, false);
            b.Button(parent, "Open " + name, () => panel.SetActive(true));
            b.Button(panel, "Back", () => panel.SetActive(false));
            return panel;
        }

        // The banner: three pages with an indicator toggle each, arrows and auto-play.
        static void Banner(SceneBuilder b, GameObject parent)
        {
            var banner = b.Obj("Banner", parent);
            var pages = b.Obj("Pages", banner);
            var dots = b.Obj("Dots", banner);
            for (int i = 0; i < 3; i++)
            {
                b.Obj("Page " + i, pages);
                b.Child<Toggle>(dots, "Dot " + i);
            }
            var play = b.Add<PageViewAutoPlay>(banner, "m_IsAutoPlay", true,
                "m_PageView", b.Add<PageView>(banner, "toggleList", dots.transform, "m_PageContainer", pages.transform));
            b.Button(banner, "Left", () => play.ClickedBtn(true));
            b.Button(banner, "Right", () => play.ClickedBtn(false));
        }

        static void Cards<T>(SceneBuilder b, GameObject parent, string name) where T : Component
        {
            var go = b.Obj(name, parent);
            b.Add<T>(go, "m_Trans", go.transform);
        }
    }
}
