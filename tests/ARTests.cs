/*
 * Drives the app's AR mode end to end on the host engine loop. The constructor picks the catalogue
 * row of the first AR page's lesson and loads the main scene. Each test then steps or runs the
 * loop and checks UI state, private fields read through Field, log lines and PlayerPrefs. OpenAR
 * builds the AR panel prefab and switches the AR part on, and TapEntryPoint makes a page
 * recognised and clicks its entry point, so most E tests begin with one or both. Dispose puts back
 * the orientation and camera permission that tests change, then fails the test if the loop
 * recorded any error.
 */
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

        /// <summary>
        /// Runs before every test, so every test shares the same lesson row and a freshly loaded
        /// main scene.
        /// </summary>
        public ARTests()
        {
            // The row chosen is the first whose column 1 equals the model name of AR page 0; if
            // none matches, First throws and the test fails during construction. Lines are split
            // on plain commas, and columns 0 to 3 are used as page, loadName, title and a
            // semicolon-separated position (see E1).
            m_Lesson = File.ReadAllLines(Path.Combine(EngineLoop.ContentRoot, "Addressables", "AssetConfiguration.csv"))
                .Select(l => l.Split(',')).First(c => c[1] == Scenes.ARPages[0, 1]);
            // Two steps after loading let the scene's objects start up before the test body looks
            // them up.
            SceneManager.Load((int)GameScene.MainScene);
            EngineLoop.Step(2);
        }

        public override void Dispose()
        {
            // OpenAR turns the screen to landscape and E11 denies the camera; both are static, so
            // they are put back for the next test.
            Screen.orientation = ScreenOrientation.Portrait;
            PermissionsState.CameraPermission = PermissionState.Allow;
            // Errors are copied before base.Dispose resets the loop, and the assertion comes last
            // so the data folder is deleted even when it fails.
            var errors = EngineLoop.Errors.ToList();
            base.Dispose();
            Assert.Empty(errors);
        }

        /// <summary>
        /// Advances the loop until done holds or the seconds limit passes, failing the test on
        /// timeout.
        /// </summary>
        static void Wait(Func<bool> done, float seconds = 10) { Assert.True(EngineLoop.RunUntil(done, seconds)); }
        /// <summary>
        /// The task only completes as the loop runs, so it is waited on through Wait; Result then
        /// returns the value or rethrows the task's failure wrapped in an AggregateException.
        /// </summary>
        static T Await<T>(Task<T> task) { Wait(() => task.IsCompleted); return task.Result; }
        /// <summary>
        /// Transform.Find gives null for a missing path, so a wrong path shows up as a
        /// NullReferenceException here.
        /// </summary>
        static T Ui<T>(GameObject root, string path) { return root.transform.Find(path).GetComponent<T>(); }
        static Transform Targets => Field<Transform>(ARPartControl.Ins, "m_ImageTargetAssetsContainer");
        /// <summary>
        /// Image targets are children of the container named "p" plus the page number from column 0
        /// of Scenes.ARPages.
        /// </summary>
        static ImageTargetController Page(int i) { return Targets.Find("p" + Scenes.ARPages[i, 0]).GetComponent<ImageTargetController>(); }
        static Transform Models => Field<Transform>(ARAssetImageTargeManager.Ins, "m_3DModelContainer");
        static GameObject ActivatePanel => Field<GameObject>(QRScanManager.Ins, "m_ActivatePanel");

        static GameObject OpenAR()
        {
            // The prefab instance is parented under ARPanel's transform and its root is returned
            // so tests can reach its children by path; SwitchARPart(true) then starts the AR part
            // and two steps let it settle. Each call builds a new instance, as E11 does twice.
            var ui = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("AR/AR Panel"), ARPanel.Ins.transform);
            ARPartControl.Ins.SwitchARPart(true);
            EngineLoop.Step(2);
            return ui;
        }

        // The camera finds page i and the user taps its entry point.
        static void TapEntryPoint(int i)
        {
            // Find marks the target as recognised; the entry point is the target's first child,
            // and three steps follow the click before the model is checked.
            Page(i).Find();
            EngineLoop.Click(Page(i).transform.GetChild(0).gameObject);
            EngineLoop.Step(3);
        }

        [Fact]
        public void A4_CatalogueUpdateAppliedOnFirstRunOnly()
        {
            // Five steps let the first start check the catalogue and apply the update, which the
            // two log lines report.
            EngineLoop.Step(5);
            Assert.True(Logged("有新的资源列表catalogs可以更新") && Logged("catalog更新成功"));
            // The next run, on the same data folder.
            EngineLoop.Reset();
            // APP_DATA_PATH still names this test's folder, so the reloaded scene finds the
            // catalogue state saved by the first run and must report that nothing new is
            // available.
            SceneManager.Load((int)GameScene.MainScene);
            EngineLoop.Step(5);
            Assert.True(Logged("没有新的资源列表catalogs可以更新"));
        }

        [Fact]
        public void E1_CatalogueGroupsByPageWithChapterAndDropsNewerRows()
        {
            // AssetDic groups items by page number, keyed by column 0 of the lesson row; Single
            // also fails if that page holds the loadName twice.
            var pages = Await(new ARAssetManager().AssetDic);
            var item = pages[m_Lesson[0]].Single(i => i.loadName == m_Lesson[1]);
            Assert.Equal(m_Lesson[2], item.titleName);
            // Chapter and colour scheme are expected values for this lesson, not columns of
            // m_Lesson.
            Assert.Equal("必修第一册 自然地理", item.chapter);
            Assert.Equal("scheme_1", item.colorScheme);
            // Column 3 holds x;y;z, parsed with float.Parse under the current culture and compared
            // with the item's posHeight.
            var pos = m_Lesson[3].Split(';').Select(float.Parse).ToArray();
            Assert.Equal(new Vector3(pos[0], pos[1], pos[2]), item.posHeight);
            // GetAssetInfo is keyed by title rather than page and must give back the same row by
            // its title.
            Assert.Equal(m_Lesson[1], Await(new ARAssetManager().GetAssetInfo())[m_Lesson[2]].loadName);
            // With APP_VERSION at 0.9 a fresh manager keeps no rows; AppTest clears the variable
            // again before the next test.
            Environment.SetEnvironmentVariable("APP_VERSION", "0.9");
            Assert.Empty(Await(new ARAssetManager().AssetConfigItem));
        }

        [Fact]
        public void E2_MenuListsEachCardOnceAndACardDownloadsEntersAndClears()
        {
            var menu = Find<ARAssetsMenuPanel>();
            PanelControl.Ins.SwitchPanel(PanelControl.Ins.MainPanelContainer.HomePanel);
            // The AR menu button must be visible and clickable from the home panel before it is
            // used.
            var open = Ui<Button>(PanelControl.Ins.MainPanelContainer.HomePanel.gameObject, "Home Page/AR Menu");
            Assert.True(open.IsInteractable() && open.gameObject.activeInHierarchy);
            open.onClick.Invoke();
            ARCardEvent card = null;
            // The card is captured inside the condition, so when Wait returns it holds the card
            // for this lesson's loadName.
            Wait(() => (card = menu.GetComponentsInChildren<ARCardEvent>().FirstOrDefault(c => c.AssetCard._id == m_Lesson[1])) != null);
            // Closing and reopening the menu must not add a second card for any asset, which the
            // distinct-id check at the end confirms.
            Ui<Button>(menu.gameObject, "CloseBtn").onClick.Invoke();
            open.onClick.Invoke();
            var down = Field<Button>(card, "m_DownBtn");
            var info = Field<Text>(card, "m_DownInfoText");
            // The size label is filled in later, so the test waits for its " mb" suffix; this
            // placeholder asset is expected to weigh 0.00 mb.
            Wait(() => info.text.EndsWith(" mb"));
            Assert.Equal("0.00 mb", info.text);
            Assert.Equal(m_Lesson[2], Field<Text>(card, "m_TitleText").text);
            Assert.Equal("Down", down.image.sprite.name);
            string downed = null;
            Action<string> listener = id => downed = id;
            EventCenter.AddListener(EventsType.ARAssetDownedFinishEvent, listener);
            // A download that fails (here its key is gone) leaves the card to download again, with nothing broadcast.
            card.AssetCard.resources.Add("gone");
            down.onClick.Invoke();
            // The failure is seen through the loader's log line for the missing key, and the key
            // is removed at once so the retry can succeed.
            Wait(() => Logged("no asset for key(s) gone"));
            card.AssetCard.resources.Remove("gone");
            // After the failure the download button comes back with its Down sprite and the finish
            // event has not fired.
            Wait(() => down.gameObject.activeSelf);
            Assert.True(downed == null && down.image.sprite.name == "Down");
            down.onClick.Invoke();
            EngineLoop.Step(2);
            // Two steps into the retry, the info text shows a percentage instead of the size.
            Assert.EndsWith(" %", info.text);
            Wait(() => downed != null);
            // The listener is taken off EventCenter before the assertions run.
            EventCenter.RemoveListener(EventsType.ARAssetDownedFinishEvent, listener);
            Assert.Equal(m_Lesson[1], downed);
            Assert.Equal("Clear", down.image.sprite.name);
            var enter = Field<Button>(card, "m_AREnterBtn");
            Assert.True(enter.gameObject.activeSelf);
            // Entering AR from the card passes its title to ARPanel through PopAssetName, which E6
            // reads, and marks the title "old" in PlayerPrefs.
            enter.onClick.Invoke();
            Assert.Equal(m_Lesson[2], ARPanel.Ins.PopAssetName);
            Assert.Equal("old", PlayerPrefs.GetString(m_Lesson[2]));
            // A third press on the same button now clears the download, turning the sprite back to
            // Down and hiding the enter button while the menu stays shown.
            down.onClick.Invoke();
            Wait(() => down.image.sprite.name == "Down");
            Assert.False(enter.gameObject.activeSelf);
            Assert.Equal(1, menu.GetComponent<CanvasGroup>().alpha);
            var ids = menu.GetComponentsInChildren<ARCardEvent>().Select(c => c.AssetCard._id).ToList();
            Assert.Equal(ids.Distinct(), ids);
        }

        [Fact]
        public void E2_MenuOnAnEmptyTableStaysHiddenAndTakesNoClicks()
        {
            // 0.9 empties the catalogue as in E1, so the menu has no cards to show.
            Environment.SetEnvironmentVariable("APP_VERSION", "0.9");
            var menu = Find<ARAssetsMenuPanel>();
            menu.ARAssetMenuBtnClicked(true);
            EngineLoop.Run(0.5f);
            var group = menu.GetComponent<CanvasGroup>();
            // Each of alpha, interactable and blocksRaycasts must be off for the hidden menu.
            Assert.False(group.alpha != 0 || group.interactable || group.blocksRaycasts);
        }

        [Fact]
        public void E3_NewContentDotsFollowTheAppVersion()
        {
            var menu = Find<ARAssetsMenuPanel>();
            var dot = Field<Image>(menu, "m_RedDotImage");
            Action judge = () =>
            {
                // The log is cleared under the same lock Logged takes, so each judge waits for its
                // own completion line and not the previous one's.
                lock (EngineLoop.Log) EngineLoop.Log.Clear();
                menu.JudgeRedDot();
                Wait(() => Logged("检查完毕"));
            };
            // APP_VERSION is null here because AppTest clears it, and the lesson is flagged new
            // with the dot shown; at 9.0 the same check marks it old and hides the dot.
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
            // OpenAR turns the AR camera on and the screen to LandscapeLeft, and leaving must undo
            // each of these.
            OpenAR();
            var arCamera = Field<Camera>(ARPartControl.Ins, "m_ARCamera");
            var filter = Field<ImageTrackerFrameFilter>(EasyARSessionController.Ins, "m_ImageTrackFrameFilter");
            Assert.True(arCamera.enabled);
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            AssetsVoicePanel.Ins.PlayVoice("标题", "正文", LessonKit.Clip("c"));
            Ui<Button>(ARPanel.Ins.gameObject, "LeaveBtn").onClick.Invoke();
            EngineLoop.Step(1);
            // One step after leaving, the voice panel is cleared: empty title and text, no clip,
            // not playing.
            Assert.Equal(("", "", (string)null, false), LessonKit.Voice());
            // The loading mask covers the exit and goes after two seconds. By then the canvas, AR
            // camera, image filter, targets and camera device are off, the screen is portrait and
            // the main panels are back at full alpha.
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
            // With no user id, the first try shows the loading pop-up and then the activation
            // panel. With an id set, the second try stops at the same panel. Two seconds later
            // nothing of AR has started: no loading panel, canvas, AR camera or EasyAR
            // initialisation, and the screen is still portrait.
            ARPartControl.Ins.OpenARPanel();
            Assert.Equal("正在加载，请稍后", Field<Text>(PopPanel.Ins, "m_PopInfoText").text);
            Wait(() => ActivatePanel.activeSelf);
            Ui<Button>(ActivatePanel, "CloseBtn").onClick.Invoke();
            Assert.False(ActivatePanel.activeSelf);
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
            // A title set before AR opens makes the panel prompt for the page that title is on,
            // and the name is set to "" once shown.
            ARPanel.Ins.PopAssetName = m_Lesson[2];
            var ui = OpenAR();
            Wait(() => ARPartPopPanel.Ins.IsShow);
            Assert.Equal($"查看 <size=150><b>{m_Lesson[2]}</b></size> 需要扫描第 <size=150><b>{m_Lesson[0]}</b></size> 页", Ui<Text>(ui, "ARPartPopPanel/Info").text);
            Assert.Equal("", ARPanel.Ins.PopAssetName);
            // Destroy takes effect at the end of the frame, and the second OpenAR steps past it
            // before the new panel is checked.
            UnityEngine.Object.Destroy(ui);
            // A title not in the catalogue gets no prompt; the page menu opens instead, widened to
            // 1800, and its list names the lesson as "第 page 页  title".
            ARPanel.Ins.PopAssetName = "没有的课";
            ui = OpenAR();
            var toggle = Ui<Toggle>(ui, "ARMenuLittlePanel/MenuToggle");
            Wait(() => toggle.isOn);
            EngineLoop.Run(0.5f);
            Assert.False(ARPartPopPanel.Ins.IsShow);
            Assert.Equal(1800, Ui<RectTransform>(ui, "ARMenuLittlePanel").sizeDelta.x);
            Assert.Contains($"第 {m_Lesson[0]} 页  {m_Lesson[2]}", Ui<Text>(ui, "ARMenuLittlePanel/PageList").text);
        }

        [Fact]
        public void E7_ScanOverlayHidesOnRecognitionAndReturnsOnLossWithoutModel()
        {
            var ui = OpenAR();
            // The scan overlay is checked after half-second runs so its fades can finish.
            var overlay = ARLoadingPanel.Ins.GetComponent<CanvasGroup>();
            EngineLoop.Run(0.5f);
            Assert.True(overlay.alpha == 1 && overlay.interactable);
            Page(0).Find();
            EngineLoop.Run(0.5f);
            Assert.True(overlay.alpha == 0 && !overlay.interactable);
            Assert.False(Ui<LoadingEvent>(ui, "ARLoadingPanel/LoadingImage").enabled);
            Page(0).Lose();
            EngineLoop.Run(0.5f);
            Assert.Equal(1, overlay.alpha);
            // Once an entry point has placed a model, losing the page keeps the overlay hidden.
            TapEntryPoint(0);
            Page(0).Lose();
            EngineLoop.Run(0.5f);
            Assert.Equal(0, overlay.alpha);
        }

        [Fact]
        public void E8_TappedEntryPointPlacesItsModelAnotherPageDropsIt()
        {
            OpenAR();
            TapEntryPoint(0);
            // The placed model is a clone of the prefab named by loadName, at the container's
            // origin.
            var model = Models.GetChild(0);
            Assert.Equal(m_Lesson[1] + "(Clone)", model.name);
            Assert.Equal(Vector3.zero, model.localPosition);
            Page(1).Find();
            EngineLoop.Step(1);
            // Unity's == treats a destroyed object as null, so this checks the model was destroyed
            // when another page was recognised.
            Assert.True(model == null);
            Assert.Equal(0, Models.childCount);
            TapEntryPoint(1);
            // Page 1's model fails to load here, so tapping its entry point only logs the failure
            // with its model name and places nothing.
            Assert.True(Logged("模型加载失败 " + Scenes.ARPages[1, 1]));
            Assert.Equal(0, Models.childCount);
        }

        [Fact]
        public void E9_ModeSwitchShowsPlaneBehindTheTransferEffect()
        {
            var ui = OpenAR();
            var panel = ARSometingPanel.Ins.GetComponent<CanvasGroup>();
            var plane = Field<GameObject>(AssetSceneControl.Ins, "m_Plane");
            var background = Field<GameObject>(EasyARSessionController.Ins, "m_ARCameraDevice");
            TapEntryPoint(0);
            // After 0.4 s the mode panel is shown; turning the AR mode toggle off plays the
            // transfer effect's open state, then shows the plane and hides the camera background.
            EngineLoop.Run(0.4f);
            Assert.Equal(1, panel.alpha);
            Ui<Toggle>(ui, "ARSometingPanel/ARModeToggle").isOn = false;
            Assert.Equal("Panel Open", TransferControl.Ins.GetComponentInChildren<Animator>().CurrentState);
            Wait(() => plane.activeSelf);
            Assert.False(background.activeSelf);
            // ResetDestroyInsObj brings the AR view back: plane off, background on, and the mode
            // panel hidden 0.4 s later.
            ARAssetImageTargeManager.Ins.ResetDestroyInsObj();
            Wait(() => !plane.activeSelf);
            Assert.True(background.activeSelf);
            EngineLoop.Run(0.4f);
            Assert.True(panel.alpha == 0 && !panel.interactable);
        }

        [Fact]
        public void E10_BackRemovesModelThenPageThenAsksToLeave()
        {
            var ui = OpenAR();
            var back = Ui<Button>(ui, "BackBtn");
            TapEntryPoint(0);
            // With the model placed and its page lost, the first back removes the model and shows
            // the scan overlay again.
            Page(0).Lose();
            back.onClick.Invoke();
            EngineLoop.Run(0.5f);
            Assert.Equal(0, Models.childCount);
            Assert.Equal(1, ARLoadingPanel.Ins.GetComponent<CanvasGroup>().alpha);
            var page = Page(0);
            page.Find();
            // SetCameraUp reparents the recognised page under the container that follows the
            // camera.
            ARAssetImageTargeManager.Ins.SetCameraUp(page.transform);
            Wait(() => page.transform.parent == ARAssetImageTargeManager.Ins.ContainerForCamera);
            EngineLoop.Run(1.1f);
            // Traced: 0.35 / tan(30°) = 0.35 / 0.5774 ≈ 0.6062, plus 0.05 gives about 0.6562,
            // compared to three decimals after the 1.1 s move.
            Assert.Equal(0.35f / Mathf.Tan(30 * Mathf.Deg2Rad) + 0.05f, page.transform.localPosition.z, 3);
            // The second back removes the page held by the camera; only the third asks to leave,
            // and confirming goes back to the activation gate as in E5.
            back.onClick.Invoke();
            EngineLoop.Step(1);
            Assert.True(page == null);
            var quit = ui.transform.Find("QuitPanel").gameObject;
            Assert.False(quit.activeSelf);
            back.onClick.Invoke();
            Assert.True(quit.activeSelf);
            Ui<Button>(quit, "YesBtn").onClick.Invoke();
            Wait(() => ActivatePanel.activeSelf);
        }

        [Fact]
        public void E11_PermissionPanelOpensSettingsAndGoesOnceAllowed()
        {
            // Permission is denied before AR opens. The panel's settings button only logs the
            // request to open the app's system settings and fades the panel out.
            PermissionsState.CameraPermission = PermissionState.Denied;
            var ui = OpenAR();
            var author = ARAuthorPanel.Ins;
            author.ShowPanel(true);
            EngineLoop.Step(2);
            Assert.True(author.gameObject.activeSelf);
            Ui<Button>(ui, "ARAuthorPanel/SettingBtn").onClick.Invoke();
            Assert.True(Logged("EasyAR: open the app's system settings"));
            Assert.Equal(0, author.GetComponent<CanvasGroup>().alpha);
            // With the permission allowed, opening AR again leaves the permission panel inactive.
            PermissionsState.CameraPermission = PermissionState.Allow;
            OpenAR();
            Assert.False(ARAuthorPanel.Ins.gameObject.activeSelf);
        }

        [Fact]
        public void E12_TapToFocusSetsContinuousAutoFocusAndTurnsIcon()
        {
            var ui = OpenAR();
            // The camera device is reached through the frame source held by ARCameraSetting.
            var device = Field<CameraDeviceFrameSource>(Find<ARCameraSetting>(), "m_CameraDeviceFrameSource").Device;
            Ui<Button>(ui, "ARLoadingPanel/FocusBtn").onClick.Invoke();
            Assert.Equal(CameraDeviceFocusMode.Continousauto, device.FocusMode);
            // After 1.1 s the focus icon has turned to 180°; a mode set back to Normal returns to
            // Continousauto within a second.
            EngineLoop.Run(1.1f);
            Assert.Equal(180, ui.transform.Find("ARLoadingPanel/FocusBtn/Icon").localEulerAngles.z, 1);
            device.setFocusMode(CameraDeviceFocusMode.Normal);
            EngineLoop.Run(1);
            Assert.Equal(CameraDeviceFocusMode.Continousauto, device.FocusMode);
        }

        [Fact]
        public void E13_TransferEffectPlaysCallsBackAtHalfAndGoesWhenARCloses()
        {
            bool half = false;
            // A wall-clock Stopwatch, not loop time, bounds the half callback: at least 400 ms
            // must pass before it fires.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            TransferControl.Ins.OpenEffect().OnLoadedHalf(() => half = true);
            // A second OpenEffect while one plays still leaves a single effect child.
            TransferControl.Ins.OpenEffect();
            Assert.Equal(1, TransferControl.Ins.transform.childCount);
            Assert.Equal("Panel Open", TransferControl.Ins.GetComponentInChildren<Animator>().CurrentState);
            Wait(() => half);
            Assert.True(clock.ElapsedMilliseconds >= 400);
            // Going back out of AR must remove the running effect within two steps.
            ARPanel.Ins.BackBtnClicked();
            EngineLoop.Step(2);
            Assert.Equal(0, TransferControl.Ins.transform.childCount);
        }

        [Fact]
        public void E14_ARCanvasRendersWithTheARCamera()
        {
            // The AR canvas must render through the very camera ARCameraSetting sits on.
            Assert.Same(Find<ARCameraSetting>().GetComponent<Camera>(), ARPanel.Ins.GetComponent<Canvas>().worldCamera);
        }
    }
}
