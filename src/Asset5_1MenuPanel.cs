/*
 * Voice panel for Asset5_1. PlayAnim rewinds the Take 001 clip of the Animation passed in to time
 * zero and plays it.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

public class Asset5_1MenuPanel : AssetVoiceManager
{
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset5_1, key);
    }

    public void PlayAnim(Animation anim)
    {
        anim["Take 001"].time = 0;
        anim.Play("Take 001");
    }
}
