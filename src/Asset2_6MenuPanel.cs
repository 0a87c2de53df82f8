/*
 * Follows the day and night switch of the 2_6 control. Each switch rotates the sun and moon panel
 * a further 180 degrees and has child 1 (day) or child 0 (night) play its voice line. The day key
 * is also spoken as soon as the menu starts.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lean.Common;
using UnityEngine.Serialization;

public class Asset2_6MenuPanel : AssetVoiceManager
{

    [FormerlySerializedAs("m_ValleyWindControl")] [SerializeField] private SwithcDayNight2_6Control m_DayNigth2_6Control;
    [SerializeField] private Transform m_SunMoonPanel;
    private float m_Rotation;
    private float m_Duration = 0.8f;

    public override void Start()
    {
        base.Start();
        m_DayNigth2_6Control.OnSwitchDayNightEvent += this.OnSwitchDayNight;
        PlayVoice("海风");
    }
    
    private void OnSwitchDayNight(bool isDay)
    {
        m_Rotation += 180;
        m_SunMoonPanel.transform.DOPause();
        m_SunMoonPanel.transform.DOLocalRotate(new Vector3(0, 0, m_Rotation), m_Duration).SetEase(Ease.InOutExpo);
        // Children 0 and 1 must each have an AssetsVoiceEvent component, or this line throws.
        m_SunMoonPanel.GetChild(isDay ? 1 : 0).GetComponent<AssetsVoiceEvent>().PlayVoice(isDay ? "海风" : "陆风");
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_6, key);
    }
}
