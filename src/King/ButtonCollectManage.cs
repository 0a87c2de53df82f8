/*
 * Flips a two-state control each time OnButton runs. In half a second the button turns to one of
 * two Euler rotations, and in 0.3 seconds the controlled RectTransform slides to one of two
 * anchored Y values.
 */
using UnityEngine;
using DG.Tweening;
namespace King
{
    public class ButtonCollectManage : MonoBehaviour
    {
        [Header("要控制的物体")]
        [SerializeField]
        private GameObject ControlObj;
        [Header("要控制的按钮")]
        [SerializeField]
        private GameObject ButtonObj;
        [Header("初始位置")]
        [SerializeField]
        private Vector3 Defaultpos;
        [Header("目标位置")]
        [SerializeField]
        private Vector3 ObjectivesPos;
        [Header("初始物体位置Y")]
        [SerializeField]
        private float DefaultFloat;
        [Header("目标位置Y")]
        [SerializeField]
        private float ObjectivesFloat;
        [Header("点击判定")]
        [SerializeField]
        private bool isup;

        // Start is called before the first frame update
        void Start()
        {

        }
        public void OnButton()
        {
            // The serialized starting value of isup decides which direction the first press goes.
            // With isup false, the first press moves to ObjectivesPos and ObjectivesFloat.
            isup = !isup;
            ButtonObj.transform.DORotate(isup ? ObjectivesPos : Defaultpos, 0.5f);
            ControlObj.GetComponent<RectTransform>().DOAnchorPosY(isup ? ObjectivesFloat : DefaultFloat, 0.3f);
        }
    }
}
