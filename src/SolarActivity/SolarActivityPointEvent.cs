/*
 * A clickable solar activity point that looks up its SolarActivityPointControl in its parents at
 * Start. A click flips the point's own flag and broadcasts it through the parent, so every sibling
 * receives the event. The matching point updates its sprite, narration, animator bool and text
 * mask. Every other point deselects its sprite and flag and sets its animator bool to false.
 */
using System;
using TMPro;
using UnityEngine;
namespace SolarActivity
{
    public class SolarActivityPointEvent : MonoBehaviour
    {
        [SerializeField] SolarActivityPointControl.PointType m_PointType;
        private SolarActivityPointControl m_Control;
        [SerializeField, Range(0, 1)] private float m_AnimationPercent;

        private bool m_IsSelect;
        void Start()
        {
            m_Control = GetComponentInParent<SolarActivityPointControl>();
            m_Control.m_SelectEvent += OnSelected;
        }

        private void OnSelected(bool isSelect, SolarActivityPointControl.PointType type)
        {
            if (type == m_PointType)
            {
                _SwitchUIState(isSelect);
                // On the click path m_IsSelect was already flipped before the broadcast, so here
                // it equals isSelect.
                if (m_IsSelect)
                {
                    AudioTextControl.Ins.Play(m_PointType.ToString(), "");
                }
                else
                {
                    AudioTextControl.Ins.Stop();
                }

                SolarActivityAnimControl.Ins.SetBoolAnimator(m_PointType, isSelect);
                // The mask is given this point's own TextMeshPro child, found on every call.
                TMPMaskControl.Ins.ShowMask(isSelect, GetComponentInChildren<TextMeshPro>());
                m_IsSelect = isSelect;
            }
            else
            {
                // Points that do not match only reset their sprite, animator and flag; audio and
                // mask are left to the point that was clicked.
                _SwitchUIState(false);
                SolarActivityAnimControl.Ins.SetBoolAnimator(m_PointType, false);
                m_IsSelect = false;
            }

        }
        private void _SwitchUIState(bool isSelect)
        {
            GetComponent<SpriteRenderer>().sprite = isSelect ? m_Control.SelectSprite : m_Control.DeSelectSprite;
        }

        private void OnMouseUpAsButton()
        {
            // Clicking a selected point deselects it, and that broadcasts false for its own type.
            m_IsSelect = !m_IsSelect;
            m_Control.Select(m_IsSelect, m_PointType);
        }
    }

}
