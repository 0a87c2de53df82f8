/*
 * Drives the Karez, Magellan, world-climate and solar-activity lesson components through the
 * shared lesson rig. Each test names its narration clips with Rig, builds a scene under Root with
 * B, calls Start, then fires toggles, taps and pointer messages. It then checks the animator
 * state, the narration (Said), the camera view, the pinch depth and the label plate. Magellan,
 * Climates and Solar are builders that return the pieces their tests need, so every test gets a
 * fresh scene. Tap and Pointer step one frame after each input so that handlers acting on the next
 * frame have run before the asserts. Slide wraps the climate strip's press, drag and release into
 * one gesture.
 */
using System.Collections.Generic;
using System.Linq;
using Dordaria.Karez;
using Dordaria.Magellan;
using Dordaria.WorldClimateTypes;
using SolarActivity;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;
using Climate = Dordaria.WorldClimateTypes.SelectPointManager.WorldClimateEnum;
using City = Dordaria.WorldClimateTypes.SelectPointManager.WorldClimateCityEnum;

namespace Tests;

// Dordaria lessons and SolarActivity: each lesson model beside the lesson rig (narration, lesson camera, label plate).
public class DordariaTests : LessonRig
{
    // Tap and Pointer as the rig's, then one frame.
    static new void Tap(Component c) { LessonRig.Tap(c); EngineLoop.Step(); }
    static new void Pointer(Component c, string message) { LessonRig.Pointer(c, message); EngineLoop.Step(); }

    /// <summary>
    /// Every lesson model is an Animator child of Root; the Solar builder names it Sun, while the
    /// other lessons keep the default name.
    /// </summary>
    Animator Model(string name = "Model") { return B.Child<Animator>(Root, name); }

    [Fact]
    public void I1_KarezPartToggleAnimatesNarratesAndOffGoesBackToDefault()
    {
        // The Said checks below expect exactly the names registered here, so a part whose clip is
        // missing from Rig cannot be narrated.
        Rig("地下暗渠的施工过程");
        var anim = Model();
        // The animator control gets the model through its serialized field name, so renaming
        // m_Animator in the component breaks this setup.
        B.Add<Karez_MainAnimatorControl>(Root, "m_Animator", anim);
        var menu = B.Obj("Menu", Root);
        B.Add<Karez_MainTogglePanel>(menu);
        // Builds one menu toggle for a karez part with a camera position, a pinch depth z and a
        // Text label. The toggle event sets that label white when the toggle is on and black when
        // it is off.
        Toggle Part(Karez_ToggleType type, float z)
        {
            var t = B.Child<Toggle>(menu, type.ToString());
            B.Add<Karez_MainToggleEvent>(t.gameObject, "m_ToggleType", type, "m_CameraPos", new Vector3(30, 20, 8), "z", z);
            B.Child<Text>(t.gameObject, "Label");
            return t;
        }
        var part = Part(Karez_ToggleType.地下暗渠的施工过程, -12f);
        var other = Part((Karez_ToggleType)2, -4f); // a part the scene holds by number: its name is not in the enum
        Start(2);

        part.isOn = true;
        // Half a second of frames runs before the checks so the camera has reached m_CameraPos and
        // the label colours are updated.
        EngineLoop.Run(0.5f);
        Assert.Equal("地下暗渠的施工过程", anim.CurrentState);
        Assert.Equal("地下暗渠的施工过程", Said());
        Assert.Equal(new Vector3(30, 20, 8), View);
        // The pinch depth follows the chosen part's z of -12.
        Assert.Equal(-12f, Pinch.transform.localPosition.z, 3);
        Assert.Equal(Color.white, part.GetComponentInChildren<Text>().color);
        Assert.Equal(Color.black, other.GetComponentInChildren<Text>().color);

        // Turning the part off returns the model to the 默认 state and stops the narration. The
        // pinch depth is expected to stay at -12 rather than reset.
        part.isOn = false;
        EngineLoop.Step();
        Assert.Equal("默认", anim.CurrentState);
        Assert.Null(Said());
        Assert.Equal(Color.black, part.GetComponentInChildren<Text>().color);
        Assert.Equal(-12f, Pinch.transform.localPosition.z, 3);
    }

