using UnityEngine;

/// <summary>
/// 讲解按钮: plays the narration for a key through the lesson's AssetVoiceManager
/// </summary>
public class AssetsVoiceEvent : MonoBehaviour
{
    public void PlayVoice(string key)
    {
        if (AssetVoiceManager.Ins)
        {
            AssetVoiceManager.Ins.PlayVoice(key);
        }
    }
}
