/*
 * Applies the configured target frame rate at startup. After each successful WechatPanel login, it
 * pops a three-second notice if the device is on a mobile data network rather than wifi.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeSceneManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = GameSetting.Ins.TargetFrame;

        WechatPanel.Ins.OnLoginSuccessEvent.AddListener(() =>
        {
            if (Application.internetReachability  == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                PopPanel.Ins.PopInfo("当前为非 wifi 环境,请注意流量消耗", 3f);
            }
        });
    }
}
