/*
 * Shows or hides a floating name label for one city marker on the globe, driven by the climate
 * selection that SelectPointManager broadcasts. Start subscribes OnSelected to SelectPointEvent.
 * On each selection the marker looks up the city value tied to that climate in climateColorDic. It
 * shows its label when its own city name appears in that value's text, and hides the label
 * otherwise or when the selection is empty. CurrentWorldClimate keeps the last climate that
 * matched, and ImagePanel reads it when this city is clicked.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace Dordaria.WorldClimateTypes
{
    public class CityPointEvent : MonoBehaviour
    {
        [SerializeField] SelectPointManager.WorldClimateCityEnum m_City;
        public SelectPointManager.WorldClimateCityEnum City { get { return m_City; } }
        private MeshRenderer m_MeshRender;
        [SerializeField] Transform m_TextTrans;

        public Sprite Sp_JG;
        public Sprite Sp_TB;

        private Collider m_Collider;
        private GameObject m_TextObj;
        [HideInInspector] public SelectPointManager.WorldClimateEnum CurrentWorldClimate;
        void Start()
        {
            m_MeshRender = GetComponent<MeshRenderer>();
            SelectPointManager.Ins.SelectPointEvent += OnSelected;
        }

        private void _ShowText(bool isShow)
        {
            if (isShow)
            {
                // The label is cloned from the template only on its first showing, and the same
                // clone is reused after that.
                if (m_TextObj == null)
                {
                    m_TextObj = Instantiate(m_TextTrans.gameObject);
                    // The clone keeps its world position while it is parented, and is then zeroed
                    // locally so it sits exactly on the marker.
                    m_TextObj.transform.SetParent(transform, true);
                    m_TextObj.transform.localPosition = Vector3.zero;

                    // Turns the label toward the world origin, then clears the local z angle so
                    // only the x and y angles from LookAt remain.
                    m_TextObj.transform.LookAt(Vector3.zero, Vector3.zero);
                    Vector3 angle = m_TextObj.transform.localEulerAngles;
                    m_TextObj.transform.localEulerAngles = new Vector3(angle.x, angle.y, 0);

                }

                m_TextObj.gameObject.SetActive(true);
                // The text is rewritten to the enum name every time the label is shown.
                m_TextObj.GetComponentInChildren<TextMeshPro>().text = m_City.ToString();


            }
            else
            {
                if (m_TextObj != null)
                {
                    m_TextObj.gameObject.SetActive(false);

                }

            }
        }

        private void OnSelected(SelectPointManager.WorldClimateEnum type)
        {
            if (type != SelectPointManager.WorldClimateEnum.empty)
            {
                var city = SelectPointManager.Ins.climateColorDic[type].City;
                // Matching compares the string forms, so any city value whose text contains this
                // marker's enum name counts as a match.
                if (city.ToString().Contains(m_City.ToString()))
                {
                    // Only a match updates CurrentWorldClimate; a non-matching selection leaves
                    // the previous value in place.
                    CurrentWorldClimate = type;
                    _ShowText(true);
                }
                else
                {
                    _ShowText(false);
                }
            }
            else
            {
                _ShowText(false);
            }
        }


        private void OnMouseUpAsButton()
        {

        }
    }

}
