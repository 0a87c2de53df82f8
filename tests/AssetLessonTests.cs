/*
 * Checks each lesson controller on a scene built by hand. A test creates objects through B and Go,
 * passing private field names and their values in pairs, calls B.Finish, then drives the
 * controller by direct calls, clicks or messages through EngineLoop, running the loop for timed
 * tweens. Assertions look at active states, transforms, animator states, particle play counts,
 * outline flashing and the topic voice panel. VoicePanel(B) adds that panel, and Voice() reads
 * back its title, text, clip name and playing flag. The expected texts come from VoiceTextInfo.
 */
using System.Collections.Generic;
using System.Linq;
using CelestialMechanics;
using EPOOutline;
using Lean.Touch;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.LessonKit;

namespace Tests;

// The Asset lessons (G1-G19): each narrates through its AssetVoiceManager into the topic panel (F1).
public class AssetLessonTests : LessonTest
{
    /// <summary>
    /// The narration table the lessons read, used here to build the expected voice text by key.
    /// </summary>
    static readonly VoiceTextInfo Info = new VoiceTextInfo();

    /// <summary>
    /// List-typed fields are wired through B, so items are packed into a List&lt;T&gt;.
    /// </summary>
    static List<T> L<T>(params T[] items) { return items.ToList(); }

    // A model part whose outline can flash (off until flashed).
    OutLineAnim Part(string name, GameObject parent = null)
    {
        // The outline starts disabled so Flashing reads false until the lesson turns it on; the
        // OutLineAnim on the same object is returned for lessons that take it.
        var go = B.Obj(name, parent);
        B.Add<Outlinable>(go).enabled = false;
        return B.Add<OutLineAnim>(go);
    }

    static bool Flashing(Component part) { return part.GetComponent<Outlinable>().enabled; }

    /// <summary>
    /// Tagging it MainCamera lets Camera.main find it; the label tests compare the labels' facing
    /// with this camera's position or angles.
    /// </summary>
    Transform Cam(float pitch, float yaw)
    {
        var cam = Go<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.transform.eulerAngles = new Vector3(pitch, yaw, 0);
        return cam.transform;
    }

    // The sun/moon dial: child 0 narrates the night, child 1 the day.
    GameObject Dial()
    {
        var dial = B.Obj("SunMoon");
        B.Child<AssetsVoiceEvent>(dial, "Moon");
        B.Child<AssetsVoiceEvent>(dial, "Sun");
        return dial;
    }

    /// <summary>
    /// One step gives the voice panel a frame to take the new narration before its title is read.
    /// </summary>
    void Narrated(string title)
    {
        EngineLoop.Step();
        Assert.Equal(title, Voice().title);
    }

    [Fact]
    public void G1_SolarSystemThenTappedPlanetNarrated()
    {
        VoicePanel(B);
        // m_AudioClip holds a clip named like the key PlayVoice takes.
        var m = Go<Asset1_1VoiceManager>("Menu", "m_AudioClip", L(Clip("地球")));
        B.Finish();
        // Two steps after Finish, the lesson has opened with the solar system narration before any
        // tap.
        EngineLoop.Step(2);
        Assert.Equal("太阳系", Voice().title);
        m.PlayVoice("地球");
        EngineLoop.Step();
        // A tap's narration carries the title, the text from VoiceTextInfo under the same key, the
        // clip of that name and a playing flag of true.
        Assert.Equal(("地球", Info.Asset1_1["地球"], "地球", true), Voice());
    }

