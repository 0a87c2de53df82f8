/*
 * Lets the user change a material's transparency by pressing this UI element and swiping sideways.
 * Pressing shows the slider and hides m_TransParency; releasing does the reverse and ends
 * dragging. While pressed, ScreenCoordinates turns each horizontal touch move into a 0.03 step of
 * dieX and writes it to the slider. Every frame, Update then fades material 0 of m_TheObj toward
 * the slider value over 0.1 seconds and shows it as a percentage.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace King
{
    public class TransParencySlider : MonoBehaviour, IPointerDownHandler,IEventSystemHandler,IPointerUpHandler
    {
        public static TransParencySlider ins;
        [Header("透明度")]
        [SerializeField]
        private GameObject m_TransParency;
        [Header("透明度控制条")]
        public Slider m_TransParencySlider;
        [Header("当前需要配控制的物体")]
        public GameObject m_TheObj;
        private float _refreshRule = 0.02f;
        private bool _enter;
        [Header("透明度显示")]
        public Text m_TransText;
        /// <summary>
        /// The running transparency value, starting at 0.6. It is written into the slider on each
        /// step.
        /// </summary>
        public float dieX = 0.6f;
        public RectTransform sliderT;
        public Canvas canvas;
        public bool isup;
        void Awake()
        {
            ins = this;
        }

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Drag input is applied first so the fade and the text in this frame use the updated
            // slider value.
            ScreenCoordinates();
            m_TheObj.GetComponent<MeshRenderer>().materials[0].DOFade(m_TransParencySlider.value, 0.1f);
            float P_TransValue = m_TransParencySlider.value * 100;
            // A slider value of 0.57 gives 57, which "f0" prints as "57%".
            m_TransText.text = P_TransValue.ToString("f0") + "%";
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            Debug.Log("按下");
            m_TransParencySlider.gameObject.SetActive(true);
            m_TransParency.SetActive(false);
            __onEnter(this.gameObject);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Debug.Log("抬起");
            m_TransParencySlider.gameObject.SetActive(false);
            m_TransParency.SetActive(true);
            __onExit(this.gameObject);
        }



        public void ScreenCoordinates()
        {
            // Only acts between pointer down and pointer up, and only reads the first touch.
            if (_enter)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        var touchDelPos = Input.GetTouch(0).deltaPosition;
                        // Vertical swipes are ignored. Each frame in the Moved phase counts as one
                        // step, however large the delta.
                        if (Mathf.Abs(touchDelPos.x) > Mathf.Abs(touchDelPos.y))
                        {
                            // A leftward x delta counts as a step of 0.03 down.
                            if (touchDelPos.x < 0)
                            {
                                // Stepping stops only when the slider value is exactly 0. Starting
                                // from 0.6, two leftward moves give 0.57 and then 0.54, and the
                                // label shows "54%".
                                if (m_TransParencySlider.value == 0)
                                {
                                    m_TransText.text = "0%";
                                    return;
                                }
                                Debug.Log("x:_" + dieX+ "touchDelPos" + touchDelPos.x + "m_TransParencySlider:" + m_TransParencySlider.value);
                                dieX = dieX - 0.03f;
                                m_TransParencySlider.value = dieX;
                                m_TheObj.GetComponent<MeshRenderer>().materials[0].DOFade(m_TransParencySlider.value, 0.1f);
                                float P_TransValue = dieX * 100;
                                m_TransText.text = P_TransValue.ToString("f0") + "%";

                            }
                            else if (touchDelPos.x > 0)
                            {
                                // Stepping up stops only when the slider value is exactly 1.
                                if (m_TransParencySlider.value == 1)
                                {
                                    m_TransText.text = "100%";
                                    return;
                                }
                                dieX = dieX + 0.03f;
                                m_TransParencySlider.value = dieX;
                                m_TheObj.GetComponent<MeshRenderer>().materials[0].DOFade(m_TransParencySlider.value, 0.1f);
                                float P_TransValue = dieX * 100;
                                m_TransText.text = P_TransValue.ToString("f0") + "%";
                                Debug.Log("-x:_" + dieX+ "touchDelPos" + touchDelPos.x + "m_TransParencySlider:" + m_TransParencySlider.value);
                            }
                        }
                    }
                }
            }
        }

        public void OnSet()
        {

        }
        /// <summary>
        /// Sets _enter to gate ScreenCoordinates. The GameObject argument is not read.
        /// </summary>
        void __onEnter(GameObject go)
        {
            _enter = true;
        }

        void __onExit(GameObject go)
        {
            _enter = false;
        }
    }
}
