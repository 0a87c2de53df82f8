/*
 * Lessons H22 to H42 run as xunit facts on top of LessonRig. Each fact builds the lesson's objects
 * under Root with the short helpers at the top of the class, then calls Start. It then flips
 * toggles, taps hotspots or sends messages, and asserts on visibility, the narration key, the
 * camera view, colours and material values. Shared builders (Globe, Temps, LandAndSea, Monsoon)
 * wire a lesson's managers and hand back the pieces the facts drive. Objects are found again by
 * name with G, so names under Root must be unique. EngineLoop.Run advances time between an action
 * and any check that depends on a timed change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOOutline;
using Host;
using RenderHeads.Media.AVProVideo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Belt = King.WorldBarometricBelt;
using Jan = King.WorldAverageTemperatureForJanuary;
using Jul = King.WorldAverageTemperatureInJuly;
using Land = King.WorldLandAndSea;
using Mon = King.WorldSeaLevelPressureMonsoon;
using Rain = King.RainBeltShiftEasternChina;
using Shape = King.TheShapeAndSizeOfTheEarth;
using Solar = King.SolarRadiation;
using Sun = King.StructureOfTheSun;
using Tel = King.TellurionUpOfGraticules;

namespace Tests;

// King lessons, part 2 (H22-H42): each test builds the lesson's objects under one root, with the lesson rig
// (narration, label plate, lesson camera, event system), then acts as the user.
public class KingLessons2Tests : LessonRig
{
    /// <summary>
    /// Creates a named GameObject under Root through Go, active unless on is false, so inactive
    /// objects can be built and later found by G.
    /// </summary>
    GameObject O(string n, bool on = true) => Go(n, Root, on);
    /// <summary>
    /// Builds the objects in the order given, all with the same active state; the arrays handed to
    /// managers keep that order, so index i in a manager field is the i-th name here.
    /// </summary>
    GameObject[] Os(bool on, params string[] n) => n.Select(x => O(x, on)).ToArray();
    /// <summary>
    /// f carries alternating field names and values, as every call in this class writes them, and
    /// is passed on unchanged to Child with Root as parent.
    /// </summary>
    T C<T>(string n, params object[] f) where T : Component => Child<T>(Root, n, f);
    TextMeshPro Label(string n) => C<TextMeshPro>(n);
    /// <summary>
    /// The Toggle and the lesson's control script T end up on the same GameObject, so setting isOn
    /// on the returned Toggle is what drives T.
    /// </summary>
    Toggle Tog<T>(string n, params object[] f) where T : Component { var t = C<Toggle>(n); B.Add<T>(t.gameObject, f); return t; }
    /// <summary>
    /// Returns the renderer rather than the object, so tests can read material values and emission
    /// directly.
    /// </summary>
    MeshRenderer Mr(string n, int k = 1, float a = 1) => Mesh(n, Root, k, a).GetComponent<MeshRenderer>();
    /// <summary>
    /// Includes inactive objects, and Root itself, because GetComponentsInChildren is called with
    /// true; First throws when no name matches, and on duplicate names the first one in hierarchy
    /// order wins.
    /// </summary>
    GameObject G(string n) => Root.GetComponentsInChildren<Transform>(true).First(t => t.name == n).gameObject;
    bool On(string n) => On(G(n));
    // The objects named are shown, and those in hidden are not.
    void Vis(string shown, string hidden = "")
    {
        // RemoveEmptyEntries makes an empty list check nothing, so Vis("", "X") only asserts that
        // X is hidden; each name is passed as the assertion message so a failure shows which
        // object was wrong.
        foreach (var n in shown.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Assert.True(On(n), n);
        foreach (var n in hidden.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Assert.False(On(n), n);
    }
    /// <summary>
    /// Yields null when the named object has no Toggle, and the caller's isOn access then throws.
    /// </summary>
    Toggle T(string n) => G(n).GetComponent<Toggle>();
    float A(string n, int i = 0) => Alpha(G(n), i);
    /// <summary>
    /// Static so it can be passed as a method group, as in lines.Select(Em), to compare emission
    /// colours of several renderers in one assertion.
    /// </summary>
    static Color Em(Component r) => Glow(r.gameObject);

    // The narration shown (null: stopped) and the camera's yaw, pitch and zoom.
    void Said(string key) => Assert.Equal(key, Said());
    /// <summary>
    /// The whole (yaw, pitch, zoom) vector is compared at once, so the expected literals such as
    /// -242.7086 must match View on all three axes.
    /// </summary>
    void Aim(float yaw, float pitch, float zoom) => Assert.Equal(new Vector3(yaw, pitch, zoom), View);

    [Fact]
    public void H22_RainBeltHotspotShowsPlatePictureAndNarration()
    {
        // The keys passed to Rig are the narration keys this lesson may play; Said compares
        // against them.
        Rig("梅雨锋", "华北雨季");
        var info = O("Info", false);
        var pic = C<Image>("Picture");
        var name = C<Text>("Name");
        // Every spot shares the same info panel, picture and name text, and differs only in its
        // sprite (its label name plus 图) and num, which is its index.
        var spots = new[] { "梅雨锋", "华北雨季" }.Select((n, i) => B.Add<Rain.HotSpotControl>(Label(n).gameObject, "HotSpotImage", pic,
            "hotSpot", info, "hotSpotName", name, "hotSpotSprite", Sp(n + "图"), "num", i)).ToArray();
        // The manager receives the spots' GameObjects, not the controls, in the same index order
        // as num.
        C<Rain.MenuButtonManager>("Map", "HotSpot", spots.Select(s => s.gameObject).ToArray());
        Start();
        Tap(spots[0]);
        Assert.True(info.activeSelf && Plated(spots[0]));
        Assert.Equal(("梅雨锋", "梅雨锋图"), (name.text, pic.sprite.name));
        Said("梅雨锋");
        // Tapping a second spot is expected to switch the first off, so only one hotspot holds its
        // plate at a time.
        Tap(spots[1]);
        Assert.False(spots[0].HotspotBool);
        Assert.True(Plated(spots[1]));
        Said("华北雨季");
        // A second tap on the open spot closes it: its plate goes and narration stops, which
        // Said(null) checks.
        Tap(spots[1]);
        Assert.False(Plated(spots[1]));
        Said(null);
        // The info panel is closed by an explicit CloseHotSpot call, apart from the tap toggling.
        spots[1].CloseHotSpot();
        Assert.False(info.activeSelf);
    }

    [Fact]
    public void H23_SolarRadiationHotspotsSwitchVideoWavesAndMenu()
    {
        Rig("太阳辐射", "电磁波");
        var video = O("Video", false);
        var player = B.Child<MediaPlayer>(video, "Player", "m_AutoOpenPath", "太阳辐射.mp4");
        B.Add<VideoManage>(video, "m_MediaPlayer", player, "PlayButton", B.Obj("PlayBtn", video, false), "RebroadcastButton",
            B.Obj("Replay", video, false), "Loding", B.Obj("Loading", video, false));
        // All three wave objects start active, so the later checks show which ones each spot turns
        // off.
        var waves = Os(true, "W0", "W1", "W2");
        var sun = O("Sun");
        // Each spot gets its index as HotInt and its own label, and shares the sun, the video and
        // the waves; pos (10,20,30) is the view the third spot moves the camera to in this test.
        var spots = new[] { "太阳辐射", "电磁波", "地球" }.Select((n, i) => { var l = Label(n); return B.Add<Solar.HotControl>(l.gameObject,
            "HotInt", i, "m_textMeshPro", l, "SolarRadiation", sun, "m_Video", video, "ElectromagneticWave", waves,
            "pos", new Vector3(10, 20, 30), "focusPos", Vector3.one); }).ToArray();
        C<Solar.SolarRadiationManage>("Manage", "HotControl", spots.Select(s => s.gameObject).ToArray(), "InitializeUI", O("Init"),
            "MenuBar", Enumerable.Range(0, 3).Select(i => C<Toggle>("Bar" + i).gameObject).ToArray(), "RadiationMenu", O("Menu", false),
            "RadiationLegend", Os(false, "L0", "L1"));
        Start();
        Tap(spots[0]);
        // Opening the first spot shows the video and keeps W2 on, while Init, Sun and W0 are
        // hidden, and the camera lands at (0,0,35).
        Assert.True(video.activeSelf && On("W2") && Plated(spots[0]));
        Vis("", "Init Sun W0");
        Said("太阳辐射");
        Aim(0, 0, 35);
        // After one second of engine time the loading object is hidden and playback has passed 0.5
        // s.
        EngineLoop.Run(1);
        Vis("", "Loading");
        Assert.True(player.Control.GetCurrentTime() > 0.5);
        // OnClose rewinds the player to 0 as well as hiding the video object.
        spots[0].OnClose();
        Assert.Equal(0, player.Control.GetCurrentTime());
        Assert.False(video.activeSelf);
        // The second spot closes the first (isup false) and swaps W2 for W0.
        Tap(spots[1]);
        Assert.False(spots[0].isup || On("W2"));
        Vis("W0");
        Said("电磁波");
        // The third spot plays no narration; it shows the menu and moves the camera to the pos
        // given above.
        Tap(spots[2]);
        Said(null);
        Vis("Menu");
        Aim(10, 20, 30);
        // Closing the third spot restores Init, Sun and W2, hides the menu and returns the camera
        // to (0,0,35).
        Tap(spots[2]);
        Vis("Init Sun W2");
        Assert.False(On("Menu") || Plated(spots[2]));
        Aim(0, 0, 35);
    }

    [Fact]
    public void H24_RadiationMenuShowsLegendsAndEarthLayers()
    {
        Rig("太阳辐射能量", "地球热量");
        var e0 = Mr("Earth");
        // The outline starts disabled so the test can see that the first toggle switches it on.
        B.Add<Outlinable>(e0.gameObject).OutlineParameters.Enabled = false;
        // The second earth starts with material alpha 0, and the second toggle is expected to fade
        // it to 1 and back.
        var e1 = Mr("Earth2", 1, 0);
        C<Solar.SolarRadiationManage>("Manage", "RadiationLegend", Os(false, "L0", "L1"), "HotSumControl", O("Spots"),
            "Eath", new[] { e0.gameObject, e1.gameObject }, "EathCircle", O("Circle"));
        var text = C<Text>("Label");
        var t1 = Tog<Solar.MenuBarControl>("太阳辐射能量", "HotInt", 1, "HotText", text);
        var t2 = Tog<Solar.MenuBarControl>("地球热量", "HotInt", 2, "HotText", text);
        Start();
        t1.isOn = true;
        // The 2.05 s waits let each fade finish before its values are read.
        EngineLoop.Run(2.05f);
        Said("太阳辐射能量");
        Vis("", "Spots Circle");
        Assert.True(On("L0") && e0.GetComponent<Outlinable>().OutlineParameters.Enabled);
        // With the first toggle on, the earth material's float alpha reads 2 and the label text
        // takes the colour (28, 230, 233) out of 255.
        Assert.Equal((2f, new Color(28 / 255f, 230 / 255f, 233 / 255f)), (e0.material.GetFloat("alpha"), text.color));
        // Turning the toggle off reverses each change: the markers return, the legend and outline
        // go off and alpha goes back to 0.
        t1.isOn = false;
        EngineLoop.Run(2.05f);
        Said(null);
        Vis("Spots Circle");
        Assert.False(On("L0") || e0.GetComponent<Outlinable>().OutlineParameters.Enabled);
        Assert.Equal(0, e0.material.GetFloat("alpha"));
        // The second toggle drives the second earth's material colour alpha rather than the float
        // property, together with legend L1.
        t2.isOn = true;
        EngineLoop.Run(2.05f);
        Vis("L1");
        Assert.Equal(1, e1.material.color.a);
        t2.isOn = false;
        EngineLoop.Run(2.05f);
        Vis("", "L1");
        Assert.Equal(0, e1.material.color.a);
    }

    [Fact]
    public void H25_SunMenuNarratesAndDissolvesIntoCutaways()
    {
        Rig("太阳", "太阳的结构-内部", "太阳的结构-大气层");
        C<Sun.TheMenuEvent>("MenuEvent", "Corona", Mr("Corona").gameObject, "Aperture", O("Aperture"), "SpecialEffects", O("Effects"));
        C<Sun.HotSpotEvent>("HotSpots", "BlinkingMater", new GameObject[0], "HotSpotSprite", new SpriteRenderer[0]);
        C<Sun.SunTheMenuManage>("SunMenu", "DefaultPos", new Vector3(0, 0, 50));
        // Fields shared by both cutaway managers; the two Concat calls below add each manager's
        // own picture, hotspot group and camera Pos.
        var cut = new object[] { "SunEntire", O("Sun"), "Cake", Mr("Cake").gameObject, "Piece", Mr("Piece").gameObject, "DefaultPos", new Vector3(0, 0, 50) };
        C<Sun.LnsideTheSunManage>("Inside", cut.Concat(new object[] { "SunIllustration", O("InPicture", false), "HotSpot", O("InSpots", false), "Pos", new Vector3(30, 10, 40) }).ToArray());
        C<Sun.SolarAtmosphereManage>("Atmosphere", cut.Concat(new object[] { "SunIllustration", O("AtPicture", false), "HotSpot", O("AtSpots", false), "Pos", new Vector3(60, 10, 40) }).ToArray());
        // One tab per TheMenuenum value in declaration order, each with a Text named after its
        // value plus 字, so tabs[0], tabs[1] and tabs[2] follow the enum's order.
        var tabs = Enum.GetValues<Sun.TheMenuEnum.TheMenuenum>().Select(e => Tog<Sun.TheMenuControl>(e.ToString(), "m_typeface", C<Text>(e + "字"), "type", e)).ToArray();
        Start();
        tabs[0].isOn = true;
        Said("太阳");
        Aim(0, 0, 50);
        tabs[0].isOn = false;
        Said(null);
        // The inside view dissolves: after 1.05 s both Cake and Piece have _Dissolve 1, the whole
        // sun is hidden and the camera is at that manager's Pos (30,10,40).
        tabs[1].isOn = true;
        EngineLoop.Run(1.05f);
        Said("太阳的结构-内部");
        Vis("InPicture InSpots", "Sun");
        Assert.Equal((1f, 1f), (G("Cake").GetComponent<MeshRenderer>().material.GetFloat("_Dissolve"), G("Piece").GetComponent<MeshRenderer>().material.GetFloat("_Dissolve")));
        Aim(30, 10, 40);
        // Closing the inside view runs the dissolve back to 0 on Piece, shows the sun again and
        // returns to DefaultPos (0,0,50).
        tabs[1].isOn = false;
        EngineLoop.Run(1.05f);
        Said(null);
        Vis("Sun", "InPicture");
        Assert.Equal(0, G("Piece").GetComponent<MeshRenderer>().material.GetFloat("_Dissolve"));
        Aim(0, 0, 50);
        // The atmosphere tab is checked with no wait: its narration, picture, hotspots and camera
        // Pos are expected at once.
        tabs[2].isOn = true;
        Said("太阳的结构-大气层");
        Vis("AtPicture AtSpots");
        Aim(60, 10, 40);
    }

    [Fact]
    public void H26_SunLayerHotspotsBlinkAndShowCorona()
    {
        Rig("光球层", "日冕层", "太阳的结构-大气层");
        // The corona starts fully transparent; the second hotspot is expected to fade it in and
        // closing it fades it back to 0.
        var corona = Mr("Corona", 1, 0);
        var glow = Mr("Glow");
        var selected = Sp("选中");
        var ev = C<Sun.HotSpotEvent>("HotSpots", "BlinkingMater", new[] { glow.gameObject }, "SelectedSprite", selected, "CurrentSprite", Sp("默认"));
        var icons = new List<SpriteRenderer>();
        var fx = O("Effects");
        // For each hotspot value: a hidden blink object carrying an Image and a BlinkingControl,
        // an icon renderer, a label, and a HotSpotDic entry that maps the value to its label and
        // blink objects.
        var spots = new[] { Sun.TheMenuEnum.HotSpot.光球层, Sun.TheMenuEnum.HotSpot.日冕层 }.Select(e =>
        {
            var blink = O(e + "闪", false);
            B.Add<Image>(blink);
            B.Add<Sun.BlinkingControl>(blink);
            icons.Add(C<SpriteRenderer>(e + "图"));
            var l = Label(e.ToString());
            ev.HotSpotDic[e] = new List<GameObject> { l.gameObject, blink };
            // icons.Last() is the icon added a few lines above for this same hotspot, so each
            // control gets its own renderer.
            return B.Add<Sun.HotSpotControl>(l.gameObject, "type", e, "Blinking", blink, "Corona", corona.gameObject, "Aperture", O(e + "光圈", false),
                "SpecialEffects", fx, "BlinkingMater", glow.gameObject, "ObjectivesColor", Color.red, "HotSpotSprite", icons.Last());
        }).ToArray();
        // The event's icon array is set only after the loop, since the list holds every icon only
        // at this point.
        SceneBuilder.Set(ev, "HotSpotSprite", icons.ToArray());
        Start();
        Tap(spots[0]);
        // After 0.5 s the blink image's alpha has dropped under 0.5, and the glow emission is no
        // longer white.
        EngineLoop.Run(0.5f);
        Said("光球层");
        Assert.True(Plated(spots[0]) && On("光球层闪") && On("Effects"));
        Assert.Equal(selected, icons[0].sprite);
        Assert.True(G("光球层闪").GetComponent<Image>().color.a < 0.5f);
        Assert.NotEqual(Color.white, glow.material.GetColor("_EmissionColor"));
        // Opening the second hotspot clears the first: its blink and the effects are hidden, its
        // icon goes back to the CurrentSprite sprite, and the glow returns to white.
        Tap(spots[1]);
        EngineLoop.Run(1.05f);
        Said("日冕层");
        Assert.False(spots[0].IsHotSpot || On("光球层闪") || On("Effects"));
        Assert.Equal(("默认", "选中"), (icons[0].sprite.name, icons[1].sprite.name));
        Assert.Equal(Color.white, glow.material.GetColor("_EmissionColor"));
        // Compared to 4 decimal places, since the faded alpha is a float result.
        Assert.Equal(0.9098039f, corona.material.color.a, 4);
        Vis("日冕层光圈");
        // Closing this hotspot does not stop narration; it plays the atmosphere key instead, and
        // the corona fades back to 0.
        Tap(spots[1]);
        EngineLoop.Run(1.05f);
        Said("太阳的结构-大气层");
        Assert.False(Plated(spots[1]) || On("日冕层光圈"));
        Assert.Equal(0, corona.material.color.a);
    }

    // The graticule globe: hotspots (named, index = HotSpotInt) over their parallels, and the globe's markers.
    Tel.HotSpotManage[] Globe(params string[] spots)
    {
        // Each label's HotSpotInt is its index in spots, which is also the index of its parallel
        // in ParallelLatitude below.
        var m = spots.Select((n, i) => { var l = Label(n); return B.Add<Tel.HotSpotManage>(l.gameObject, "m_TextPro", l, "HotSpotInt", i); }).ToArray();
        // Called with no names (as in H29), both arrays are empty and only the poles, zones, lines
        // and numbers markers are built.
        C<Tel.HotSpot>("Globe", "m_HotSpotManage", m, "ParallelLatitude", spots.Select(n => Mr(n + "线").gameObject).ToArray(),
            "Dipolar", O("Poles"), "FabricWith", O("Zones", false), "Line", O("Lines"), "Number", O("Numbers"));
        return m;
    }

    [Fact]
    public void H27_GraticuleMenuShowsModelsAndCamera()
    {
        Rig("极点");
        var spot = Globe("赤道")[0];
        C<Tel.MainMenuManage>("Menu", "MenuModel", Os(false, "M0", "M1", "M2", "M3"), "HotSpot", Os(false, "H1", "H2", "H3"),
            "BottomMenu", new[] { C<Toggle>("南北", "m_IsOn", true).gameObject }, "UpAndDown", new GameObject[0], "Around", new GameObject[0]);
        var pole = Tog<Tel.MainMenu>("极点", "MenuLabel", C<Text>("l0"), "menuType", Tel.MainMenu.Menu.极点, "CameraPos", new Vector3(0, 60, 30));
        var lat = Tog<Tel.MainMenu>("纬线纬度", "MenuLabel", C<Text>("l1"), "menuType", Tel.MainMenu.Menu.纬线纬度, "CameraPos", new Vector3(90, 0, 35));
        Start();
        // After 0.25 s the camera sits at the lesson's start view, which the pole menu later
        // returns to when it closes.
        EngineLoop.Run(0.25f);
        Aim(-242.7086f, 2.083309f, 35);
        // Preset to true so the assertion below shows that opening a menu clears the hotspot.
        spot.HotSpotBool = true;
        pole.isOn = true;
        Vis("M0");
        Assert.False(On("M1") || On("H1") || spot.HotSpotBool || T("南北").isOn);
        Aim(0, 60, 30);
        Said("极点");
        pole.isOn = false;
        Vis("", "M0");
        Aim(-242.7086f, 2.083309f, 35);
        Said(null);
        // The 纬线纬度 menu shows M1 and H1 and moves the camera, but the test expects no narration
        // for it.
        lat.isOn = true;
        Vis("M1 H1");
        Aim(90, 0, 35);
        Said(null);
    }

    [Fact]
    public void H28_GraticuleHotspotsRedenTheirParallels()
    {
        Rig("北回归线", "赤道");
        var spots = Globe("北极圈", "北回归线", "赤道");
        var lines = spots.Select(s => G(s.name + "线").GetComponent<MeshRenderer>()).ToArray();
        Start();
        Tap(spots[2]);
        Assert.Equal(new[] { Color.red, Color.white, Color.red }, lines.Select(Em));
        Assert.True(Plated(spots[2]));
        Said("赤道");
        Tap(spots[1]);
        Assert.Equal(new[] { Color.white, Color.red, Color.white }, lines.Select(Em));
        Assert.False(spots[2].HotSpotBool);
        Said("北回归线");
        Tap(spots[1]);
        Assert.All(lines, l => Assert.Equal(Color.white, Em(l)));
        Assert.False(Plated(spots[1]));
        Said(null);
    }

    [Fact]
    public void H29_HemisphereTogglesPartTintAndShowZones()
    {
        Rig("南北半球", "东西半球", "纬度带");
        C<King.BottomMenuManage>("Bottom");
        // An empty globe supplies the Poles, Zones, Lines and Numbers markers that the bottom tabs
        // show or hide.
        Globe();
        C<Tel.MainMenuManage>("Menu", "UpAndDown", Os(false, "UpDown"), "Around", Os(false, "Around"));
        var north = Mr("北半球");
        var meridians = Mr("经线");
        // The event moves Half to TargetEndValue (0,2,0) on the first tab and to TargetEndValueZ
        // (0,0,2) on the second, and tints the north half and the meridians; .transform is kept so
        // position can be checked.
        var half = B.Add<NorthOrSouthEvent>(O("Half"), "TargetEndValue", new Vector3(0, 2, 0), "EndValue", Vector3.zero, "TargetEndValueZ", new Vector3(0, 0, 2),
            "EndValueZ", Vector3.zero, "ColorBool", true, "TargetColor", Color.red, "DefaultColor", Color.white, "ColorObj", north.gameObject,
            "ColorObjZ", meridians.gameObject, "Legend", O("Legend", false), "LegendZ", O("LegendZ", false)).transform;
        var east = Mr("东半球");
        B.Add<Tel.EastAndWestEvent>(east.gameObject, "TargetEndValue", -2f, "EndValue", 0f, "TargetColor", Color.black, "DefaultColor", Color.white);
        // One bottom tab per M_BottomMenu value in enum order, each with a hidden selection marker
        // named after the value plus 选中.
        var tabs = Enum.GetValues<Tel.BottomMenu.M_BottomMenu>().Select(e => Tog<Tel.BottomMenu>(e.ToString(), "ToggleImag", O(e + "选中", false), "type", e)).ToArray();
        Start();
        // After 0.8 s the north-south split is complete: Half at (0,2,0), the north half red, the
        // legend and UpDown shown and the numbers hidden.
        tabs[0].isOn = true;
        EngineLoop.Run(0.8f);
        Said("南北半球");
        Assert.Equal(new Vector3(0, 2, 0), half.position);
        Vis("UpDown Legend 南北半球选中", "Numbers");
        Assert.Equal(Color.red, Em(north));
        // Closing needs only the shorter 0.4 s wait to put Half back at zero and the tint back to
        // white.
        tabs[0].isOn = false;
        EngineLoop.Run(0.4f);
        Said(null);
        Assert.Equal(Vector3.zero, half.position);
        Vis("", "Legend UpDown");
        Assert.Equal(Color.white, Em(north));
        // The east-west tab moves Half along z to (0,0,2) and the east half to z -2, tints east
        // black and the meridians red, and hides the poles.
        tabs[1].isOn = true;
        EngineLoop.Run(0.8f);
        Said("东西半球");
        Assert.Equal((new Vector3(0, 0, 2), -2f), (half.position, east.transform.position.z));
        Assert.Equal((Color.black, Color.red), (Em(east), Em(meridians)));
        Vis("Around LegendZ", "Poles");
        tabs[1].isOn = false;
        EngineLoop.Run(0.4f);
        Assert.Equal((0f, Color.white), (east.transform.position.z, Em(east)));
        // The latitude-zone tab is checked with no wait: zones shown, lines and poles hidden,
        // camera turned to its yaw.
        tabs[2].isOn = true;
        Said("纬度带");
        Aim(179.6382f, 1.859507f, 35);
        Vis("Zones", "Lines Poles");
    }

    [Fact]
    public void H30_EarthTabsShowSizeOrShadowWithTurningMoon()
    {
        Rig("地球的形状和大小", "地球的影子");
        var pivot = O("MoonPivot");
        // The pivot starts at yaw 90 with its rotation script disabled, so the shadow tab has to
        // enable it.
        pivot.transform.localRotation = Quaternion.Euler(0, 90, 0);
        B.Add<LoadingEvent>(pivot, "m_RotateSpeed", 20f, "Direction", Vector3.up).enabled = false;
        C<Shape.EarthManage>("Earth", "EarhSize", Os(true, "Size"), "EarhSizeHotspot", O("SizeSpot", false), "EarhSizeEquator", O("Equator", false),
            "EarhEclipseMoon", new[] { O("Shadow", false), pivot, O("Moon", false) });
        var size = Tog<Shape.ToggleManage>("形状", "TitleText", C<Text>("t0"), "TitleInt", 0);
        var shadow = Tog<Shape.ToggleManage>("影子", "TitleText", C<Text>("t1"), "TitleInt", 1);
        Start();
        // The size tab swaps the plain size model for its hotspot and equator and moves the camera
        // to (46,30,25).
        size.isOn = true;
        Said("地球的形状和大小");
        Vis("SizeSpot Equator", "Size");
        Aim(46, 30, 25);
        size.isOn = false;
        Said(null);
        Aim(0, 0, 52);
        // After one second with the shadow tab on, the pivot's local yaw is expected to read 20 at
        // zero decimals: one second at m_RotateSpeed 20, and not the 90° it started from plus 20.
        shadow.isOn = true;
        EngineLoop.Run(1);
        Said("地球的影子");
        Vis("Size Shadow Moon", "SizeSpot");
        Assert.Equal(20, pivot.transform.localEulerAngles.y, 0);
        // Turning the shadow tab off hides the shadow and disables the rotation again.
        shadow.isOn = false;
        Said(null);
        Assert.False(On("Shadow") || pivot.GetComponent<LoadingEvent>().enabled);
    }

    [Fact]
    public void H31_EclipseProcessHidesARPanelAndLightsStages()
    {
        Rig("地球的影子");
        // The AR panel is a Canvas with ARPanel on it, so the test can watch its enabled flag.
        var ar = B.Add<Canvas>(O("AR Panel"));
        B.Add<ARPanel>(ar.gameObject);
        C<Shape.EarthManage>("Earth", "EarthPerspective", Os(false, "View"), "HomePage", Os(true, "Home"));
        var stages = Enumerable.Range(0, 5).Select(i => C<Text>("S" + i)).ToArray();
        var label = Label("Stage");
        var proc = C<Shape.TheEclipseProcess>("Moon", "textPro", label, "textProUI", O("StageUI", false), "TheEclipseProcessText", stages,
            "ToggleUI", Os(true, "Arrow", "Drawer"));
        Start();
        ar.enabled = true; // the AR panel shows the lesson
        // The manager's eclipse button is pressed before the process toggle, and both are on
        // before time runs.
        Shape.EarthManage.ins.OnOnTheEclipseProcessButton(true);
        proc.OnToggle(true);
        EngineLoop.Run(0.5f);
        Vis("View");
        // During the process the AR canvas and Pivot are disabled, Pinch is enabled, the home page
        // is hidden and the perspective view is shown.
        Assert.False(On("Home") || ar.enabled || Pivot.enabled);
        Assert.True(Pinch.enabled);
        Aim(0, 0, 30);
        // The arrow is turned to 180° and the drawer is moved to y 650.
        Assert.Equal((180f, 650f), (G("Arrow").transform.eulerAngles.z, ((RectTransform)G("Drawer").transform).anchoredPosition.y));
        // The trigger's name is what the label shows, so the collider is named after a stage; it
        // is not placed under Root.
        var stage = new GameObject("食甚").AddComponent<BoxCollider>();
        EngineLoop.Send(proc.gameObject, "OnTriggerEnter", stage);
        Vis("StageUI");
        Assert.Equal("食甚", label.text);
        // The stage text for this trigger (index 2) takes the highlight colour while another
        // stage, index 0, is dimmed to alpha 0.5.
        Assert.Equal(new Color(1 / 255f, 1, 1, 1), stages[2].color);
        Assert.Equal(new Color(1, 1, 1, 0.5f), stages[0].color);
        EngineLoop.Send(proc.gameObject, "OnTriggerExit", stage);
        Vis("", "StageUI");
        // Turning the process off replays the lesson's narration, re-enables the AR canvas and
        // Pivot, shows home and returns the camera to (0,0,52).
        Shape.EarthManage.ins.OnOnTheEclipseProcessButton(false);
        EngineLoop.Run(0.3f);
        Said("地球的影子");
        Assert.True(ar.enabled && On("Home") && Pivot.enabled);
        Aim(0, 0, 52);
    }

    [Fact]
    public void H32_SatellitePicturesPageWithArrowsAndDots()
    {
        Rig("地球的影子");
        var map = O("SatelliteMap", false);
        // The left arrow starts non-interactable because the map opens on the first picture.
        var left = C<Button>("Left", "m_Interactable", false);
        var right = C<Button>("Right");
        var pics = Enumerable.Range(0, 4).Select(i => Sp("卫星" + i)).ToArray();
        var dots = Enumerable.Range(0, 4).Select(i => C<Image>("Dot" + i)).ToArray();
        var sat = B.Add<Shape.EarthSatelliteMap>(map, "LeftButton", left.gameObject, "RightButton", right.gameObject, "EarthImage", C<Image>("Picture"),
            "EarthSprite", pics, "dotImage", dots, "dotSprite", new[] { Sp("实心"), Sp("空心") });
        C<Shape.EarthManage>("Earth", "EarhSatelliteMap", map);
        Start();
        // Narration is started first so the next check shows that opening the satellite map stops
        // it.
        AudioTextControl.Ins.Play("地球的影子");
        Shape.EarthManage.ins.OnEarhSatelliteMap();
        Assert.True(map.activeSelf);
        Said(null);
        // Three right steps go from picture 0 to picture 3, the last one, so the right arrow turns
        // off and the left one turns on.
        for (int i = 0; i < 3; i++) sat.OnArrowsButton("右");
        Assert.Equal("卫星3", G("Picture").GetComponent<Image>().sprite.name);
        // The dot sprites read in order: only the dot of the current picture shows the solid
        // sprite.
        Assert.Equal("空心空心空心实心", string.Concat(dots.Select(d => d.sprite.name)));
        Assert.False(right.interactable);
        Assert.True(left.interactable);
        sat.OnArrowsButton("左");
        Assert.Equal("卫星2", G("Picture").GetComponent<Image>().sprite.name);
        Assert.True(right.interactable);
        // Jumping by dot index 0 goes back to the first picture and moves the solid sprite to the
        // first dot.
        sat.OnDotImage(0);
        Assert.Equal("实心空心空心空心", string.Concat(dots.Select(d => d.sprite.name)));
        sat.OnReturn();
        Assert.False(map.activeSelf);
    }

    // A temperature map (January or July): one hotspot per topic (HotControl.MyEnum), the picture panel, four outlines, the sweep map.
    GameObject[] Temps<TUI, THot, TBorder>() where TUI : Component where THot : Component where TBorder : Component
    {
        // The topic enum is found by reflection as the nested MyEnum of the hotspot type, so one
        // builder serves both the January and July classes.
        var e = typeof(THot).GetNestedType("MyEnum");
        // Every enum name is a narration key, and the spots are built in enum order.
        Rig(Enum.GetNames(e));
        // Spot i gets vec3 (i*10, 10, 30) and the i-th enum value as m_Hot, so spots[0] aims at
        // (0,10,30), as H33 checks; m_HotBool starts true.
        var spots = Enum.GetNames(e).Select((n, i) => { var l = Label(n); return B.Add<THot>(l.gameObject, "vec3", new Vector3(i * 10, 10, 30),
            "m_textMeshPro", l, "m_HotBool", true, "m_Hot", Enum.ToObject(e, i)).gameObject; }).ToArray();
        // Four outlines share the two-colour array; tests read each outline's colour to see which
        // topic lit it.
        C<TBorder>("Border", "m_outlinable", Enumerable.Range(0, 4).Select(i => C<Outlinable>("Outline" + i)).ToArray(), "m_color", new[] { Color.white, Color.red });
        C<TUI>("UI", "m_HotUI", O("HotUI", false), "m_HotImage", C<Image>("Picture"), "m_HotText", C<Text>("Caption"),
            "m_HotImageReplace", new[] { Sp("最低气温图"), Sp("最高气温图") }, "HotControl", spots, "HotHaiLu", O("HaiLu"), "TextureGradualChan", Mr("Sweep"));
        Start();
        return spots;
    }

    // Opens a hotspot and waits the camera's 500 ms, until the hotspot's next tap would close it.
    static void Tap(GameObject g)
    {
        // Clicks the object, then finds its component whose type is named HotControl (January or
        // July); First throws when there is none.
        EngineLoop.Click(g);
        var h = g.GetComponents<Component>().First(c => c.GetType().Name == "HotControl");
        // RunUntil advances engine time until m_HotBool reads false; the assertion fails if that
        // never happens.
        Assert.True(EngineLoop.RunUntil(() => !Field<bool>(h, "m_HotBool")));
    }
    Color Outline(int i) => G("Outline" + i).GetComponent<Outlinable>().OutlineParameters.Color;
    /// <summary>
    /// Reads a float property from the sweep map's material, used to see how far the gradual change
    /// has run.
    /// </summary>
    float Sweep(string p) => G("Sweep").GetComponent<MeshRenderer>().material.GetFloat(p);

    [Fact]
    public void H33_JanuaryHotspotsShowPictureOutlineOrSweep()
    {
        var spots = Temps<Jan.HotManageUI, Jan.HotControl, Jan.BorderColorControl>();
        // The first topic opens the picture panel; its caption text is the name of the sprite
        // shown.
        Tap(spots[0]);
        Said("极端最低气温");
        Assert.True(Plated(spots[0].transform) && On("HotUI"));
        Vis("", "HaiLu");
        Aim(0, 10, 30);
        Assert.Equal(("最低气温图", "最低气温图"), (G("Picture").GetComponent<Image>().sprite.name, G("Caption").GetComponent<Text>().text));
        // The picture panel is closed through the UI's exit call rather than by tapping again.
        Jan.HotManageUI.ins.OnHotUIExit();
        Vis("", "HotUI");
        // Outline topics move the red between outlines: topic 1 lights outline 0, and topic 4 then
        // switches outline 0 back to white and lights outline 1.
        Tap(spots[1]);
        Assert.Equal(Color.red, Outline(0));
        Assert.True(Plated(spots[1].transform));
        Tap(spots[4]);
        Assert.Equal((Color.white, Color.red), (Outline(0), Outline(1)));
        // The longitude-latitude topic runs the sweep; after 12.1 s both sweep parameters have
        // reached 1.
        Tap(spots[2]);
        Said("气温与经纬度的关系");
        EngineLoop.Run(12.1f);
        Assert.Equal((1f, 1f), (Sweep("FadeParameter"), Sweep("GradualChange")));
        // A plain Click is used so nothing waits for m_HotBool to drop; after this closing click
        // it reads true again, ready for the next open.
        EngineLoop.Click(spots[2]);
        Said(null);
        Assert.False(Plated(spots[2].transform));
        Assert.Equal(Color.white, Outline(1));
        Assert.True(spots[2].GetComponent<Jan.HotControl>().m_HotBool);
    }

    [Fact]
    public void H34_JulyHotspotsOutlineTerrainLandSeaLatitudeAndCurrents()
    {
        var spots = Temps<Jul.HotManageUI, Jul.HotControl, Jul.BorderColorControl>();
        // In July each outline topic lights its own outline: spots 5, 1 and 4 light outlines 0, 2
        // and 3, and spot 2 lights outline 1 while clearing outline 3.
        Tap(spots[5]);
        Said("气温与地形的关系");
        Assert.Equal(Color.red, Outline(0));
        Tap(spots[1]);
        Assert.Equal((Color.white, Color.red), (Outline(0), Outline(2)));
        Tap(spots[4]);
        Assert.Equal(Color.red, Outline(3));
        Tap(spots[2]);
        EngineLoop.Run(2.1f);
        Assert.Equal((Color.red, Color.white), (Outline(1), Outline(3)));
        Assert.Equal(1, Sweep("FadeParameter"));
        // Spot 3 opens the picture panel with the second replacement sprite, and its caption shows
        // that sprite's name.
        Tap(spots[3]);
        Vis("HotUI");
        Assert.Equal("最高气温图", G("Caption").GetComponent<Text>().text);
        EngineLoop.Click(spots[3]);
        Said(null);
        Assert.False(Plated(spots[3].transform));
    }

    [Fact]
    public void H35_CirculationMenuShowsItsModelGroup()
    {
        Rig("单圈环流", "季节移动");
        var spot = C<Belt.HotspotControl>("西风带");
        C<Belt.HotspotManage>("Hotspots", "hotspot", new[] { spot.gameObject });
        C<Belt.ModelsManage>("Models", "DefaultModels", Os(true, "Default"), "SingleLap", Os(false, "Single"), "ThreeCircles", Os(false, "Three"),
            "SeasonalMovement", Os(false, "Season"));
        var clip = C<Animation>("Belts");
        // The animation speed script is set to -1 for the three_circles_1 clip, and Start is
        // expected to apply it to the clip state.
        B.Add<Belt.AnimationSpeed>(clip.gameObject, "m_Animation", clip, "AnimationString", "three_circles_1", "speed", -1f);
        // Builds a menu tab whose default view is (0,0,40) and whose target view is (yaw, 20, 30).
        Toggle Menu(Belt.TheMenuControl.TheMenuEnum e, float yaw) => Tog<Belt.TheMenuControl>(e.ToString(), "m_typeface", C<Text>(e + "字"), "type", e,
            "Defaultpos", new Vector3(0, 0, 40), "ObjectivesPos", new Vector3(yaw, 20, 30));
        var single = Menu(Belt.TheMenuControl.TheMenuEnum.单圈环流, 30);
        var season = Menu(Belt.TheMenuControl.TheMenuEnum.季节移动, 60);
        Start();
        Assert.Equal(-1, clip["three_circles_1"].speed);
        // Preset so the next assertion shows that opening a menu clears the hotspot.
        spot.HotSpotIsup = true;
        single.isOn = true;
        Vis("Single");
        Assert.False(On("Default") || spot.HotSpotIsup);
        Said("单圈环流");
        Aim(30, 20, 30);
        // Closing the menu brings the default models back and returns the camera to Defaultpos.
        single.isOn = false;
        Vis("Default", "Single");
        Said(null);
        Aim(0, 0, 40);
        season.isOn = true;
        Vis("Season");
        Said("季节移动");
    }

    [Fact]
    public void H36_BeltHotspotsOneOnAtATime()
    {
        Rig("极地东风", "西风带");
        // The manager's hotspot list is empty, yet the test below expects only one control to stay
        // up at a time.
        C<Belt.HotspotManage>("Hotspots", "hotspot", new GameObject[0]);
        // The objects are named a and b, so the narration key can only come from m_Type.
        var east = C<Belt.HotspotControl>("a", "m_Type", Belt.HotspotControl.HotSpotEnum.极地东风);
        var west = C<Belt.HotspotControl>("b", "m_Type", Belt.HotspotControl.HotSpotEnum.西风带);
        Start();
        Tap(west);
        Assert.True(west.HotSpotIsup);
        Said("西风带");
        Tap(east);
        Assert.Equal((true, false), (east.HotSpotIsup, west.HotSpotIsup));
        Said("极地东风");
        Tap(east);
        Assert.False(east.HotSpotIsup);
        Said(null);
    }

    // The land-and-sea globe: grid lines, the default globe and atmosphere, and the two mode toggles.
    Land.TheMenuManage LandAndSea()
    {
        // Each mode tab owns a hotspot group and a globe named after its enum value, both hidden
        // until the tab is turned on.
        Toggle Mode(Land.TheMenuControl.TheMenuEnum e) => Tog<Land.TheMenuControl>(e.ToString(), "m_typeface", C<Text>(e + "字"), "HotSpot", O(e + "热点", false),
            "type", e, "Earth", O(e + "地球", false));
        var atmo = C<Toggle>("大气");
        var m = C<Land.TheMenuManage>("Manage", "Earth", O("Earth"), "m_TextMeshPro", Label("Grid"), "AtmosphereObj", O("Atmosphere", false), "AtmosphereToggle", atmo,
            "Lines", Mr("Lines"), "Board", Mode(Land.TheMenuControl.TheMenuEnum.板块模式), "Satellite", Mode(Land.TheMenuControl.TheMenuEnum.卫星模式));
        // Registered by method name, so setting isOn on the 大气 toggle calls the manager's
        // OnAtmosphere.
        atmo.onValueChanged.AddPersistentListener(m, "OnAtmosphere"); // wired in the scene
        return m;
    }

    [Fact]
    public void H37_LandSeaModesSwapGlobesAndAtmosphere()
    {
        // No narration keys are registered; this test makes no Said checks.
        Rig();
        LandAndSea();
        var asia = Label("亚洲");
        // The Asia stroke starts active, so the check below shows that leaving a mode hides it.
        B.Add<Land.HotSpotControl>(asia.gameObject, "HotSottype", Land.HotSpotControl.HotspotEnum.亚洲, "Stroke", O("亚洲描边"));
        Start();
        T("板块模式").isOn = true;
        Vis("板块模式热点 板块模式地球 Earth");
        T("大气").isOn = true;
        Vis("Atmosphere");
        // Turning the plate mode off also hides the atmosphere and resets the atmosphere toggle.
        T("板块模式").isOn = false;
        Assert.False(On("板块模式热点") || On("Atmosphere") || T("大气").isOn || On("亚洲描边"));
        // The default globe view, which H38 also expects when a hotspot closes.
        Aim(-267.8477f, -1.234309f, 40);
        // Satellite mode hides the shared Earth as well as showing its own globe and hotspots.
        T("卫星模式").isOn = true;
        Vis("卫星模式热点 卫星模式地球", "Earth");
    }

    [Fact]
    public void H38_LandSeaHotspotsRedenGridOrOutlineArea()
    {
        Rig("经纬线", "太平洋");
        // The grid renderer comes from the manager so the hotspots and the manager share the same
        // Lines object.
        var lines = LandAndSea().Lines;
        // Each spot has a hidden stroke named after its value plus 描边 and a spotlight view (yaw,
        // 0, 30); AudioIusp is set true.
        Land.HotSpotControl Spot(Land.HotSpotControl.HotspotEnum e, float yaw) => B.Add<Land.HotSpotControl>(Label(e.ToString()).gameObject, "HotSottype", e,
            "AudioIusp", true, "Stroke", O(e + "描边", false), "SpotlightPos", new Vector3(yaw, 0, 30), "Lines", lines);
        var grid = Spot(Land.HotSpotControl.HotspotEnum.经纬线, 10);
        var pacific = Spot(Land.HotSpotControl.HotspotEnum.太平洋, 100);
        Start();
        // The grid topic turns the shared lines red rather than showing a stroke.
        Tap(grid);
        Assert.Equal(Color.red, Em(lines));
        Assert.True(Plated(grid));
        Said("经纬线");
        Aim(10, 0, 30);
        // Switching to an area topic turns the lines white again and shows that area's stroke.
        Tap(pacific);
        Assert.Equal(Color.white, Em(lines));
        Assert.True(On("太平洋描边") && Plated(pacific));
        Said("太平洋");
        Aim(100, 0, 30);
        Tap(pacific);
        Assert.False(On("太平洋描边") || Plated(pacific));
        Said(null);
        Aim(-267.8477f, -1.234309f, 40);
    }

    // The sea-level-pressure and monsoon lesson: menu managers, month maps with blinking centres, monsoon arrows,
    // the bottom menu with its overlays (faded out), and the arrow animator.
    void Monsoon(params string[] keys)
    {
        Rig(keys);
        C<Mon.TheMenuEvent>("MenuEvent");
        C<Mon.BottomMenuControl>("BottomControl", "BottomMenu", O("BottomPanel"), "Arrows", O("BottomArrow"), "yesDic", new GameObject[0]);
        // The windless zone and the two arrow overlays start with alpha 0; the bottom toggles fade
        // them in.
        B.Add<Mon.WindlessZoneManage>(Mr("Windless", 2, 0).gameObject);
        B.Add<Mon.GreenArrowManage>(Mr("Green", 1, 0).gameObject);
        B.Add<Mon.PinkArrowManage>(Mr("Pink", 1, 0).gameObject);
        // One bottom toggle per BottomMenu value; their objects also go to the manager as
        // ArrowsIs.
        var bottoms = Enum.GetValues<Mon.EnumManage.BottomMenu>().Select(e => Tog<Mon.BottomMenuToggle>(e.ToString(), "Type", e).gameObject).ToArray();
        C<Mon.TheMenuManage>("Manage", "DefaultEarth", O("DefaultEarth"), "ArrowsIs", bottoms, "FigureLegend", O("Legend", false),
            "BottomTheMenu", O("BottomMenu", false), "JanuaryMonsoon", Os(true, "一月季风字"), "JulyMonsoon", Os(true, "七月季风字"));
        var maps = new[] { O("一月图", false), O("七月图", false) };
        // Four blink objects per month, named with suffixes 0 to 3, all hidden at first.
        var blinks = new[] { "一月闪", "七月闪" }.Select(b => Os(false, b + 0, b + 1, b + 2, b + 3)).ToArray();
        C<Mon.TheMenuJanuaryManage>("January", "januaryObj", maps[0], "Blinking", blinks[0], "Pos", new Vector3(10, 0, 30));
        C<Mon.TheMenuJulyManage>("July", "JulyObj", maps[1], "Blinking", blinks[1], "Pos", new Vector3(20, 0, 30));
        // Name/value pairs shared by both wind managers; index 0 and 1 are the partial arrows and
        // index 4 and 5 are the animated arrows.
        var arrows = new object[] { "ArrowsPartial", O("局部", false), "ArrowsPartialOut", O("局部出", false), "ArrowsAnimator", O("动画箭头", false) };
        C<Mon.TheMenuSummerWindManage>("Summer", arrows.Concat(new object[] { "JulyObj", maps[1], "Blinking", blinks[1], "Pos", new Vector3(30, 0, 30), "Arrows", O("夏季风箭头", false) }).ToArray());
        C<Mon.TheMenuWinterWindManage>("Winter", arrows.Concat(new object[] { "JanuaryObj", maps[0], "Blinking", blinks[0], "Pos", new Vector3(40, 0, 30), "Arrows", O("冬季风箭头", false) }).ToArray());
        foreach (var e in Enum.GetValues<Mon.EnumManage.TheMenuEnum>()) Tog<Mon.TheMenuControl>(e.ToString(), "m_typeface", C<Text>(e + "字"), "type", e);
        var anim = C<Animator>("ArrowAnim");
        // Reuses the shared pairs, so this component and the wind managers hold the same partial
        // and animated arrow objects.
        B.Add<Mon.AnimatorControlArrows>(anim.gameObject, "SoutheasternMonsoon", Os(false, "东南季风0", "东南季风1"), arrows[4], arrows[5], arrows[0], arrows[1]);
        // AnimationNeedle 0.4 is the normalized time H42 expects after OnPlayAnimation.
        B.Add<King.LoopAnimationCountrol>(anim.gameObject, "AnimationNeedle", 0.4f);
        Start();
    }

    [Fact]
    public void H39_MonthMenuShowsPressureMapAndOverlays()
    {
        Monsoon("一月", "七月");
        T("一月").isOn = true;
        EngineLoop.Run(1.05f);
        // After 1.05 s the January map, its fourth blink, the legend and the bottom menu are
        // shown, and the 无风带 toggle is on.
        Assert.True(On("Legend") && On("BottomMenu") && On("一月图") && On("一月闪3") && T("无风带").isOn);
        Vis("", "DefaultEarth");
        // The windless zone's second alpha and both arrow overlays reach 1.
        Assert.Equal((1f, 1f, 1f), (A("Windless", 1), A("Green"), A("Pink")));
        Aim(10, 0, 30);
        Said("一月");
        // Closing January hides all its overlays and blinks and brings the default earth back.
        T("一月").isOn = false;
        Vis("DefaultEarth", "Legend BottomMenu 一月图 一月闪0");
        Said(null);
        // July is checked with no wait: its map and first blink show at once, while its fourth
        // blink stays hidden.
        T("七月").isOn = true;
        Vis("七月图 七月闪0", "七月闪3");
        Aim(20, 0, 30);
        Said("七月");
    }

    [Fact]
    public void H40_MonsoonMenuShowsArrowsAndHidesOverlays()
    {
        Monsoon("夏季风", "冬季风");
        T("夏季风").isOn = true;
        // The summer wind shows its arrows over the July map with blinks 2 and 3 only, and hides
        // the default earth and the 无风带 object.
        Vis("夏季风箭头 七月图 七月闪2 七月闪3", "七月闪0 七月季风字 DefaultEarth 无风带");
        Aim(30, 0, 30);
        Said("夏季风");
        G("局部").SetActive(true); // shown by the arrow animation
        // Switching straight to winter without closing summer hides the partial arrows and moves
        // to the January map.
        T("冬季风").isOn = true;
        Vis("冬季风箭头 一月图 一月闪2", "局部 一月季风字 一月闪0");
        Aim(40, 0, 30);
        Said("冬季风");
        // Once both winds are off, the default earth, animated arrows, windless object and month
        // labels return, and every wind arrow and map is hidden.
        T("冬季风").isOn = false;
        T("夏季风").isOn = false;
        Vis("DefaultEarth 动画箭头 无风带 七月季风字 一月季风字", "夏季风箭头 冬季风箭头 七月图");
        Said(null);
    }

    [Fact]
    public void H41_BottomMenuSlidesAndFadesOverlays()
    {
        Monsoon();
        // The bottom button toggles the panel: the first press slides it to y -1668 and turns the
        // arrow to 180°, the second press slides it back to -1299 and 0°.
        Mon.BottomMenuControl.ins.OnBottomMenuButton();
        EngineLoop.Run(1.05f);
        Assert.Equal((-1668f, 180f), (G("BottomPanel").transform.localPosition.y, G("BottomArrow").transform.localEulerAngles.z));
        Mon.BottomMenuControl.ins.OnBottomMenuButton();
        EngineLoop.Run(1.05f);
        Assert.Equal((-1299f, 0f), (G("BottomPanel").transform.localPosition.y, G("BottomArrow").transform.localEulerAngles.z));
        // With 无风带 and 百分之二十五 on, the windless second alpha and the green arrows reach 1, while
        // its first alpha and the pink arrows stay at 0.
        T("无风带").isOn = true;
        T("百分之二十五").isOn = true;
        EngineLoop.Run(1.05f);
        Assert.Equal((0f, 1f, 1f, 0f), (A("Windless"), A("Windless", 1), A("Green"), A("Pink")));
        // Swapping 百分之二十五 for 百分之六十 and turning 无风带 off brings pink to 1 and the windless second
        // alpha to 0.
        T("百分之六十").isOn = true;
        T("无风带").isOn = false;
        EngineLoop.Run(1.05f);
        Assert.Equal((0f, 1f), (A("Windless", 1), A("Pink")));
    }

    [Fact]
    public void H42_ArrowAnimationEventsShowArrows()
    {
        Monsoon();
        var a = G("ArrowAnim");
        // Messages sent by name to the animator's object stand in for its animation events.
        EngineLoop.Send(a, "OnAnimatorControlArrows");
        Vis("动画箭头 局部");
        // The argument picks which southeast monsoon arrow shows; 1 shows the second and hides the
        // first.
        EngineLoop.Send(a, "OnSoutheasternMonsoon", 1);
        Vis("东南季风1", "东南季风0");
        EngineLoop.Send(a, "OnArrowsPartial");
        Vis("局部", "动画箭头");
        EngineLoop.Send(a, "OnPlayAnimation");
        // OnPlayAnimation puts the animator into the 7月_局部 state at the normalized time set by
        // AnimationNeedle.
        Assert.Equal(("7月_局部", 0.4f), (a.GetComponent<Animator>().CurrentState, a.GetComponent<Animator>().CurrentNormalizedTime));
    }
}
