/*
 * Flips a local on/off flag on each toggle click and slides the toggle's knob image. Example: the
 * first click calls MuteVoice(false) and moves the knob to x -50; the next calls MuteVoice(true)
 * and moves it to x 50.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SettingVolumPanel : MonoBehaviour
{
    private bool m_IsOpen = true;
    public void VolumOnOffBtnCliecked(Toggle toggle)
    {
        AudioManager._Instence.MuteVoice(!m_IsOpen);
        Image img = toggle.transform.GetChild(0).GetChild(1).GetComponent<Image>();
        float duration = 0.3f;
        if (m_IsOpen)
        {
            img.transform.DOLocalMove(new Vector3(-50, -7, 0), duration);
        }
        else
        {
            img.transform.DOLocalMove(new Vector3(50, -7, 0), duration);
        }
        m_IsOpen = !m_IsOpen;
    }
}
