// The main scene's AR mode: the AR session and camera, the textbook pages with their entry points,
// the AR canvas (its UI is the prefab AR/AR Panel, made when AR opens), the 3-D scene and the AR resources menu.
using easyar;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The textbook pages the camera knows, each with one entry point: page key (AssetConfiguration.csv), loadName.
        public static readonly string[,] ARPages = { { "10_11", "Asset1_1" }, { "12_13", "SolarRadiation" } };

        static void AR(SceneBuilder b)
        {
            b.Add<AddressableManager>(b.Obj("AddressableManager"));
            var qr = b.Obj("QRScanManager");
            var activate = b.Obj("Activate Panel", qr, false);
            var scan = b.Add<QRScanManager>(qr, "m_ActivatePanel", activate);
            b.Button(activate, "CloseBtn", () => scan.ShowActivatePanel(false));

            var session = b.Obj("EasyAR Session");
            var device = b.Obj("CameraDevice", session, false);
            var source = b.Add<CameraDeviceFrameSource>(device);
            b.Add<EasyARSessionController>(session, "m_ARCameraDevice", device,
                "m_ImageTrackFrameFilter", b.Child<ImageTrackerFrameFilter>(session, "ImageTracker"));
            var arCamera = b.Child<Camera>(session, "AR Camera");
            arCamera.enabled = false;
            b.Add<ARCameraSetting>(arCamera.gameObject, "m_CameraDeviceFrameSource", source);

            var assetScene = b.Obj("Asset Scene");
            b.Add<AssetSceneControl>(assetScene, "m_Plane", b.Obj("Plane", assetScene, false));
            var learnCamera = b.Child<Camera>(assetScene, "Learn Camera");

            // Deactivated when AR closes, which drops the placed model (ARAssetImageTargeManager.OnDisable).
            var targets = b.Obj("ImageTargetAssets");
            b.Add<ARAssetImageTargeManager>(targets, "m_3DModelContainer", b.Obj("3DModelContainer", targets).transform,
                "ContainerForCamera", arCamera.transform);
            for (int i = 0; i < ARPages.GetLength(0); i++)
            {
                var page = b.Child<ImageTargetController>(targets, "p" + ARPages[i, 0]).gameObject;
                b.Child<AREnterPointEvent>(page, "EnterPoint " + ARPages[i, 1], "PointImageTargetEvent", page, "m_LoadName", ARPages[i, 1]);
            }
            b.Add<ARPartControl>(b.Obj("ARPartControl"), "m_ImageTargetAssetsContainer", targets.transform,
                "m_LearnCamera", learnCamera, "m_ARCamera", arCamera);

            var canvas = b.Obj("AR Canvas");
            b.Add<Canvas>(canvas);
            var arPanel = b.Add<ARPanel>(canvas, "m_LoadingMaskCanvasGroup", b.Add<CanvasGroup>(b.Obj("LoadingMask", canvas, false)), "PopAssetName", "");
            b.Button(canvas, "LeaveBtn", arPanel.BackBtnClicked);
            b.Add<AREnterCanvasCameraEvent>(canvas);
            b.Add<TransferControl>(b.Obj("Transfer", canvas));
            VoicePanel(b, canvas);

            ARAssetsMenu(b);
        }

        // The AR resources menu and its card (a template kept under an inactive root, as a prefab reference); the menu's
        // open button and red dot are on the home page, which shows while the menu is shut.
        static void ARAssetsMenu(SceneBuilder b)
        {
            var card = b.Obj("AR Card", b.Obj("Prefabs", null, false));
            b.Add<CanvasGroup>(card).alpha = 0;
            var down = b.Child<Button>(card, "DownBtn");
            b.Add<Image>(down.gameObject);
            b.Add<ARCardEvent>(card, "m_MainImage", b.Child<Image>(card, "Image"), "m_TitleText", b.Child<Text>(card, "Title"),
                "m_PartText", b.Child<Text>(card, "Part"), "m_DownBtn", down, "m_PercentImage", b.Child<Image>(card, "Percent"),
                "m_DownInfoText", b.Child<Text>(card, "DownInfo"), "m_AREnterBtn", b.Child<Button>(card, "EnterBtn"),
                "m_RedDotImage", b.Child<Image>(card, "RedDot"), "m_DownSp", Placeholder("Down"), "m_ClearSP", Placeholder("Clear"));

            var menu = b.Obj("AR Assets Menu");
            b.Add<CanvasGroup>(menu);
            var open = b.Obj("AR Menu", b.Find<PanelControl>().MainPanelContainer.HomePanel.transform.Find("Home Page").gameObject);
            var panel = b.Add<ARAssetsMenuPanel>(menu, "m_RedDotImage", b.Child<Image>(open, "RedDot"),
                "m_AssetsMenuContainer", b.Obj("Cards", menu).transform, "m_AssetTextPrefab", card);
            b.Add<Button>(open).onClick.AddListener(() => panel.ARAssetMenuBtnClicked(true));
            b.Button(menu, "CloseBtn", () => panel.ARAssetMenuBtnClicked(false));
        }

        // The topic narration panel of the lessons: title, body and the clip's audio source.
        public static AssetsVoicePanel VoicePanel(SceneBuilder b, GameObject parent)
        {
            var voice = b.Obj("AssetsVoicePanel", parent);
            b.Add<CanvasGroup>(voice);
            return b.Add<AssetsVoicePanel>(voice, "m_TitleText", b.Child<Text>(voice, "Title"), "m_BodyText", b.Child<Text>(voice, "Body"),
                "m_AudioSource", b.Add<AudioSource>(voice));
        }

        static Sprite Placeholder(string name)
        {
            var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }
    }
}
