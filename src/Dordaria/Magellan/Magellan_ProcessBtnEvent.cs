/*
 * A Toggle for one voyage leg that plays that leg's narration while playback is on and the toggle
 * is selected. It tracks play state from MagellanControl.OnPlayEvent and selection from its own
 * Toggle. A click selects it, moves the camera and jumps the timeline to its leg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Dordaria.Magellan
{
    public class Magellan_ProcessBtnEvent : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private MagellanControl.ProcessType m_ProcessType;
        [SerializeField] private Vector3 m_CameraRotPos;
        private bool m_IsPlaying;
        [SerializeField] private bool m_IsSelect;
        private void Start()
        {
            MagellanControl.Ins.OnPlayEvent += OnPlayed;

            if (GetComponentInChildren<Text>() != null)
            {
                GetComponentInChildren<Text>().text = m_ProcessType.ToString();
            }

            GetComponent<Toggle>().onValueChanged.AddListener((bool isOn) =>
        {
            m_IsSelect = isOn;
            Debug.Log(m_ProcessType + ":;;;;" + m_IsSelect);

            OnPlayed(m_IsPlaying);
        });
        }



        private void OnPlayed(bool isPlay)
        {

            StartCoroutine(Wait(isPlay));
        }

        /// <summary>
        /// Waiting for the end of the frame means m_IsSelect and m_IsPlaying are checked after this
        /// frame's toggle and play changes have all run.
        /// </summary>
        IEnumerator Wait(bool isPlay)
        {
            yield return new WaitForEndOfFrame();
            m_IsPlaying = isPlay;
            if (m_IsPlaying && m_IsSelect)
            {
                AudioTextControl.Ins.Play(m_ProcessType.ToString(), "");
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GetComponent<Toggle>().isOn = true;
            CameraInteractionControl.Ins.SetCameraPos(m_CameraRotPos);
            OnPlayed(m_IsPlaying);
            MagellanControl.Ins.OnArrivePoint(m_ProcessType, m_CameraRotPos);
            // m_IsPlaying here still holds the value from before this click, because Wait updates
            // it only at the end of the frame.
            if (!m_IsPlaying)
            {
                AudioTextControl.Ins.Stop();
            }
        }
    }
}
