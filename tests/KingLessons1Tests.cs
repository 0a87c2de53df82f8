/*
 * Builds small Unity scenes for several King geography lessons and checks how each lesson's
 * components react to menu toggles, hotspot taps, pointer drags and time passing. Each lesson has
 * a builder method that creates objects through the LessonRig helpers, wires the lesson's
 * serialized fields by name, and calls Start() once everything is linked. The [Fact] methods then
 * drive the scene with Set, Tap, Pointer and Wait. They assert on the camera View, the Pivot and
 * Pinch transforms, the value Said() returns, object activity and material colours or alphas.
 * xUnit creates a new class instance for every test, so the shared fields hold only the scene
 * built by the current test's builder.
 */
using System;
using System.Linq;
using King;
using King.RainBeltShiftEasternChina;
using Lean.Touch;
using RenderHeads.Media.AVProVideo;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Eu = King.Eurasia;
using Fa = King.FactorsInfluencingPopulationMigration;
using Gl = King.GlacialLandforms;
using Im = King.InternalMigration;
using In = King.InternationalMigration;
using Po = King.DistributionOfWorldPopulation;
using Re = King.GreatBarrierReef;
using Wa = King.ApplicationOfWarpAndWeftMesh;
using Ci = King.TheShapeAndSizeOfTheEarth.CityPositionControl;

namespace Tests
{
    /// <summary>
    /// Every test calls one builder first, because the fields below stay unset until that builder
    /// runs.
    /// </summary>
    public class KingLessons1Tests : LessonRig
    {
        // ---- ApplicationOfWarpAndWeftMesh ----
        Wa.MenuManagement M;
        /// <summary>
        /// One toggle per TheMenuEnum value, in enum order, so indices 0 and 2 line up with the
        /// first and third strings passed to Rig in Warp.
        /// </summary>
        Wa.TheMenuControl[] Menu;
        /// <summary>
        /// Index 0 is the 北京 point and index 1 the 悉尼 point, each with its own "mun" index.
        /// </summary>
        Wa.LatitudeCotrol[] Pts;
        Wa.HotspotControl H, V;
        Text Lat;
        /// <summary>
        /// Marks[0] carries CityPosEnum.定位置 and Marks[1] carries 例如. H1 and H2 expect only the
        /// marker matching the active mode to pulse.
        /// </summary>
        GameObject[] Marks;

        /// <summary>
        /// Wires the warp-and-weft lesson. The Direction LoadingEvent on Models starts disabled, so
        /// H1 can check that choosing the positioning menu turns it on.
        /// </summary>
        void Warp()
        {
            var m = Rig("定位置", "定方向", "量算距离", "案例");
            var models = Go("Models", m);
            Add<LoadingEvent>(models, "Direction", Vector3.up).enabled = false;
            // Both latitude points share this single Text, so selecting one point overwrites what
            // the other showed.
            Lat = Add<Text>(Go("Latitude", m, false));
            // LatitudeString is the city name plus "纬度", so tapping Pts[1] is expected to show
            // "悉尼纬度" (checked in H3).
            Pts = new[] { "北京", "悉尼" }.Select((s, i) => Child<Wa.LatitudeCotrol>(models, s, "latitudeText", Lat, "LatitudeString", s + "纬度", "mun", i)).ToArray();
            // Builds one grid-line hotspot with its enum type, a TextMeshPro label named after the
            // type and a line mesh under Models. H4 reads the label's plate and the line's colour.
            Wa.HotspotControl Line(Wa.HotspotControl.HotEnum t) => Child<Wa.HotspotControl>(models, t.ToString(), "type", t, "m_textPro", Child<TextMeshPro>(m, t + "Label"), "Line", Mesh(t + "Line", models));
            H = Line(Wa.HotspotControl.HotEnum.横);
            V = Line(Wa.HotspotControl.HotEnum.竖);
            // MenuManagement gets the panels its menu entries switch between. Measure, Bottom and
            // Back start inactive, and Positioning receives the two latitude points.
            M = Add<Wa.MenuManagement>(m, "prompt", Child<Text>(m, "Prompt").gameObject, "MeasuringDistance", Go("Measure", m, false), "m_BottomMenu", Go("Bottom", m, false),
                "Horizontal", H.gameObject, "vertical", V.gameObject, "ForExample", Go("例如", m), "Back", Go("Back", m, false), "Models", models, "Positioning", Pts.Select(p => p.gameObject).ToArray());
            Menu = Enum.GetValues<Wa.TheMenuControl.TheMenuEnum>().Select(t => Toggle<Wa.TheMenuControl>(m, t.ToString(), "type", t)).ToArray();
            // Each marker mesh is tagged with its CityPosEnum through type1. This is how a marker
            // is tied to one mode.
            Marks = new[] { Ci.CityPosEnum.定位置, Ci.CityPosEnum.例如 }.Select(t => Add<Ci>(Mesh("City" + t, m), "type1", t).gameObject).ToArray();
            // Start runs only after every reference above is assigned, so components that read
            // their fields at start-up find them filled.
            Start();
        }

        [Fact]
        public void H1_MenuNarratesMovesCameraSpinsGlobeAndPulsesMarkers()
        {
            // Toggling Menu[0] on is expected to set the narration, move the camera and make every
            // position point report type "定位置".
            Warp();
            Set(Menu[0], true);
            Assert.Equal("定位置", Said());
            Assert.Equal(new Vector3(156.5905f, 1.682128f, 47.73198f), View);
            var spin = M.Models.GetComponent<LoadingEvent>();
            Assert.True(On(M.prompt) && spin.enabled && Pts.All(p => p.type == "定位置"));
            var r = M.Models.transform.localRotation;
            // Waiting 0.6 s must change the Models rotation, which shows that the enabled
            // LoadingEvent keeps turning the globe.
            Wait(0.6f);
            Assert.NotEqual(r, M.Models.transform.localRotation);
            // A finger down is expected to stop the spin by disabling the LoadingEvent.
            LeanTouch.FingerDown(new LeanFinger());
            Assert.False(spin.enabled);
            Assert.Equal(new Vector2(696, -1900), M.prompt.GetComponent<RectTransform>().anchoredPosition);
            // In positioning mode only Marks[0] pulses: its blue channel goes to 0 while Marks[1]
            // stays white.
            Assert.True(Glow(Marks[0]).b == 0 && Glow(Marks[1]) == Color.white);
            Set(Menu[0], false);
            // Turning a menu off clears the value Said() returns.
            Assert.Null(Said());
            Set(Menu[2], true);
            Assert.Equal("量算距离", Said());
            // Distance mode shows the measuring panel, the bottom menu and the 例如 button, and
            // keeps Back hidden.
            Assert.True(On(M.MeasuringDistance) && On(M.m_BottomMenu) && On(M.ForExample) && !On(M.Back));
            Assert.Equal(new Vector3(64.29005f, 1.682128f, 36.60324f), View);
        }

