/*
 * Restarts the Take 001 clip of a given Animation from time zero, without any voice panel.
 */
using DG.Tweening;
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;

public class Asset4_2MenuPanel : MonoBehaviour
{
    void OnEnable()
    {
    }

    public void PlayAnim(Animation anim)
    {
        anim["Take 001"].time = 0;
        anim.Play("Take 001");
    }
}
