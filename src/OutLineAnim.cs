using EPOOutline;
using UnityEngine;

/// <summary>
/// 模型部件的闪烁描边: while playing, the Outlinable is on and its alpha pulses 1 → 0 → 1
/// </summary>
public class OutLineAnim : MonoBehaviour
{
    [SerializeField] private float m_Duration = 0.5f;//每次淡入或淡出用时
    private Outlinable m_Outlinable;
    private Color m_Color;
    private bool m_IsFlash;
    private float m_Time;

    public void PlayFlashAnim(bool isPlay)
    {
        if (m_Outlinable == null)
        {
            m_Outlinable = GetComponent<Outlinable>();
            m_Color = m_Outlinable.OutlineParameters.Color;
        }
        m_IsFlash = isPlay;
        m_Time = 0;
        m_Outlinable.OutlineParameters.Color = m_Color;
        m_Outlinable.enabled = isPlay;
    }

    private void Update()
    {
        if (!m_IsFlash)
        {
            return;
        }
        m_Time += Time.deltaTime;
        m_Outlinable.OutlineParameters.Color = Pulse(m_Color, m_Time, m_Duration);
    }

    /// <summary>
    /// The colour at this time of the pulse: its alpha goes 1 → 0 → 1 over two durations.
    /// </summary>
    public static Color Pulse(Color color, float time, float duration)
    {
        return new Color(color.r, color.g, color.b, color.a * Mathf.Abs(1 - time / duration % 2));
    }
}