        [Fact]
        public void H2_ExampleSwapsPanelsNarratesAndPulsesItsMarkers()
        {
            Warp();
            Set(Menu[2], true);
            // BottomMenu works as a switch: the first call enters the example view and the second
            // returns to distance mode with its narration and camera.
            M.BottomMenu();
            Assert.Equal("案例", Said());
            Assert.True(!On(M.ForExample) && On(M.Back));
            Assert.Equal(new Vector3(-10.41183f, -90f, 31.69216f), View);
            Wait(0.6f);
            // After 0.6 s the pulse has moved to Marks[1], the 例如 marker, while Marks[0] is back
            // to white.
            Assert.True(Glow(Marks[1]).b == 0 && Glow(Marks[0]) == Color.white);
            M.BottomMenu();
            Assert.Equal("量算距离", Said());
            Assert.True(On(M.ForExample) && !On(M.Back) && On(M.MeasuringDistance));
            Assert.Equal(new Vector3(64.29005f, 1.682128f, 36.60324f), View);
        }

        [Fact]
        public void H3_PositionPointShowsItsLatitudeOnlyInPositioning()
        {
            Warp();
            // A tap before the positioning menu is active must not show the latitude text.
            Tap(Pts[0]);
            Assert.False(On(Lat.gameObject));
            Set(Menu[0], true);
            Tap(Pts[0]);
            Assert.True(On(Lat.gameObject) && Pts[0].isLatitude);
            // Tapping the second point moves the selection: Pts[1] becomes the latitude point and
            // Pts[0] is cleared.
            Tap(Pts[1]);
            Assert.Equal("悉尼纬度", Lat.text);
            Assert.True(Pts[1].isLatitude && !Pts[0].isLatitude);
            // Tapping the already selected point again hides the text and clears its flag.
            Tap(Pts[1]);
            Assert.False(On(Lat.gameObject) || Pts[1].isLatitude);
        }

        [Fact]
        public void H4_GridLinePulsesWithPlateAndTheOtherTurnsRed()
        {
            Warp();
            // Tapping a grid line plates its label. After 1.1 s its line shows a green above 0.5
            // while the other line turns red.
            Tap(H);
            Assert.True(Plated(H.m_textPro));
            Wait(1.1f);
            Assert.True(Glow(H.Line).g > 0.5f);
            Assert.Equal(Color.red, Glow(V.Line));
            Tap(V);
            // Selecting V moves the plate from H to V and clears H.HotIsup. After that, H's line
            // is the one that turns red.
            Assert.True(Plated(V.m_textPro) && !Plated(H.m_textPro) && !H.HotIsup);
            Wait(1.1f);
            Assert.Equal(Color.red, Glow(H.Line));
            // Deactivating V is expected to drop its plate and HotIsup, and V's line turns red
            // after the wait.
            V.gameObject.SetActive(false);
            Assert.False(Plated(V.m_textPro) || V.HotIsup);
            Wait(1.1f);
            Assert.Equal(Color.red, Glow(V.Line));
        }

        // ---- DistributionOfWorldPopulation ----
        Po.TheMenuControl[] Factors;
        /// <summary>
        /// TransParencySlider gets the Plain mesh as m_TheObj. H5 expects a factor toggle to
        /// replace it with Earth.
        /// </summary>
        TransParencySlider Slide;
        /// <summary>
        /// Page and Overlay are swapped by each factor toggle. Picture and VideoUi are shared by
        /// both hotspots.
        /// </summary>
        GameObject Earth, Page, Overlay, Picture, VideoUi;
        Po.HotspotControl[] PopSpots;

        /// <summary>
        /// Wires the population lesson. Only the first three TheMenuEnum values get a toggle.
        /// </summary>
        void Population()
        {
            var m = Rig("气候", "海陆", "尼罗河", "撒哈拉", "三角洲");
            Earth = Mesh("Earth", m);
            Slide = Add<TransParencySlider>(m, "m_TransParency", Go("Transparency", m), "m_TransParencySlider", Child<Slider>(m, "Slider"), "m_TheObj", Mesh("Plain", m), "m_TransText", Child<Text>(m, "Percent"));
            Page = Go("Start Page", m);
            Overlay = Go("Overlay", m, false);
            Factors = new[] { Po.TheMenuControl.TheMenuEnum.气候, Po.TheMenuControl.TheMenuEnum.海陆, Po.TheMenuControl.TheMenuEnum.尼罗河 }.Select(t =>
            {
                var c = Toggle<Po.TheMenuControl>(m, t.ToString(), "type", t);
                // Each factor toggle carries the same TheClimateDistribution settings. Selecting
                // any factor is therefore expected to hide Page, show Overlay, set View to (10,
                // 20, 30) and move the Pivot toward Vector3.up.
                Add<Po.TheClimateDistribution>(c.gameObject, "InitialPageManagement", new[] { Page }, "CurrentControl", new[] { Overlay }, "TheCurrentEarth", Earth, "focusPos", Vector3.up, "pos", new Vector3(10, 20, 30));
                return c;
            }).ToArray();
            Picture = Go("Picture", m, false);
            VideoUi = Go("Video", m, false);
            // Field/value pairs shared by both hotspots, so both spots point at one picture panel
            // with the same image and texts.
            object[] picture = { "picture", Picture, "pictureImage", Child<Image>(Picture, "Image"), "PictureText", Child<Text>(Picture, "Caption"), "ContentText", Child<Text>(Picture, "Content") };
            PopSpots = new[] { "撒哈拉", "三角洲" }.Select((n, i) =>
            {
                var g = Go(n, m);
                // Both spot objects are tagged "Particulars" before their HotspotControl is added.
                g.tag = "Particulars";
                // CameraBool is true only for index 0, so only the first spot is expected to move
                // the View to (1, 2, 3). type and OnHotspotInt are both taken from the loop index.
                return Add<Po.HotspotControl>(g, picture.Concat(new object[] { "CameraBool", i == 0, "CameraVector3", new Vector3(1, 2, 3), "type", (Po.HotspotControl.MyEnum)i,
                    "PictureSprite", Sp("沙漠"), "ContentBool", true, "ContentString", "干旱", "m_textPor", Child<TextMeshPro>(g, "Label"), "Video", VideoUi, "OnHotspotInt", i }).ToArray());
            }).ToArray();
            // HotspotManage lists both spot objects; H6 expects only one spot to stay plated at a
            // time.
            Add<HotspotManage>(m, "m_Hotspot", PopSpots.Select(s => s.gameObject).ToArray());
            Start();
        }

