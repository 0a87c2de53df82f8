// TEMP: login objects until the login branch lands
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Host
{
    public static partial class Scenes
    {
        static void TmpLogin(SceneBuilder b)
        {
            var pop = b.Obj("PopPanel");
            b.Add<PopPanel>(pop, "m_PopWindow", b.Child<Canvas>(pop, "Win"), "m_PopInfoText", b.Child<Text>(pop, "Info"));
            b.Add<CheckAppUpdateManager>(b.Obj("CheckAppUpdateManager"));
            b.Add<CloudBaseManager>(b.Obj("CloudBaseManager"));
            b.Add<UserManager>(b.Obj("UserManager"));
            b.Add<WechatPanel>(b.Obj("WechatPanel"), "OnLoginSuccessEvent", new UnityEvent()).enabled = false;
            var root = b.Obj("Root");
            b.Add<CanvasGroup>(root);
            var pc = b.Add<PanelControl>(root);
            pc.MainPanelContainer.LoginPanel = b.Child<CanvasGroup>(root, "Login");
            pc.MainPanelContainer.HomePanel = b.Child<CanvasGroup>(root, "Home");
        }
    }
}