    [Fact]
    public void I2_KarezLightPointSelectsOneWithPlateAndAgainShowsTheBuildProcess()
    {
        // Both the build-process clip and clip 2 are registered, because a second tap on a
        // selected point switches back to the build process.
        Rig("地下暗渠的施工过程", "2");
        var anim = Model();
        B.Add<Karez_MainAnimatorControl>(Root, "m_Animator", anim);
        Sprite idle = new Sprite(), lit = new Sprite();
        var points = B.Obj("Points", Root);
        // The control gets the two point sprites in order: index 0 for an idle point and 1 for the
        // lit one, as the Same checks below rely on.
        B.Add<Karez_LightPointColliderControl>(points, "Sprites", new[] { idle, lit });
        Karez_LightPointCollider Point(Karez_ToggleType type, float yaw)
        {
            // Each point carries its own camera position, with x taken from yaw, and an inactive
            // selection object that the control turns on only for the chosen point.
            var p = B.Child<Karez_LightPointCollider>(points, type.ToString(), "Type", type, "m_CameraPos", new Vector3(yaw, 10, 5), "z", -9f,
                "m_SelectObj", B.Obj("Selected " + type, points, false));
            B.Add<SpriteRenderer>(p.gameObject);
            B.Child<TextMeshPro>(p.gameObject, "Label");
            return p;
        }
        var a = Point(Karez_ToggleType.地下暗渠的施工过程, 40);
        var b = Point((Karez_ToggleType)2, 70);
        Start(2);

        // Tapping a and then b checks that selection is exclusive: b ends lit with its plate
        // shown, and a falls back to idle with its selection object hidden.
        Tap(a);
        Tap(b);
        EngineLoop.Run(0.4f);
        Assert.Same(lit, b.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(idle, a.GetComponent<SpriteRenderer>().sprite);
        Assert.True(!Field<GameObject>(a, "m_SelectObj").activeSelf && Field<GameObject>(b, "m_SelectObj").activeSelf);
        Assert.Same(b.GetComponentInChildren<TextMeshPro>().transform, Plate);
        Assert.Equal("2", anim.CurrentState);
        Assert.Equal("2", Said());
        Assert.Equal(new Vector3(70, 10, 5), View);

        // A second tap on the selected point clears its sprite and plate. Instead of stopping, it
        // then plays the build-process state and narration.
        Tap(b);
        Assert.Same(idle, b.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(Plate);
        Assert.Equal("地下暗渠的施工过程", anim.CurrentState);
        Assert.Equal("地下暗渠的施工过程", Said());
    }

    // The voyage: director, play toggle with its label, two chapters (发现新海峡 at frame 601), a ship and a star strip 700 wide.
    (PlayableDirector dir, UIPanelControl ui, Toggle play, Toggle[] chapters, RectTransform stars) Magellan()
    {
        // The dictionary maps each chapter to its timeline frame. The asserts expect frame 601 at
        // 10 s and frame 1201 at 20 s, which fits (frame − 1) / 60.
        var types = new[] { MagellanControl.ProcessType.发现新海峡, MagellanControl.ProcessType.横渡太平洋 };
        // 扬帆起航_1 is registered for I5, which plays it by name through MagellanControl.Ins.
        Rig(types[0].ToString(), types[1].ToString(), "扬帆起航_1");
        var dir = B.Child<PlayableDirector>(Root, "Timeline");
        B.Add<MagellanControl>(Root, "MainPlayableDirector", dir, "ProcessFrameDic",
            new Dictionary<MagellanControl.ProcessType, float> { [types[0]] = 601, [types[1]] = 1201 });
        var play = B.Child<Toggle>(Root, "Play");
        var ui = B.Child<UIPanelControl>(Root, "UI", "m_PlayToggleText", B.Child<Text>(play.gameObject, "Label"));
        var chapters = types.Select((t, i) =>
        {
            var c = B.Child<Toggle>(Root, "Chapter" + i);
            // Chapter i gets camera rotation (10·i + 5, 15, 6), that is (5, 15, 6) for chapter 0
            // and (15, 15, 6) for chapter 1, the two views I4 expects.
            B.Add<Magellan_ProcessBtnEvent>(c.gameObject, "m_ProcessType", t, "m_CameraRotPos", new Vector3(10 * i + 5, 15, 6));
            B.Child<Text>(c.gameObject, "Label");
            return c;
        }).ToArray();
        // The star strip is 700 wide and has four children; I5 expects the fourth child at x = 300
        // once the layout has run in Start.
        var stars = (RectTransform)B.Child<StarsHorLayerSort>(Root, "Stars").transform;
        stars.sizeDelta = new Vector2(700, 50);
        for (int i = 0; i < 4; i++) B.Obj("Star" + i, stars.gameObject);
        Start(2);
        // The listener is added after Start, so only later isOn changes reach SwitchPlayToggle.
        play.onValueChanged.AddListener(ui.SwitchPlayToggle);
        return (dir, ui, play, chapters, stars);
    }

    [Fact]
    public void I3_MagellanPlayToggleSailsAndPausesTheVoyage()
    {
        var (dir, _, play, _, _) = Magellan();
        // One second of sailing advances the director to about 1 s and labels the toggle 正在航行.
        play.isOn = true;
        EngineLoop.Run(1);
        Assert.Equal("正在航行", play.GetComponentInChildren<Text>().text);
        Assert.Equal(1, dir.time, 1);

        // Pausing holds the time at 1 s through another second and restores the 开始航行 label.
        play.isOn = false;
        EngineLoop.Run(1);
        Assert.Equal("开始航行", play.GetComponentInChildren<Text>().text);
        Assert.Equal(1, dir.time, 1);
    }

    [Fact]
    public void I4_MagellanChapterJumpsTimelineAndNarratesOnlyWhileSailing()
    {
        var (dir, _, play, chapters, _) = Magellan();
        // The chapter label is expected to carry its ProcessType name once Start has run.
        Assert.Equal("发现新海峡", chapters[0].GetComponentInChildren<Text>().text);
        // A chapter click while paused jumps the director to 10 s and moves the camera, but
        // nothing is narrated.
        Pointer(chapters[0], "OnPointerClick");
        EngineLoop.Run(0.5f);
        Assert.Equal(10, dir.time, 3);
        Assert.Equal(new Vector3(5, 15, 6), View);
        Assert.Null(Said());

        // Starting to sail narrates the chapter already chosen. A later chapter click narrates at
        // once and jumps to 20 s, and one more second of sailing brings the time to about 21.
        play.isOn = true;
        EngineLoop.Step();
        Assert.Equal("发现新海峡", Said());
        Pointer(chapters[1], "OnPointerClick");
        EngineLoop.Run(1);
        Assert.Equal("横渡太平洋", Said());
        Assert.Equal(21, dir.time, 1);
        Assert.Equal(new Vector3(15, 15, 6), View);
    }

    [Fact]
    public void I5_MagellanSignalsNarrateTurnCameraToShipAndLayOutStars()
    {
        var (_, ui, _, chapters, stars) = Magellan();
        Assert.Equal(new Vector2(300, 0), ((RectTransform)stars.GetChild(3)).anchoredPosition);

        // The expected narration joins 扬帆起航 and the clip name with a bar and ends with 。; stopping
        // clears it at once without a frame step.
        MagellanControl.Ins.PlayVoiceText("扬帆起航_1");
        EngineLoop.Step();
        Assert.Equal("扬帆起航|扬帆起航_1。", Said());
        MagellanControl.Ins.StopPlayVoiceText();
        Assert.Null(Said());

        // SwitchToggleIsOn sets the given chapter's toggle on directly, without a click.
        ui.SwitchToggleIsOn(chapters[1]);
        Assert.True(chapters[1].isOn);
        var ship = B.Obj("Ship", Root);
        ship.transform.position = new Vector3(-10, 0, 0);
        // SetCameraToShip turns the pivot toward the ship; with the ship placed at (-10, 0, 0) the
        // expected yaw is 90 degrees.
        ui.SetCameraToShip(ship);
        Assert.Equal(90, Pivot.Yaw, 3);
    }
    // World climate types: two climates on the strip, the selector frame, the overlay globe, the legend, 上海 and its picture panel.
    class ClimateLesson
    {
        public PointOnClickEvent[] Points;
        public Canvas Frame;
        public Text Info;
        public MeshRenderer Overlay, Earth, Earth2;
        public SpriteRenderer Glow;
        /// <summary>
        /// Maps[0] and Maps[1] are the two climates' overlay textures; Maps[2] and Maps[3] are the
        /// globe's coloured and uncoloured base maps given to EarthMapTypeChangEvent.
        /// </summary>
        public Texture2D[] Maps;
        public LegendEvent[] Legend;
        public CityPointEvent City;
        public ImagePanel Panel;
    }

    /// <summary>
    /// These are the two climates the strip offers, in the order used for points, legend entries
    /// and narration.
    /// </summary>
    static readonly Climate[] s_Climates = { Climate.热带雨林气候, Climate.亚热带季风和季风性湿润气候 };

    ClimateLesson Climates()
    {
        Rig(s_Climates.Select(c => c.ToString()).ToArray());
        var l = new ClimateLesson { Maps = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) } };
        // Each climate's info sets its legend colour, overlay map and cities. The monsoon climate
        // owns 上海 through the flag combination, which is what lets the city label in I9 appear.
        B.Add<SelectPointManager>(Root, "climateColorDic", new Dictionary<Climate, WorldClimateInfos>
        {
            [s_Climates[0]] = new WorldClimateInfos { Color = Color.red, Tex = l.Maps[0], City = City.新加坡 },
            [s_Climates[1]] = new WorldClimateInfos { Color = Color.black, Tex = l.Maps[1], City = City.上海 | City.北京 },
        });
        l.Frame = B.Child<Canvas>(Root, "Frame");
        l.Info = B.Child<Text>(l.Frame.gameObject, "Info");
        B.Add<SelectFramePanel>(l.Frame.gameObject, "m_InfoText", l.Info);
        // Creates one point per climate, each with a Dot image child.
        l.Points = s_Climates.Select(c => B.Child<PointOnClickEvent>(Root, "Point " + c, "ClimateType", c)).ToArray();
        foreach (var p in l.Points) B.Child<Image>(p.gameObject, "Dot");

        l.Earth = B.Child<MeshRenderer>(Root, "Earth");
        l.Earth2 = B.Child<MeshRenderer>(l.Earth.gameObject, "Earth2");
        l.Glow = B.Child<SpriteRenderer>(Root, "Glow");
        l.Overlay = B.Child<MeshRenderer>(Root, "Overlay");
        // The overlay starts hidden; selecting a climate enables it and deselecting hides it
        // again.
        l.Overlay.enabled = false;
        // Earth is listed twice, so it gains two extra materials and the checks on materials[0]
        // and materials[1] both have a slot; Earth2 and Overlay gain one each.
        foreach (var r in new[] { l.Earth, l.Earth, l.Earth2, l.Overlay }) r.materials = r.materials.Append(new Material()).ToArray();
        B.Add<EarthMapTypeChangEvent>(l.Overlay.gameObject, "m_EarthBase", l.Earth, "m_SpRenderEmission", l.Glow,
            "m_BaseColorMap", l.Maps[2], "m_BaseNoColorMap", l.Maps[3]);

        l.Legend = s_Climates.Select(c =>
        {
            var e = B.Child<SpriteRenderer>(Root, "Legend " + c);
            B.Child<TextMesh>(e.gameObject, "Name");
            return B.Add<LegendEvent>(e.gameObject, "ClimateEnum", c, "m_SelectFrameSpRender", B.Obj("Frame " + c, e.gameObject).transform);
        }).ToArray();

        // The city label object starts inactive and carries CityTMPPointEvent, which I9 taps to
        // open the picture panel.
        var label = B.Add<TextMeshPro>(B.Obj("City Label", Root, false));
        B.Add<CityTMPPointEvent>(label.gameObject);
        l.City = B.Child<CityPointEvent>(Root, "上海", "m_City", City.上海, "m_TextTrans", label.transform, "Sp_JG", new Sprite(), "Sp_TB", new Sprite());
        B.Add<MeshRenderer>(l.City.gameObject);
        l.City.transform.position = new Vector3(0, 3, 4);
        var panel = B.Child<CanvasGroup>(Root, "Image Panel");
        // The picture panel starts transparent. Opening fades it to alpha 1, and ClosePanel fades
        // it back and blocks input.
        panel.alpha = 0;
        l.Panel = B.Add<ImagePanel>(panel.gameObject, "m_Text", B.Child<Text>(panel.gameObject, "Title"),
            "m_JG_Image", B.Child<Image>(panel.gameObject, "JG"), "m_TB_Image", B.Child<Image>(panel.gameObject, "TB"));
        Start(2);
        return l;
    }