        [Fact]
        public void H5_FactorShowsOverlaySetsTransparencyCameraAndNarration()
        {
            Population();
            Set(Factors[0], true);
            Assert.True(!On(Page) && On(Overlay));
            Assert.Equal("60%", Slide.m_TransText.text);
            Assert.Same(Earth, Slide.m_TheObj);
            Assert.Equal(new Vector3(10, 20, 30), View);
            Assert.Equal("气候", Said());
            Wait(0.4f);
            Near(Vector3.up, Pivot.transform.localPosition);
            Assert.Equal(0.6f, Alpha(Earth), 3);
            Set(Factors[0], false);
            Assert.True(On(Page) && !On(Overlay) && Said() == null);
            // The slider is moved to 0.3 by hand, and the next factor must keep 0.3 rather than
            // resetting it to 0.6.
            Slide.m_TransParencySlider.value = 0.3f;
            Set(Factors[1], true);
            Assert.Equal(0.3f, Slide.m_TransParencySlider.value);
            Assert.Equal("海陆", Said());
            Set(Factors[1], false);
            Set(Factors[2], true);
            Set(Factors[2], false);
            // After the last factor is turned off, the View is expected to be a fixed position
            // that differs from the factors' shared pos.
            Assert.Equal(new Vector3(-41.66664f, 14.06249f, 49), View);
        }

        [Fact]
        public void H6_HotspotShowsPictureOrVideoAndClosesAgain()
        {
            Population();
            // The first spot shows the picture panel with the 沙漠 sprite. The caption and content
            // texts, joined with a space, must read "沙漠 干旱".
            Tap(PopSpots[0]);
            Assert.Equal("撒哈拉", Said());
            Assert.Equal(new Vector3(1, 2, 3), View);
            Assert.True(On(Picture) && Plated(PopSpots[0]) && PopSpots[0].isPictureText && Picture.GetComponentInChildren<Image>().sprite.name == "沙漠");
            Assert.Equal("沙漠 干旱", string.Join(" ", Picture.GetComponentsInChildren<Text>().Select(t => t.text)));
            // The second spot is expected to open VideoUi instead of the picture.
            Tap(PopSpots[1]);
            Assert.Equal("三角洲", Said());
            Assert.True(On(VideoUi));
            // Tapping the first spot again clears the value Said() returns and removes its plate.
            // The panels stay open until their close methods run.
            Tap(PopSpots[0]);
            Assert.Null(Said());
            Assert.False(Plated(PopSpots[0]));
            PopSpots[0].OnClosePicture();
            PopSpots[1].OnCloseVideo();
            Assert.False(On(Picture) || On(VideoUi));
        }

        // ---- Eurasia ----
        [Fact]
        public void H7_HeightLayersShowOverlayFadeMapAndNarrate()
        {
            // The Eurasia scene is built inline. The two map meshes take the fade, and the 500 and
            // 200 layer objects start hidden.
            var m = Rig("亚欧大陆", "500米以上", "200米以下");
            var map = new[] { Mesh("Map", m, 3), Mesh("Map2", m, 3) };
            Add<Eu.TheMenuManagement>(m, "Map", map.Select(g => g.GetComponent<MeshRenderer>()).ToArray());
            var above = Go("500", m, false);
            var below = Go("200", m, false);
            Add<Eu.AboveEvent>(m, "FollowingObj", above);
            Add<Eu.FollowingEvent>(m, "FollowingObj", below);
            Add<Eu.EurasiaToggleEvent>(m);
            // Toggle indices follow EnumManage.TheMenuEnum order, which matches the strings passed
            // to Rig: 0, then 500 米以上, then 200 米以下.
            var t = Enum.GetValues<Eu.EnumManage.TheMenuEnum>().Select(e => Toggle<Eu.TheMenuControl>(m, e.ToString(), "type", e)).ToArray();
            Start();
            Set(t[1], true);
            Assert.Equal("500米以上", Said());
            Assert.True(On(above) && !On(below));
            Wait(0.6f);
            Assert.True(map.All(g => Alpha(g, 2) == 1 && Alpha(g, 0) == 0));
            Set(t[1], false);
            Assert.True(Said() == null && !On(above));
            Wait(0.6f);
            Assert.True(map.All(g => Alpha(g, 0) == 1 && Alpha(g, 2) == 0));
            Set(t[2], true);
            Assert.Equal("200米以下", Said());
            Wait(0.6f);
            // The 200 layer shows its object and raises slot 1 of the second map only.
            Assert.True(On(below) && Alpha(map[1], 1) == 1);
            // Switching to toggle 0 is expected to hide the 200 layer object.
            Set(t[0], true);
            Assert.Equal("亚欧大陆", Said());
            Assert.False(On(below));
            Set(t[0], false);
            Assert.Null(Said());
        }

        // ---- FactorsInfluencingPopulationMigration ----
        Fa.TheMenuControl Disaster;
        /// <summary>
        /// Index 0 is 爱尔兰 and index 1 is 巴基斯坦. Each HotSpotControl gets its own image and name Text
        /// under the shared Info panel.
        /// </summary>
        Fa.HotSpotControl[] Countries;
        MediaPlayer Player;
        GameObject Statue, Legend, Info, Modern, Initial;

        /// <summary>
        /// Wires the migration-factor lesson. Statue, Legend, Info and Modern start hidden, and
        /// Initial starts visible, so the factor toggle can swap Initial for Modern.
        /// </summary>
        void Migration()
        {
            var m = Rig("影响人口迁移的因素", "自然灾害", "其他因素", "爱尔兰", "巴基斯坦");
            Player = Add<MediaPlayer>(Go("Globe Video", m));
            Statue = Go("铜像", m, false);
            Legend = Go("Legend", m, false);
            Info = Go("Info", m, false);
            Countries = new[] { "爱尔兰", "巴基斯坦" }.Select(n =>
            {
                var g = Go(n, m);
                Add<TextMeshPro>(g);
                // All country hotspots get the same 饥荒 sprite.
                return Add<Fa.HotSpotControl>(g, "HotSpotImage", Child<Image>(Info, "Image" + n), "hotSpot", Info, "hotSpotName", Child<Text>(Info, "Name" + n), "hotSpotSprite", Sp("饥荒"));
            }).ToArray();
            // HotSpotDic is keyed by object name. Two countries with the same name would make
            // ToDictionary throw.
            Add<Fa.TheMenuManagement>(m, "MyMediaPlayer", Player, "BronzeStatue", Statue, "FigureLegend", Legend, "HotSpotDic", Countries.ToDictionary(c => c.name, c => c.gameObject));
            Disaster = Toggle<Fa.TheMenuControl>(m, "自然灾害", "type", Fa.TheMenuControl.TheMenuEnum.自然灾害);
            // Turning on: View goes to TargetRota (30, 10, 40), the Pivot moves to TargetPos
            // (back) and 灾害.mp4 is loaded. Turning off: View goes back to InitialRota (5, 5, 50).
            Add<Fa.TheMenuObjControl>(Disaster.gameObject, "IsPos", true, "InitialRota", new Vector3(5, 5, 50), "TargetPos", Vector3.back, "TargetRota", new Vector3(30, 10, 40),
                "IsMedia", true, "MediaURL", "灾害.mp4", "ModernObj", Modern = Go("Modern", m, false), "InitialObj", Initial = Go("Initial", m), "isFigureLegend", true);
            Add<Fa.PotatoAnimation>(m, "BronzeStatue", Statue);
            Start();
        }

