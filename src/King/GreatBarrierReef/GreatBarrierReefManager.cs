/*
 * Holds the reef scene's objects and the show/hide helpers that the reef menus and hotspots call
 * through the static ins, which Awake sets. CutHalf, polySurface, Model and Hotspot are parallel
 * arrays indexed by FormingProcessMenuEnum value, and WaterPos is indexed the same way. The menus
 * switch between a whole-model view (OnModel) and one cut-away view (CloseCutHalf followed by
 * OnCutHalf).
 */
using DG.Tweening;
using King.GlacialLandforms;
using UnityEngine;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zUI;

namespace King.GreatBarrierReef
{
    public class GreatBarrierReefManager : MonoBehaviour
    {
        public static GreatBarrierReefManager ins;
        [Header("菜单珊瑚礁")]
        public GameObject[] MenusCay;
        [Header("菜单形成过程")]
        public GameObject[] MenusFormingProcess;
        [Header("地球")]
        public GameObject Earth;
        [Header("热点珊瑚礁")]
        public GameObject Cay;
        /// <summary>
        /// The coral hotspot whose open flag and text mask OnCay resets.
        /// </summary>
        public HotspotManager m_Hotspot;
        [Header("热点图片展示")]
        public GameObject HotspotImage;
        [Header("切半模型")]
        public GameObject[] CutHalf;
        [Header("半边条状")]
        public GameObject[] polySurface;

        [Header("模型管理")]
        public GameObject[] Model;
        [Header("模型热点管理")]
        public GameObject[] Hotspot;
        [Header("形成过程模型")]
        public GameObject FormingProcess;
        [Header("形成过程菜单")]
        public GameObject[] MenusToggle;
        [Header("模型热点数字")]
        public GameObject[] HotsMun;
        [Header("水的位置")]
        public GameObject[] WaterPos;
        [Header("水")]
        public GameObject Water;
        private void Awake()
        {
            ins = this;
        }
        public void OnCay(bool isup)
        {
            Debug.Log(isup);
            // Fades the alpha of the Earth mesh's second material to 1 over three seconds when
            // shown, and to 0 when hidden.
            Earth.GetComponent<MeshRenderer>().materials[1].DOFade(isup? 1:0, 3f);
            Cay.SetActive(isup);
            m_Hotspot.HotspotBool = false;
            if (!isup)
            {
                TMPMaskControl.Ins.ShowMask(false, m_Hotspot.m_TextMeshPro, default, default);
                AudioTextControl.Ins.Stop();
            }
            MenusCay[0].SetActive(true);
            // Both paths end with the formation menus hidden, all their toggles cleared and
            // MenusCay[0] visible.
            OnMenusFormingProcess(false);
        }
        public void OnMenusFormingProcess(bool isup)
        {
            for (int i = 0; i < MenusFormingProcess.Length; i++)
            {
                MenusFormingProcess[i].SetActive(isup);
            }
            MenusCay[0].SetActive(isup?false:true);
            if (!isup)
            {
                // Setting isOn to false fires onValueChanged on each toggle that was on, so
                // FormingProcessMenu undoes its camera, water and model changes.
                OnMenusToggle();
            }
        }
        public void OnHotsMun(bool isup)
        {
            for (int i = 0; i < HotsMun.Length; i++)
            {
                HotsMun[i].SetActive(isup);
            }
        }
        public void CloseHotspotImage()
        {
            HotspotImage.SetActive(false);
        }

        public void CloseCutHalf()
        {
            // Hides the Model and Hotspot entries for each index below CutHalf.Length and leaves
            // CutHalf and polySurface as they are; Model and Hotspot need at least that many
            // entries.
            for (int i = 0; i < CutHalf.Length; i++)
            {
                Model[i].SetActive(false);
                Hotspot[i].SetActive(false);
            }
        }
        public void OnModel()
        {
            // Restores the whole view at every index, turning the CutHalf piece back on and hiding
            // the strip; the other three arrays need at least Model.Length entries.
            for (int i = 0; i < Model.Length; i++)
            {
                CutHalf[i].SetActive(true);
                polySurface[i].SetActive(false);
                Model[i].SetActive(true);
                Hotspot[i].SetActive(true);
            }
        }
        public void OnCutHalf(int CutHalfInt)
        {
            // Swaps one whole piece for its strip: for example, 堡礁 (1) hides CutHalf[1] and shows
            // polySurface[1], Model[1] and Hotspot[1].
            polySurface[CutHalfInt].SetActive(true);
            CutHalf[CutHalfInt].SetActive(false);
            Model[CutHalfInt].SetActive(true);
            Hotspot[CutHalfInt].SetActive(true);
        }

        public void OnFormingProcess()
        {
            FormingProcess.SetActive(true);
        }

        public void OnMenusToggle()
        {
            for (int i = 0; i < MenusToggle.Length; i++)
            {
                MenusToggle[i].GetComponent<Toggle>().isOn = false;
            }
        }

        public void OnWaterPos(int WaterInt)
        {
            // worldPositionStays false, plus zeroed local position and rotation, puts the water
            // exactly on the slot's origin and orientation.
            Water.transform.SetParent(WaterPos[WaterInt].transform,false);
            Water.transform.localPosition = Vector3.zero;
            Water.transform.localEulerAngles = Vector3.zero;
        }

    }
}
