/*
 * Opens a gift box by turning its two lid halves outward and then hands control to the parent
 * GiftPanel.
 */
using DG.Tweening;
using UnityEngine;

public class GiftBoxAnimEvent : MonoBehaviour
{
    [SerializeField] private Transform m_BoxTopLeftImage;
    [SerializeField] private Transform m_BoxTopRightImage;

    private float m_RotZ = 50;
    private float m_Duration = 0.5f;
    [SerializeField] private GameObject m_GiftBoxPanel;
    void Start()
    {
        m_GiftBoxPanel.SetActive(true);
    }

    public void PlayAnim()
    {
        m_BoxTopLeftImage.DOLocalRotate(new Vector3(0, 0, m_RotZ), m_Duration).SetEase(Ease.OutBack);
        // The lids turn 50 degrees in opposite directions over 0.5 s, and only the right lid's
        // completion calls GiftPanel.OnClick.
        m_BoxTopRightImage.DOLocalRotate(new Vector3(0, 0, -m_RotZ), m_Duration).SetEase(Ease.OutBack).OnComplete(() =>
        {
            GetComponentInParent<GiftPanel>().OnClick();
        });
    }
}