    [Fact]
    public void G2_TappedPlanetShownAloneWithFactsThenBack()
    {
        VoicePanel(B);
        Go<Asset1_1VoiceManager>("Menu");
        var system = B.Obj("SolarSystem");
        var touch = B.Obj("TouchPlanet");
        // Others starts inactive, so the later assertion shows that the tap turns it on.
        var others = B.Obj("Others", null, false);
        var light = Go<Light>("SunLight");
        var texts = Enumerable.Range(0, 7).Select(i => B.Child<Text>(others, "Fact" + i)).ToArray();
        // Held as object so the SetValue writes go into the same instance later handed to Pt,
        // whether PlanetsText is a class or a struct.
        object pt = new SolarSystemSoloPlanetContainer.PlanetsText();
        var fields = typeof(SolarSystemSoloPlanetContainer.PlanetsText).GetFields();
        // The seven Texts are assigned in the order GetFields returns the fields, and the expected
        // list for Earth follows that order.
        for (int i = 0; i < 7; i++) fields[i].SetValue(pt, texts[i]);
        var planets = new[] { "Earth", "Halley", "Sun" }.Select(n =>
        {
            var p = B.Obj(n, system);
            // Each planet gets a model child and an original scale of 2, which is the scale its
            // copy must have in the touch container.
            return B.Add<SolarSystemClickedPlantEvent>(p, "m_PlanetObj", B.Obj(n + " Model", p), "m_OrginScale", Vector3.one * 2).gameObject;
        }).ToArray();
        // Only the Sun's model has a Light child, and its intensity after the Sun is tapped must
        // be 180.
        B.Child<Light>(planets[2].transform.GetChild(0).gameObject, "Glow");
        var c = Go<SolarSystemSoloPlanetContainer>("Solo", "m_SolarSystemContainer", system, "m_TouchPlanetContainer", touch,
            "m_Others", others, "m_SunLight", light, "Pt", pt);
        B.Finish();
        EngineLoop.Step(2);
        // Tapping Earth hides the system, shows the facts and sets the sun light to 2, with a copy
        // of the model under the touch container.
        EngineLoop.Click(planets[0]);
        Assert.True(!system.activeSelf && others.activeSelf && light.intensity == 2);
        Assert.Equal(Vector3.one * 2, touch.transform.GetChild(0).localScale);
        Assert.Equal(new[] { "地球", "6378.14 千米", "149.60 ×10⁶千米", "1.00 天", "1.00 年", "1 个", "自西向东" }, texts.Select(t => t.text));
        Narrated("地球");
        // Going back empties the touch container and restores the system view with its narration.
        c.ShowSolarSystem();
        Narrated("太阳系");
        Assert.True(system.activeSelf && !others.activeSelf && touch.transform.childCount == 0);
        EngineLoop.Click(planets[1]);
        Assert.Equal("哈雷彗星", texts[0].text);
        Narrated("彗星");
        c.ShowSolarSystem();
        // For the Sun, three of the seven fact texts are disabled.
        EngineLoop.Click(planets[2]);
        Assert.Equal(180, touch.transform.GetComponentInChildren<Light>().intensity);
        Assert.False(texts[2].enabled || texts[4].enabled || texts[5].enabled);
        Narrated("太阳");
    }

    [Fact]
    public void G3_SliderSetsOrbitSpeedAndHoldsGestures()
    {
        // Loading the main scene brings in the LeanTouch component that the slider pauses.
        SceneManager.Load((int)GameScene.MainScene);
        var lean = Find<LeanTouch>();
        var orbit = Go<CelestialOrbit>("Orbit");
        var spin = Go<CelestialRotation>("Spin");
        var slider = Go<Slider>("Speed", "m_MaxValue", 5f);
        var s = B.Add<BaryCenterSliderControl>(slider.gameObject, "m_OrbitList", L(orbit), "m_OrbitRotList", L(spin));
        B.Finish();
        EngineLoop.Step();
        // Before any drag, both orbit and spin run at 0.5.
        Assert.Equal((0.5f, 0.5f), (orbit.timeScale, spin.timeScale));
        // Pointer down disables LeanTouch until pointer up, which turns it back on and gives the
        // value 2 to every orbit and rotation in the lists.
        s.OnPointerDown(null);
        Assert.False(lean.enabled);
        slider.value = 2;
        s.OnPointerUp(null);
        Assert.Equal((true, 2f, 2f), (lean.enabled, orbit.timeScale, spin.timeScale));
    }