        [Fact]
        public void H8_OverviewNarrationStartsAfterTwoSeconds()
        {
            Migration();
            // The overview line must not appear before 1.8 s but must appear by 2.1 s. This pins
            // its delay between those two times.
            Wait(1.8f);
            Assert.Null(Said());
            Wait(0.3f);
            Assert.Equal("影响人口迁移的因素", Said());
        }

        [Fact]
        public void H9_FactorMovesCameraPlaysVideoSwapsObjectsAndNarrates()
        {
            Migration();
            Set(Disaster, true);
            Assert.Equal(new Vector3(30, 10, 40), View);
            Assert.Equal("灾害.mp4", Player.MediaPath);
            Assert.True(On(Legend) && On(Modern) && !On(Initial));
            // Playback and the 自然灾害 narration are only expected after 2.1 s, while the camera and
            // objects change at once.
            Wait(2.1f);
            Assert.True(Player.Control.IsPlaying());
            Near(Vector3.back, Pivot.transform.localPosition);
            Assert.Equal("自然灾害", Said());
            Set(Disaster, false);
            Assert.Equal(new Vector3(5, 5, 50), View);
            Assert.Equal("影响人口迁移的因素", Said());
            // Turning off leaves the clip's current time above 1 s, so the position is not
            // rewound. The overview narration returns.
            Assert.True(!On(Legend) && !On(Modern) && On(Initial) && Player.Control.GetCurrentTime() > 1);
        }

        [Fact]
        public void H10_CountryHotspotShowsPlateNarrationAndInfo()
        {
            Migration();
            // Tapping 巴基斯坦 plates it and narrates but is expected to keep Info hidden. Tapping 爱尔兰
            // shows Info with its own name.
            Tap(Countries[1]);
            Assert.Equal("巴基斯坦", Said());
            Assert.True(Plated(Countries[1]) && !On(Info));
            Tap(Countries[0]);
            Assert.Equal("爱尔兰", Said());
            Assert.True(Plated(Countries[0]) && !Plated(Countries[1]) && On(Info) && !Countries[1].HotspotBool);
            Assert.Equal("爱尔兰", Field<Text>(Countries[0], "hotSpotName").text);
            // For this one tap the raycaster stub returns Info, and HotspotBool must stay true.
            // The stub is reset right after so later taps are not affected.
            EventSystem.Raycaster = _ => new[] { Info };
            Tap(Countries[0]);
            EventSystem.Raycaster = null;
            Assert.True(Countries[0].HotspotBool);
            // A normal second tap on the open country turns it off and switches narration to 其他因素.
            Tap(Countries[0]);
            Assert.Equal("其他因素", Said());
            Assert.False(Plated(Countries[0]));
            Countries[0].CloseHotSpot();
            Assert.False(On(Info));
        }

        [Fact]
        public void H11_StatueShowsOnAnimationEventAndFactorOffHidesIt()
        {
            Migration();
            // The OnBronzeStatue message is sent to the PotatoAnimation object, which is expected
            // to show the statue. Cycling the factor hides it again.
            EngineLoop.Send(Find<Fa.PotatoAnimation>().gameObject, "OnBronzeStatue");
            Assert.True(On(Statue));
            Set(Disaster, true);
            Set(Disaster, false);
            Assert.False(On(Statue));
        }

        // ---- GlacialLandforms ----
        Gl.HotspotManage[] Glaciers;
        /// <summary>
        /// Video is handed the selected glacier's label, which H12 checks through m_TextMeshPro.
        /// </summary>
        Gl.VideoManage Video;
        GameObject Chunk;

        /// <summary>
        /// Wires the glacier lesson with one hotspot per Hotspot enum value.
        /// </summary>
        void Glacier()
        {
            var m = Rig("U形谷", "冰斗", "角峰", "冰蚀洼地", "冰碛物");
            Chunk = Go("Chunk", m);
            // Pos = (t, 10, 20), PosY = (0, 1 + t, 0) and DefaultPos = (0, 0, 30). Glaciers[0]
            // therefore focuses the View on (0, 10, 20) and the Pivot on Vector3.up. UIsup is true
            // only for index 1.
            Glaciers = Enum.GetValues<Gl.HotspotManage.Hotspot>().Select(t => Add<Gl.HotspotManage>(Go(t.ToString(), m), "m_TextMeshPro", Child<TextMeshPro>(m, t + "Label"),
                "Pos", new Vector3((int)t, 10, 20), "DefaultPos", new Vector3(0, 0, 30), "PosY", new Vector3(0, 1 + (int)t, 0), "HotspotType", t, "UIsup", (int)t == 1)).ToArray();
            Add<Gl.HotSpotControl>(m, "HotSpot", Glaciers.Select(s => s.gameObject).ToArray(), "Chunk", Chunk);
            var ui = Go("Video UI", m, false);
            // The player opens 冰川.mp4 on its own. Play, Replay and Loading start hidden inside the
            // hidden video UI, and pos (1, 2, 3) is the View H13 expects after closing.
            Video = Add<Gl.VideoManage>(m, "VideoUI", ui, "m_MediaPlayer", Add<MediaPlayer>(ui, "m_AutoOpenPath", "冰川.mp4"), "PlayButton", Go("Play", ui, false),
                "RebroadcastButton", Go("Replay", ui, false), "Loding", Go("Loading", ui, false), "pos", new Vector3(1, 2, 3));
            Start();
        }

