/*
 * Tests drive the login part of the main scene through the shared engine loop. Each test may first
 * seed the cloud's JSON file, then builds the scene with Scene, taps buttons or calls handlers,
 * and waits with Until until the expected state shows up in panels, PlayerPrefs, the engine log or
 * the cloud file. The constructor points IP_LOCATION_URL at a local server and queues the user to
 * sign in, and Dispose undoes both before the base cleanup. Cloud and User read the file again on
 * every access, so assertions see what the running scene wrote. EngineLoop.Reset between two Scene
 * calls stands for a later app run over the same stored data.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using IpLocation;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.PlayerIdentity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // Jobs A3-A10, B1-B9: the main scene's managers and login gate, built as host/Scenes.Login.cs builds them.
    public class LoginTests : AppTest
    {
        /// <summary>
        /// The server loads its table from the test output directory, and its Url goes into
        /// IP_LOCATION_URL before any scene is built.
        /// </summary>
        readonly IpLocationServer m_Ip = new IpLocationServer(Path.Combine(AppContext.BaseDirectory, "IpLocation", "ip-table.json"));

        public LoginTests()
        {
            Environment.SetEnvironmentVariable("IP_LOCATION_URL", m_Ip.Url);
            // The queued user's userId wx-1 is the _id that User searches for and that every
            // seeded record carries. B3 sets photoUrl on this object before its scene starts.
            PlayerIdentityManager.NextUser = new UserInfo { userId = "wx-1", displayName = "小明", photoUrl = "" };
        }

        /// <summary>
        /// NextUser and Current are static, so they outlive this test instance and must be cleared
        /// here, or the next test would start signed in or with a user already queued.
        /// </summary>
        public override void Dispose()
        {
            m_Ip.Dispose();
            PlayerIdentityManager.Current.Logout();
            PlayerIdentityManager.NextUser = null;
            base.Dispose();
        }

        /// <summary>
        /// The cloud's data is one JSON object in this file: each collection name maps to an array
        /// of documents, the shape Seed writes.
        /// </summary>
        string CloudFile => Path.Combine(DataPath, "cloudbase", "YOUR_CLOUDBASE_ENV_ID.json");
        /// <summary>
        /// A missing file reads as an empty object, so Cloud["feedback"] stays null until the app
        /// writes its first document.
        /// </summary>
        JObject Cloud => File.Exists(CloudFile) ? JObject.Parse(File.ReadAllText(CloudFile)) : new JObject();
        /// <summary>
        /// Null when there is no user collection or no document with _id wx-1. The ?. and
        /// FirstOrDefault keep Until conditions from throwing while the record does not exist yet.
        /// </summary>
        JToken User => Cloud["user"]?.FirstOrDefault(u => (string)u["_id"] == "wx-1");

        // A document the cloud holds before the app starts.
        void Seed(string collection, object doc)
        {
            // Reads, appends and writes back the whole file. Seeding "user" twice leaves an array
            // of two documents, and ??= creates the array on first use.
            var data = Cloud;
            ((JArray)(data[collection] ??= new JArray())).Add(JObject.FromObject(doc));
            Directory.CreateDirectory(Path.GetDirectoryName(CloudFile));
            File.WriteAllText(CloudFile, data.ToString());
        }

        // The login part of the main scene and the AR panel that PanelControl listens to; agreed: a later run.
        static void Scene(bool agreed = true, string env = null)
        {
            // agreed stores ReadAgreement=1 before the scene is built, so the agreement panel is
            // skipped, as A9's second run shows. With agreed false, nothing is stored here.
            if (agreed) PlayerPrefs.SetInt("ReadAgreement", 1);
            var b = new SceneBuilder();
            Scenes.Login(b);
            // The AR panel gets a Canvas and an ARPanel, so PanelControl has an ARPanel to
            // subscribe to, as A7 relies on.
            var ar = b.Obj("AR Panel");
            b.Add<Canvas>(ar);
            b.Add<ARPanel>(ar);
            // m_Env is replaced before Finish, so the manager starts with it. B1 passes "no env"
            // to make anonymous sign-in fail.
            if (env != null) SceneBuilder.Set(b.Find("CloudBaseManager").GetComponent<CloudBaseManager>(), "m_Env", env);
            b.Finish();
            EngineLoop.Step();
        }

        /// <summary>
        /// Fails the test when the condition is still false after RunUntil's limit of 10.
        /// </summary>
        static void Until(Func<bool> done) { Assert.True(EngineLoop.RunUntil(done, 10)); }
        static WechatPanel Wechat => Find<WechatPanel>();
        static GameObject Buttons => Field<GameObject>(Wechat, "m_BtnPanel");
        static Button Btn(Component owner, string path) { return owner.transform.Find(path).GetComponent<Button>(); }
        static string PopText => Field<Text>(PopPanel.Ins, "m_PopInfoText").text;
        /// <summary>
        /// Tests treat alpha 1 on this group as the user having reached home.
        /// </summary>
        static CanvasGroup Home => PanelControl.Ins.MainPanelContainer.HomePanel;
        static CanvasGroup Sub(Func<LoginPanel.LoginSubPanelObj, CanvasGroup> pick) { return pick(LoginPanel.Ins.LoginSubPanel); }

        // The user taps WeChat once the sign-in buttons show.
        static void SignIn()
        {
            // Waits on activeInHierarchy, so the tap happens only once the buttons and all their
            // parents are active.
            Until(() => Buttons.activeInHierarchy);
            Btn(Buttons.transform, "WeChat Button").onClick.Invoke();
        }

        // A user who has a record with a grade signs in and reaches home.
        void SignInReturning(object record)
        {
            // The record must exist before Scene, because the app reads it during sign-in.
            Seed("user", record);
            Scene();
            SignIn();
            Until(() => Home.alpha == 1);
        }

        [Fact]
        public void A3_CloudBackEndStartsWithItsEnvironment()
        {
            // No stored agreement is needed here, since this test never signs in.
            Scene(false);
            var cloud = CloudBaseManager.Ins;
            Assert.All(new object[] { cloud.App, cloud.CloudBaseUserManager, cloud.CloudBaseDataBaseManager, cloud.CloudBaseStorageManager,
                cloud.CloudBaseCallBoardManager, cloud.CloudBaseAssetsManager, cloud.CloudBaseActivationManager, cloud.CloudBaseVideoManager }, Assert.NotNull);
            // AddData completes later, so Until polls the file until the feedback collection
            // appears.
            cloud.CloudBaseDataBaseManager.AddData(CloudBaseDataBaseManager.DBCollectionEnum.feedback, new { content = "好" });
            Until(() => Cloud["feedback"] != null);
            var db = cloud.CloudBaseDataBaseManager;
            var user = CloudBaseDataBaseManager.DBCollectionEnum.user;
            // All four queries use a user id and a nickname that have no records, and their tasks
            // are polled through Until while the engine loop runs.
            var (has, value, record, byField) = (db.IsHasField(user, "nobody", "grade"), db.IsFieldHasValue(user, "nobody", "grade"), db.GetRecord(user, "nobody"), db.GetRecordByField(user, "nickname", "无"));
            Until(() => has.IsCompleted && value.IsCompleted && record.IsCompleted && byField.IsCompleted);
            // Missing records give false for both field checks and null for both lookups.
            Assert.Equal((false, false, null, null), (has.Result, value.Result, record.Result, byField.Result));
        }

        [Fact]
        public void A5_LinkTableOpensItsFourKeys()
        {
            Scene(false);
            EngineLoop.Step();
            // Opens every URLManager.URLEnum key, then one key by name. The expected list has five
            // URLs, with "about" twice: the last entry comes from the name lookup. The count check
            // fails if any extra URL was opened.
            foreach (URLManager.URLEnum key in Enum.GetValues(typeof(URLManager.URLEnum))) URLManager.Ins.OpenURL(key);
            URLManager.Ins.OpenURL("关于我们");
            foreach (var page in new[] { "contact", "about", "download/android", "download/ios", "about" })
                Assert.True(Logged("Application.OpenURL: https://app.example/" + page));
            Assert.Equal(5, EngineLoop.Log.Count(l => l.StartsWith("Application.OpenURL")));
        }

        [Fact]
        public void A6_FrameRateThenCarrierWarningAfterLogin()
        {
            // The carrier network setting should lead to the non-wifi pop-up after login.
            // targetFrameRate starts at -1, so the first assertion proves that the app set it.
            Environment.SetEnvironmentVariable("APP_NETWORK", "carrier");
            Application.targetFrameRate = -1;
            SignInReturning(new { _id = "wx-1", grade = "初一", login_count = "1" });
            Assert.Equal(GameSetting.Ins.TargetFrame, Application.targetFrameRate);
            Assert.Equal("当前为非 wifi 环境,请注意流量消耗", PopText);
        }

        [Fact]
        public void A7_PanelSwitchShowsOnlyOneAndARHidesTheCanvas()
        {
            Scene(false);
            var login = PanelControl.Ins.MainPanelContainer.LoginPanel;
            // SwitchPanel must fully hide the login group (alpha 0, no interaction, no raycasts)
            // and fully show home.
            PanelControl.Ins.SwitchPanel(Home);
            Assert.Equal((0f, false, false), (login.alpha, login.interactable, login.blocksRaycasts));
            Assert.Equal((1f, true, true), (Home.alpha, Home.interactable, Home.blocksRaycasts));
            var root = PanelControl.Ins.GetComponent<CanvasGroup>();
            // ARPanel's event is read by reflection and invoked as if AR were toggled: true hides
            // PanelControl's root group and false restores it.
            var switched = Field<Action<bool>>(ARPanel.Ins, "SwitchARPanleEvent");
            switched(true);
            Assert.Equal((0f, false, false), (root.alpha, root.interactable, root.blocksRaycasts));
            switched(false);
            Assert.Equal((1f, true, true), (root.alpha, root.interactable, root.blocksRaycasts));
        }

        [Fact]
        public void A8_PopUpScalesInAndTheLatestWins()
        {
            Scene(false);
            var window = Field<Canvas>(PopPanel.Ins, "m_PopWindow").transform;
            // The window starts at scale zero, before any message.
            Assert.Equal(Vector3.zero, window.localScale);
            PopPanel.Ins.PopInfo("一");
            EngineLoop.Run(0.5f);
            Assert.Equal(Vector3.one, window.localScale);
            // Timeline: the first pop-up is fully scaled at 0.5 s. The second, with 2, is sent at
            // 0.5 s and must still show "二" at 1.5 s, and the window must be back to zero by 2.9
            // s, which is 2.4 s after it was sent.
            PopPanel.Ins.PopInfo("二", 2);
            EngineLoop.Run(1f);
            Assert.Equal(("二", Vector3.one), (PopText, window.localScale));
            EngineLoop.Run(1.4f);
            Assert.Equal(Vector3.zero, window.localScale);
        }

        [Fact]
        public void A9_FirstRunAgreeStoresItAndStartsSignIn_LaterRunsSkip()
        {
            Scene(false);
            // 0.4 s lets the agreement panel finish fading in.
            EngineLoop.Run(0.4f);
            var panel = Field<CanvasGroup>(LoginPanel.Ins, "m_UserAgreementCanvasGroup");
            Assert.Equal((1f, true), (panel.alpha, panel.interactable));
            Assert.False(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            // Agree stores the preference and turns on the loading panel in the same call, before
            // any frame runs.
            Btn(panel, "Agree Button").onClick.Invoke();
            Assert.Equal(1, PlayerPrefs.GetInt("ReadAgreement"));
            Assert.True(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            EngineLoop.Step();
            // After one frame the agreement panel is destroyed, which Unity's == null reports.
            Assert.True(panel == null);
            Until(() => Buttons.activeSelf);

            // The second run relies on ReadAgreement surviving EngineLoop.Reset, so the panel is
            // gone from the start.
            EngineLoop.Reset();
            Scene(false);
            Assert.True(Field<CanvasGroup>(LoginPanel.Ins, "m_UserAgreementCanvasGroup") == null);
            Until(() => Buttons.activeSelf);
        }

        [Fact]
        public void A9_DeclineQuits()
        {
            Scene(false);
            // Decline must request a quit and store no ReadAgreement key.
            Btn(Field<CanvasGroup>(LoginPanel.Ins, "m_UserAgreementCanvasGroup"), "Decline Button").onClick.Invoke();
            Assert.True(EngineLoop.QuitRequested);
            Assert.False(PlayerPrefs.HasKey("ReadAgreement"));
        }

        [Fact]
        public void A10_AgreementLinksOpenTheDocuments()
        {
            Scene(false);
            // The agreement manager's own Canvas starts disabled.
            Assert.False(Find<UserAgreementManager>().GetComponent<Canvas>().enabled);
            var panel = Field<CanvasGroup>(LoginPanel.Ins, "m_UserAgreementCanvasGroup");
            Btn(panel, "User Agreement Link").onClick.Invoke();
            Btn(panel, "Privacy Link").onClick.Invoke();
            // Each expected URL carries the document's title after "?#".
            Assert.True(Logged("Application.OpenURL: https://docs.example/docs/share/user-agreement?# 《用户注册协议》"));
            Assert.True(Logged("Application.OpenURL: https://docs.example/docs/share/privacy-policy?# 《隐私政策》"));
        }

        [Fact]
        public void B1_AnonymousSignInThenReleaseGate()
        {
            Scene();
            // With the agreement already stored, the loading panel shows at once, and after the
            // anonymous sign-in the buttons replace it on the WeChat sub-panel.
            Assert.True(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            Until(() => Buttons.activeSelf);
            Assert.False(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            Assert.Equal(1, Sub(p => p.WeChatPanel).alpha);
        }

        [Fact]
        public void B1_FailedAnonymousSignInShowsTheSignInButtons()
        {
            // The "no env" value makes anonymous sign-in fail. The buttons must still appear, and
            // the LoadingEvent on the loading image must be disabled.
            Scene(env: "no env");
            Assert.True(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            Until(() => Buttons.activeSelf);
            Assert.False(Field<GameObject>(Wechat, "m_LoadingPanel").activeSelf);
            Assert.False(Field<Image>(Wechat, "m_LoadingImage").GetComponent<LoadingEvent>().enabled);
        }

        [Fact]
        public void B2_SignInButtonsSetLoginTypeAndLogIn()
        {
            Scene();
            SignIn();
            var label = Btn(Buttons.transform, "WeChat Button").GetComponentInChildren<Text>();
            // After the WeChat tap, the label reads "登录中..." and LoginType is 0. The Apple handler
            // later stores 1.
            Assert.Equal(("登录中...", 0), (label.text, PlayerPrefs.GetInt("LoginType", -1)));
            Until(() => UserManager.Ins.UserId == "wx-1");
            Wechat.OnAppleBtnClicked(label);
            Assert.Equal(1, PlayerPrefs.GetInt("LoginType"));
            Until(() => PlayerIdentityManager.Current.loginStatus == LoginStatus.LoggedIn);
        }

        [Fact]
        public void B3_NewUserGetsARecordAndTheJobPage_UserWithGradeGoesHome()
        {
            // Set before the scene starts, so the new user's record stores this URL as wxicon.
            PlayerIdentityManager.NextUser.photoUrl = "file:///a.png";
            Scene();
            SignIn();
            Until(() => Sub(p => p.JobGradePanel).alpha == 1);
            // A first sign-in creates the record with an empty grade and login_count "0", and
            // shows the job page instead of the WeChat panel.
            Assert.Equal(("小明", "file:///a.png", "", "0"), ((string)User["nickname"], (string)User["wxicon"], (string)User["grade"], (string)User["login_count"]));
            Assert.Equal(0, Sub(p => p.WeChatPanel).alpha);
            // Five seconds on the job page must not bring up the reset panel.
            EngineLoop.Run(5);
            var reset = Field<GameObject>(Wechat, "m_ResetPanel");
            Assert.False(reset.activeSelf);
            // The Reset state shown twice (a slow retry), then one tap on Retry: one login.
            Wechat.Invoke("_ResetLoadScene", 0);
            EngineLoop.Step();
            Wechat.Invoke("_ResetLoadScene", 0);
            EngineLoop.Step();
            // Logins are counted after the two reset calls, so only the Retry tap is measured, and
            // it must add exactly one "CloudBase登录中" log line.
            int logins = EngineLoop.Log.Count(l => l.StartsWith("CloudBase登录中"));
            Btn(reset.transform, "Retry Button").onClick.Invoke();
            Assert.Equal(logins + 1, EngineLoop.Log.Count(l => l.StartsWith("CloudBase登录中")));

            EngineLoop.Reset();
            var data = Cloud;
            // The grade is edited directly in the file, as if this user had already chosen one
            // before the second run.
            data["user"][0]["grade"] = "初一";
            File.WriteAllText(CloudFile, data.ToString());
            Scene();
            SignIn();
            Until(() => Home.alpha == 1);
            EngineLoop.Step();
            // Reaching home destroys WechatPanel one frame later, and the user collection still
            // holds one record, so no second record was created.
            Assert.True(Wechat == null);
            Assert.Single(Cloud["user"]);
        }

        [Fact]
        public void B4_JobAndGradeSubmitStoresChoices()
        {
            Scene();
            SignIn();
            Until(() => Sub(p => p.JobGradePanel).alpha == 1);
            var jobs = Sub(p => p.JobGradePanel).transform;
            var submit = Btn(jobs, "Submit Button");
            Toggle student = jobs.Find("学生").GetComponent<Toggle>(), grade = jobs.Find("初一").GetComponent<Toggle>();
            // Submit is enabled only while both a job toggle and a grade toggle are on. A job
            // toggle's Highlight image turns (0.2, 0.6, 1) when it is on and back to white when it
            // is off.
            Assert.False(submit.interactable);
            student.isOn = true;
            Assert.Equal(new Color(0.2f, 0.6f, 1f), student.transform.Find("Highlight").GetComponent<Image>().color);
            grade.isOn = true;
            Assert.True(submit.interactable);
            student.isOn = false;
            Assert.Equal((false, Color.white), (submit.interactable, student.transform.Find("Highlight").GetComponent<Image>().color));
            student.isOn = true;
            submit.onClick.Invoke();
            Until(() => Home.alpha == 1);
            Assert.Equal(("初一", "学生"), ((string)User["grade"], (string)User["job"]));
        }

        [Fact]
        public void B5_PhoneLinkBySmsWritesThePhoneThenJobPage_BackLogsOut()
        {
            Scene();
            SignIn();
            Until(() => Sub(p => p.JobGradePanel).alpha == 1);
            // Goes straight to the phone-link sub-panel from the job page.
            LoginPanel.Ins.SwitchPanel(Sub(p => p.LinkPhonePanel));
            var panel = Sub(p => p.LinkPhonePanel).transform;
            var send = Btn(panel, "Sms Code Button");
            panel.Find("Phone Input").GetComponent<InputField>().text = "13800138000";
            send.onClick.Invoke();
            // Two frames after sending, the button is disabled and shows a 60-second countdown.
            EngineLoop.Step(2);
            Assert.Equal((false, "60"), (send.interactable, send.GetComponentInChildren<Text>().text));
            // The code is read from the last SMS log line for this number, taking its last six
            // characters.
            string sms = EngineLoop.Log.Last(l => l.StartsWith("SMS to +8613800138000: verification code "));
            panel.Find("Code Input").GetComponent<InputField>().text = sms.Substring(sms.Length - 6);
            Btn(panel, "Link Button").onClick.Invoke();
            // A successful link hides the link panel, shows the job page and writes the phone with
            // its +86 prefix, while the nickname is kept.
            Until(() => Sub(p => p.LinkPhonePanel).alpha == 0 && Sub(p => p.JobGradePanel).alpha == 1);
            Assert.Equal(("+8613800138000", "待处理", "小明"), ((string)User["phone"], (string)User["platform"], (string)User["nickname"]));
            // Once 61 seconds have passed, the countdown has ended and the button reads "发送"
            // again.
            EngineLoop.Run(61);
            Assert.Equal((true, "发送"), (send.interactable, send.GetComponentInChildren<Text>().text));

            // Back logs the user out and leaves the Main scene active after one frame.
            Btn(panel, "Back Button").onClick.Invoke();
            EngineLoop.Step();
            Assert.Equal((LoginStatus.NotLoggedIn, "Main"), (PlayerIdentityManager.Current.loginStatus, SceneManager.GetActiveScene().name));
        }

        [Fact]
        public void B5_BadPhoneInputPopsItsMessage()
        {
            // No sign-in is needed: the inputs are checked before any request is sent.
            Scene(false);
            var panel = Sub(p => p.LinkPhonePanel).transform;
            var phone = panel.Find("Phone Input").GetComponent<InputField>();
            var code = panel.Find("Code Input").GetComponent<InputField>();
            // A row whose number is null taps Link instead of the SMS button, with the phone text
            // set to null. Each row's message must be the latest pop-up text.
            foreach (var (number, sms, message) in new (string, string, string)[] { ("", null, "未输入手机号"), ("12345", null, "手机号格式有误"),
                (null, "", "未输入验证码"), (null, "12a", "验证码格式错误"), (null, "123456", "验证失败") })
            {
                phone.text = number;
                code.text = sms;
                Btn(panel, number != null ? "Sms Code Button" : "Link Button").onClick.Invoke();
                EngineLoop.Step();
                Assert.Equal(message, PopText);
            }
        }

        [Fact]
        public void B6_ProfileSyncReadsTheRecordAndWritesTheAddress()
        {
            SignInReturning(new { _id = "wx-1", nickname = "小明", wxicon = "", grade = "初一", login_count = "1" });
            // The address is written into the record as four parts joined by underscores, after
            // the profile sync has read the nickname and grade.
            Until(() => (string)User["add_address"] == "中国_广东省_深圳市_南山区");
            Assert.Equal(("小明", "初一"), (UserManager.Ins.UserInfo_ByCloudBase.nickname, UserManager.Ins.UserInfo_ByCloudBase.grade));
        }

        [Fact]
        public void B7_HomeBadgeShowsNicknameAndDownloadedAvatar()
        {
            // The file is written before sign-in, so the record's wxicon file URI points at it,
            // and the badge is expected to show a 3 by 2 texture from it.
            string png = Path.Combine(Application.persistentDataPath, "a.png");
            File.WriteAllBytes(png, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2 });
            SignInReturning(new { _id = "wx-1", nickname = "小明", wxicon = new Uri(png).AbsoluteUri, grade = "初一", login_count = "1" });
            var badge = Find<HomeUserInfoPanel>();
            var icon = Field<Image>(badge, "m_WeChatIcon");
            Until(() => icon.sprite != null);
            Assert.Equal(("小明", 3, 2), (Field<Text>(badge, "m_NickNameText").text, icon.sprite.texture.width, icon.sprite.texture.height));
        }

        [Fact]
        public void B8_PlatformTagIsAlwaysAndroid()
        {
            // The seeded platform value must be overwritten with "android" after sign-in.
            SignInReturning(new { _id = "wx-1", grade = "初一", login_count = "1", platform = "待处理" });
            Until(() => (string)User["platform"] == "android");
        }

        [Fact]
        public void B9_AppleButtonRemovesItself()
        {
            Scene();
            Until(() => Buttons.activeSelf);
            // One frame after the buttons show, the Apple button has removed itself and the WeChat
            // button remains.
            EngineLoop.Step();
            Assert.Null(Buttons.transform.Find("Apple Button"));
            Assert.NotNull(Buttons.transform.Find("WeChat Button"));
        }
    }
}
