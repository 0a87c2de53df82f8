/*
 * Keeps a sun and moon panel in step with the valley wind control. Each day or night switch turns
 * the panel a further half turn and has one of its children play a voice line; other voice lines
 * use the Asset2_5 text set.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class Asset2_5MenuPanel : AssetVoiceManager
{
    [SerializeField] private ValleyWindControl m_ValleyWindControl;
    [SerializeField] private Transform m_SunMoonPanel;
    private float m_Rotation;
    [SerializeField] private Toggle m_SunToggle;
    [SerializeField] private Toggle m_MoonToggle;
    private float m_Duration = 0.8f;

    public override void Start()
    {
        base.Start();
        m_ValleyWindControl.OnSwitchDayNightEvent += this.OnSwitchDayNight;
    }

    private void OnSwitchDayNight(bool isDay)
    {
        m_Rotation += 180;
        // Pausing any running tween first stops an earlier rotation from overlapping the new one,
        // whose target is the accumulated angle, for example 180 and then 360.
        m_SunMoonPanel.transform.DOPause();
        m_SunMoonPanel.transform.DOLocalRotate(new Vector3(0, 0, m_Rotation), m_Duration).SetEase(Ease.InOutExpo);
        // Child 1 speaks for day and child 0 for night; each needs an AssetsVoiceEvent component.
        m_SunMoonPanel.GetChild(isDay ? 1 : 0).GetComponent<AssetsVoiceEvent>().PlayVoice(isDay ? "谷风" : "山风");
    }


    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_5, key);
    }
}
