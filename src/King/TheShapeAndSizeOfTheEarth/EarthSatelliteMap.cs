/*
 * Pages through a set of globe pictures. The arrow buttons step EarthInt, show that sprite, mark
 * the matching dot with dotSprite[0] and give every other dot dotSprite[1]. The buttons are
 * disabled at index 0 and index 3, so the arrays need at least four entries and EarthInt starts at
 * 0. OnDotImage can also be called on its own to jump to a picture; that changes neither EarthInt
 * nor the buttons. OnReturn only hides the object, so EarthInt keeps its value for the next
 * opening.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace King.TheShapeAndSizeOfTheEarth
{
    public class EarthSatelliteMap : MonoBehaviour
    {
        /// <summary>
        /// 左箭头按钮
        /// </summary>
        [Header("左箭头按钮")]
        [SerializeField] private GameObject LeftButton;
        /// <summary>
        /// 右箭头按钮
        /// </summary>
        [Header("右箭头按钮")]
        [SerializeField] private GameObject RightButton;
        /// <summary>
        /// 地球图片本体
        /// </summary>
        [Header("地球图片本体")]
        [SerializeField] private Image EarthImage;
        /// <summary>
        /// 地球要切换的图片
        /// </summary>
        [Header("地球要切换的图片")]
        [SerializeField] private Sprite[] EarthSprite;

        /// <summary>
        /// 点图片本体
        /// </summary>
        [Header("点图片本体")]
        [SerializeField] private Image[] dotImage;
        /// <summary>
        /// 要替换的点
        /// </summary>
        [Header("要替换的点")]
        [SerializeField] private Sprite[] dotSprite;
        /// <summary>
        /// 箭头记录
        /// </summary>
        [Header("箭头记录")]
        int EarthInt;
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 点图片本体
        /// </summary>
        public void OnDotImage(int earthInt)
        {
            // earthInt must be a valid index into both EarthSprite and dotImage.
            EarthImage.sprite = EarthSprite[earthInt];
            // Every dot is reset first, and only then is the current one marked, so exactly one
            // dot ends up with dotSprite[0].
            ControlDot();
            dotImage[earthInt].sprite = dotSprite[0];


        }

        /// <summary>
        /// 为了统一控制点，我要统一赋值，让其在变成点（实心或者空心）
        /// </summary>
        void ControlDot()
        {
            for (int i = 0; i < dotImage.Length; i++)
            {
                dotImage[i].sprite = dotSprite[1];
            }
        }
        /// <summary>
        /// 控制箭头
        /// </summary>
        /// <param name="Arrows"></param>
        public void OnArrowsButton(string Arrows)
        {
            // "左" steps back and re-enables the right button, and "右" steps forward and re-enables
            // the left one. Any other string changes nothing, but the bound checks below still
            // run.
            if (Arrows == "左")
            {
                EarthInt--;
                OnDotImage(EarthInt);
                RightButton.GetComponent<Button>().interactable = true;
            }
            else if (Arrows == "右")
            {
                EarthInt++;
                OnDotImage(EarthInt);
                LeftButton.GetComponent<Button>().interactable = true;
            }

            // For example, pressing "右" at 2 reaches 3 and disables the right button, and pressing
            // "左" at 1 reaches 0 and disables the left one.
            if (EarthInt == 3)
            {
                RightButton.GetComponent<Button>().interactable = false;
            }
            else if (EarthInt == 0)
            {
                LeftButton.GetComponent<Button>().interactable = false;
            }

            Debug.Log("当前值---" + EarthInt);

        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        public void OnReturn()
        {
            this.gameObject.SetActive(false);
        }
    }
}
