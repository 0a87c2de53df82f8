/*
 * Drives two earth animators through boolean parameters. The outer animator's OpenIn opens or
 * closes the inside view, and the inner animator shows either the Dihe state or the Diman state,
 * never both. isOut starts true, so EarthIn and EarthOut act only on a real change, and each of
 * them clears both inner flags.
 */
using UnityEngine;

public class EarthStructure_EarthAnimControl : MonoBehaviour
{

	bool isOut = true;

	[SerializeField]
	Animator m_EarthOutAnimator;
	[SerializeField]
	Animator m_EarthInAnimator;

	public void EarthOut()
	{
		if (isOut)
		{
			return;
		}
		
		isOut = true;
		m_EarthInAnimator.SetBool(OpenDihe, false);
		m_EarthInAnimator.SetBool(OpenDiman, false);
		m_EarthOutAnimator.SetBool(OpenIn, false);
	}

	/// <summary>
	/// Clears both inner flags without changing isOut or the outer animator.
	/// </summary>
	public void CloseInAnim()
	{
		m_EarthInAnimator.SetBool(OpenDihe, false);
		m_EarthInAnimator.SetBool(OpenDiman, false);
	}

	public void EarthIn()
	{
		if (!isOut)
		{
			return;
		}
		
		isOut = false;
		m_EarthInAnimator.SetBool(OpenDihe, false);
		m_EarthInAnimator.SetBool(OpenDiman, false);
		m_EarthOutAnimator.SetBool(OpenIn, true);

	}
	
	string OpenDihe = "Open Dihe";

	string OpenDiman = "Open Diman";

	string OpenIn = "OpenIn";

	public void EarthIn_Dihe()
	{
		m_EarthInAnimator.SetBool(OpenDihe, true);
		m_EarthInAnimator.SetBool(OpenDiman, false);
	}

	public void EarthIn_Diman()
	{
		m_EarthInAnimator.SetBool(OpenDihe, false);
		m_EarthInAnimator.SetBool(OpenDiman, true);
	}

	public void ChangeExpandType(bool openDiman)
	{
		if (openDiman)
		{
			EarthIn_Diman();
		}
		else
		{
			EarthIn_Dihe();
		}
	}
}
