using UnityEngine;

public class MeteorShowterControl : MonoBehaviour
{
	/// <summary>
	/// Replays the particle system at once and then every 25 seconds while enabled; the repeat is
	/// cancelled when the object is disabled.
	/// </summary>
	private void OnEnable ()
	{
		InvokeRepeating("_PlayParticaleAnim", 0f, 25f);
	}

	private void OnDisable ()
	{
		CancelInvoke("_PlayParticaleAnim");
	}
	
	private void _PlayParticaleAnim()
	{
		GetComponent<ParticleSystem>().Play();
	}
	// Update is called once per frame
	void Update () 
	{

	}
}