    // Presses on one point, drags over the others given and lets go.
    static void Slide(params PointOnClickEvent[] path)
    {
        // The release goes to the first point, the one pressed, not to the point under the finger;
        // I6 shows that the last point entered is the one selected.
        Pointer(path[0], "OnPointerDown");
        foreach (var p in path.Skip(1)) Pointer(p, "OnPointerEnter");
        Pointer(path[0], "OnPointerUp");
        // The 0.4 s run lets fades and tweens finish before callers assert.
        EngineLoop.Run(0.4f);
    }

    [Fact]
    public void I6_ClimateStripFrameFollowsTheFingerReleaseSelectsAgainDeselects()
    {
        var l = Climates();
        // Pressing shows the frame on the pressed point with that climate's name; entering another
        // point reparents the frame to that point and updates the name.
        Pointer(l.Points[0], "OnPointerDown");
        Assert.True(l.Frame.enabled);
        Assert.Equal("热带雨林气候", l.Info.text);
        Pointer(l.Points[1], "OnPointerEnter");
        Assert.Same(l.Points[1].transform, l.Frame.transform.parent);
        Assert.Equal("亚热带季风和季风性湿润气候", l.Info.text);
        // Releasing selects the point last entered, hides the info text and narrates its climate.
        Pointer(l.Points[0], "OnPointerUp");
        Assert.True(l.Points[1].IsSelect);
        Assert.False(l.Info.enabled);
        Assert.Equal("亚热带季风和季风性湿润气候", Said());

        // Pressing and releasing on the selected point deselects it, which hides the frame and
        // stops the narration.
        Slide(l.Points[1]);
        Assert.False(l.Points[1].IsSelect);
        Assert.False(l.Frame.enabled);
        Assert.Null(Said());
    }

