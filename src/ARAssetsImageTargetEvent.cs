/*
 * Declares an empty component that has no fields or methods.
 */
using easyar;
using DG.Tweening;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.AddressableAssets;
using Lean.Common;
using Lean.Touch;

public class ARAssetsImageTargetEvent : MonoBehaviour
{

}
