/*
 * Menu panel for the Asset3_2_3 voice texts. SwitchType activates the object passed in and
 * deactivates the one it activated on the previous call.
 */
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Asset3_2_3MenuPanel : AssetVoiceManager
{
    private GameObject m_CurrentObj;

    public void ToggleObj()
    {
    }
    /// <summary>
    /// 顺逆呼吸切换按钮
    /// </summary>
    public void SwitchType(GameObject obj)
    {
        // Null on the first call, when nothing is active yet.
        if(m_CurrentObj != null)
        {
            m_CurrentObj.SetActive(false);
        }
        m_CurrentObj = obj;
        m_CurrentObj.SetActive(true);
    }

    IEnumerator Wait()
    {
        yield return new WaitForFixedUpdate();
        AssetsVoicePanel.Ins.PlayVoice("", "", null);
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset3_2_3, key);
    }
}
