// The teacher edition's scene, a program of its own: the activation gate, the time lock, the quit button
// and the asset viewer with its model buttons.
using Lean.Common;
using Lean.Touch;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const int Teacher = 2;

        public static void TeacherScene()
        {
            var b = new SceneBuilder();
            // The lock date is scene data; it has passed, so the app quits once the time is read.
            b.Add<TimeLock>(b.Obj("TimeLock"), "timeLockTime", new[] { 2021, 12, 31 });

            var pivot = b.Add<LeanPitchYaw>(b.Obj("Camera"));
            var cam = b.Child<Camera>(pivot.gameObject, "Main Camera");
            cam.tag = "MainCamera";
            cam.transform.localPosition = new Vector3(0, 0, -50);
            var stage = b.Add<TeacherVAssetContainerControl>(b.Obj("Stage"), "m_CameraPitchYaw", pivot, "m_MainCamera", cam.transform);

            var canvas = b.Obj("Teacher Canvas");
            b.Add<Canvas>(canvas);
            VoicePanel(b, canvas);
            // The models: blank placeholders (a template kept under an inactive root, as a prefab reference) with the
            // touch components the viewer sets.
            var models = b.Obj("Prefabs", null, false);
            var menu = b.Obj("Menu", canvas);
            foreach (var name in new[] { "Earth", "Moon" })
            {
                var model = b.Obj(name, models);
                b.Add<LeanPinchScale>(model);
                b.Add<LeanManualRotate>(model);
                b.Add<LeanDragTranslate>(model);
                var button = b.Child<Button>(menu, name);
                b.Child<Image>(button.gameObject, "Mark").enabled = false;
                button.onClick.AddPersistentListener(stage, "ButtonClicked", button);
                button.onClick.AddPersistentListener(stage, "LoadAsset", model);
            }
            b.Add<TeacherQuitContro>(b.Child<Button>(canvas, "Quit").gameObject);

            var gate = b.Obj("Activation", canvas);
            var activation = b.Add<TeacherActivtion>(gate);
            var code = b.Child<Text>(b.Child<InputField>(gate, "Code").gameObject, "Text");
            b.Child<Button>(gate, "Activate").onClick.AddPersistentListener(activation, "ActiveBtnClick", code);
            b.Finish();
        }
    }
}
