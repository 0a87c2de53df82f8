/*
 * Asks the current Android activity to open a WeChat mini program, passing two fixed id strings
 * and an optional page path, then disposes both Java references.
 */
using UnityEngine;

public class WeChatMiniProgramLiveManager : MonoBehaviour
{
    public static WeChatMiniProgramLiveManager Ins;
    private void Awake()
    {
        Ins = this;
    }
    /// <summary>
    /// 跳转小程序直播
    /// </summary>
    /// <param name="path"></param>
    public void JumpWeChatMiniLive(string path = "")
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("PullWXMiniProgram", "YOUR_WECHAT_APP_ID", "YOUR_MINI_PROGRAM_ID", path);
        jo.Dispose();
        jc.Dispose();
    }
}
