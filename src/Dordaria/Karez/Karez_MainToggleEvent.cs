/*
 * Wires a UI Toggle to Karez_MainTogglePanel: the toggle's change goes out through the panel's
 * MainToggleClickEvent and comes back to every subscribed toggle. When shown, the toggle whose
 * m_ToggleType matches starts its animation, camera move and narration. When hidden, it returns to
 * 默认 and stops the narration.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dordaria.Karez {
    /// <summary>
    /// Menu toggle. Its change is broadcast through the panel so every toggle updates its text
    /// colour; the changed toggle sets the camera depth.
    /// </summary>
    public class Karez_MainToggleEvent : MonoBehaviour
    {
        //组件上指定选中的动画信息
        [SerializeField] private Karez_ToggleType m_ToggleType;
        private Karez_MainTogglePanel m_MainTogglePanel;
        private Text m_BtnText;
        [SerializeField]
        private Vector3 m_CameraPos;
        [SerializeField]
        private float z;

        private void Start()
        {
            m_BtnText = GetComponentInChildren<Text>();
            if (m_MainTogglePanel == null)
            {
                m_MainTogglePanel = GetComponentInParent<Karez_MainTogglePanel>();
            }

            // The panel lookup runs before this listener is added because the lambda uses the
            // cached m_MainTogglePanel.
            GetComponent<Toggle>().onValueChanged.AddListener((bool isShow) =>  { m_MainTogglePanel.ToggleClick(m_ToggleType, isShow); });

            m_MainTogglePanel.MainToggleClickEvent += ToggleClickEvent;
        }

        private void OnDestroy()
        {
            // Unsubscribing stops the panel from calling into a destroyed toggle whose m_BtnText
            // is gone.
            m_MainTogglePanel.MainToggleClickEvent -= ToggleClickEvent;
        }

        private void ToggleClickEvent(Karez_ToggleType type, bool isShow)
        {
            if (type == m_ToggleType)
            {
                if (isShow)
                {
                    Karez_MainAnimatorControl.Ins.PlayAnim(m_ToggleType);
                    CameraInteractionControl.Ins.SetCameraPos(m_CameraPos,z);
                    AudioTextControl.Ins.Play(m_ToggleType.ToString(), "");
                }
                else
                {
                    Karez_MainAnimatorControl.Ins.PlayAnim(Karez_ToggleType.默认);
                    AudioTextControl.Ins.Stop();
                }

                // White marks the shown toggle and black the hidden one, while the else branch
                // turns every other toggle's text black.
                m_BtnText.color = isShow ? Color.white : Color.black;
                CameraInteractionControl.Ins.SetCameraZ(z);
            }
            else
            {
                m_BtnText.color = Color.black;
            }
        }
    }
}
