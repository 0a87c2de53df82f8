/*
 * Loads the main scene through SceneManager and takes the home panel from PanelControl. It then
 * drives the tabs, cards, banner, video player, notice board, QR code, gift box and settings by
 * invoking buttons and toggles found along transform paths. Most tests add cloud records with Add
 * before Build so the panels read them on load, and Stored reads records back from the JSON file
 * kept under DataPath. RunUntil covers asynchronous loads, while fixed Run and Step counts cover
 * tweens and frame-delayed updates.
 */
using System;
using System.IO;
using System.Linq;
using com.unity.cloudbase;
using Host;
using Newtonsoft.Json.Linq;
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.PlayerIdentity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // The home objects of the main scene (Scenes.Home), in the main scene as the host builds it.
    public class HomeTests : AppTest
    {
        /// <summary>
        /// Every Add and Stored call uses this environment, so Stored reads the file named after
        /// it.
        /// </summary>
        const string Env = "YOUR_CLOUDBASE_ENV_ID";
        GameObject m_Home;

        public HomeTests()
        {
            // Png writes straight into DataPath, so the folder must exist first.
            Directory.CreateDirectory(DataPath);
        }

        // The main scene as the host builds it.
        void Build()
        {
            // The home panel is taken from the container right after loading, and two frames then
            // run before the test acts.
            SceneManager.Load((int)GameScene.MainScene);
            m_Home = PanelControl.Ins.MainPanelContainer.HomePanel.gameObject;
            EngineLoop.Step(2);
        }

        /// <summary>
        /// Paths are relative to the home panel; a path that is not found gives null, and
        /// GetComponent on it throws.
        /// </summary>
        T Get<T>(string path) { return m_Home.transform.Find(path).GetComponent<T>(); }
        bool On(string path) { return m_Home.transform.Find(path).gameObject.activeSelf; }
        void Click(params string[] paths) { foreach (var p in paths) Get<Button>(p).onClick.Invoke(); }
        /// <summary>
        /// Reads the shared pop-up text that the home panels use to report loading, success and
        /// failure.
        /// </summary>
        static string Pop => Field<Text>(PopPanel.Ins, "m_PopInfoText").text;
        /// <summary>
        /// The condition never holds, so this only runs the loop for the given seconds.
        /// </summary>
        static void Wait(float seconds) { EngineLoop.RunUntil(() => false, seconds); }
        static void Add(string collection, object doc) { CloudBaseApp.Init(Env, 0).Db.Collection(collection).AddAsync(doc); }
        /// <summary>
        /// Reads the collection directly from the JSON file the database keeps for Env.
        /// </summary>
        JArray Stored(string collection) { return (JArray)JObject.Parse(File.ReadAllText(Path.Combine(DataPath, "cloudbase", Env + ".json")))[collection]; }
        static string Url(string key) { return (string)JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ContentRoot, "Addressables", "URL.json")))["URL"][key]; }
        static Transform[] Children(Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray(); }
        static string Text(Transform t, string child) { return t.Find(child).GetComponent<Text>().text; }

        /// <summary>
        /// Writes a blank PNG of size × size pixels and returns its file URI, so loaders fetch it
        /// like a remote image and tests can check its width.
        /// </summary>
        string Png(string name, int size)
        {
            string path = Path.Combine(DataPath, name);
            File.WriteAllBytes(path, new Texture2D(size, size).EncodeToPNG());
            return new Uri(path).AbsoluteUri;
        }

        void Video(string title, DateTime date, string use = "true")
        {
            // The date is written as year/month/day without zero padding, and use is passed as a
            // string.
            Add("video", new { title, presentation = "讲解", videoaddr = "http://127.0.0.1/" + title + ".mp4", picaddr = Png("thumb.png", 16), type = "微课", use, date = $"{date.Year}/{date.Month}/{date.Day}" });
        }

        static void SignIn()
        {
            // NextUser sets who the external login returns; one frame lets the sign-in settle.
            PlayerIdentityManager.NextUser = new UserInfo { userId = "wx1", displayName = "小明" };
            PlayerIdentityManager.Current.ExternalLogin("wechat");
            EngineLoop.Step();
        }

        [Fact]
        public void C1_TabsShowOnlyTheChosenSubPanel()
        {
            Build();
            WechatPanel.Ins.OnLoginSuccessEvent.Invoke();
            // Lists the visible sub-panels in a fixed order, so a single name means only that
            // panel is shown.
            string shown() => string.Join(",", new[] { "Home Page", "Video Menu", "Call Board", "Settings" }.Where(On));
            Assert.Equal("Home Page", shown());
            Click("Tabs/Settings");
            Assert.Equal("Settings", shown());
            // Settings is clicked a second time before Call Board, and afterwards only Call Board
            // is expected to be visible.
            Click("Tabs/Settings", "Tabs/Call Board");
            Assert.Equal("Call Board", shown());
            Click("Tabs/Home Page");
            Assert.Equal("Home Page", shown());
        }

        [Fact]
        public void C2_LoginShowsLessonCardsAndACardOpensARBehindTheGate()
        {
            Build();
            WechatPanel.Ins.OnLoginSuccessEvent.Invoke();
            Assert.True(EngineLoop.RunUntil(() => m_Home.transform.Find("Home Page/AR Cards").childCount >= 4));
            Wait(3);
            var cards = Children(m_Home.transform.Find("Home Page/AR Cards"));
            // The third comma-separated column of the asset configuration holds lesson titles, and
            // every card title must be one of them.
            var rows = File.ReadAllLines(Path.Combine(EngineLoop.ContentRoot, "Addressables", "AssetConfiguration.csv")).Select(l => l.Split(',')[2]);
            Assert.InRange(cards.Length, 4, 7);
            Assert.Equal(cards.Length, cards.Select(c => Text(c, "Title")).Intersect(rows).Count());
            Assert.All(cards, c => Assert.True(Text(c, "Chapter").Length > 0 && c.GetComponent<CanvasGroup>().alpha == 1 && c.GetComponent<CanvasGroup>().interactable));
            cards[0].GetComponent<Button>().onClick.Invoke();
            // A card click records its title as the asset to open and shows the loading message.
            // The AR panel's canvas stays disabled while the QR activation panel is up.
            Assert.Equal(Text(cards[0], "Title"), ARPanel.Ins.PopAssetName);
            Assert.Equal("正在加载，请稍后", Pop);
            Assert.True(EngineLoop.RunUntil(() => Field<GameObject>(QRScanManager.Ins, "m_ActivatePanel").activeSelf));
            Assert.False(ARPanel.Ins.GetComponent<Canvas>().enabled);
        }

        [Fact]
        public void C3_LoginShowsVideoCardsThatPlay()
        {
            // Adds four videos dated today and the three days before; the home page is expected to
            // show three or four of them.
            for (int i = 0; i < 4; i++)
            {
                Video("v" + i, DateTime.Now.AddDays(-i));
            }
            Build();
            WechatPanel.Ins.OnLoginSuccessEvent.Invoke();
            var cards = m_Home.transform.Find("Home Page/Video Cards");
            Assert.True(EngineLoop.RunUntil(() => cards.childCount >= 3));
            EngineLoop.Step(2);
            Assert.InRange(cards.childCount, 3, 4);
            string title = Text(cards.GetChild(0), "Title");
            cards.GetChild(0).GetComponent<Button>().onClick.Invoke();
            EngineLoop.Step(3);
            // Clicking the first card plays that card's own mp4 address.
            Assert.Equal("http://127.0.0.1/" + title + ".mp4", Find<MediaPlayer>().MediaPath);
            Assert.True(Find<MediaPlayer>().IsPlaying());
        }

        [Fact]
        public void C4_BannerTurnsOnArrowsAndEveryFiveSeconds()
        {
            Build();
            // A page counts only when its page object is active and its dot is on, and each
            // matching index is appended to the string.
            string page() => string.Concat(Enumerable.Range(0, 3).Where(i => On("Home Page/Banner/Pages/Page " + i) && Get<Toggle>("Home Page/Banner/Dots/Dot " + i).isOn));
            // The banner starts on page 1 and advances to 2 after five seconds. The arrows wrap:
            // right from 2 goes to 0, and left from 0 goes back to 2.
            Assert.Equal("1", page());
            EngineLoop.Run(5);
            Assert.Equal("2", page());
            Click("Home Page/Banner/Right");
            Assert.Equal("0", page());
            Click("Home Page/Banner/Left");
            Assert.Equal("2", page());
        }

        [Fact]
        public void C5_VideoLibraryListsPublishedThenNextMonthsVideos()
        {
            // Adds four videos: one live now, one next month, one switched off with use false, and
            // one two months ahead. Only the first two are expected in the list.
            var next = DateTime.Now.AddMonths(1);
            Video("上线", DateTime.Now);
            Video("下月", next);
            Video("停用", DateTime.Now, "false");
            Video("两月后", DateTime.Now.AddMonths(2));
            Build();
            Click("Tabs/Video Menu");
            var list = m_Home.transform.Find("Video Menu/Content");
            // The first opening lists one video and a second opening lists two, in the order live,
            // then next month.
            Assert.True(EngineLoop.RunUntil(() => list.childCount == 1));
            Click("Tabs/Home Page", "Tabs/Video Menu");
            EngineLoop.Step();
            Assert.True(EngineLoop.RunUntil(() => list.childCount == 2));
            Wait(0.5f);
            Assert.Equal(new[] { "上线", "下月" }, Children(list).Select(t => Text(t, "Title")));
            Assert.Equal("微课", Text(list.GetChild(0), "Type"));
            Assert.True(list.GetChild(0).GetComponent<Button>().interactable);
            // The video due next month shows 即将上线 with its date, and its card cannot be clicked.
            Assert.Equal($"即将上线{next.Year}/{next.Month}/{next.Day}", Text(list.GetChild(1), "Type"));
            Assert.False(list.GetChild(1).GetComponent<Button>().interactable);
            var thumb = list.GetChild(0).Find("Image").GetComponent<Image>();
            Assert.True(EngineLoop.RunUntil(() => thumb.sprite != null));
            // The thumbnail is the 16-pixel PNG written by Video.
            Assert.Equal(16, thumb.sprite.texture.width);
        }

        [Fact]
        public void C6_PlayerShowsLoadingUntilTheFirstFrameAndBackLeavesFullScreenThenCloses()
        {
            Build();
            VCRPlay.Ins.OpenVideoFile("http://127.0.0.1/a.mp4");
            var player = Find<VideoCustomControl>();
            var loading = Field<GameObject>(player, "m_LoadingImage");
            var full = Field<Button>(player, "m_FullBtn");
            // The loading image is still shown after two frames and is hidden on the third.
            EngineLoop.Step(2);
            Assert.True(loading.activeSelf);
            EngineLoop.Step();
            Assert.False(loading.activeSelf);
            Assert.Equal("http://127.0.0.1/a.mp4", Find<MediaPlayer>().MediaPath);
            // Full screen turns the display to landscape and hides its button. The first Back
            // returns to portrait, and the second destroys the player.
            full.onClick.Invoke();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Assert.False(full.gameObject.activeSelf);
            Field<Button>(player, "m_BackBtn").onClick.Invoke();
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            Assert.True(full.gameObject.activeSelf);
            Field<Button>(player, "m_BackBtn").onClick.Invoke();
            EngineLoop.Step();
            Assert.True(player == null);
        }

        [Fact]
        public void C7_NoticeBoardListsShownNoticesOnceNewestFirstWithDetails()
        {
            Build();
            Click("Tabs/Call Board");
            EngineLoop.Step(2);
            Assert.True(On("Call Board/Empty"));
            // The body holds a backslash and an n as two characters, and the details page shows
            // them as a real line break.
            string body = "第一行\\n第二行，新的课程已经上线";
            Add("callboard", new { number = 1, title = "放假", date = "2026/12/1", body = "明天放假", header_image = "null", display_android = "true" });
            Add("callboard", new { number = 3, title = "新课", date = "2026/12/9", body, header_image = "null", display_android = "true" });
            // display_android false keeps this notice out of the list. The other two are expected
            // newest first, an order that both their numbers and their dates agree on.
            Add("callboard", new { number = 2, title = "隐藏", date = "2026/12/5", body = "不显示", header_image = "null", display_android = "false" });
            Click("Tabs/Call Board");
            var cards = m_Home.transform.Find("Call Board/Cards");
            Assert.True(EngineLoop.RunUntil(() => cards.childCount == 2));
            Click("Tabs/Call Board");
            EngineLoop.Step(2);
            Assert.False(On("Call Board/Empty"));
            Assert.Equal(new[] { "新课", "放假" }, Children(cards).Select(c => Text(c, "Title")));
            // A long intro keeps its first 10 characters and adds 15 dots, while the short 明天放假 is
            // shown whole.
            Assert.Equal(body.Substring(0, 10) + "...............", Text(cards.GetChild(0), "Intro"));
            Assert.Equal("明天放假", Text(cards.GetChild(1), "Intro"));
            cards.GetChild(0).GetComponent<Button>().onClick.Invoke();
            EngineLoop.Step(2);
            var page = Find<CallBoardDetailsPanel>().transform;
            Assert.True(On("Call Board/Details"));
            Assert.Equal("新课 2026/12/9 第一行\n第二行，新的课程已经上线", Text(page, "Title") + " " + Text(page, "Date") + " " + Text(page, "Body"));
            Click("Call Board/Details/Back");
            EngineLoop.Step();
            Assert.False(On("Call Board/Details"));
            // Back hides the details and destroys the page object.
            Assert.True(page == null);
        }

        [Fact]
        public void C8_QRCodePanelShowsTheDownloadedCodeAndSavesItToTheAlbum()
        {
            // QRCODE_URL points at a 20-pixel PNG.
            Environment.SetEnvironmentVariable("QRCODE_URL", Png("qr.png", 20));
            Build();
            QRCodePanelControl.Ins.ShowPanel(true);
            var image = Find<LoadQRCodeEvent>().GetComponent<Image>();
            Assert.True(EngineLoop.RunUntil(() => image.sprite != null));
            Assert.Equal(20, image.sprite.texture.width);
            Find<QRCodePanel>().transform.Find("Save").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineLoop.RunUntil(() => Find<QRCodePanel>() == null));
            Assert.Equal("图片已保存到相册", Pop);
            byte[] png = File.ReadAllBytes(Directory.GetFiles(Path.Combine(DataPath, "Photos")).Single());
            // A PNG stores its width as a big-endian four-byte field in bytes 16 to 19, so byte 19
            // holds 20 for this image.
            Assert.Equal(20, png[19]);
        }

        [Fact]
        public void C8_FailedDownloadSavesNothingAndIsTriedAgain()
        {
            // The URL names a file not yet written, so the first download fails and the save
            // reports failure without creating Photos.
            string url = new Uri(Path.Combine(DataPath, "later.png")).AbsoluteUri;
            Environment.SetEnvironmentVariable("QRCODE_URL", url);
            Build();
            QRCodePanelControl.Ins.ShowPanel(true);
            Find<QRCodePanel>().transform.Find("Save").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineLoop.RunUntil(() => Find<QRCodePanel>() == null));
            Assert.Equal("图片保存失败", Pop);
            Assert.False(Directory.Exists(Path.Combine(DataPath, "Photos")));
            // Once the file exists, showing the panel again loads the code.
            Png("later.png", 8);
            QRCodePanelControl.Ins.ShowPanel(true);
            Assert.True(EngineLoop.RunUntil(() => Find<LoadQRCodeEvent>().GetComponent<Image>().sprite != null));
        }

        [Fact]
        public void C9_FirstLoginOpensTheGiftBoxThenThePlayVideoPanel()
        {
            // The user record has no login_count, so the first login opens the gift box and stores
            // a count of 1.
            Add("user", new { _id = "u1" });
            Build();
            UserManager.Ins.UserId = "u1";
            var gift = Get<CanvasGroup>("Gift Panel");
            Find<HomePanelManager>().LoginSuccessCount();
            Assert.True(EngineLoop.RunUntil(() => gift.alpha == 1 && Find<GiftBoxAnimEvent>() != null));
            Assert.True(gift.interactable);
            Assert.True(EngineLoop.RunUntil(() => (int?)Stored("user")[0]["login_count"] == 1));
            var anim = Find<GiftBoxAnimEvent>();
            var left = Field<Transform>(anim, "m_BoxTopLeftImage");
            var right = Field<Transform>(anim, "m_BoxTopRightImage");
            anim.transform.Find("Box").GetComponent<Button>().onClick.Invoke();
            EngineLoop.Run(0.25f);
            // Partway through the opening, the two lid halves have turned in opposite directions.
            // After the remaining time the gift video is shown and the gift panel is destroyed.
            Assert.InRange(left.localEulerAngles.z, 1, 90);
            Assert.InRange(right.localEulerAngles.z, 270, 359);
            EngineLoop.Run(0.3f);
            Assert.True(On("Gift Video"));
            Assert.True(gift == null);
        }

        [Fact]
        public void C9_LaterLoginDestroysTheGiftAndCounts()
        {
            // A login_count stored as the string 2 is written back as the number 3, and the gift
            // panel is removed.
            Add("user", new { _id = "u1", login_count = "2" });
            Build();
            UserManager.Ins.UserId = "u1";
            Find<HomePanelManager>().LoginSuccessCount();
            Assert.True(EngineLoop.RunUntil(() => (int?)Stored("user")[0]["login_count"] == 3));
            Assert.Null(m_Home.transform.Find("Gift Panel"));
        }

        [Fact]
        public void C10_LinksOpenTheMiniProgramAndHideTheGift()
        {
            AndroidJavaObject.Calls.Clear();
            Build();
            var gift = Get<CanvasGroup>("Gift Panel");
            gift.GetComponent<GiftPanel>().OpenPanel(true);
            Assert.True(EngineLoop.RunUntil(() => gift.alpha == 1));
            Click("Home Page/Mini Program", "Gift Panel/Free Live");
            // Args[2] carries the mini-program page path of each call, in click order; Free Live
            // opens the columnist page.
            Assert.Equal(new[] { "", "page/home/columnist/columnist?id=COLUMN_ID_PLACEHOLDER" }, AndroidJavaObject.Calls.Select(c => (string)c.Args[2]));
            Assert.All(AndroidJavaObject.Calls, c => Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.PullWXMiniProgram", c.Target + "." + c.Method));
            // The Free Live link also fades the gift panel out and blocks its input.
            EngineLoop.Run(0.4f);
            Assert.Equal(0, gift.alpha);
            Assert.False(gift.interactable);
        }

        [Fact]
        public void D1_ClearCacheEmptiesEveryLessonsCache()
        {
            string cache = Path.Combine(DataPath, "addressables-cache.json");
            // The cache list names two lesson entries and URL.json, and clearing keeps only
            // URL.json.
            File.WriteAllText(cache, "[\"Asset1_1\",\"Karez\",\"URL.json\"]");
            Build();
            Click("Tabs/Settings", "Settings/Clear Cache");
            // The loading indicator shows while the cache is cleared and hides once the pop-up
            // reports the result.
            Assert.True(On("Settings/Loading"));
            Assert.True(EngineLoop.RunUntil(() => Pop.StartsWith("清除缓存")));
            Assert.Equal("清除缓存成功", Pop);
            Assert.Equal("[\"URL.json\"]", File.ReadAllText(cache));
            Assert.False(On("Settings/Loading"));
        }

        [Fact]
        public void D2_UpdateCheckSaysUpToDateOrOpensTheDownload()
        {
            Build();
            Click("Tabs/Settings", "Settings/Check Update");
            Assert.True(On("Settings/Loading"));
            // With no system record the check reports the current version. A released record whose
            // latest_version is 1.1 instead opens the Android download link from URL.json.
            Assert.True(EngineLoop.RunUntil(() => Pop == "当前已是最新版本"));
            Add("system", new { _id = "1.0", release = "true", latest_version = "1.1" });
            Click("Settings/Check Update");
            Assert.True(EngineLoop.RunUntil(() => Pop.StartsWith("发现新版本 1.1")));
            Assert.True(Logged("Application.OpenURL: " + Url("android_downloadlink")));
            EngineLoop.Run(1);
            Assert.False(On("Settings/Loading"));
        }

        [Fact]
        public void D3_AboutPageShowsTheVersionAndOpensTheLinks()
        {
            Build();
            Click("Tabs/Settings", "Settings/Open About");
            EngineLoop.Step();
            Assert.Equal("Ver 1.0", Get<Text>("Settings/About/Version").text);
            Click("Settings/About/About Us", "Settings/About/Contact Us");
            Assert.True(Logged("Application.OpenURL: " + Url("关于我们")));
            Assert.True(Logged("Application.OpenURL: " + Url("联系我们")));
        }

        [Fact]
        public void D4_FeedbackIsRefusedEmptyAndStoredAnonymousOrByTheUser()
        {
            // The test starts signed out so the first feedback is stored as anonymous.
            PlayerIdentityManager.Current.Logout();
            Build();
            // Sending with empty content is refused with a prompt.
            Click("Tabs/Settings", "Settings/Open Feedback", "Settings/Feedback/Send");
            Assert.Equal("请填写您的建议或意见", Pop);
            var content = Get<InputField>("Settings/Feedback/Content");
            var contact = Get<InputField>("Settings/Feedback/Contact");
            foreach (bool signedIn in new[] { false, true })
            {
                if (signedIn)
                {
                    SignIn();
                }
                content.text = "多些课程";
                contact.text = "138";
                Click("Settings/Feedback/Send");
                // A successful send clears both fields. The store then holds one anonymous record
                // and one with the signed-in user's name and id.
                Assert.True(EngineLoop.RunUntil(() => content.text == "" && contact.text == ""));
                Assert.StartsWith("已经收到您的宝贵意见", Pop);
            }
            PlayerIdentityManager.Current.Logout();
            Assert.Equal(new[] { "多些课程 138 匿名 匿名Id", "多些课程 138 小明 wx1" }, Stored("feedback").Select(f => $"{f["content"]} {f["contact"]} {f["sendId"]} {f["userId"]}"));
        }

        [Fact]
        public void D5_SoundSwitchMutesAndMovesTheKnob()
        {
            Build();
            Click("Tabs/Settings");
            var sound = Get<Toggle>("Settings/Sound");
            var knob = sound.transform.Find("Background/Knob");
            // Switching sound off mutes the listener and moves the knob to x = -50; switching it
            // on restores volume 1 and x = 50.
            sound.isOn = false;
            EngineLoop.Run(0.4f);
            Assert.Equal(0, AudioListener.volume);
            Assert.Equal(-50, knob.localPosition.x, 3);
            sound.isOn = true;
            EngineLoop.Run(0.4f);
            Assert.Equal(1, AudioListener.volume);
            Assert.Equal(50, knob.localPosition.x, 3);
        }

        [Fact]
        public void D6_ProfileShowsNicknameAndAvatarAndMarksTheChosenSex()
        {
            Build();
            // The profile is set directly on UserManager, and its icon URL points at a 12-pixel
            // PNG.
            UserManager.Ins.UserInfo_ByCloudBase = new UserManager.UserRecord { nickname = "小明", wxicon = Png("icon.png", 12) };
            Click("Tabs/Settings", "Settings/Open User");
            EngineLoop.Step();
            Assert.Equal("小明", Get<InputField>("Settings/User/Nickname").text);
            var icon = Get<Image>("Settings/User/Icon");
            Assert.True(EngineLoop.RunUntil(() => icon.sprite != null));
            Assert.Equal(12, icon.sprite.texture.width);
            // The chosen sex button grows to scale 1.5, and the other one returns to 1.
            Click("Settings/User/Boy");
            EngineLoop.Run(0.4f);
            Assert.Equal(1.5f, Get<Transform>("Settings/User/Boy").localScale.x, 3);
            Click("Settings/User/Girl");
            EngineLoop.Run(0.4f);
            Assert.Equal(1, Get<Transform>("Settings/User/Boy").localScale.x, 3);
            Assert.Equal(1.5f, Get<Transform>("Settings/User/Girl").localScale.x, 3);
        }

        [Fact]
        public void D7_LogOutSignsOutAndReloadsTheLauncher()
        {
            Build();
            SignIn();
            // Log Out signs out at once. One frame later the Launcher scene is active and the
            // settings manager is gone.
            Click("Tabs/Settings", "Settings/Log Out");
            Assert.Equal(LoginStatus.NotLoggedIn, PlayerIdentityManager.Current.loginStatus);
            EngineLoop.Step();
            Assert.Equal("Launcher", SceneManager.GetActiveScene().name);
            Assert.Null(Find<SettingPanelManager>());
        }

        [Fact]
        public void D8_QuitEndsTheApp()
        {
            Build();
            Click("Tabs/Settings", "Settings/Quit");
            Assert.True(EngineLoop.QuitRequested);
        }
    }
}
