/*
 * Makes a hotspot into a click toggle that flips HotIsup, passes the new state and its TextMeshPro
 * to TMPMaskControl, and drives the emission colour of the first material on its Line mesh. When
 * on, the emission pulses endlessly toward an amber colour; when off, and whenever the component
 * is disabled, it tweens to red over one second. A 横 hotspot also forces the vertical hotspot held
 * by MenuManagement off and red, and a 竖 hotspot does the same to the Horizontal one, so clicking
 * one hotspot of the pair turns the other off.
 */
using DG.Tweening;
using UnityEngine;

namespace King.ApplicationOfWarpAndWeftMesh
{
    public class HotspotControl : MonoBehaviour
    {
        public enum HotEnum
        {
            横,
            竖
        }
        public bool HotIsup;
        [Header("类型")]
        public HotEnum type;
        public TMPro.TextMeshPro m_textPro;
        [Header("线")]
        public GameObject Line;
        
        void Start()
        {

        }

        public void OnMouseUpAsButton()
        {
            // The flag is flipped before it is used, so the first click turns the hotspot on.
            HotIsup = !HotIsup;
            TMPMaskControl.Ins.ShowMask(HotIsup, m_textPro, Vector3.zero);
            if (HotIsup)
            {
                // Killing the material's running tweens first keeps the endless pulse from
                // competing with the new colour tween.
                Line.GetComponent<MeshRenderer>().materials[0].DOKill();
                // This tweens _EmissionColor over one second, and a loop count of -1 with Yoyo
                // repeats it forever, swinging back and forth between the starting colour and this
                // one.
                Line.GetComponent<MeshRenderer>().materials[0].DOColor(new Color(1f, 0.7884127f, 0f),"_EmissionColor", 1).SetLoops(-1,LoopType.Yoyo);
               
            }
            else
            {
                Line.GetComponent<MeshRenderer>().materials[0].DOKill();
                Line.GetComponent<MeshRenderer>().materials[0].DOColor(Color.red,"_EmissionColor", 1);
            }
            if (type == HotEnum.横)
            {
                // The partner is reached through MenuManagement, so both the vertical and the
                // Horizontal objects must carry a HotspotControl with its Line set.
                MenuManagement.ins.vertical.GetComponent<HotspotControl>().HotIsup = false;
                MenuManagement.ins.vertical.GetComponent<HotspotControl>().Line.GetComponent<MeshRenderer>().materials[0].DOKill();
                MenuManagement.ins.vertical.GetComponent<HotspotControl>().Line.GetComponent<MeshRenderer>()
                    .materials[0].DOColor(Color.red,"_EmissionColor", 1);
            }
            else if (type == HotEnum.竖)
            {
                MenuManagement.ins.Horizontal.GetComponent<HotspotControl>().HotIsup = false;
                MenuManagement.ins.Horizontal.GetComponent<HotspotControl>().Line.GetComponent<MeshRenderer>().materials[0].DOKill();
                MenuManagement.ins.Horizontal.GetComponent<HotspotControl>().Line.GetComponent<MeshRenderer>()
                    .materials[0].DOColor(Color.red, "_EmissionColor",1);
            }
        }

        /// <summary>
        /// Disabling resets the flag, the mask and the colour, so the hotspot comes back in the off
        /// state when it is re-enabled.
        /// </summary>
        public void OnDisable()
        {
            HotIsup = false;
            TMPMaskControl.Ins.ShowMask(HotIsup, m_textPro, Vector3.zero);
            Line.GetComponent<MeshRenderer>().materials[0].DOKill();
            Line.GetComponent<MeshRenderer>().materials[0].DOColor(Color.red,"_EmissionColor", 1);
        }
    }
}