        [Fact]
        public void H12_GlacierHotspotFocusesCameraAndKeepsOneOpen()
        {
            Glacier();
            Tap(Glaciers[0]);
            Assert.Equal(new Vector3(0, 10, 20), View);
            Assert.True(!On(Chunk) && Plated(Glaciers[0].m_TextMeshPro) && Glaciers[0].HotspotBool);
            Assert.Equal("U形谷", Said());
            Assert.Same(Glaciers[0].m_TextMeshPro, Video.m_TextMeshPro);
            Wait(0.4f);
            Near(Vector3.up, Pivot.transform.localPosition);
            Assert.Equal(-1.5f, Pinch.transform.localPosition.z);
            // Tapping a second glacier closes the first, restores Chunk and moves the plate, so
            // only one glacier stays open.
            Tap(Glaciers[1]);
            Assert.True(On(Chunk) && !Glaciers[0].HotspotBool && Plated(Glaciers[1].m_TextMeshPro) && !Plated(Glaciers[0].m_TextMeshPro));
            Assert.Equal("冰斗", Said());
            Wait(0.1f);
            Assert.Equal(-1f, Pinch.transform.localPosition.z);
            // Tapping the open glacier again closes it and returns the View to DefaultPos (0, 0,
            // 30).
            Tap(Glaciers[1]);
            Assert.True(Said() == null && !Plated(Glaciers[1].m_TextMeshPro) && On(Chunk));
            Assert.Equal(new Vector3(0, 0, 30), View);
        }

        [Fact]
        public void H13_GlacierVideoLoadsPausesReplaysAndCloseResetsScene()
        {
            Glacier();
            Tap(Glaciers[0]);
            // Opening the video UI clears the value Said() returns. The loading indicator is shown
            // after one engine step and hidden after two more.
            Video.OnValidateUI();
            Assert.Null(Said());
            var ui = Field<GameObject>(Video, "VideoUI");
            Assert.True(On(ui));
            EngineLoop.Step(1);
            Assert.True(On(Video.Loding));
            EngineLoop.Step(2);
            Assert.False(On(Video.Loding));
            // OnVideoplay works as a switch: the first call shows PlayButton and the second hides
            // it.
            Video.OnVideoplay();
            Assert.True(On(Video.PlayButton));
            Video.OnVideoplay();
            Assert.False(On(Video.PlayButton));
            // After waiting StandInDuration the replay button is expected. OnRebroadcast hides it
            // again.
            Wait((float)MediaPlayer.StandInDuration);
            Assert.True(On(Video.RebroadcastButton));
            Video.OnRebroadcast();
            Assert.False(On(Video.RebroadcastButton));
            Wait(1);
            // Closing restores Chunk, clears the glacier selection and plate, stops the player and
            // sets the View to (1, 2, 3).
            Video.OnCloseValidate();
            var player = Field<MediaPlayer>(Video, "m_MediaPlayer");
            Assert.True(!On(ui) && On(Chunk) && !Glaciers[0].HotspotBool && !Plated(Glaciers[0].m_TextMeshPro) && !player.Control.IsPlaying());
            Assert.Equal(new Vector3(1, 2, 3), View);
            // Reopening must restart playback near the beginning: current time under 0.5 s after
            // one step.
            Video.OnValidateUI();
            EngineLoop.Step(1);
            Assert.True(player.Control.IsPlaying() && player.Control.GetCurrentTime() < 0.5);
        }

        // ---- GreatBarrierReef ----
        Re.GreatBarrierReefManager R;
        /// <summary>
        /// One MenuManager per Menu enum value. Index 0 drives the reef view and index 1 the
        /// forming-process view.
        /// </summary>
        Re.MenuManager[] Menus;
        /// <summary>
        /// One stage per FormingProcessMenuEnum value. Index 4 is expected to show the whole
        /// forming process.
        /// </summary>
        Re.FormingProcessMenu[] Stages;

        /// <summary>
        /// Wires the reef lesson. Cay, the stage menu, the image, Forming and Water start hidden,
        /// and Earth's fade slot starts at 0.
        /// </summary>
        void Reef()
        {
            var m = Rig("珊瑚", "岸礁", "堡礁", "潟湖", "环礁", "大堡礁的形成", "珊瑚礁");
            var cay = Go("Cay", m, false);
            var stages = Go("Stage Menu", m, false);
            // The list counts give 4 entries for CutHalf, polySurface, Model, Hotspot and HotsMun,
            // and 5 for WaterPos. Stage index 1 picks WaterPos[1] as the parent for Water.
            R = Add<Re.GreatBarrierReefManager>(m, "MenusCay", Objs("CayMenu", m, 1), "MenusFormingProcess", new[] { stages }, "Earth", Mesh("Earth", m, 2, 0), "Cay", cay,
                "m_Hotspot", Add<Re.HotspotManager>(Go("珊瑚礁", cay), "m_TextMeshPro", Child<TextMeshPro>(m, "ReefLabel")), "HotspotImage", Go("Image", m, false),
                "CutHalf", Objs("Cut", m, 4), "polySurface", Objs("Poly", m, 4, false), "Model", Objs("Model", m, 4), "Hotspot", Objs("Spot", m, 4),
                "FormingProcess", Go("Forming", m, false), "HotsMun", Objs("Num", m, 4), "WaterPos", Objs("WaterPos", m, 5), "Water", Go("Water", m, false));
            Menus = Enum.GetValues<Re.MenuManager.Menu>().Select(t => { var g = Go(t.ToString(), m); Add<Toggle>(g); return Add<Re.MenuManager>(g, "MenuLabel", Child<Text>(g, "Label"), "menuType", t); }).ToArray();
            var glow = Go("Glow", m);
            // The outline starts disabled, so H15 can see a stage turn it on and see it off again
            // when the stage closes.
            Add<EPOOutline.Outlinable>(glow).OutlineParameters.Enabled = false;
            Stages = Enum.GetValues<Re.FormingProcessMenu.FormingProcessMenuEnum>().Select(t =>
            {
                var g = Go(t.ToString(), stages);
                Add<Toggle>(g);
                // CameraPot = (10t, 5, 40) and CameraPos = (0, 0, t). Stage 1 therefore gives View
                // (10, 5, 40) and Pivot Vector3.forward.
                return Add<Re.FormingProcessMenu>(g, "type", t, "CameraPos", new Vector3(0, 0, (int)t), "CameraPot", new Vector3(10 * (int)t, 5, 40), "FormingProcessMenuText", Child<Text>(g, "Label"),
                    "FormingProcessMenuColor", Color.black, "LightIsup", true, "ExternalLightEmitting", glow);
            }).ToArray();
            // MenusToggle is assigned after R exists, because the stages are built after the
            // manager.
            R.MenusToggle = Stages.Select(s => s.gameObject).ToArray();
            Start();
        }

