/*
 * Plays a named animator state on layer 0 from its start, restarting it if it is already playing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;

public class Asset3_1Control : MonoBehaviour
{
    [SerializeField]
    Animator m_Animator;
    public void PlayAnim(string animName)
    {
        m_Animator.Play(animName,0,0);
    }
}
