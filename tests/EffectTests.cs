/*
 * Builds effect components with Go and B, finishes setup, then runs the frame loop and checks the
 * transform, material, light, particle or layout values each component changed. K1 covers
 * rotators, UV scrollers, billboards, the light fade, particle replay and the flare click. K2
 * shifts menu panels by the safe-area inset as seen through a scaled canvas.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.LessonKit;

namespace Tests;

// The visual effects (K1) and the safe-area offset (K2): each changes what it drives on the frame loop.
public class EffectTests : LessonTest
{
    [Fact]
    public void K1_RotatorsTurnAndDriftEachFrame()
    {
        var up = Go<Rotator>("Rotator");
        // With rotateVertically false this rotator turns about z rather than y, which is the angle
        // the check reads.
        var side = Go<Rotator>("Side", "rotateVertically", false);
        var drift = Go<RandomRotation>("Asteroid");
        var tail = Go<CelestialTail>("Tail");
        B.Finish();
        // After one second both rotators have turned 15 degrees, and the asteroid has drifted 0.2
        // from the origin.
        EngineLoop.Run(1);
        Assert.Equal((15f, 15f), (MathF.Round(up.transform.eulerAngles.y, 2), MathF.Round(side.transform.eulerAngles.z, 2)));
        Assert.Equal(0.2f, drift.transform.position.magnitude, 3);
        // SetAnomaly takes radians; π/2 gives a local yaw of 270 degrees.
        tail.SetAnomaly(Math.PI / 2);
        Assert.Equal(270, tail.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void K1_UvScrollersOffsetTheTexture()
    {
        // Y scrolls only material slot 1, so the check reads each renderer's last material. After
        // one second the offsets are (1, 0.5), (1, 0) and (2, 0.5).
        var scrollers = new Component[] { Go<AnimatedUVs>("A", "speedx", 1f), Go<ScrollingUVs_Layers>("S"), Go<sylaro_UVScroller>("Y", "speedX", 2f, "targetMaterialSlot", 1) };
        var renderers = scrollers.Select(s => B.Add<MeshRenderer>(s.gameObject)).ToArray();
        renderers[2].materials = new[] { new Material(), new Material() };
        B.Finish();
        EngineLoop.Run(1);
        Assert.Equal(new[] { (1f, 0.5f), (1f, 0f), (2f, 0.5f) },
            renderers.Select(r => r.materials.Last().GetTextureOffset("_MainTex")).Select(v => (MathF.Round(v.x, 3), MathF.Round(v.y, 3))));
    }

    [Fact]
    public void K1_BillboardsFaceTheCamera()
    {
        var cam = Go<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.transform.eulerAngles = new Vector3(10, 30, 0);
        var sprite = Go<BillBoard>("Sprite");
        var label = Go<CameraFacingBillboard>("Label");
        label.transform.position = new Vector3(3, 1, 0);
        B.Finish();
        EngineLoop.Step();
        // BillBoard copies the camera's forward, while CameraFacingBillboard points its forward
        // from itself toward the camera position.
        Assert.Equal(cam.transform.forward, sprite.transform.forward);
        Assert.Equal((cam.transform.position - label.transform.position).normalized, label.transform.forward);
    }

    [Fact]
    public void K1_LightFadesParticlesReplayFlareSwapsOnClick()
    {
        var flash = Go<Light>("Flash");
        flash.intensity = 2;
        B.Add<EpicToonFX.ETFXLightFade>(flash.gameObject);
        var meteors = Go<ParticleSystem>("Meteors");
        B.Add<MeteorShowterControl>(meteors.gameObject);
        var aurora = B.Child<ParticleSystemRenderer>(Go<AuroraControl>("Aurora").gameObject, "Particles");
        B.Finish();
        var sun = UnityEngine.Object.Instantiate(Prefab(@"{'name':'Sun','components':[{'type':'Light'},{'type':'clickToChangeFlare',
            'fields':{'lig':{'ref':'','type':'Light'},'flare1':{'asset':'f1'},'flare2':{'asset':'f2'}}}]}")).GetComponent<Light>();
        // After 0.1 s the fade has taken the light from 2 to 1, and the aurora particles already
        // have billboard mode, local alignment and their fixed position.
        EngineLoop.Run(0.1f);
        Assert.Equal(1, flash.intensity, 3);
        Assert.Equal((ParticleSystemRenderMode.Billboard, ParticleSystemRenderSpace.Local, new Vector3(58.4f, 11.9f, -142.7f)),
            (aurora.renderMode, aurora.alignment, aurora.transform.localPosition));
        Assert.Equal(1, meteors.playCount);
        // The mouse key is held for two frames: the first switches the flare to f1 and the second
        // to f2.
        Input.KeysDown.Add(KeyCode.Mouse0);
        EngineLoop.Step();
        Assert.Equal("f1", sun.flare.name);
        EngineLoop.Step();
        Input.KeysDown.Clear();
        Assert.Equal("f2", sun.flare.name);
        // After 25 s the meteors have played a second time and the faded Light component has been
        // removed.
        EngineLoop.Run(25);
        Assert.Equal(2, meteors.playCount);
        Assert.Null(flash.gameObject.GetComponent<Light>());
    }

    [Fact]
    public void K2_PanelsShiftBySafeArea()
    {
        var canvas = B.Obj("Canvas");
        canvas.transform.localScale = Vector3.one * 2;
        var panels = new Component[] { B.Child<ScreenSafeAreaTempTest>(canvas, "Menu", "m_RectCanvas", canvas.transform),
            B.Child<King.SolarRadiation.ScreenSafeAreaTempTest>(canvas, "KingMenu", "m_RectCanvas", canvas.transform) };
        foreach (var p in panels) ((RectTransform)p.transform).anchoredPosition = new Vector2(0, 7);
        B.Finish();
        // The safe area starts 88 pixels in; on a canvas scaled by 2 the first panel moves 88 / 2
        // = 44 right. The area is reset right after the frame, and the panels keep their shift.
        Screen.safeArea = new Rect(88, 0, 992, 1920);
        EngineLoop.Step();
        Screen.safeArea = new Rect(0, 0, 1080, 1920);
        Assert.Equal(new[] { new Vector2(44, 7), new Vector2(132, 7) }, panels.Select(p => ((RectTransform)p.transform).anchoredPosition));
    }
}
