using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 轮播图: page i (child i of m_PageContainer) is shown while indicator toggle i (child i of
/// toggleList) is on
/// </summary>
public class PageView : MonoBehaviour
{
    public Transform toggleList;
    [SerializeField] private Transform m_PageContainer;
    private int m_CurrentPageIndex;

    public int CurrentPageIndex
    {
        get { return m_CurrentPageIndex; }
    }

    private void Start()
    {
        for (int i = 0; i < toggleList.childCount; i++)
        {
            int index = i;
            // Tapping an indicator turns to its page.
            toggleList.GetChild(i).GetComponent<Toggle>().onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn && index != m_CurrentPageIndex)
                {
                    pageTo(index);
                }
            });
        }
        pageTo(m_CurrentPageIndex);
    }

    public void pageTo(int index)
    {
        m_CurrentPageIndex = index;
        for (int i = 0; i < toggleList.childCount; i++)
        {
            toggleList.GetChild(i).GetComponent<Toggle>().isOn = i == index;
            if (i < m_PageContainer.childCount)
            {
                m_PageContainer.GetChild(i).gameObject.SetActive(i == index);
            }
        }
    }
}