    [Fact]
    public void G4_EarthOpensLayersFlashAndButtonsTakeTurns()
    {
        VoicePanel(B);
        var voice = Go<Asset1_2VoiceManager>("Voice");
        var outA = Go<Animator>("EarthOut");
        var inA = Go<Animator>("EarthIn");
        var earth = Go<EarthStructure_EarthAnimControl>("Earth", "m_EarthOutAnimator", outA, "m_EarthInAnimator", inA);
        var menu = B.Obj("Menu");
        var outT = B.Child<Toggle>(menu, "Out");
        var inT = B.Child<Toggle>(menu, "In");
        // The expand toggle and the 地核 layer toggle start on, so the return to the outside view
        // shows both being turned off.
        var expand = B.Child<Toggle>(menu, "Expand", "m_IsOn", true);
        var outPanel = B.Obj("OutPanel", menu);
        var inPanel = B.Obj("InPanel", menu, false);
        var inList = B.Obj("InList", inPanel);
        var layerT = B.Child<Toggle>(inList, "地核", "m_IsOn", true);
        var core = Part("Core");
        var panel = B.Add<Asset1_2MenuPanel>(menu, "m_OutToggle", outT, "m_OutPanel", outPanel, "m_InToggle", inT, "m_InPanel", inPanel,
            "m_OutToggleList", B.Obj("OutList", menu), "m_InToggleList", inList, "m_ExpanedToggle", expand, "m_AnimControl", earth);
        var btns = "Dihe Diqiao Diman Yanshiquan Ruanliuceng".Split(' ').Select(n => B.Child<Button>(menu, n)).ToArray();
        // Each button is wired to the field "m_" plus its name plus "Btn", so the button names
        // must match the five field names.
        B.Add<Asset1_2MenuInPanel>(B.Obj("InMenu"), btns.SelectMany(x => new object[] { "m_" + x.name + "Btn", x }).ToArray());
        B.Finish();
        EngineLoop.Step();
        inT.isOn = true;
        Assert.True(!outPanel.activeSelf && inPanel.activeSelf);
        earth.EarthIn();
        earth.EarthIn_Dihe();
        // Opening the core sets OpenIn on the outer animator and Open Dihe on the inner one;
        // expanding then swaps Open Dihe for Open Diman.
        Assert.True(outA.GetBool("OpenIn") && inA.GetBool("Open Dihe"));
        earth.ChangeExpandType(true);
        Assert.True(inA.GetBool("Open Diman") && !inA.GetBool("Open Dihe"));
        panel.ShowOutLine(core.gameObject);
        // After a quarter second the flashing outline's alpha is below 0.6, so it is animated
        // rather than held at full colour.
        EngineLoop.Run(0.25f);
        Assert.True(Flashing(core) && core.GetComponent<Outlinable>().OutlineParameters.Color.a < 0.6f);
        btns[0].onClick.Invoke();
        // After the first button is pressed, the first two become non-interactable and the other
        // three stay usable.
        Assert.Equal(new[] { false, false, true, true, true }, btns.Select(x => x.interactable));
        voice.PlayVoice("地核");
        Narrated("地核");
        // Going back out restores the outside panel and clears the expand and layer toggles, the
        // outline and both open flags.
        outT.isOn = true;
        earth.EarthOut();
        panel.ShowOutLine(null);
        Assert.True(outPanel.activeSelf && !inPanel.activeSelf && !expand.isOn && !layerT.isOn && !Flashing(core));
        Assert.False(inA.GetBool("Open Diman") || outA.GetBool("OpenIn"));
    }

