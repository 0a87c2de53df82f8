/*
 * Reacts to one reef formation stage's Toggle. Turning it on colours the label, focuses the camera
 * on the stage, resets the split models, hides the hotspot numbers, parks and shows the water
 * under the stage's slot, lights the outline if LightIsup is set and plays narration named after
 * the stage. Stages before 大堡礁的形成 open a cut-away model, while the last shows FormingProcess
 * instead. The enum value indexes GreatBarrierReefManager's arrays, so 大堡礁的形成 (4) needs a fifth
 * WaterPos entry.
 */
using EPOOutline;
using UnityEngine;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zUI;
using zCommon.zWidget;

namespace King.GreatBarrierReef
{
    public class FormingProcessMenu : MonoBehaviour
    {
        public enum FormingProcessMenuEnum
        {
            岸礁, 堡礁, 潟湖,环礁, 大堡礁的形成
        }
        [Header("类型")]
        public FormingProcessMenuEnum type;
        [Header("相机Position")]
        public Vector3 CameraPos;
        [Header("聚焦的相机位置")]
        public Vector3 CameraPot;
        [Header("默认相机聚焦位置")]
        Vector3 DefaultCameraPot= new Vector3(-69.53303f, 24.42709f, 54.997f);
        [Header("菜单文本")]
        public Text FormingProcessMenuText;
        [Header("菜单文本颜色")]
        public Color FormingProcessMenuColor;

        [Header("判定时候需要发光")]
        [SerializeField]
        bool LightIsup;
        [Header("外发光")]
        public GameObject ExternalLightEmitting;
        // Start is called before the first frame update
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnFormingProcessMenu(isup);
                });
        
        }
        void OnFormingProcessMenu(bool isup)
        {
            FormingProcessMenuText.color = isup? FormingProcessMenuColor: new Color(1, 1, 1, 1);
            // When off, the camera returns to DefaultCameraPot and to the same second vector that
            // MenuManager uses when the formation menu opens.
            CameraInteractionControl.Ins.SetCameraPos(isup? CameraPot : DefaultCameraPot, isup?CameraPos : new Vector3(-0.03f, -0.13f, -0.24f));

            GreatBarrierReefManager.ins.CloseCutHalf();
            GreatBarrierReefManager.ins.OnHotsMun(isup?false:true);

            GreatBarrierReefManager.ins.OnWaterPos((int)type);
            GreatBarrierReefManager.ins.Water.SetActive(isup);
            if (LightIsup)
            {
                ExternalLightEmitting.GetComponent<Outlinable>().OutlineParameters.Enabled = isup;
            }


            if (type != FormingProcessMenuEnum.大堡礁的形成)
            {
                AudioTextControl.Ins.Play(type.ToString(), "");
                GreatBarrierReefManager.ins.OnCutHalf((int)type);
                GreatBarrierReefManager.ins.FormingProcess.SetActive(false);
            }
            else
            {
                AudioTextControl.Ins.Play(type.ToString(), "");
                GreatBarrierReefManager.ins.FormingProcess.SetActive(true);
            }
            // On untoggle, the branch above has already played narration and, for stages 0 to 3,
            // opened a cut view. This block undoes that by restoring every model, stopping
            // narration and hiding FormingProcess, so it must stay last.
            if (!isup)
            {
                GreatBarrierReefManager.ins.OnModel();
                AudioTextControl.Ins.Stop();

                GreatBarrierReefManager.ins.FormingProcess.SetActive(false);
            }
         
        }
    }
}
