/*
 * Restarts an animated object by deactivating and reactivating it, and can spin a given button
 * half a turn each time.
 */
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Assets5_1AnimControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_AnimObj;
    private float m_Duration = 0.5f;
    public void ResetPlay(Button resetPlayBtn)
    {
        // Deactivating and then reactivating in the same call runs the object's OnDisable and
        // OnEnable.
        m_AnimObj.SetActive(false);
        m_AnimObj.SetActive(true);
        //这步是为了翻转按钮
        if (resetPlayBtn != null)
        {
            // Resets the rotation to 0 first, so each click turns the button from 0 to 180 degrees
            // over 0.5 s with an overshoot, even after a turn was cut short.
            resetPlayBtn.transform.localEulerAngles = new Vector3(0, 0, 0);
            resetPlayBtn.transform.DOPause();
            resetPlayBtn.transform.DOLocalRotate(new Vector3(0, 0, 180), m_Duration).SetEase(Ease.OutBack);
        }
    }
}
