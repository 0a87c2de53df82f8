using System.Collections.Generic;
using EPOOutline;
using UnityEngine;

/// <summary>
/// 描边整体闪烁: pulses the alpha of the outlines under m_OutlineRoot (those the lesson turned on show it),
/// without turning any on or off
/// </summary>
public class OutLineAnimCameraControl : MonoBehaviour
{
    public static OutLineAnimCameraControl Ins;
    [SerializeField] private Transform m_OutlineRoot;
    [SerializeField] private float m_Duration = 0.5f;//每次淡入或淡出用时
    private Dictionary<Outlinable, Color> m_Colors = new Dictionary<Outlinable, Color>();
    private bool m_IsFlash;
    private float m_Time;

    private void Awake()
    {
        Ins = this;
    }

    public void Flash(bool isFlash)
    {
        m_IsFlash = isFlash;
        m_Time = 0;
        // Stopping gives every touched outline its own colour back.
        foreach (var item in m_Colors)
        {
            if (item.Key != null)
            {
                item.Key.OutlineParameters.Color = item.Value;
            }
        }
        m_Colors.Clear();
    }

    private void Update()
    {
        if (!m_IsFlash)
        {
            return;
        }
        m_Time += Time.deltaTime;
        foreach (Outlinable outlinable in m_OutlineRoot.GetComponentsInChildren<Outlinable>())
        {
            if (!m_Colors.ContainsKey(outlinable))
            {
                m_Colors[outlinable] = outlinable.OutlineParameters.Color;
            }
            outlinable.OutlineParameters.Color = OutLineAnim.Pulse(m_Colors[outlinable], m_Time, m_Duration);
        }
    }
}
