using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using easyar;
using EasyAR.Sense.Permission;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // AR mode in the main scene. The activation gate holds (E5), so E6-E10 run on the AR objects as ARPanel makes them
    // past it: the prefab AR/AR Panel under the AR canvas and ARPartControl.SwitchARPart(true).
    public class ARTests : AppTest
    {
        // The catalogue row of the first page's lesson, the one with a placeholder model: page, loadName, title.
        readonly string[] m_Lesson;

        public ARTests()
        {
            Environment.SetEnvironmentVariable("APP_VERSION", "1.0");
            m_Lesson = File.ReadAllLines(Path.Combine(EngineLoop.ContentRoot, "Addressables", "AssetConfiguration.csv"))
                .Select(l => l.Split(',')).First(c => c[1] == Scenes.ARPages[0, 1]);
            SceneManager.Load((int)GameScene.MainScene);
            EngineLoop.Step(2);
        }

        public override void Dispose()
        {
            Screen.orientation = ScreenOrientation.Portrait;
            PermissionsState.CameraPermission = PermissionState.Allow;
            base.Dispose();
        }

        static void Wait(Func<bool> done, float seconds = 5) { Assert.True(EngineLoop.RunUntil(done, seconds)); }
        static T Await<T>(Task<T> task) { Wait(() => task.IsCompleted); return task.Result; }
        static T Ui<T>(GameObject root, string path) { return root.transform.Find(path).GetComponent<T>(); }
        static Transform Targets => Field<Transform>(ARPartControl.Ins, "m_ImageTargetAssetsContainer");
        static ImageTargetController Page(int i) { return Targets.Find("p" + Scenes.ARPages[i, 0]).GetComponent<ImageTargetController>(); }
        static Transform Models => Field<Transform>(ARAssetImageTargeManager.Ins, "m_3DModelContainer");
        static GameObject ActivatePanel => Field<GameObject>(QRScanManager.Ins, "m_ActivatePanel");

        static GameObject OpenAR()
        {
            var ui = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("AR/AR Panel"), ARPanel.Ins.transform);
            ARPartControl.Ins.SwitchARPart(true);
            EngineLoop.Step(2);
            return ui;
        }

        // The camera finds page i and the user taps its entry point.
        static void TapEntryPoint(int i)
        {
            Page(i).Find();
            EngineLoop.Click(Page(i).transform.GetChild(0).gameObject);
            EngineLoop.Step(3);
        }

        [Fact]
        public void A4_CatalogueUpdateCheckIsLogged()
        {
            EngineLoop.Step(5);
            Assert.True(Logged("没有新的资源列表catalogs可以更新"));
            Assert.False(Logged("检测Catalogs失败"));
        }

        [Fact]
        public void E1_CatalogueGroupsByPageWithChapterAndDropsNewerRows()
        {
            var pages = Await(new ARAssetManager().AssetDic);
            var item = pages[m_Lesson[0]].Single(i => i.loadName == m_Lesson[1]);
            Assert.Equal(m_Lesson[2], item.titleName);
            Assert.Equal("必修第二册 必修第二册 人口、环境与发展", item.chapter);
            Assert.Equal("scheme_2", item.colorScheme);
            var pos = m_Lesson[3].Split(';').Select(float.Parse).ToArray();
            Assert.Equal(new Vector3(pos[0], pos[1], pos[2]), item.posHeight);
            Assert.Equal(m_Lesson[1], Await(new ARAssetManager().GetAssetInfo())[m_Lesson[2]].loadName);
            Environment.SetEnvironmentVariable("APP_VERSION", "0.9");
            Assert.Empty(Await(new ARAssetManager().AssetConfigItem));
        }

        [Fact]
        public void E2_MenuCardDownloadsEntersAndClears()
        {
            var menu = Find<ARAssetsMenuPanel>();
            Ui<Button>(menu.gameObject, "OpenBtn").onClick.Invoke();
            ARCardEvent card = null;
            Wait(() => (card = menu.GetComponentsInChildren<ARCardEvent>().FirstOrDefault(c => c.AssetCard._id == m_Lesson[1])) != null);
            var down = Field<Button>(card, "m_DownBtn");
            var info = Field<Text>(card, "m_DownInfoText");
            Wait(() => info.text.EndsWith(" mb"));
            Assert.Equal("0.00 mb", info.text);
            Assert.Equal(m_Lesson[2], Field<Text>(card, "m_TitleText").text);
            Assert.Equal("Down", down.image.sprite.name);
            string downed = null;
            Action<string> listener = id => downed = id;
            EventCenter.AddListener(EventsType.ARAssetDownedFinishEvent, listener);
            down.onClick.Invoke();
            EngineLoop.Step(2);
            Assert.EndsWith(" %", info.text);
            Wait(() => downed != null);
            EventCenter.RemoveListener(EventsType.ARAssetDownedFinishEvent, listener);
            Assert.Equal(m_Lesson[1], downed);
            Assert.Equal("Clear", down.image.sprite.name);
            var enter = Field<Button>(card, "m_AREnterBtn");
            Assert.True(enter.gameObject.activeSelf);
            enter.onClick.Invoke();
            Assert.Equal(m_Lesson[2], ARPanel.Ins.PopAssetName);
            Assert.Equal("old", PlayerPrefs.GetString(m_Lesson[2]));
            down.onClick.Invoke();
            Wait(() => down.image.sprite.name == "Down");
            Assert.False(enter.gameObject.activeSelf);
            Assert.Equal(1, menu.GetComponent<CanvasGroup>().alpha);
        }

        [Fact]
        public void E3_NewContentDotsFollowVersionAndEntry()
        {
            var menu = Find<ARAssetsMenuPanel>();
            var dot = Field<Image>(menu, "m_RedDotImage");
            Action judge = () =>
            {
                lock (EngineLoop.Log) EngineLoop.Log.Clear();
                menu.JudgeRedDot();
                Wait(() => Logged("检查完毕"));
            };
            judge();
            Assert.True(dot.enabled);
            Assert.Equal("new", PlayerPrefs.GetString(m_Lesson[2]));
            Environment.SetEnvironmentVariable("APP_VERSION", "9.0");
            judge();
            Assert.False(dot.enabled);
            Assert.Equal("old", PlayerPrefs.GetString(m_Lesson[2]));
        }

        [Fact]
        public void E4_LeavingARUndoesTheSession()
        {
            OpenAR();
            var arCamera = Field<Camera>(ARPartControl.Ins, "m_ARCamera");
            var filter = Field<ImageTrackerFrameFilter>(EasyARSessionController.Ins, "m_ImageTrackFrameFilter");
            Assert.True(arCamera.enabled);
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            AssetsVoicePanel.Ins.PlayVoice("标题", "正文");
            ARPanel.Ins.BackBtnClicked();
            EngineLoop.Step(1);
            Assert.Equal(0, AssetsVoicePanel.Ins.GetComponent<CanvasGroup>().alpha);
            var mask = Field<CanvasGroup>(ARPanel.Ins, "m_LoadingMaskCanvasGroup");
            Assert.True(mask.gameObject.activeSelf);
            EngineLoop.Run(2);
            Assert.False(mask.gameObject.activeSelf);
            Assert.False(ARPanel.Ins.GetComponent<Canvas>().enabled || arCamera.enabled || filter.enabled || Targets.gameObject.activeSelf);
            Assert.False(Field<GameObject>(EasyARSessionController.Ins, "m_ARCameraDevice").activeSelf);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            Assert.Equal(1, Find<PanelControl>().GetComponent<CanvasGroup>().alpha);
            Assert.False(ActivatePanel.activeSelf);
        }

        [Fact]
        public void E5_ActivationGateKeepsARShut()
        {
            ARPartControl.Ins.OpenARPanel();
            Assert.Equal("正在加载，请稍后", Field<Text>(PopPanel.Ins, "m_PopInfoText").text);
            Wait(() => ActivatePanel.activeSelf);
            ActivatePanel.SetActive(false);
            UserManager.Ins.UserId = "user-1";
            ARPartControl.Ins.OpenARPanel();
            Wait(() => ActivatePanel.activeSelf);
            EngineLoop.Run(2);
            Assert.Null(ARPanel.Ins.GetComponentInChildren<ARLoadingPanel>(true));
            Assert.False(ARPanel.Ins.GetComponent<Canvas>().enabled || Field<Camera>(ARPartControl.Ins, "m_ARCamera").enabled || EasyARController.Initialized);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        }

        [Fact]
        public void E6_CardTitlePromptsItsPageElseOpensPageMenu()
        {
            ARPanel.Ins.PopAssetName = m_Lesson[2];
            var ui = OpenAR();
            Wait(() => ARPartPopPanel.Ins.IsShow);
            Assert.Equal($"查看 <size=150><b>{m_Lesson[2]}</b></size> 需要扫描第 <size=150><b>{m_Lesson[0]}</b></size> 页", Ui<Text>(ui, "ARPartPopPanel/Info").text);
            Assert.Equal("", ARPanel.Ins.PopAssetName);
            UnityEngine.Object.Destroy(ui);
            ARPanel.Ins.PopAssetName = "没有的课";
            ui = OpenAR();
            var toggle = Ui<Toggle>(ui, "ARMenuLittlePanel/MenuToggle");
            Wait(() => toggle.isOn);
            EngineLoop.Run(0.5f);
            Assert.False(ARPartPopPanel.Ins.IsShow);
            Assert.Equal(1800, Ui<RectTransform>(ui, "ARMenuLittlePanel").sizeDelta.x);
            Assert.Contains($"第 {m_Lesson[0]} 页  {m_Lesson[2]}", Ui<Text>(ui, "ARMenuLittlePanel/PageList").text);
        }
    }
}