        [Fact]
        public void H14_ReefMenuFadesReefInAndFormationMenuResetsStages()
        {
            Reef();
            Set(Menus[0], true);
            Assert.Equal("珊瑚", Said());
            Assert.True(On(R.Cay) && On(R.MenusCay[0]) && !On(R.MenusFormingProcess[0]));
            Assert.Equal(new Vector3(-91.14582f, -0.5208341f, 45.2704f), View);
            // The reef fade needs about 3 s. Slot 1 of Earth goes to 1, and goes back to 0 after
            // the menu is turned off.
            Wait(3.1f);
            Assert.Equal(1, Alpha(R.Earth, 1));
            Set(Menus[0], false);
            Assert.True(Said() == null && !On(R.Cay));
            Wait(3.1f);
            Assert.Equal(0, Alpha(R.Earth, 1));
            Set(Menus[1], true);
            Assert.True(On(R.MenusFormingProcess[0]) && !On(R.MenusCay[0]));
            Assert.Equal(new Vector3(-69.53302f, 24.42709f, 54.997f), View);
            Wait(0.4f);
            Near(new Vector3(-0.03f, -0.13f, -0.24f), Pivot.transform.localPosition);
            Set(Stages[1], true);
            // Closing the forming menu must also clear the selected stage's toggle, show every
            // Model, hide every polySurface and return the cay menu.
            Set(Menus[1], false);
            Assert.True(!Stages[1].GetComponent<Toggle>().isOn && All(R.Model, _ => true) && All(R.polySurface, _ => false) && On(R.MenusCay[0]));
        }

        [Fact]
        public void H15_StageShowsItsCutModelWaterGlowAndNarration()
        {
            Reef();
            Set(Menus[1], true);
            // One engine step runs between opening the forming menu and choosing a stage.
            EngineLoop.Step(1);
            Set(Stages[1], true);
            Assert.Equal(Color.black, Stages[1].FormingProcessMenuText.color);
            Assert.Equal(new Vector3(10, 5, 40), View);
            // Stage 1 leaves only entry 1 of Model, Hotspot and polySurface active, hides
            // CutHalf[1] and hides every HotsMun.
            Assert.True(All(R.Model, i => i == 1) && All(R.Hotspot, i => i == 1) && All(R.polySurface, i => i == 1) && !On(R.CutHalf[1]) && All(R.HotsMun, _ => false));
            Assert.True(On(R.Water) && R.Water.transform.parent == R.WaterPos[1].transform && Stages[1].ExternalLightEmitting.GetComponent<EPOOutline.Outlinable>().OutlineParameters.Enabled);
            Assert.Equal("堡礁", Said());
            Wait(0.4f);
            Near(Vector3.forward, Pivot.transform.localPosition);
            // Closing the stage resets the label to white, shows all models, hotspots, cuts and
            // numbers, hides the surfaces and Water, and turns off the outline.
            Set(Stages[1], false);
            Assert.Equal(Color.white, Stages[1].FormingProcessMenuText.color);
            Assert.Equal(new Vector3(-69.53303f, 24.42709f, 54.997f), View);
            Assert.True(All(R.Model, _ => true) && All(R.Hotspot, _ => true) && All(R.CutHalf, _ => true) && All(R.polySurface, _ => false) && All(R.HotsMun, _ => true));
            Assert.True(Said() == null && !On(R.Water) && !Stages[1].ExternalLightEmitting.GetComponent<EPOOutline.Outlinable>().OutlineParameters.Enabled);
            // Stage 4 shows the Forming object and hides every model.
            Set(Stages[4], true);
            Assert.True(On(R.FormingProcess) && All(R.Model, _ => false));
            Assert.Equal("大堡礁的形成", Said());
        }

        [Fact]
        public void H16_ReefHotspotShowsPlatePictureAndNarration()
        {
            Reef();
            Set(Menus[0], true);
            // The reef hotspot plates its label and shows the image. A second tap removes the
            // plate and brings back the reef menu's own narration.
            Tap(R.m_Hotspot);
            Assert.Equal("珊瑚礁", Said());
            Assert.True(Plated(R.m_Hotspot.m_TextMeshPro) && On(R.HotspotImage));
            Tap(R.m_Hotspot);
            Assert.Equal("珊瑚", Said());
            Assert.False(Plated(R.m_Hotspot.m_TextMeshPro));
            // Closing the hotspot image and then calling OnFormingProcess hides the image and
            // shows Forming.
            R.CloseHotspotImage();
            R.OnFormingProcess();
            Assert.True(!On(R.HotspotImage) && On(R.FormingProcess));
        }

        // ---- InternalMigration ----
        [Fact]
        public void H17_TimelineLightsYearsNarratesAndPlaysArrowVideos()
        {
            // Builds the internal-migration timeline inline, with five year buttons and an "all"
            // button at index 5.
            var m = Rig("从750年开始", "从755年开始", "从1653年开始", "从1950年开始", "从1978年开始");
            var player = Add<MediaPlayer>(Go("Arrow Video", m));
            var buttons = new[] { "750", "755", "1653", "1950", "1978", "all" }.Select((y, i) =>
            {
                var g = Go(y, m);
                Add<Image>(g);
                Child<Image>(g, "Dot");
                Child<Text>(g, "Label");
                Add<Im.ToggleManagement>(g, "ToggleInt", i, "LineFloat", i / 5f, "m_mediaPlayer", player, "videoPath", y + ".mp4");
                return Add<Button>(g);
            }).ToArray();
            var on = Sp("on");
            var earth = Mesh("Earth", m, 2);
            var arrowEarth = Go("Arrow Earth", m, false);
            var map = Mesh("Arrow Map", m, 4, 0);
            var bar = Add<Im.TheMenuBarManagement>(Go("Bar"), "m_Button", buttons, "m_Image", new[] { Sp("off"), on }, "m_Line", Child<Image>(m, "Line"), "TheArrow", Go("Arrow", m, false),
                "m_mediaPlayer", player, "earth_base", earth, "EarthLegend", Mesh("Earth Legend", m, 2), "m_arrowsTheEarth", new[] { arrowEarth }, "TheArrowMap", map);
            // The legend mesh is created active and turned off here, so the test can see a button
            // show it.
            bar.EarthLegend.SetActive(false);
            var legend = Add<Im.LegendManagement>(m, "TheArrow", N(4, i => Child<SpriteRenderer>(m, "A" + i)),
                "TheArrowMirrorImage", N(4, i => Child<SpriteRenderer>(m, "B" + i)), "TheArrowSelected", new[] { on, on, on, on }, "TheArrowUncheck", new Sprite[4]);
            Start();
            // Clicking 1653 lights buttons 0 to 2 and only them, loads 1653.mp4 with Loop on and
            // gives only arrow 2 the selected sprite.
            buttons[2].onClick.Invoke();
            Assert.True(bar.transform.parent == buttons[2].transform && On(Field<GameObject>(bar, "TheArrow")));
            Assert.Equal(new Vector3(-74.70892f, 41.35313f, 1.000007f), View);
            // The narration is allowed up to 3 s to appear.
            Assert.True(EngineLoop.RunUntil(() => Said() == "从1653年开始", 3));
            Assert.True(buttons.Select((b, i) => (b.image.overrideSprite == on) == (i <= 2) && b.GetComponentInChildren<Text>().color.r == (i <= 2 ? 255 : 0)).All(x => x));
            Assert.Equal(0.4f, Field<Image>(bar, "m_Line").fillAmount);
            Assert.True(player.MediaPath == "1653.mp4" && player.Loop && On(arrowEarth) && On(bar.EarthLegend) && legend.TheArrow[2].sprite == on && legend.TheArrow[1].sprite == null);
            Wait(1.1f);
            // After 1.1 s, arrow map slots 0 and 1 are visible, slot 2 is hidden and the earth
            // fade slot is 0.
            Assert.True(Alpha(map, 0) == 1 && Alpha(map, 1) == 1 && Alpha(map, 2) == 0 && Alpha(earth, 1) == 0);
            buttons[4].onClick.Invoke();
            Assert.True(EngineLoop.RunUntil(() => Said() == "从1978年开始", 3));
            Wait(1.1f);
            // The 1978 choice reverses this: earth slot 1 goes back to 1, map slot 0 to 0, and the
            // arrow globe is hidden.
            Assert.True(Alpha(earth, 1) == 1 && Alpha(map, 0) == 0 && !On(arrowEarth));
            // The "all" button plays all.mp4 without Loop and starts at 750.
            buttons[5].onClick.Invoke();
            Assert.True(EngineLoop.RunUntil(() => Said() == "从750年开始", 3));
            Assert.True(player.MediaPath == "all.mp4" && !player.Loop);
            foreach (var y in new[] { "755", "1653", "1950" })
            {
                // Each step waits one clip length plus 0.2 s and expects the next year's narration
                // and clip to be loaded together.
                Wait((float)MediaPlayer.StandInDuration + 0.2f);
                Assert.Equal("从" + y + "年开始|" + y + ".mp4", Said() + "|" + player.MediaPath);
            }
            // The last step needs 1.2 s beyond the clip before 1978 is narrated and the earth fade
            // reaches 1.
            Wait((float)MediaPlayer.StandInDuration + 1.2f);
            Assert.Equal("从1978年开始", Said());
            Assert.Equal(1, Alpha(earth, 1));
        }

