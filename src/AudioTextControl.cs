/*
 * Singleton front end that creates the audio/text panel only when first needed and forwards Play
 * and Stop to it. The panel prefab is loaded from Resources and instantiated on the first Play.
 * Content comes from whichever AudioTextAssetEvent registered itself last.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AudioTextControl : MonoBehaviour
{
    public static AudioTextControl Ins;

    AudioTextAssetEvent m_currentAudioTextAssetEvent;
    AudioTextPanel m_AudioTextPanel;
    UnityEngine.Object m_ResObj;
    GameObject m_InsObj;

    private void Awake()
    {
        Ins = this;
    }


    public AudioTextAssetEvent CurrentAudioTextAssetEvent
    {
        get => m_currentAudioTextAssetEvent; set => m_currentAudioTextAssetEvent = value;
    }

    /// <summary>
    /// title is optional; the panel shows trigger as the title when title is empty.
    /// </summary>
    public void Play(string trigger, string title="")
    {
        if (m_InsObj == null)
        {
            // The panel is created even if no asset event is registered, so a later Play finds it
            // ready.
            _Instance();
        }
        if (m_currentAudioTextAssetEvent!=null)
        {
            m_AudioTextPanel.Play(m_currentAudioTextAssetEvent,trigger, title);
        }
    }

    /// <summary>
    /// 停止播放音频
    /// </summary>
    public void Stop()
    {
        // Before the first Play no panel exists, so Stop does nothing.
        if (m_InsObj != null)
        {
            m_AudioTextPanel.Stop();
        }
    }

    void _Instance()
    {
		m_ResObj = Resources.Load<GameObject>("Audio Text Panel");
		m_InsObj = Instantiate(m_ResObj) as GameObject;
		m_AudioTextPanel = m_InsObj.GetComponent<AudioTextPanel>();
    }

    private void OnDestroy()
    {
        Destroy(m_InsObj);
        m_ResObj = null;
        // m_ResObj is cleared first so the prefab no longer has a reference and can be unloaded.
        Resources.UnloadUnusedAssets();
    }
}
