/*
 * Switches an ocean-current scene between an earth view and a sand-table view, and between summer
 * and winter arrows on both views at once. Each view is a SummerWinterContain with a root object
 * and two arrow objects. The flags m_IsEarth and m_IsSummer record the last choices, and together
 * they pick one of four voice keys when the text button is clicked. PlayVoice looks for a clip
 * whose name equals the key before it opens the voice panel.
 */
using DG.Tweening;
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Groups one view's root object with its summer and winter arrow objects.
/// </summary>
[System.Serializable]
public class SummerWinterContain
{
    public GameObject ContainObj;
    public GameObject SummerArrow;
    public GameObject WinterArrow;
}
public class Asset3_2_2MenuPanel : AssetVoiceManager
{
    [SerializeField]
    private SummerWinterContain m_EarthContain;
    [SerializeField]
    private SummerWinterContain m_SandTableContain;
    private SummerWinterContain m_CurrentContain;

    private bool m_IsSummer = true;
    private bool m_IsEarth = true;
    private float m_Duration = 0.4f;
    public List<AudioClip> AudioClips = new List<AudioClip>();
    public override void Start()
    {
        base.Start();
        _Init();
    }

    private void _Init()
    {
        // A zero-duration tween shrinks the sand table to nothing, so the earth is the first view,
        // matching m_IsEarth = true. Hiding its winter arrow matches m_IsSummer = true.
        m_SandTableContain.ContainObj.transform.DOScale(Vector3.zero, 0);
        m_SandTableContain.WinterArrow.SetActive(false);
    }
    /// <summary>
    /// 切换地球沙盘
    /// </summary>
    public void _SwitchEarthOrSandTable(bool isEarth)
    {
        // Only the earth root's tweens are paused before the new scale tweens start.
        m_EarthContain.ContainObj.transform.DOPause();
        if (isEarth)
        {
            m_EarthContain.ContainObj.gameObject.SetActive(true);
            m_EarthContain.ContainObj.transform.DOScale(Vector3.one, m_Duration);
            m_SandTableContain.ContainObj.transform.DOScale(Vector3.zero, m_Duration);
        }
        else
        {
            // Leaving the earth view scales it up to 5 over 0.4 s and deactivates it when done,
            // while the sand table grows to 1.
            m_EarthContain.ContainObj.transform.DOScale(new Vector3(5, 5, 5), m_Duration).OnComplete(() =>
            {
                m_EarthContain.ContainObj.gameObject.SetActive(false);
            });
            m_SandTableContain.ContainObj.transform.DOScale(Vector3.one, m_Duration);
        }
        m_IsEarth = isEarth;
    }
    /// <summary>
    /// 地球和沙盘切换夏季或冬季
    /// </summary>
    public void _SwitchSummerWinter(bool isSummer)
    {
        m_EarthContain.SummerArrow.SetActive(isSummer);
        m_EarthContain.WinterArrow.SetActive(!isSummer);
        m_SandTableContain.SummerArrow.SetActive(isSummer);
        m_SandTableContain.WinterArrow.SetActive(!isSummer);
        m_IsSummer = isSummer;
    }
    public void VoiceTextBtnClicked()
    {
        if(m_IsEarth)
        {
            if (m_IsSummer)
            {
                PlayVoice("北印度洋夏季的洋流");
            }
            else
            {
                PlayVoice("北印度洋冬季的洋流");
            }
        }
        else
        {
            if (m_IsSummer)
            {
                PlayVoice("索马里沿岸的夏季洋流");
            }
            else
            {
                PlayVoice("索马里沿岸的冬季洋流");
            }
        }
    }

    public override void PlayVoice(string key)
    {
        foreach (var item in AudioClips)
        {
            // If several clips share the key's name, the last one wins. With no match, the
            // AudioClip set earlier is kept and passed on.
            if(item.name == key)
            {
                AudioClip = item;
            }
        }
        OpenVoicePanel(VoiceTextInfo.Asset3_2_2, key);
    }
}