        // ---- InternationalMigration ----
        In.ToggleManage Era;
        /// <summary>
        /// Eight arrows. Index 1 is named 欧洲移民 and index 4 is named Arrow4, matching the narration
        /// keys passed to Rig.
        /// </summary>
        In.HotControl[] Arrows;
        /// <summary>
        /// Two legends, each with five renderers and five sprite pairs named n0 to n4 and p0 to p4.
        /// </summary>
        In.ArrowSpritesSwitch[] Legends;
        GameObject Base, EarthVideo, ArrowMesh;

        /// <summary>
        /// Wires the international-migration lesson. Era, every arrow and ControlMenuToggle share
        /// one arrow mesh, one player and one earth_base object.
        /// </summary>
        void International()
        {
            var m = Rig("17-19世纪", "欧洲移民", "Arrow4");
            Legends = N(2, i => Add<In.ArrowSpritesSwitch>(Go("Legend" + i, m, false), "ArrowSprites", N(5, j => Child<SpriteRenderer>(m, "S" + i + j)),
                "ArrowSpritesNot", N(5, j => Sp("n" + j)), "ArrowSpritesPitch", N(5, j => Sp("p" + j))));
            var legendGos = Legends.Select(l => l.gameObject).ToArray();
            Base = Mesh("Base Earth", m);
            EarthVideo = Go("earth_base", m, false);
            ArrowMesh = Mesh("Arrows", m, 5, 0);
            Player = Add<MediaPlayer>(Go("Video", m));
            Era = Toggle<In.ToggleManage>(m, "17-19世纪", "m_Arrows", Child<Image>(m, "Tri"), "m_ArrowsControl", Go("Era Arrows", m, false), "m_Legend", legendGos,
                "m_earth_base", EarthVideo, "m_MediaPlayer", Player, "m_ArrowMaterial", ArrowMesh);
            // CameraVec3 = (i, 20, 30), so arrow 1 sets View to (1, 20, 30). Each arrow loads
            // "arrow" + i + ".mp4".
            Arrows = N(8, i => Add<In.HotControl>(Go(i == 1 ? "欧洲移民" : "Arrow" + i, m), "m_HotArrows", ArrowMesh, "m_ArrowsInt", i, "m_ArrowsPath", "arrow" + i + ".mp4",
                "earth_base", EarthVideo, "m_MediaPlayer", Player, "ArrowInTheIllustration", legendGos, "CameraVec3", new Vector3(i, 20, 30), "m_TextMeshPro", Child<TextMeshPro>(m, "L" + i)));
            Add<ControlMenuToggle>(m, "m_HotControl", Arrows, "BaseEarth", Base.GetComponent<MeshRenderer>());
            Start();
        }

        [Fact]
        public void H18_EraShowsLegendsAndArrowsAndOffResetsGlobe()
        {
            International();
            Set(Era, true);
            Assert.True(Legends.All(l => On(l.gameObject)) && On(Field<GameObject>(Era, "m_ArrowsControl")));
            Assert.Equal("17-19世纪", Said());
            Wait(0.2f);
            // The arrow mesh must reach fade state 1 within 0.2 s of the era being turned on.
            Assert.True(Faded(ArrowMesh, 1));
            Tap(Arrows[1]);
            // Turning the era off with an arrow still selected must clear the selection, reset
            // that legend sprite to its n sprite, and bring Base back to white and alpha 1.
            Set(Era, false);
            Assert.True(Said() == null && !On(EarthVideo) && !On(Legends[0].gameObject) && !On(Field<GameObject>(Era, "m_ArrowsControl")));
            Assert.True(Legends[0].ArrowSprites[1].sprite == Legends[0].ArrowSpritesNot[1] && Arrows.All(a => !a.ArrowBool));
            Wait(0.3f);
            Assert.True(Glow(Base) == Color.white && Alpha(Base) == 1);
        }

