/*
 * Waits until the end of the first frame. It then sets the first particle renderer found among its
 * children to billboard mode with local alignment, and places that renderer at a fixed local
 * position with zero rotation.
 */
using UnityEngine;
using System.Collections;

public class AuroraControl : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(_WaitInit());
	}

	private IEnumerator _WaitInit()
	{
		yield return new WaitForEndOfFrame();
		GetComponentInChildren<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Billboard;
		GetComponentInChildren<ParticleSystemRenderer>().alignment = ParticleSystemRenderSpace.Local;
		GetComponentInChildren<ParticleSystemRenderer>().gameObject.transform.localPosition = new Vector3(58.4f, 11.9f, -142.7f);
		GetComponentInChildren<ParticleSystemRenderer>().gameObject.transform.localEulerAngles = Vector3.zero;
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.A))
		{
		}
	}
}