    [Fact]
    public void G5_AtmosphereOneExplanationAtATime()
    {
        VoicePanel(B);
        var earth = Go<Animator>("Earth");
        var toggle = Go<Toggle>("对流层", "m_IsOn", true);
        var m = Go<Asset2_2MenuPanel>("Menu", "m_ToggleList", L(toggle), "m_EarthAnimator", earth);
        GameObject a = B.Obj("A", null, false), c = B.Obj("C", null, false);
        OutLineAnim o1 = Part("N2"), o2 = Part("O2");
        var cam = Cam(0, 0);
        var label = Go<Asset2_2TextLookCamera>("Label");
        label.transform.position = new Vector3(5, 0, 0);
        B.Finish();
        EngineLoop.Step();
        // BtnClick shows one explanation at a time: a second object hides the first, and clicking
        // the shown one again hides it. ShowObj called twice leaves its object shown.
        m.BtnClick(a);
        m.BtnClick(c);
        Assert.True(!a.activeSelf && c.activeSelf);
        m.BtnClick(c);
        Assert.False(c.activeSelf);
        m.ShowObj(a);
        m.ShowObj(a);
        Assert.True(a.activeSelf);
        // Only the last outline passed in is left flashing.
        m.PlayOutLineAnim(o1);
        m.PlayOutLineAnim(o2);
        Assert.True(!Flashing(o1) && Flashing(o2));
        m.SetAnimator(3);
        Assert.Equal(3, earth.GetInteger("layer"));
        // Turning the layer toggle off sets layer to -2.
        toggle.isOn = false;
        Assert.Equal(-2, earth.GetInteger("layer"));
        m.PlayVoice("臭氧层");
        Narrated("臭氧层");
        // Traced: camera (0,0,-10) minus label (5,0,0) is (-5,0,-10), normalized to about
        // (-0.447,0,-0.894), which must be the label's forward.
        Assert.Equal((cam.position - label.transform.position).normalized, label.transform.forward);
    }

    [Fact]
    public void G6_ThermalCirculationArrowSetsAndFullClip()
    {
        var anim = Go<Animator>("Anim");
        var main = Go<Animator>("Main");
        var iso = Part("Isobar");
        var sets = "A B C Other Spawn".Split(' ').Select(n => B.Obj(n)).ToArray();
        SkinnedMeshRenderer up = Go<SkinnedMeshRenderer>("Up"), down = Go<SkinnedMeshRenderer>("Down");
        var m = Go<Asset2_3MenuPanel>("Menu", "m_Animation", anim, "m_DegnyamianList", L(iso.gameObject), "m_RelihuanliuListA", L(sets[0]),
            "m_RelihuanliuListB", L(sets[1]), "m_RelihuanliuListC", L(sets[2]), "m_OtherRelihuanliuList", L(sets[3]),
            "m_RelihuanliuSpanwList", L(sets[4]), "m_MainAnim", main, "m_PianUp", up, "m_PianDown", down);
        B.Finish();
        // An empty name still leaves the animator in Take 001.
        m.PlayAnim("");
        Assert.Equal("Take 001", anim.CurrentState);
        // Each call on the isobar toggles its outline.
        m.DengyamianClicked();
        Assert.True(Flashing(iso));
        m.DengyamianClicked();
        Assert.False(Flashing(iso));
        // Upward off and horizontal on shows sets B, C and the spawn set, stops the main animator
        // and sets both blend shapes to 75. The spawn call then shows only its own set, re-enables
        // the main animator at Take 001 and hides the isobar.
        m.RelihuanliuUP(false);
        m.RelihuanliuHor(true);
        Assert.Equal(new[] { false, true, true, false, true }, sets.Select(s => s.activeSelf));
        Assert.Equal((false, 75f, 75f), (main.enabled, up.GetBlendShapeWeight(0), down.GetBlendShapeWeight(0)));
        m.RelihuanliuSpanw(true);
        Assert.Equal(new[] { false, false, false, false, true }, sets.Select(s => s.activeSelf));
        Assert.Equal((true, "Take 001", false), (main.enabled, main.CurrentState, iso.gameObject.activeSelf));
    }

    [Fact]
    public void G7_UrbanWindNarrated()
    {
        VoicePanel(B);
        var m = Go<Assets2_4MenuPanel>("Menu");
        B.Finish();
        m.PlayVoice("城郊风");
        Narrated("城郊风");
    }

