/*
 * Voice manager for one asset. Each time the object is enabled, it waits until the end of the
 * frame and opens the voice panel with a fixed default key. PlayVoice opens the panel for the
 * given name. Then, for each clip in m_AudioClip whose name equals that name exactly, it sets
 * AudioClip and opens the panel again. With no match, AudioClip keeps its old value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Asset1_1VoiceManager : AssetVoiceManager
{
    public List<AudioClip> m_AudioClip = new List<AudioClip>();
    public override void Start()
    {
        base.Start();
    }

    private void OnEnable()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();
        OpenVoicePanel(VoiceTextInfo.Asset1_1, "太阳系");
    }

    public void PlayPlanetVoice(string planetStr)
    {
    }

    public override void PlayVoice(string planetStr)
    {
        OpenVoicePanel(VoiceTextInfo.Asset1_1, planetStr);
        foreach (AudioClip item in m_AudioClip)
        {
            if (item.name == planetStr)
            {
                AudioClip = item;
                OpenVoicePanel(VoiceTextInfo.Asset1_1, planetStr);
            }
        }
    }
}
