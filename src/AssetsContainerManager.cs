/*
 * Holds a title string and a text-dictionary selector for an asset container and exposes the last
 * awoken instance through Ins. At Start it disables any Lean pinch, rotate, drag, multi-update,
 * scale-constraint and tap components found on the same GameObject, so the container starts
 * without touch manipulation.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class AssetsContainerManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; with several containers, the last to wake is kept.
    /// </summary>
    public static AssetsContainerManager Ins;
    [SerializeField] private string m_TitleStr;
    public AssetsTextDicEnum AssetsTextDicType;
    void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        _DisabledLean();
    }
    /// <summary>
    /// Each component is checked before it is disabled, so a missing one is skipped. Only
    /// components on this GameObject are affected, not those on its children.
    /// </summary>
    void _DisabledLean()
    {
        if (GetComponent<LeanPinchScale>())
        {
            GetComponent<LeanPinchScale>().enabled = false;
        }
        if (GetComponent<Lean.Common.LeanManualRotate>())
        {
            GetComponent<Lean.Common.LeanManualRotate>().enabled = false;
        }
        if (GetComponent<Lean.Touch.LeanMultiUpdate>())
        {
            GetComponent<Lean.Touch.LeanMultiUpdate>().enabled = false;
        }
        if (GetComponent<Lean.Common.LeanConstrainScale>())
        {
            GetComponent<Lean.Common.LeanConstrainScale>().enabled = false;
        }
        if (GetComponent<Lean.Touch.LeanDragTranslate>())
        {
            GetComponent<Lean.Touch.LeanDragTranslate>().enabled = false;
        }

        if (GetComponent<LeanFingerTap>())
        {
            GetComponent<LeanFingerTap>().enabled = false;
        }
    }

    /// <summary>
    /// Members take values from 0 upward in declaration order, and Unity stores the field as that
    /// number, so reordering changes what saved AssetsTextDicType values mean.
    /// </summary>
    public enum AssetsTextDicEnum
    {
        Assets1_1,
        Assets1_2,
        Assets2_2,
        Assets2_3,
        Assets2_4,
        Assets2_5,
        Assets2_6,
        Assets2_7,
        Assets3_1,
        Assets3_2_1,
        Assets3_2_2,
        Assets3_2_3,
        Assets4_1,
        Assets4_2,
        Assets4_3,
        Assets4_4,
        Assets4_5,
        Assets4_6,
        Assets5_1,
    }
    void OnEnable()
    {

    }
    void OnDisable()
    {

    }

}
