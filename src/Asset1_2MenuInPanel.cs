/*
 * Splits five buttons into two groups that lock each other. Pressing either of the first two
 * disables those two and enables the other three, and pressing any of the last three does the
 * reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class Asset1_2MenuInPanel : MonoBehaviour
{
	[SerializeField]
	Button m_DiheBtn;
	[SerializeField]
	Button m_DiqiaoBtn;
	[SerializeField]
	Button m_DimanBtn;
	[SerializeField]
	Button m_YanshiquanBtn;
	[SerializeField]
	Button m_RuanliucengBtn;
	// Use this for initialization
	void Start () 
	{
		m_DiheBtn.onClick.AddListener(() =>
		{
			Click(true);
		});
		m_DiqiaoBtn.onClick.AddListener(() =>
		{
			Click(true);

		});
		m_DimanBtn.onClick.AddListener(() =>
		{
			Click(false);
		});
		m_YanshiquanBtn.onClick.AddListener(() =>
		{
			Click(false);
		});
		m_RuanliucengBtn.onClick.AddListener(() =>
		{
			Click(false);
		});
		
	}

	/// <summary>
	/// true disables the first two buttons and enables the last three; false swaps both groups.
	/// </summary>
	void Click(bool isClick)
	{
		m_DiheBtn.interactable = !isClick;
		m_DiqiaoBtn.interactable = !isClick;
		
		m_DimanBtn.interactable = isClick;
		m_YanshiquanBtn.interactable = isClick;
		m_RuanliucengBtn.interactable = isClick;
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
