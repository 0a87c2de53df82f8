/*
 * A clickable world-space point that swaps between two sprites and, when chosen, drives the
 * animation, camera and narration for its Karez_ToggleType. A click flips the local flag and
 * passes it to the parent Karez_LightPointColliderControl, which broadcasts it back. Every point
 * under that parent then runs OnSelected: the matching point applies the new state, and all the
 * others reset to unselected.
 */
using UnityEngine;

namespace Dordaria.Karez 
{
    public class Karez_LightPointCollider : MonoBehaviour
    {
        public Karez_ToggleType Type;
        [SerializeField] private GameObject m_SelectObj;      
        private bool m_IsSelect;
        private Karez_LightPointColliderControl m_Control;

        private TMPro.TextMeshPro m_TMPMeshPro;
        [SerializeField]
        private Vector3 m_CameraPos;
        [SerializeField]
        private  float z;
        //被激活时的图片和初始的图片
        private SpriteRenderer m_SpRender;
        private Sprite[] m_Sp;
        void Start()
        {
            if (m_Control == null)
            {
                // Subscription happens once, in Start, so the parent control must already exist
                // above this object by then.
                m_Control = GetComponentInParent<Karez_LightPointColliderControl>();
                m_Control.SelectEvent += OnSelected;
            }
        }

        private void OnSelected(Karez_ToggleType type, bool isSelect)
        {
            if (type == Type)
            {
                _Select(isSelect);
                if (m_TMPMeshPro == null)
                {
                    m_TMPMeshPro = GetComponentInChildren<TMPro.TextMeshPro>();
                }
                TMPMaskControl.Ins.ShowMask(m_IsSelect, m_TMPMeshPro);

                if (isSelect)
                {
                    Karez_MainAnimatorControl.Ins.PlayAnim(Type);
                    CameraInteractionControl.Ins.SetCameraPos(m_CameraPos,z);
                    AudioTextControl.Ins.Play(Type.ToString(), "");
                }
                else
                {
                    // Deselecting the matching point does not stop the sequence. It falls back to
                    // the 地下暗渠的施工过程 animation and narration.
                    Karez_MainAnimatorControl.Ins.PlayAnim(Karez_ToggleType.地下暗渠的施工过程);
                    AudioTextControl.Ins.Play(Karez_ToggleType.地下暗渠的施工过程.ToString(),"");
                }


            }
            else
            {
                _Select(false);
            }
            // Follows this point's own selection state.
            m_SelectObj.SetActive(m_IsSelect);
        }

        private void _Select(bool isSelect)
        {
            if (m_SpRender == null)
            {
                m_SpRender = GetComponent<SpriteRenderer>();
            }

            if (m_Sp == null)
            {
                m_Sp = m_Control.Sprites;
            }

            // Index 0 is the unselected sprite and index 1 the selected one, so the parent's
            // Sprites array needs at least two entries.
            m_SpRender.sprite = isSelect ? m_Sp[1] : m_Sp[0];
            m_IsSelect = isSelect;
        }

        private void OnMouseUpAsButton()
        {
            // The flag is flipped before the broadcast, so a second click on a selected point
            // sends false and deselects it.
            m_IsSelect = !m_IsSelect;
            m_Control.SelectPoint(Type, m_IsSelect);
        }


        private void OnDisable()
        {
            _Select(false);
        }
    }
}
