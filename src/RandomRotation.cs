/*
 * Spins an object about its forward axis and drifts it along a random direction, both picked once
 * in Start.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour {

    public float rotSpeed = 1.0f;
	public float driftSpeed = 1.0f;
	private float randomSpinSpeed;
	private Vector3 randomDir;

	void Start () {
		randomSpinSpeed = Random.Range(-10.0f, 10.0f);
		randomDir = Random.onUnitSphere;
	}
	 
	void Update () {
		// Per frame, not per second: rotSpeed 1 with spin 10 turns 0.5 degrees each frame.
		transform.RotateAround (transform.position, transform.forward, rotSpeed * randomSpinSpeed / 20.0f);
		transform.position += randomDir * driftSpeed / 150.0f;
	}
}
