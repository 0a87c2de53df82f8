/*
 * Ties image recognition to a single Addressables model instance placed on the recognized target.
 * RecognitionImage records the tracked target and, when a target with a different name replaces
 * it, releases the current model first. SetInsObj places a loaded instance under the model
 * container and keeps its handle, so ResetDestroyInsObj can release it later. Events tell
 * listeners about recognition, loss, instancing and destruction. On disable the model is released
 * and the page container destroyed, and at Start InfoItemDic is filled asynchronously from
 * ARAssetManager.
 */
using System;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine.AddressableAssets;
using DG.Tweening;
using UnityEngine.Animations;
using System.Threading.Tasks;

public class ARAssetImageTargeManager : SerializedMonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several instances the last one to wake is kept.
    /// </summary>
    public static ARAssetImageTargeManager Ins;
    private bool m_IsFoundTarget;
    /// <summary>
    /// Stays empty until the await in _GetAssetsDic completes, so lookups made right after Start
    /// find no entries.
    /// </summary>
    public Dictionary<string, List<ARAssetManager.InfoItem>> InfoItemDic = new Dictionary<string, List<ARAssetManager.InfoItem>>();

    [SerializeField] private easyar.ImageTargetController m_CurrentImageTarget;
    [SerializeField] private Transform m_3DModelContainer;
    private AREnterPointEvent m_CurrentPointEvent;

    /// <summary>
    /// Stays default and invalid until SetInsObj runs, which is why the release calls check IsValid
    /// first.
    /// </summary>
    AsyncOperationHandle<GameObject> m_CurrentHandle;

    UnityEngine.Object m_ResObj;

    public Transform ContainerForCamera;//当前的3DModelPage

    [SerializeField]
    public Transform m_CurrentImagePageConainer;//当前的人物画像容器

    public void Awake()
    {
        Ins = this;
    }
    public bool IsFonunTarget
    {
        get { return m_IsFoundTarget; }
        set { m_IsFoundTarget = value; }
    }
    public event Action<AREnterPointEvent> OnInstanceObjEvent;
    public event Action<AREnterPointEvent> OnDestroyObjEvent;
    public void SetInsObj(AsyncOperationHandle<GameObject> handle, AREnterPointEvent pointEvent)
    {
        // worldPositionStays is true, so world rotation and scale are kept; zeroing localPosition
        // then puts the model at the container's origin.
        handle.Result.transform.SetParent(m_3DModelContainer, true);
        handle.Result.transform.localPosition = Vector3.zero;
        //托管内存，用于关闭窗口删除model
        m_CurrentHandle = handle;
        m_CurrentPointEvent = pointEvent;

        // The target comes from the point event and replaces whatever RecognitionImage stored.
        m_CurrentImageTarget = pointEvent.PointImageTargetEvent.GetComponent<easyar.ImageTargetController>();
        if (OnInstanceObjEvent != null)
        {
            OnInstanceObjEvent(pointEvent);
        }

    }

    /// <summary>
    /// The model release raises OnDestroyObjEvent first, then DestroyImagePageContainer raises
    /// OnLostImageEvent for the current target before destroying the page.
    /// </summary>
    private void OnDisable()
    {
        ResetDestroyInsObj();
        DestroyImagePageContainer();
    }
    public void ResetDestroyInsObj()
    {


        if (m_CurrentHandle.IsValid())
        {
            Addressables.ReleaseInstance(m_CurrentHandle);
        }
        if (m_CurrentHandle.IsValid())
        {
            Addressables.Release(m_CurrentHandle);
        }

        // Runs even when no handle was valid.
        Resources.UnloadUnusedAssets();

        // Raised even when nothing was released; the argument is null if SetInsObj has never run.
        if (OnDestroyObjEvent != null)
        {
            OnDestroyObjEvent(m_CurrentPointEvent);
        }
    }

    /// <summary>
    /// Only true has an effect; false leaves the camera background as it is.
    /// </summary>
    public void SwitchARModel(bool isARModel)
    {
        if (isARModel)
        {
            ChangeSkybox(true);
        }
    }

    public void ChangeSkybox(bool isARModel)
    {
        EasyARSessionController.Ins.SwitchCameraBackground(isARModel);
    }

    #region 图片识别部分
    public event Action<easyar.ImageTargetController> OnRecognitionImageEvent;
    public event Action<easyar.ImageTargetController> OnLostImageEvent;

    public void LostImage(easyar.ImageTargetController imageTargetBehaviour)
    {
        if (OnLostImageEvent != null)
        {
            OnLostImageEvent(imageTargetBehaviour);
        }

    }
    public void RecognitionImage(easyar.ImageTargetController imageTargetBehaviour)
    {
        // Targets are compared by GameObject name, so a different target with the same name keeps
        // the model. A null argument skips the release but still clears m_CurrentImageTarget
        // below.
        if (m_CurrentImageTarget != null && imageTargetBehaviour != null && imageTargetBehaviour.name != m_CurrentImageTarget.name)
        {
            ResetDestroyInsObj();
        }
        m_CurrentImageTarget = imageTargetBehaviour;
        if (OnRecognitionImageEvent != null)
        {

            OnRecognitionImageEvent(imageTargetBehaviour);
        }



    }
    #endregion

    private void Start()
    {
        _GetAssetsDic();
    }
    /// <summary>
    /// Start does not await this async void method, so InfoItemDic is replaced only later.
    /// </summary>
    private async void _GetAssetsDic()
    {
        InfoItemDic = await new ARAssetManager().AssetDic;
    }

    public Transform CurrentImagePageConainer { get => m_CurrentImagePageConainer; set => m_CurrentImagePageConainer = value; }

    /// <summary>
    /// Places the page so that a half-height of 0.35 units fills the camera's vertical view, using
    /// distance = 0.35 / tan(fov/2). Example: fov 60 gives halfFov = 30, tan ≈ 0.577 and distance ≈
    /// 0.606, so the target local z is ≈ 0.656 with the 0.05 margin. Reparenting waits 1 s, then
    /// the page moves and tilts −80° about X over 1 s.
    /// </summary>
    public async void SetCameraUp(Transform container)
    {
        // ContainerForCamera must carry a Camera; fieldOfView is the vertical angle in degrees.
        float halfFov = ContainerForCamera.GetComponent<Camera>().fieldOfView / 2;
        float distance = 0.35f / Mathf.Tan(halfFov * Mathf.Deg2Rad);
        // Stored before the delay, so DestroyImagePageContainer can remove the page even before it
        // is reparented.
        m_CurrentImagePageConainer = container;
        await Task.Delay(1000);
        // The page may be destroyed meanwhile, e.g. when this component is disabled.
        if (container == null)
            return;
        // The world pose is kept on reparenting, and the tweens below animate from there into
        // place.
        container.SetParent(ContainerForCamera);
        float time = 1;
        container.DOLocalMove(new Vector3(0, 0, distance + 0.05f), time).SetEase(Ease.OutBack);
        container.DOLocalRotate(new Vector3(-80, 0, 0), time, RotateMode.Fast);
    }
    public void DestroyImagePageContainer()
    {
        if (m_CurrentImageTarget != null)
        {
            LostImage(m_CurrentImageTarget);
        }
        if (m_CurrentImagePageConainer != null)
        {
            Destroy(m_CurrentImagePageConainer.gameObject);
        }

    }

}