    [Fact]
    public void G8_ValleyDayNightTurnsDialAndNarrates()
    {
        VoicePanel(B);
        var valley = Go<ValleyWindControl>("Valley");
        var anim = B.Add<Animator>(valley.gameObject);
        var dial = Dial();
        var click = new UnityEvent();
        // A persistent listener with the argument true makes the sun click call
        // SwitchDayNitght(true).
        click.AddPersistentListener(valley, "SwitchDayNitght", true);
        var sun = Go<ClickSunMoonObjEvent>("SunObj", "OnMouseDownClicked", click);
        Go<Asset2_5MenuPanel>("Menu", "m_ValleyWindControl", valley, "m_SunMoonPanel", dial.transform);
        B.Finish();
        EngineLoop.Step();
        EngineLoop.Click(sun.gameObject);
        // 0.85 s lets the dial turn finish: day puts it at 180° with the day state and narration,
        // night back to 0, taken modulo 360 since the angle may read 360.
        EngineLoop.Run(0.85f);
        Assert.Equal(("MainAnimDay", 180f), (anim.CurrentState, System.MathF.Round(dial.transform.localEulerAngles.z)));
        Assert.Equal("谷风", Voice().title);
        valley.SwitchDayNitght(false);
        EngineLoop.Run(0.85f);
        Assert.Equal(("MainAnimNight", 0f), (anim.CurrentState, System.MathF.Round(dial.transform.localEulerAngles.z) % 360));
        Assert.Equal("山风", Voice().title);
    }

    [Fact]
    public void G9_SeaBreezeDayNight()
    {
        VoicePanel(B);
        Animator sm = Go<Animator>("SunMoon"), wind = Go<Animator>("Wind"), thermo = Go<Animator>("Thermo");
        var frame = Go<Animation>("Frame");
        var ctl = Go<SwithcDayNight2_6Control>("DayNight", "m_SunMoonAnimtor", sm, "m_FrameAnimation", frame,
            "m_SeaLanWindObjAnimator", wind, "m_ThermometerAnimator", thermo);
        var dial = Dial();
        Go<Asset2_6MenuPanel>("Menu", "m_DayNigth2_6Control", ctl, "m_SunMoonPanel", dial.transform);
        B.Finish();
        // The sea breeze narration and the frame animation start with no call, after one step.
        Narrated("海风");
        Assert.Equal("外框Anim", frame.clipPlaying);
        // isday is preset true on the wind animator, so switching to night must clear it.
        wind.SetBool("isday", true);
        ctl.SwitchDayNight(false);
        EngineLoop.Run(0.85f);
        Assert.Equal((false, false, "SunMoonNight"), (wind.GetBool("isday"), thermo.GetBool("isday"), sm.CurrentState));
        // Night turns this dial to 180, where the valley lesson used 0 for night.
        Assert.Equal(180, dial.transform.localEulerAngles.z, 1);
        Assert.Equal("陆风", Voice().title);
    }

    [Fact]
    public void G10_ThermometerBarFollowsHandle()
    {
        var bar = B.Obj("Bar");
        var mat = new Material();
        B.Add<MeshRenderer>(B.Obj("Mercury", bar)).material = mat;
        var handle = B.Obj("Handle");
        var t = Go<ThermometerControl>("Thermometer", "m_ThermometerContainer", bar.transform, "m_ThermometerObj", bar.transform.GetChild(0), "m_DragObj", handle.transform);
        B.Finish();
        EngineLoop.Step();
        // Handle at y 2 gives bar height 0.08 and a colour of red 0.6933 and blue 0.3067, which
        // add up to 1; at y 0 the bar is height 1 and both colour and emission are pure red.
        handle.transform.localPosition = new Vector3(0, 2, 0);
        t.GetScaleY();
        Assert.Equal(0.08f, bar.transform.localScale.y, 4);
        Assert.Equal(new Color(0.6933333f, 0, 0.3066667f), mat.color);
        handle.transform.localPosition = Vector3.zero;
        t.GetScaleY();
        Assert.Equal((1f, Color.red, Color.red), (bar.transform.localScale.y, mat.color, mat.GetColor("_EmissionColor")));
    }

    [Fact]
    public void G11_WindEffectRestartsAndNarrates()
    {
        VoicePanel(B);
        var m = Go<Asset2_7MenuPanel>("Menu");
        var fx = Go<ParticleSystem>("Wind");
        B.Add<MeteorShowterControl>(fx.gameObject);
        B.Finish();
        EngineLoop.Step();
        // After one WindReborn call, the particle system's play count is 2.
        m.WindReborn(fx.gameObject);
        m.PlayVoice("高空风");
        Narrated("高空风");
        Assert.Equal(2, fx.playCount);
    }

