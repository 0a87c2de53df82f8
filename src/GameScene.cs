/// <summary>
/// 场景的构建序号（启动场景为 0）。
/// </summary>
public enum GameScene
{
    MainScene = 1,
}
