/*
 * Holds the voice and text data for one scene and makes itself the current source of
 * AudioTextControl. Text comes from a JSON TextAsset with a "title" string and a "text" object
 * keyed by trigger. Clips are matched by their asset name, and on destroy it stops playback and
 * unregisters.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class AudioTextAssetEvent : MonoBehaviour
{
    [Header("文本配置文件"), SerializeField] TextAsset m_VoiceTextFile;
    [Header("TMP的文件")] public TMP_FontAsset FontAsset;
    [SerializeField] List<AudioClip> m_AudioClipList;
    JObject m_JObject;
    void Start()
    {
        // Depends on AudioTextControl having set Ins in its Awake before this Start runs.
        if (AudioTextControl.Ins)
        {
            AudioTextControl.Ins.CurrentAudioTextAssetEvent = this;
        }
        if (m_VoiceTextFile != null)
        {
            // With no file assigned, m_JObject stays null, and Title and GetText return null.
            m_JObject = JObject.Parse(m_VoiceTextFile.text);
        }
    }

    public string Title => m_JObject?["title"]?.ToString();

    public AudioClip GetAudioClip(string trigger)
    {
        if (m_AudioClipList.Count == 0)
        {
            return null;
        }
        // Linear scan; the first clip whose asset name equals trigger wins.
        for (int i = 0; i < m_AudioClipList.Count; i++)
        {
            if (m_AudioClipList[i].name == trigger)
            {
                return m_AudioClipList[i];
            }
        }
        return null;
    }

    public string GetText(string trigger)
    {
        // A trigger missing from "text", or no text file, yields null (shown as no text).
        return m_JObject?["text"]?[trigger]?.ToString();
    }

    private void OnDestroy()
    {
        if (AudioTextControl.Ins)
        {
            AudioTextControl.Ins.Stop();
            AudioTextControl.Ins.CurrentAudioTextAssetEvent = null;
        }
    }
}
