/*
 * Abstract base for panels that show a titled text with an optional audio clip. Subclasses pick
 * their VoiceTextInfo dictionary in PlayVoice and pass a key to OpenVoicePanel, which hands the
 * title, body and clip to AssetsVoicePanel.
 */
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AssetVoiceManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points to the subclass instance that awoke most recently.
    /// </summary>
    public static AssetVoiceManager Ins;
    public AudioClip AudioClip;
    public VoiceTextInfo VoiceTextInfo;
    private void Awake()
    {
        Ins = this;
        if (VoiceTextInfo == null)
        {
            VoiceTextInfo = new VoiceTextInfo();
        }
    }
    public virtual void Start()
    {

    }
    public virtual void OpenVoicePanel(Dictionary<string, string> dic, string key)
    {
        // An empty key clears the panel by sending an empty title and body with no clip.
        if(key.Length == 0)
        {
            if (AssetsVoicePanel.Ins)
            {
                AssetsVoicePanel.Ins.PlayVoice("", "", null);
            }
            return;
        }
        var title = key;
        // The key is also used as the title; a key missing from the dictionary throws
        // KeyNotFoundException.
        var body = dic[key];
        StartCoroutine(WaitPlay(title, body, AudioClip));
    }
    public abstract void PlayVoice(string key);

    IEnumerator WaitPlay(string title, string body, AudioClip audioClip)
    {
        // Waits until the end of the current frame before handing off to the panel.
        yield return new WaitForEndOfFrame();
        if (AssetsVoicePanel.Ins)
        {
            AssetsVoicePanel.Ins.PlayVoice(title, body, audioClip);
        }
    }
}
