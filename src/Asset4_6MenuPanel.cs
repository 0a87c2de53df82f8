/*
 * Voice panel for Asset4_6 that enables one of two serialized groups of EPOOutline outlines by
 * index and switches a shared flash effect on or off. EnableOutLineObj first disables the group
 * enabled before. Index 0 then selects the mogushi list and index 1 the fengshichengbao list, both
 * with flashing on.
 */
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class Asset4_6MenuPanel : AssetVoiceManager
{
    [SerializeField]
    private List<EPOOutline.Outlinable> m_CurrentList = new List<EPOOutline.Outlinable>();
    /// <summary>
    /// Starts at 3, the index that selects no group, so a first call with 3 returns at once.
    /// </summary>
    private int m_CurrentIndex = 3;
    [SerializeField]
    List<EPOOutline.Outlinable> m_MogushiOulineList;
    [SerializeField]
    public List<EPOOutline.Outlinable> m_FengshichengbaoOulineList;

    public override void Start()
    {
        base.Start();
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset4_6, key);
    }
    public void EnableOutLineObj(int index)
    {
        if(index == m_CurrentIndex)
        {
            return;
        }
        m_CurrentIndex = index;
        if(m_CurrentList.Count != 0)
        {
            foreach (var item in m_CurrentList)
            {
                item.enabled = false;
            }
        }
        switch (index)
        {
            case 0:
                m_CurrentList = m_MogushiOulineList;
                OutLineAnimCameraControl.Ins.Flash(true);
                break;
            case 1:
                m_CurrentList = m_FengshichengbaoOulineList;
                OutLineAnimCameraControl.Ins.Flash(true);
                break;
            // Turns flashing off and returns before the enable loop, so the group just disabled
            // stays off.
            case 3:
                OutLineAnimCameraControl.Ins.Flash(false);
                return;
            // For any other index m_CurrentList is unchanged, so the loop below re-enables the
            // group it has just disabled.
            default:
                break;
        }
        foreach (var item in m_CurrentList)
        {
            item.enabled = true;
        }
    }
}
