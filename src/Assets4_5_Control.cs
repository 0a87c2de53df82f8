/*
 * Voice panel for Asset4_5 that swaps a top object and a bottom object with scale tweens. The
 * outgoing object collapses on one axis in 0.3 s and is deactivated when done. The incoming object
 * is activated and grows over 1 s.
 */
using DG.Tweening;
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

public class Assets4_5_Control : AssetVoiceManager
{
    [SerializeField]
    private GameObject m_TopObj;
    [SerializeField]
    private GameObject m_BottomObj;

    public override void Start()
    {
        base.Start();
    }
    public void SwitchObj(bool isTop)
    {
        // Pauses both transforms' tweens first, so the OnComplete of an unfinished collapse does
        // not fire while the object is being brought back.
        m_TopObj.transform.DOPause();
        m_BottomObj.transform.DOPause();
        if(isTop)
        {
            m_TopObj.SetActive(true);
            m_BottomObj.transform.DOScaleY(0, 0.3f).OnComplete(()=>
            {
                m_BottomObj.gameObject.SetActive(false);
            });
            // The top object grows along z to 1, and the bottom object grows along y to 3.
            m_TopObj.transform.DOScaleZ(1, 1);
        }
        else
        {
            m_BottomObj.SetActive(true);
            m_TopObj.transform.DOScaleZ(0, 0.3f).OnComplete(() =>
            {
                m_TopObj.gameObject.SetActive(false);
            });
            m_BottomObj.transform.DOScaleY(3, 1);
        }
    }
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset4_5, key);
    }
}
