/*
 * A trigger volume that reports which eclipse stage object is passing through it. On enter it
 * shows a label with the other collider's name, dims every stage text to half-alpha white, and
 * then brightens the text whose name matches. The five stage names map in order to
 * TheEclipseProcessText[0] to [4], so that array needs five entries; any other name leaves every
 * text dimmed. On exit the label is hidden. OnToggle slides the detail panel open or shut and
 * turns its arrow to match.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace King.TheShapeAndSizeOfTheEarth
{
    public class TheEclipseProcess : MonoBehaviour
    {
        public TextMeshPro textPro;
        public GameObject textProUI;
        [Header("月食过程详情")]
        public Text[] TheEclipseProcessText;

        /// <summary>
        /// 月食过程按钮UI
        /// </summary>
        [Header("月食过程按钮UI")]
        public GameObject[] ToggleUI;


        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 月食过程文本颜色恢复为半透明白色
        /// </summary>
        void OnTheEclipseProcessText()
        {
            for (int i = 0; i < TheEclipseProcessText.Length; i++)
            {
                TheEclipseProcessText[i].color = new Color(1, 1, 1, 0.5f);
            }
        }
        public void OnTriggerEnter(Collider other)
        {
            textProUI.SetActive(true);
            textPro.text = other.transform.name;

            Debug.Log(other.transform.name);
            // Resetting before the switch means only one stage is ever highlighted at a time.
            OnTheEclipseProcessText();
            switch (other.transform.name)
            {
                case "初亏":
                    // The highlight colour has near-zero red, full green and full blue, and is
                    // fully opaque.
                    TheEclipseProcessText[0].color = new Color(1f / 255f, 255f / 255f, 255f / 255f, 1);
                    break;
                case "食既":
                    TheEclipseProcessText[1].color = new Color(1f / 255f, 255f / 255f, 255f / 255f, 1);
                    break;
                case "食甚":
                    TheEclipseProcessText[2].color = new Color(1f / 255f, 255f / 255f, 255f / 255f, 1);
                    break;
                case "生光":
                    TheEclipseProcessText[3].color = new Color(1f / 255f, 255f / 255f, 255f / 255f, 1);
                    break;
                case "复圆":
                    TheEclipseProcessText[4].color = new Color(1f / 255f, 255f / 255f, 255f / 255f, 1);
                    break;
                default:
                    break;
            }
        }
        public void OnTriggerExit(Collider other)
        {
            // Any collider leaving hides the label, while the text colours stay as they were last
            // set.
            textProUI.SetActive(false);
        }

        public void OnToggle(bool isup)
        {
            // On turns ToggleUI[0] to -180 on z over 0.5 s and moves ToggleUI[1] up to anchored y
            // 650 over 0.3 s; off returns both to 0.
            ToggleUI[0].transform.DORotate(isup ? new Vector3(0, 0, -180) : new Vector3(0, 0, 0), 0.5f);
            ToggleUI[1].GetComponent<RectTransform>().DOAnchorPosY(isup ? 650 : 0, 0.3f);
        }
    }
}