    [Fact]
    public void I7_ClimateOverlayDimsTheGlobeShowsTheMapAndDeselectRestores()
    {
        var l = Climates();
        // Selecting a climate shows the overlay with that climate's map and makes the first Earth
        // material fully transparent. It also puts the second material at alpha 0.2, the glow at
        // 0.6, and the uncoloured base map on Earth2.
        Slide(l.Points[0]);
        Assert.True(l.Overlay.enabled);
        Assert.Same(l.Maps[0], l.Overlay.material.GetTexture("_BaseMap"));
        Assert.Equal(0, l.Earth.materials[0].color.a, 3);
        Assert.Equal(0.2f, l.Earth.materials[1].color.a, 3);
        Assert.Equal(0.6f, l.Glow.color.a, 3);
        Assert.Same(l.Maps[3], l.Earth2.material.GetTexture("_BaseMap"));

        // Switching climates swaps the overlay map, checked on _EmissionMap this time, while the
        // globe stays dimmed at 0.2.
        Slide(l.Points[1]);
        Assert.Same(l.Maps[1], l.Overlay.material.GetTexture("_EmissionMap"));
        Assert.Equal(0.2f, l.Earth.materials[1].color.a, 3);

        // Deselecting restores the globe: the overlay is off, Earth is opaque with the coloured
        // base map back, and the glow is at alpha 0.
        Slide(l.Points[1]);
        Assert.False(l.Overlay.enabled);
        Assert.Equal(1, l.Earth.materials[0].color.a, 3);
        Assert.Equal(0, l.Glow.color.a, 3);
        Assert.Same(l.Maps[2], l.Earth.materials[0].GetTexture("_BaseMap"));
    }

