/*
 * A UI point for one climate type that drives SelectFramePanel through pointer events. Pressing
 * starts sliding and moves the frame here, entering moves the frame here, and releasing asks the
 * panel to confirm this point. SelectFramePanel then raises SelectEvent to every point. The point
 * that matches records its selection and starts or stops its narration, while every other point
 * only clears IsSelect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Dordaria.WorldClimateTypes
{
    public class PointOnClickEvent : MonoBehaviour, IPointerEnterHandler, IPointerUpHandler, IPointerDownHandler
    {
        [HideInInspector] public bool IsSelect;
        public SelectPointManager.WorldClimateEnum ClimateType;
        private Image m_Image;
        void Start()
        {
            m_Image = transform.GetComponentInChildren<Image>();
            // The image colour comes from the same climateColorDic entry that LegendEvent uses, so
            // points and legend entries match.
            m_Image.color = SelectPointManager.Ins.climateColorDic[ClimateType].Color;
            SelectFramePanel.Ins.SelectEvent += OnSelectEvent;
        }

        private void OnSelectEvent(bool isSelect, PointOnClickEvent point)
        {
            // Points are compared by GameObject, so only the confirmed point touches the audio.
            if (point.gameObject == this.gameObject)
            {
                IsSelect = isSelect;
                if (isSelect)
                {
                    // Narration is keyed by the climate enum name.
                    AudioTextControl.Ins.Play(ClimateType.ToString(),"");
                }
                else
                {
                    AudioTextControl.Ins.Stop();
                }
            }
            else
            {
                // Points that were not confirmed are cleared without stopping the audio, so the
                // narration of the newly selected point keeps playing.
                IsSelect = false;
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            SelectFramePanel.Ins.IsSlider = true;
            SelectFramePanel.Ins.SetPos(transform, ClimateType.ToString());

        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            SelectFramePanel.Ins.SetPos(transform, ClimateType.ToString());
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            SelectFramePanel.Ins.SelectConfirm(this);
        }

    }

}
