namespace Dordaria.Karez
{
    /// <summary>
    /// 坎儿井菜单类型; the names are animator state and narration keys
    /// </summary>
    public enum Karez_ToggleType
    {
        默认,
        地下暗渠的施工过程,
    }
}