    [Fact]
    public void G12_WaterCycleStagesToggleTheirObjects()
    {
        VoicePanel(B);
        Go<Asset3_1MenuPanel>("Menu");
        // The toggle panel starts inactive. Opening it slides it to anchored y 0 in 0.35 s, while
        // the stage objects stay off until their own toggles turn on.
        var panel = B.Obj("Toggles", null, false);
        Toggle rain = B.Child<Toggle>(panel, "降水_Toggle"), runoff = B.Child<Toggle>(panel, "地表径流_Toggle");
        GameObject rainObj = B.Obj("Rain"), runoffObj = B.Obj("Runoff");
        var vapour = Go<Animation>("Vapour");
        var p = B.Add<Asset3_1ManyTogglePanel>(panel, "m_ShuiqiShusongObj", vapour.gameObject, "m_ObjToggleList", L(
            new Asset3_1ManyTogglePanel.ObjToggles { toggle = rain, objList = L(rainObj) },
            new Asset3_1ManyTogglePanel.ObjToggles { toggle = runoff, objList = L(runoffObj) }));
        var cycle = Go<Animator>("Cycle");
        var ctl = Go<Asset3_1Control>("Control", "m_Animator", cycle);
        B.Finish();
        Narrated("水循环");
        p.Toggle(true);
        EngineLoop.Run(0.35f);
        Assert.Equal((0f, false, false), (((RectTransform)panel.transform).anchoredPosition.y, rainObj.activeSelf, runoffObj.activeSelf));
        rain.isOn = true;
        Assert.True(rainObj.activeSelf);
        // The rain stage shows the vapour animation at time 3 of its clip; the transport stage
        // shows it at speed 1.
        p.JiangshuiToggleClick(true);
        var clip = vapour["海陆间循环-云降雨 循环"];
        Assert.Equal((true, 3f), (vapour.gameObject.activeSelf, clip.time));
        p.JiangshuiToggleClick(false);
        Assert.False(vapour.gameObject.activeSelf);
        p.ShuiqiShusongToggleClick(true);
        Assert.Equal((true, 1f), (vapour.gameObject.activeSelf, clip.speed));
        ctl.PlayAnim("蒸发");
        Assert.Equal("蒸发", cycle.CurrentState);
        // Closing the panel hides it; the rain object stays on with its toggle still on, and
        // runoff stays off.
        p.Toggle(false);
        EngineLoop.Run(0.35f);
        Assert.Equal((false, true, false), (panel.activeSelf, rainObj.activeSelf, runoffObj.activeSelf));
    }

    [Fact]
    public void G13_OceanCurrentTogglesShowArrowsAndLabelTurns()
    {
        var t = "Fengdai Yadai Yangliu".Split(' ').Select(n => Go<Toggle>(n)).ToArray();
        var arrows = t.Select(x => B.Obj(x.name + " Arrows", null, false)).ToArray();
        // The belt outline sits under the second set's arrows, and it flashes only while that set
        // is shown.
        var belt = Part("Belt", arrows[1]);
        Go<Asset3_2_1MenuPanel>("Menu",
            "m_TogglePanels", new Asset3_2_1MenuPanel.TogglePanels { fengdaiToggle = t[0], yadaiToggle = t[1], yangliuToggle = t[2] },
            "m_EarthArrowObjs", new Asset3_2_1MenuPanel.EarthArrowObjs { fengdaiObj = arrows[0], yadaiObj = arrows[1], yangliuObj = arrows[2] });
        Cam(20, 40);
        var label = Go<Asset3_2_1LookCamera>("Label");
        B.Finish();
        EngineLoop.Step();
        t[1].isOn = true;
        t[2].isOn = true;
        Assert.Equal(new[] { false, true, true }, arrows.Select(a => a.activeSelf));
        Assert.True(Flashing(belt));
        t[1].isOn = false;
        Assert.False(arrows[1].activeSelf || Flashing(belt));
        // When the label is reported invisible, it takes the camera's yaw of 40 but not its pitch
        // of 20.
        EngineLoop.Send(label.gameObject, "OnBecameInvisible");
        Assert.Equal(new Vector3(0, 40, 0), label.transform.eulerAngles);
    }

