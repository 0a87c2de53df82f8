/*
 * Shows one selected model at a time under this transform, with a camera view that can be reset.
 * LoadAsset destroys the current model, clears the voice panel and starts a coroutine. The
 * coroutine instantiates the new model at the end of the frame, then resets pose and camera and
 * reapplies the touch settings. ButtonClicked moves a highlight image between the selection
 * buttons.
 */
using DG.Tweening;
using Lean.Common;
using Lean.Touch;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TeacherVAssetContainerControl : MonoBehaviour
{
    [SerializeField]
    LeanPitchYaw m_CameraPitchYaw;
    [SerializeField]
    Transform m_MainCamera;

    public GameObject m_CurrentAssetObj;
    Button m_CurrentButton;
    // Start is called before the first frame update
    void Start()
    {
        DisableRotScale();  //关闭2d舞台缩放，旋转
    }
    //初始化模型方位
    public void ResetPosRot()
    {
        float duration = 0.3f;//移动的时间（动画播放时间）
        // Every child is tweened back over 0.3 s, not just the current model: to the local origin
        // and to zero world rotation.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).DOLocalMove(Vector3.zero, duration);        //DOMove是世界坐标系移动，DOLocalMove是相对父物体的坐标系移动
            transform.GetChild(i).DORotate(Vector3.zero, duration);         //DORotate是世界坐标系转动，DOLocalRotate是相对父物体的坐标系转动
        }
        m_MainCamera.DOLocalMove(new Vector3(0, 0, -50), duration);
        m_CameraPitchYaw.Pitch = 0;
        m_CameraPitchYaw.Yaw = 0;
    }
    //关闭2d舞台缩放，旋转
    public void DisableRotScale()
    {
        var scales = GetComponentsInChildren<LeanPinchScale>();
        for (int i = 0; i < scales.Length; i++)
        {
            scales[i].enabled = false;
        }

        var rotations = GetComponentsInChildren<LeanManualRotate>();
        for (int i = 0; i < rotations.Length; i++)
        {
            rotations[i].enabled = false;
        }

        var drags = GetComponentsInChildren<LeanDragTranslate>();
        for (int i = 0; i < drags.Length; i++)
        {
            drags[i].enabled = true;
            drags[i].Use.RequiredFingerCount = 0;
            drags[i].Use.RequiredMouseButtons = 2;
        }
    }
    //加载所选模型
    public void LoadAsset(GameObject assetObj)
    {
        if (m_CurrentAssetObj != null)
        {
            Destroy(m_CurrentAssetObj);
            AssetsVoicePanel.Ins.PlayVoice("", "");
        }
        // A second load in the same frame drops the first one's pending model
        StopAllCoroutines();
        StartCoroutine(DelayInstance(assetObj));


    }
    //按钮点击
    public void ButtonClicked(Button btn)
    {
        // Only one button shows a highlight: the previous button's first-child Image is hidden
        // before the new one's is shown. On the first click there is no previous button.
        if (m_CurrentButton != null)
        {
            m_CurrentButton.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
        m_CurrentButton = btn;
        m_CurrentButton.transform.GetChild(0).GetComponent<Image>().enabled = true;
    }
    IEnumerator DelayInstance(GameObject assetObj)
    {
        // Waiting until the end of the frame lets the old model's deferred Destroy complete first,
        // so the old and new models never sit under this transform together.
        yield return new WaitForEndOfFrame();
        var go=Instantiate(assetObj, transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        m_CurrentAssetObj =go ;
        // A second frame wait lets the new instance initialise before ResetPosRot and
        // DisableRotScale act on it.
        yield return new WaitForEndOfFrame();

        ResetPosRot();
        // This re-runs after each load so that the new instance's Lean components also get pinch
        // scale and rotation off and the drag settings applied.
        DisableRotScale();
    }
}
