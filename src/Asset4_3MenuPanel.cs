/*
 * Voice panel for Asset4_3. PlayAnim rewinds Take 001 to zero and plays it at five times normal
 * speed.
 */
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

public class Asset4_3MenuPanel : AssetVoiceManager
{
    public override void Start()
    {
        base.Start();
    }

    public void PlayAnim(Animation anim)
    {
        anim["Take 001"].time = 0;
        // The speed is stored on the clip state, so later plays also run at 5x.
        anim["Take 001"].speed = 5;
        anim.Play("Take 001");
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset4_3, key);
    }
}
