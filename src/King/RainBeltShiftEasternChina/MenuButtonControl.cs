/*
 * Forwards pointer down, enter and up to the shared ArrowsControl and reacts to its SelectEvent.
 * Every button subscribes, so each one sees every event. Only the button matching the sent one
 * acts, and the rest clear IsSlider. A selected button passes its month name and both air mass
 * positions to MenuButtonManager; a deselected one passes zero vectors and stops audio. All
 * pointer handlers do nothing while MenuButtonManager.ins.isup is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace King.RainBeltShiftEasternChina
{
    public class MenuButtonControl : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerUpHandler, IPointerDownHandler
    {
        public bool IsSlider;
        [Header("暖气团")]
        public Vector3 WarmAirMassPos;
        [Header("冷气团")]
        public Vector3 ColdAirMass;

        public SelectMenuManager.MonthrType type;

        void Start()
        {
            // ArrowsControl.ins is assigned in Awake, which runs before Start for objects active
            // at load, so it is set here.
            ArrowsControl.ins.SelectEvent += new System.Action<bool, MenuButtonControl>(SelectConfirm);
        }

        void Update()
        {

        }

        private void SelectConfirm(bool selected, MenuButtonControl point)
        {
            if (point.gameObject == gameObject)
            {
                IsSlider = selected;
                if (IsSlider)
                {
                    MenuButtonManager.ins.OnButtonManager(type.ToString(), selected, WarmAirMassPos, ColdAirMass);
                    // Month 9 plays its narration while isup is false; other months stop any
                    // playing audio instead.
                    if (type == SelectMenuManager.MonthrType.m_9)
                    {
                        if (!MenuButtonManager.ins.isup)
                        {
                            AudioTextControl.Ins.Play("九月");
                        }
                    }
                    else
                    {
                        if (!MenuButtonManager.ins.isup)
                            AudioTextControl.Ins.Stop();
                    }

                    MenuButtonManager.ins.CloseHotSpot();
                    CloseHotSpot();
                }
                else
                {
                    MenuButtonManager.ins.OnButtonManager(type.ToString(), selected, Vector3.zero, Vector3.zero);
                    AudioTextControl.Ins.Stop();
                    MenuButtonManager.ins.CloseHotSpot();
                    CloseHotSpot();
                }
            }
            else
            {
                IsSlider = false;
            }
        }

        //关闭全部热点
        public void CloseHotSpot()
        {
            // Clears the mask on every label listed in MenuButtonManager.ins.HotSpot.
            for (int i = 0; i < MenuButtonManager.ins.HotSpot.Length; i++)
            {
                TMPMaskControl.Ins.ShowMask(false, MenuButtonManager.ins.HotSpot[i].GetComponent<TMPro.TextMeshPro>());
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!MenuButtonManager.ins.isup)
            {
                ArrowsControl.ins.OnSetPos(gameObject.transform);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!MenuButtonManager.ins.isup)
            {
                ArrowsControl.ins.SelectConfirm(this);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!MenuButtonManager.ins.isup)
            {
                // Arms the arrow so that this call and any enter on other buttons before release
                // move it.
                ArrowsControl.ins.AwakeBool = true;
                ArrowsControl.ins.OnSetPos(gameObject.transform);
            }
        }
    }
}