    SummerWinterContain Contain(string name)
    {
        var go = B.Obj(name);
        return new SummerWinterContain { ContainObj = go, SummerArrow = B.Obj("Summer", go), WinterArrow = B.Obj("Winter", go) };
    }

    [Fact]
    public void G14_MonsoonCurrentsSwapSceneAndSeason()
    {
        VoicePanel(B);
        SummerWinterContain earth = Contain("Earth"), sand = Contain("Sand");
        var m = Go<Asset3_2_2MenuPanel>("Menu", "m_EarthContain", earth, "m_SandTableContain", sand, "AudioClips", L(Clip("索马里沿岸的冬季洋流")));
        B.Finish();
        EngineLoop.Step(2);
        // At start the sand table is scaled to zero with its winter arrow hidden.
        Assert.True(sand.ContainObj.transform.localScale == Vector3.zero && !sand.WinterArrow.activeSelf);
        // Switching to the sand table takes 0.45 s: the globe ends inactive at scale 5 and the
        // sand table at scale 1. Switching back reverses the scales and reactivates the globe.
        m._SwitchEarthOrSandTable(false);
        EngineLoop.Run(0.45f);
        Assert.True(!earth.ContainObj.activeSelf && earth.ContainObj.transform.localScale == Vector3.one * 5 && sand.ContainObj.transform.localScale == Vector3.one);
        // Winter shows only the two winter arrows.
        m._SwitchSummerWinter(false);
        Assert.Equal(new[] { false, true, false, true }, new[] { earth.SummerArrow, earth.WinterArrow, sand.SummerArrow, sand.WinterArrow }.Select(a => a.activeSelf));
        // With winter on the sand table, the voice button plays the winter entry from AudioClips
        // with its VoiceTextInfo text.
        m.VoiceTextBtnClicked();
        EngineLoop.Step();
        Assert.Equal(("索马里沿岸的冬季洋流", Info.Asset3_2_2["索马里沿岸的冬季洋流"], "索马里沿岸的冬季洋流", true), Voice());
        m._SwitchEarthOrSandTable(true);
        EngineLoop.Run(0.45f);
        Assert.True(earth.ContainObj.activeSelf && earth.ContainObj.transform.localScale == Vector3.one && sand.ContainObj.transform.localScale == Vector3.zero);
    }

    [Fact]
    public void G15_CurrentEffectsOneViewTextsFollowCamera()
    {
        VoicePanel(B);
        var m = Go<Asset3_2_3MenuPanel>("Menu");
        GameObject a = B.Obj("A", null, false), c = B.Obj("C", null, false);
        var cam = Cam(10, 40);
        var text = Go<Asset3_2_3TextRotateToCamera>("Text");
        B.Finish();
        EngineLoop.Step();
        // SwitchType keeps one view shown, and the text's local angles match the camera's angles.
        m.SwitchType(a);
        m.SwitchType(c);
        Assert.True(!a.activeSelf && c.activeSelf);
        Assert.Equal(cam.eulerAngles, text.transform.localEulerAngles);
        m.PlayVoice("寒暖流");
        Narrated("寒暖流");
    }

    [Fact]
    public void G16_LandformsReplayTakeAndNarrate()
    {
        VoicePanel(B);
        var anim = Go<Animation>("Model");
        var menus = new MonoBehaviour[] { Go<Asset4_1MenuPanel>("4-1"), Go<Asset4_2MenuPanel>("4-2"), Go<Asset4_3MenuPanel>("4-3"), Go<Asset4_4MenuPanel>("4-4") };
        var keys = new[] { "冲积扇", null, "流水侵蚀地貌-峡谷", "流水侵蚀的地貌-瀑布" };
        B.Finish();
        // Each menu gets the same Animation through a sent PlayAnim message. Time is set to 0.5
        // first so the rewind to 0 shows, and the first two menus play at speed 1, the last two at
        // 5. 4-2 has no narration key, so it skips the voice check.
        for (int i = 0; i < 4; i++)
        {
            anim["Take 001"].time = 0.5f;
            EngineLoop.Send(menus[i].gameObject, "PlayAnim", anim);
            Assert.Equal(("Take 001", 0f, i < 2 ? 1f : 5f), (anim.clipPlaying, anim["Take 001"].time, anim["Take 001"].speed));
            if (keys[i] == null) continue;
            EngineLoop.Send(menus[i].gameObject, "PlayVoice", keys[i]);
            Narrated(keys[i]);
        }
    }

