using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one shared mask for ShowMask and a pool for ShowMaskWithTMP; whichever instance runs Awake
/// last becomes Ins.
/// </summary>
public class TMPMaskControl : MonoBehaviour
{
    public static TMPMaskControl Ins;

    [SerializeField] GameObject m_MaskSpPrefab;
    GameObject m_SR;
    GameObject m_SR1;

    private void Awake()
    {
        Ins = this;

    }

    /// <summary>
    /// Moves the single shared mask under tmp and sizes it to the text rect plus sizeOffset; hiding
    /// only deactivates it, so it stays under the last text.
    /// </summary>
    public void ShowMask(bool isShow, TMPro.TextMeshPro tmp, Vector3 posOffset = default, Vector2 sizeOffset = default)
    {
        if (isShow)
        {
            if (m_SR == null)
            {
				m_SR = Instantiate(m_MaskSpPrefab);
                m_SR1 = m_SR;
            }
            _FitMask(m_SR, tmp, posOffset, sizeOffset);
        }
        if (m_SR != null)
        {
            m_SR1.SetActive(false);
            m_SR.SetActive(isShow);
        }
    }

    //临时用
    Queue<GameObject> m_SRsQueue = new Queue<GameObject>();
    /// <summary>
    /// Takes a pooled mask, or makes one when the pool is empty; hand it back through
    /// CloseMaskWithTMP so it can be reused.
    /// </summary>
    public GameObject ShowMaskWithTMP(TMPro.TextMeshPro tmp, Vector3 posOffset = default, Vector2 sizeOffset = default)
    {
        if (m_SRsQueue.Count == 0)
        {
            m_SRsQueue.Enqueue(Instantiate(m_MaskSpPrefab));
        }
        var maskObj = m_SRsQueue.Dequeue();
        maskObj.SetActive(true);
        _FitMask(maskObj, tmp, posOffset, sizeOffset);
        return maskObj;
    }

    /// <summary>
    /// Puts the mask under tmp and sizes it to the text rect plus sizeOffset. Local scale, rotation
    /// and position are reset right after parenting, so the mask lines up with tmp's origin whatever
    /// the world-position flag keeps.
    /// </summary>
    private void _FitMask(GameObject maskObj, TMPro.TextMeshPro tmp, Vector3 posOffset, Vector2 sizeOffset)
    {
        maskObj.transform.SetParent(tmp.transform, true);
        var size = tmp.GetComponent<RectTransform>().sizeDelta;
        maskObj.transform.localScale = Vector3.one;
        maskObj.transform.localEulerAngles = Vector3.zero;
        maskObj.transform.localPosition = Vector3.zero;
        maskObj.GetComponent<RectTransform>().localPosition += posOffset;
        maskObj.GetComponent<RectTransform>().sizeDelta = size + sizeOffset;
        maskObj.GetComponent<SpriteRenderer>().size = size + sizeOffset;
    }
    public void CloseMaskWithTMP(GameObject maskObj)
    {
        maskObj.SetActive(false);
        // Stays parented to its last text until it is taken from the pool again.
        m_SRsQueue.Enqueue(maskObj);
    }
}
