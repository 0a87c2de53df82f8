/*
 * Pops up a detail panel when SelectPointManager reports a city click, filling a title and two
 * images from the CityPointEvent that was clicked. ClosePanel fades the panel back out.
 * Interactable and blocksRaycasts follow visibility, so the hidden panel does not catch input.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Dordaria.WorldClimateTypes
{
    public class ImagePanel : MonoBehaviour
    {

        private float m_Duration = 0.3f;

        private CanvasGroup m_CanvasGroup;

        [SerializeField] Text m_Text;
        [SerializeField] Image m_JG_Image;
        [SerializeField] Image m_TB_Image;

        void Start()
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();

            SelectPointManager.Ins.SelectCityEvent += OnCitySelected;
        }

        private void OnCitySelected(CityPointEvent cityPoint)
        {
            m_CanvasGroup.DOFade(1, m_Duration);
            m_CanvasGroup.interactable = true;
            m_CanvasGroup.blocksRaycasts = true;

            // For a city X whose current climate is named Y_Z, the title reads "X-Y"; only the
            // part before the first underscore is kept.
            m_Text.text = cityPoint.City.ToString() + "-" + cityPoint.CurrentWorldClimate.ToString().Split('_')[0];

            m_JG_Image.sprite = cityPoint.Sp_JG;
            m_TB_Image.sprite = cityPoint.Sp_TB;
        }
        public void ClosePanel()
        {
            GetComponent<CanvasGroup>().DOFade(0, m_Duration);
            m_CanvasGroup.interactable = false;
            m_CanvasGroup.blocksRaycasts = false;
        }

    }

}
