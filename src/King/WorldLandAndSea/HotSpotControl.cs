/*
 * Handles clicks on a land, ocean or grid-line hotspot on the globe. A click flips the hotspot's
 * state and moves the camera either to its focus position or back to a fixed start position. It
 * then broadcasts the state through TheMenuManage.HotSpotConfirm. Every instance receives that
 * broadcast in HotSpotConfirm. The instance whose type matches shows the text mask and its
 * highlight, and may play narration; the others clear their state and highlight. The 经纬线 entry is
 * highlighted by tinting the emission colour of the Lines material, and every other entry by
 * enabling its Stroke object.
 */
using UnityEngine;
using TMPro;

namespace King.WorldLandAndSea
{

    public class HotSpotControl : MonoBehaviour
    {
        public enum HotspotEnum {
            经纬线, 太平洋, 大西洋, 印度洋, 北冰洋, 亚洲, 欧洲, 非洲, 大洋洲, 北美洲, 南美洲, 南极洲
        }
        [Header("当前类型")]
        [SerializeField]
        HotspotEnum HotSottype;

        [Header("当前状态")]
        [SerializeField]
        bool iusp;
        [Header("配音状态")]
        [SerializeField]
        bool AudioIusp;

        [Header("描边")]
        public GameObject Stroke;

        /// <summary>
        /// Camera position used when a hotspot is switched off; TheMenuControl resets to the same
        /// coordinates.
        /// </summary>
        [Header("初始位置")]
        Vector3 InitialPos = new Vector3(-267.8477f, -1.234309f, 40.000f);

        [Header("聚焦位置")]
        public Vector3 SpotlightPos;

        [Header("经纬线")]
        [SerializeField]
        MeshRenderer Lines;

        // Use this for initialization
        void Start()
        {
            TheMenuManage.ins.HotSpotEvent += HotSpotConfirm;
        }
        public void HotSpotConfirm(bool isup,string type)
        {
            // An off broadcast stops narration for every listener, whatever its type.
            if (!isup)
            {
                AudioTextControl.Ins.Stop();
            }
            if (type == HotSottype.ToString())
            {
                TMPMaskControl.Ins.ShowMask(isup, this.GetComponent<TextMeshPro>());
                if (HotSottype.ToString() == "经纬线")
                {
                    Lines.materials[0].SetColor("_EmissionColor", Color.red);
                }
                else
                {
                    Stroke.SetActive(true);
                }
                // Whatever was playing is stopped first, and narration starts only when AudioIusp
                // is ticked in the Inspector.
                AudioTextControl.Ins.Stop();
                if (AudioIusp)
                {
                    AudioTextControl.Ins.Play(type,"");
                }
            }
            else
            {
                // Another type was chosen, so this hotspot's state resets and its next click turns
                // it on again.
                iusp = false;
                if (HotSottype.ToString() != "经纬线")
                {
                    Stroke.SetActive(false);
                }
                else
                {
                    Lines.materials[0].SetColor("_EmissionColor", new Color(1f, 1f, 1f));
                }
            }
        }
        public void OnMouseUpAsButton()
        {
            iusp = !iusp;
            // The broadcast runs before the camera move, and this instance receives it too, so its
            // own matching branch in HotSpotConfirm runs first.
            TheMenuManage.ins.HotSpotConfirm(iusp, HotSottype.ToString());

            if (!iusp)
            {
                CameraInteractionControl.Ins.SetCameraPos(InitialPos);
                AudioTextControl.Ins.Stop();
                if (HotSottype.ToString() != "经纬线")
                {
                    Stroke.SetActive(false);
                }
                else
                {
                    Lines.materials[0].SetColor("_EmissionColor", new Color(1f, 1f, 1f));
                }
            }
            else
            {
                CameraInteractionControl.Ins.SetCameraPos(SpotlightPos);
            }
        }
        public void OnDestroy()
        {
            // Only the grid-line entry resets the emission to white here; Stroke objects are left
            // as they are.
            if (HotSottype.ToString() == "经纬线")
            {
                Lines.materials[0].SetColor("_EmissionColor", new Color(1f, 1f, 1f));
            }

        }
    } 
}
