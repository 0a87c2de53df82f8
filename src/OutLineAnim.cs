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
        float alpha = Mathf.Abs(1 - m_Time / m_Duration % 2);
        m_Outlinable.OutlineParameters.Color = new Color(m_Color.r, m_Color.g, m_Color.b, m_Color.a * alpha);
    }
}
