/// <summary>
/// EventCenter 的事件类型
/// </summary>
public enum EventsType
{
    ARAssetDownedFinishEvent,
}
