/*
 * Draws one legend entry per climate type, coloured from climateColorDic and labelled with the
 * part of the enum name before the first underscore. On every selection the entry stays at full
 * opacity if it is the chosen type. It dims to 0.2 alpha when another type is chosen. When the
 * selection is empty it returns to full opacity and hides the selection frame.
 */
using DG.Tweening;
using UnityEngine;

namespace Dordaria.WorldClimateTypes
{
    public class LegendEvent : MonoBehaviour
    {
        public SelectPointManager.WorldClimateEnum ClimateEnum;
        private SpriteRenderer m_Image;
        private TextMesh m_Text;
        [SerializeField] Transform m_SelectFrameSpRender;
        void Start()
        {
            SelectPointManager.Ins.SelectPointEvent += OnSelected;

            m_Image = GetComponent<SpriteRenderer>();
            m_Image.color = SelectPointManager.Ins.climateColorDic[ClimateEnum].Color;

            m_Text = GetComponentInChildren<TextMesh>();
            m_Text.text = ClimateEnum.ToString().Split('_')[0];
        }

        private void OnSelected(SelectPointManager.WorldClimateEnum type)
        {
            if (type == ClimateEnum)
            {
                m_Text.color = Color.white;
                // A zero duration makes DOFade apply the alpha immediately rather than animating
                // it.
                m_Image.DOFade(1, 0);
            }

            else if (type == SelectPointManager.WorldClimateEnum.empty)
            {
                m_SelectFrameSpRender.gameObject.SetActive(false);
                m_Text.color = new Color(1, 1, 1);
                m_Image.DOFade(1, 0);
            }
            else
            {
                // The sprite and the text both drop to 0.2 alpha, so any entry other than the
                // chosen one reads as inactive.
                m_Image.DOFade(0.2f, 0);
                m_Text.color = new Color(1, 1, 1, 0.2f);
            }
        }
    }
}
