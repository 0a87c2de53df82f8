using UnityEngine;
using UnityEngine.UI;

public class PageViewAutoPlay : MonoBehaviour
{

	[SerializeField] PageView m_PageView;
	private int m_PageCount;
	private int m_CurrentIndex;
	[SerializeField]
	private float m_Interval = 5;
	/// <summary>
	/// 是否自动播放
	/// </summary>
	[SerializeField] bool m_IsAutoPlay;

	void Start()
	{
		m_PageCount = m_PageView.toggleList.childCount;
		if (m_IsAutoPlay)
		{
			AutoPlay(true, m_Interval);
		}
	}

	/// <summary>
	/// 点击按钮PageView进行切换展示
	/// </summary>
	/// <param name="isLeft">If set to <c>true</c> is left.</param>
	public void ClickedBtn(bool isLeft)
	{
		m_CurrentIndex = m_PageView.CurrentPageIndex;
		if (isLeft)
		{
			m_CurrentIndex--;
		}
		else
		{
			m_CurrentIndex++;
		}
		// Wrap at both ends: with 3 pages, left from 0 goes to 2 and right from 2 goes to 0.
		if (m_CurrentIndex < 0)
		{
			m_CurrentIndex = m_PageCount - 1;
		}

		if (m_CurrentIndex == m_PageCount)
		{
			m_CurrentIndex = 0;
		}

		m_PageView.pageTo(m_CurrentIndex);
	}

	/// <summary>
	/// 轮播图自动轮播
	/// </summary>
	/// <param name="isPlay">If set to <c>true</c> is play.</param>
	public void AutoPlay(bool isPlay, float interval = 1.5f)
	{

		if (isPlay)
		{
			// Advances at once, then every interval seconds; the string must match the method
			// name.
			InvokeRepeating("InvokeCLicked", 0f, interval);
		}
		else
		{
			CancelInvoke("InvokeCLicked");

		}
	}

	void InvokeCLicked()
	{
		ClickedBtn(false);
	}

}