        [Fact]
        public void H19_ArrowTapDimsRestNarratesThenPlaysItsVideo()
        {
            International();
            Set(Era, true);
            Tap(Arrows[1]);
            Assert.Equal("欧洲移民", Said());
            Assert.Equal(new Vector3(1, 20, 30), View);
            // Selecting an arrow dims Base to 0.4 grey, shows earth_base, plates the label and
            // hides arrows 6 and 7.
            Assert.True(On(EarthVideo) && Glow(Base) == new Color(0.4f, 0.4f, 0.4f) && Plated(Field<TextMeshPro>(Arrows[1], "m_TextMeshPro")));
            Assert.True(!On(Arrows[6].gameObject) && !On(Arrows[7].gameObject) && Legends.All(l => l.ArrowSprites[1].sprite.name == "p1" && l.ArrowSprites[0].sprite.name == "n0"));
            // The arrow clip is loaded within 2 s. After one more second the mesh is at fade 0 and
            // Base alpha is near 0.7, with a 1e-4 tolerance for float rounding.
            Assert.True(EngineLoop.RunUntil(() => Player.MediaPath == "arrow1.mp4", 2));
            Wait(1);
            Assert.True(Faded(ArrowMesh, 0) && Math.Abs(Alpha(Base) - 0.7f) < 1e-4);
            // A second tap clears everything at once. The mesh fade and the legend sprites return
            // after 1.1 s.
            Tap(Arrows[1]);
            Assert.True(Said() == null && !On(EarthVideo) && Glow(Base) == Color.white && !Plated(Field<TextMeshPro>(Arrows[1], "m_TextMeshPro")) && !Player.Control.IsPlaying());
            Wait(1.1f);
            Assert.True(Faded(ArrowMesh, 1) && Legends.All(l => l.ArrowSprites[1].sprite.name == "n1"));
            // After two taps on arrow 4 and 4.1 s, arrows 6 and 7 stay hidden. They come back only
            // after a third tap and another 4.1 s.
            Tap(Arrows[4]);
            Tap(Arrows[4]);
            Wait(4.1f);
            Assert.False(On(Arrows[6].gameObject) || On(Arrows[7].gameObject));
            Tap(Arrows[4]);
            Wait(4.1f);
            Assert.True(On(Arrows[6].gameObject) && On(Arrows[7].gameObject));
        }

        // ---- RainBeltShiftEasternChina ----
        ArrowsControl Arrow;
        /// <summary>
        /// Twelve month buttons, index = MonthrType. Warm and cold positions are (i, 1, 0) and (i,
        /// -1, 0).
        /// </summary>
        MenuButtonControl[] Months;
        MenuButtonManager Rain;
        GameObject[] Clouds, Rainmarks;

        /// <summary>
        /// Wires the rain-belt lesson. The Arrow has no parent until a month is chosen, and its
        /// CanvasGroup alpha shows whether a month is selected.
        /// </summary>
        void RainBelt()
        {
            var m = Rig("九月", "中国东部雨带的推移");
            Arrow = Add<ArrowsControl>(Go("Arrow"));
            Add<CanvasGroup>(Arrow.gameObject);
            Months = N(12, i => Add<MenuButtonControl>(Go("m" + i, m), "type", (SelectMenuManager.MonthrType)i, "WarmAirMassPos", new Vector3(i, 1, 0), "ColdAirMass", new Vector3(i, -1, 0)));
            Add<SelectMenuManager>(m, "Monthr", Months.Select(b => b.transform).ToArray());
            var spot = Go("Spot", m);
            Add<TextMeshPro>(spot);
            Add<HotSpotControl>(spot);
            Rain = Add<MenuButtonManager>(m, "ColdAirMass", Go("Cold", m), "WarmAirMass", Go("Warm", m), "Cloud", Clouds = Objs("Cloud", m, 3, false), "HotSpot", new[] { spot },
                "HotSpotMarking", Rainmarks = Objs("Mark", m, 3, false), "ClouSeptember", Go("Sept", m, false));
            Start();
        }

        /// <summary>
        /// Sends down to one month, enter to each month in order, then up. Press(2, 2, 3, 4) ends
        /// with Months[4] selected, so the last month entered wins, not the one released on.
        /// </summary>
        void Press(int down, int up, params int[] over)
        {
            Pointer(Months[down], "OnPointerDown");
            foreach (var i in over) Pointer(Months[i], "OnPointerEnter");
            Pointer(Months[up], "OnPointerUp");
        }

        /// <summary>
        /// True when every month button's enabled flag equals the argument. Months are expected to
        /// be disabled while air masses move.
        /// </summary>
        bool Menu12(bool on) => Months.All(b => b.enabled == on);

        [Fact]
        public void H20_DragOverMonthsPicksOneAndMovesAirMassesClouds()
        {
            RainBelt();
            Press(2, 2, 3, 4);
            Assert.True(Arrow.transform.parent == Months[4].transform && Arrow.GetComponent<CanvasGroup>().alpha == 1 && Months[4].IsSlider && Menu12(false));
            // After 4.1 s the masses are at Months[4]'s positions, the buttons are enabled again,
            // only clouds 0 and 1 are shown and the first rain mark is on.
            Wait(4.1f);
            Near(new Vector3(4, 1, 0), Rain.WarmAirMass.transform.position);
            Near(new Vector3(4, -1, 0), Rain.ColdAirMass.transform.position);
            Assert.True(Menu12(true) && All(Clouds, i => i < 2) && On(Rainmarks[0]));
            // Pressing the selected month again clears it: the arrow is hidden, and so are every
            // cloud and mark. The warm mass returns to a fixed rest position.
            Press(4, 4);
            Assert.True(Arrow.GetComponent<CanvasGroup>().alpha == 0 && !Months[4].IsSlider && All(Clouds, _ => false) && All(Rainmarks, _ => false));
            Wait(1.1f);
            Near(new Vector3(-0.218f, 0.06840151f, 0.2f), Rain.WarmAirMass.transform.position);
            // Month 8 has its own narration and shows the September cloud after 4.1 s.
            Press(8, 8);
            Assert.Equal("九月", Said());
            Wait(4.1f);
            Assert.True(On(Rain.ClouSeptember));
        }

        [Fact]
        public void H21_PlaybackAdvancesMonthsIgnoresInputAndEndsAfterDecember()
        {
            RainBelt();
            Rain.OnPlayback(true);
            Assert.Equal("中国东部雨带的推移", Said());
            Assert.True(Months[0].IsSlider && Menu12(false));
            Press(5, 5);
            Assert.True(Arrow.transform.parent == Months[0].transform);
            // Each month lasts about 4 s: after 4.1 s the arrow is on Months[1].
            Wait(4.1f);
            Assert.True(Months[1].IsSlider && Arrow.transform.parent == Months[1].transform && Said() != null);
            // Stopping hides the arrow, clears the value Said() returns and re-enables the
            // buttons.
            Rain.OnPlayback(false);
            Assert.True(Arrow.GetComponent<CanvasGroup>().alpha == 0 && Said() == null && Menu12(true));
            Rain.OnPlayback(true);
            // Twelve 4-second steps plus 0.5 s covers the full run (48.5 s). The run ends on
            // Months[11], with the buttons enabled and isup false.
            Wait(12 * 4 + 0.5f);
            Assert.True(Months[11].IsSlider && Menu12(true) && !Rain.isup);
        }
    }
}
