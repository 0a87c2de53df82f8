/*
 * Ties a UI Toggle to one menu type. Each change of the toggle recolours its label, moves the
 * camera to the target or default position, and asks ModelsManage to show that type's group or the
 * defaults.
 */
using System.ComponentModel.Design;
using UnityEngine;
using UnityEngine.UI;

namespace King.WorldBarometricBelt
{
    public class TheMenuControl : MonoBehaviour
    {
        [Header("字体")][SerializeField] Text m_typeface;
        [Header("当前类型")]
        public TheMenuEnum type;
        [Header("初始位置")][SerializeField] Vector3 Defaultpos;
        [Header("目标位置")][SerializeField] Vector3 ObjectivesPos;
        public enum TheMenuEnum
        {
            单圈环流,
            三圈环流,
            季节移动
        }
        // Start is called before the first frame update
        void Start()
        {
            // The listener fires for both checking and unchecking, and the order is label and
            // camera, then models.
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnfaceChangeColor(isup);
                // The enum name must equal a case string in ModelsManage.TheMenu, or the default
                // models are shown.
                ModelsManage.ins.TheMenu(type.ToString(), isup);
                OnAnimator(isup);
            });
        }
        /// <summary>
        /// 文字改变颜色
        /// </summary>
        /// <param name="isup"></param>
        void OnfaceChangeColor(bool isup)
        {
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
            // Checked moves the camera to ObjectivesPos, and unchecked moves it back to
            // Defaultpos.
            CameraInteractionControl.Ins.SetCameraPos(isup ? ObjectivesPos : Defaultpos);
        }

        public void OnAnimator(bool isup)
        {
            Debug.Log(type);
        }
        void OnPlay()
        {
            Debug.Log("1111");
            ModelsManage.ins.SeasonalMovement[0].GetComponent<Animation>().Play("three_circles_1");
        }
    }

}