    [Fact]
    public void G17_KarstSwapsSurfaceAndCave()
    {
        VoicePanel(B);
        GameObject top = B.Obj("Top"), cave = B.Obj("Cave", null, false);
        var m = Go<Assets4_5_Control>("Karst", "m_TopObj", top, "m_BottomObj", cave);
        B.Finish();
        // SwitchObj(false) takes about a second: surface inactive with z scale 0, cave active with
        // y scale 3. True reverses it.
        m.SwitchObj(false);
        EngineLoop.Run(1.05f);
        Assert.Equal((false, 0f, true, 3f), (top.activeSelf, top.transform.localScale.z, cave.activeSelf, cave.transform.localScale.y));
        m.SwitchObj(true);
        EngineLoop.Run(1.05f);
        Assert.Equal((true, 1f, false, 0f), (top.activeSelf, top.transform.localScale.z, cave.activeSelf, cave.transform.localScale.y));
        m.PlayVoice("流水侵蚀的地貌-喀斯特(地下)");
        Narrated("流水侵蚀的地貌-喀斯特(地下)");
    }

    [Fact]
    public void G18_AeolianPicksFlashOneGroup()
    {
        var root = B.Obj("Landforms");
        Outlinable mushroom = Part("蘑菇石", root).GetComponent<Outlinable>(), castle = Part("风蚀城堡", root).GetComponent<Outlinable>();
        Go<OutLineAnimCameraControl>("Flash", "m_OutlineRoot", root.transform);
        var m = Go<Asset4_6MenuPanel>("Menu", "m_MogushiOulineList", L(mushroom), "m_FengshichengbaoOulineList", L(castle));
        B.Finish();
        // Index 0 flashes the mushroom rocks and index 1 the castles alone. Index 3, with no
        // group, turns the outlines off and leaves both alphas at 1.
        m.EnableOutLineObj(0);
        EngineLoop.Run(0.25f);
        Assert.True(mushroom.enabled && !castle.enabled && mushroom.OutlineParameters.Color.a < 0.6f);
        m.EnableOutLineObj(1);
        Assert.True(!mushroom.enabled && castle.enabled);
        m.EnableOutLineObj(3);
        EngineLoop.Step();
        Assert.True(!castle.enabled && castle.OutlineParameters.Color.a == 1 && mushroom.OutlineParameters.Color.a == 1);
    }

    [Fact]
    public void G19_RockCycleReplaysAndFlipsButton()
    {
        VoicePanel(B);
        var m = Go<Asset5_1MenuPanel>("Menu");
        var rocks = Go<Animation>("Rocks");
        var fx = B.Add<ParticleSystem>(rocks.gameObject);
        B.Add<MeteorShowterControl>(rocks.gameObject);
        var btn = Go<Button>("Replay");
        var ctl = Go<Assets5_1AnimControl>("Control", "m_AnimObj", rocks.gameObject);
        B.Finish();
        EngineLoop.Step();
        // Time is set to 0.5 so PlayAnim's rewind to 0 shows.
        rocks["Take 001"].time = 0.5f;
        m.PlayAnim(rocks);
        Assert.Equal(("Take 001", 0f), (rocks.clipPlaying, rocks["Take 001"].time));
        // ResetPlay turns the button to 180° within 0.55 s and leaves the particle system at two
        // plays.
        ctl.ResetPlay(btn);
        EngineLoop.Run(0.55f);
        Assert.Equal((180f, 2), (System.MathF.Round(btn.transform.localEulerAngles.z), fx.playCount));
        m.PlayVoice("化石");
        Narrated("化石");
    }
}
