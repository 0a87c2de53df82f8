using UnityEngine;

/// <summary>
/// Target for animation events; PlayAnim must keep its name and stay public.
/// </summary>
public class VideoGiftAnimEvent : MonoBehaviour
{
    /// <summary>
    /// 仅供动画调用
    /// </summary>
    public void PlayAnim()
    {
    }
}