    [Fact]
    public void I8_ClimateLegendKeepsTheChosenEntryAndDimsTheRest()
    {
        var l = Climates();
        var (rain, monsoon) = (l.Legend[0], l.Legend[1]);
        // Legend entries take their colour from climateColorDic and their name from the climate
        // enum.
        Assert.Equal(Color.red, rain.GetComponent<SpriteRenderer>().color);
        Assert.Equal("热带雨林气候", rain.GetComponentInChildren<TextMesh>().text);

        // With monsoon chosen, the other entry's sprite and name drop to alpha 0.2, while the
        // chosen entry keeps full alpha and a white name.
        Slide(l.Points[1]);
        Assert.Equal(0.2f, rain.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(0.2f, rain.GetComponentInChildren<TextMesh>().color.a, 3);
        Assert.Equal(1, monsoon.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(Color.white, monsoon.GetComponentInChildren<TextMesh>().color);

        // Deselecting restores full alpha, and the other entry's selection frame stays hidden.
        Slide(l.Points[1]);
        Assert.Equal(1, rain.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.False(rain.transform.Find("Frame " + s_Climates[0]).gameObject.activeSelf);
    }

    [Fact]
    public void I9_CityLabelOfTheClimateOpensItsPictureAndChartPanel()
    {
        var l = Climates();
        // Selecting the monsoon climate shows the 上海 label under the city.
        Slide(l.Points[1]);
        var label = l.City.GetComponentInChildren<CityTMPPointEvent>();
        Assert.Equal("上海", label.GetComponent<TextMeshPro>().text);

        // The panel title joins the city and climate names with a hyphen, and the two images show
        // the city's own sprites.
        Tap(label);
        EngineLoop.Run(0.4f);
        var group = l.Panel.GetComponent<CanvasGroup>();
        Assert.Equal(1, group.alpha, 3);
        Assert.Equal("上海-亚热带季风和季风性湿润气候", Field<Text>(l.Panel, "m_Text").text);
        Assert.Same(l.City.Sp_JG, Field<Image>(l.Panel, "m_JG_Image").sprite);
        Assert.Same(l.City.Sp_TB, Field<Image>(l.Panel, "m_TB_Image").sprite);

        l.Panel.ClosePanel();
        EngineLoop.Run(0.4f);
        Assert.Equal(0, group.alpha, 3);
        Assert.False(group.interactable);
        // Choosing a climate whose cities do not include 上海 removes the label from under the city.
        Slide(l.Points[0]);
        Assert.Null(l.City.GetComponentInChildren<CityTMPPointEvent>());
    }

    // The sun: its Animator and two phenomena points with their labels.
    (Animator sun, SolarActivityPointEvent[] points, SolarActivityPointControl control) Solar()
    {
        // The point types serve as narration names and also as the sun Animator's bool parameters,
        // as I10 checks.
        var types = new[] { SolarActivityPointControl.PointType.黑子, SolarActivityPointControl.PointType.耀斑 };
        Rig(types.Select(t => t.ToString()).ToArray());
        var sun = Model("Sun");
        B.Add<SolarActivityAnimControl>(sun.gameObject);
        // SelectSprite and DeSelectSprite are distinct instances, so the Same checks can tell them
        // apart.
        var control = B.Child<SolarActivityPointControl>(Root, "Points", "SelectSprite", new Sprite(), "DeSelectSprite", new Sprite());
        var points = types.Select(t =>
        {
            var p = B.Child<SolarActivityPointEvent>(control.gameObject, t.ToString(), "m_PointType", t);
            B.Add<SpriteRenderer>(p.gameObject);
            B.Child<TextMeshPro>(p.gameObject, "Label");
            return p;
        }).ToArray();
        Start(2);
        return (sun, points, control);
    }

    [Fact]
    public void I10_SolarPhenomenonTapSelectsOneNarratesAndSetsItsAnimatorBool()
    {
        var (sun, p, control) = Solar();
        // Selecting 耀斑 after 黑子 clears the first bool, sets the second, narrates 耀斑 and shows its
        // plate.
        Tap(p[0]);
        Tap(p[1]);
        Assert.Same(control.SelectSprite, p[1].GetComponent<SpriteRenderer>().sprite);
        Assert.Same(control.DeSelectSprite, p[0].GetComponent<SpriteRenderer>().sprite);
        Assert.True(sun.GetBool("耀斑"));
        Assert.False(sun.GetBool("黑子"));
        Assert.Equal("耀斑", Said());
        Assert.Same(p[1].GetComponentInChildren<TextMeshPro>().transform, Plate);

        // Tapping the selected point again clears its bool, the narration and the plate.
        Tap(p[1]);
        Assert.False(sun.GetBool("耀斑"));
        Assert.Null(Said());
        Assert.Null(Plate);
    }

    [Fact]
    public void I11_SunSliderHoldsTheAnimationAtThatPoint()
    {
        var (sun, _, _) = Solar();
        var slider = B.Child<Slider>(Root, "Slider");
        // The listener is added after Start, so only the value change below calls PlayAnim.
        slider.onValueChanged.AddListener(SolarActivityAnimControl.Ins.PlayAnim);
        // PlayAnim holds SunGameAnimation at normalized time 0.4 with speed 0, so the sun stays at
        // that point.
        slider.value = 0.4f;
        Assert.Equal("SunGameAnimation", sun.CurrentState);
        Assert.Equal(0.4f, sun.CurrentNormalizedTime);
        Assert.Equal(0, sun.speed);
    }
}
