using UnityEngine;

/// <summary>
/// 全局设置：日志开关与目标帧率，启动场景与主场景的 Start 读取。
/// </summary>
public class GameSetting
{
    public static GameSetting Ins = new GameSetting();

    // 是否输出日志
    public bool EnableLog = true;
    // 目标帧率: the launcher's 45, so the splash and HomeSceneManager agree whichever Start runs last
    public int TargetFrame = 45;
}
