//This script rotates the attached object.

using UnityEngine;

/// <summary>
/// Lets OnRenderObject run outside play mode, where it handles editor rotation.
/// </summary>
[ExecuteInEditMode]
public class Rotator : MonoBehaviour {
	public float Rate = 0.25f;
	public bool rotateVertically = true;
	public bool rotateinEditor = false;

	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
		if(Application.isPlaying) {
			if(rotateVertically) {
				// The factor of 60 makes Rate the degrees per frame at 60 fps, so Rate 0.25 turns
				// 15 degrees per second.
				gameObject.transform.RotateAround(transform.position, transform.up, Rate*Time.deltaTime*60.0f);
			}
			else {
				gameObject.transform.RotateAround(transform.position, transform.forward, Rate*Time.deltaTime*60.0f);
			}
		}
	}

	void OnRenderObject(){
		// Outside play mode this runs only when the object renders, so editor rotation advances on
		// repaints and only while rotateinEditor is set.
		if(!(Application.isPlaying)) {
			if(rotateinEditor) {	
				if(rotateVertically) {
					gameObject.transform.RotateAround(transform.position, transform.up, Rate*Time.deltaTime*60.0f);
				}
				else {
						gameObject.transform.RotateAround(transform.position, transform.forward, Rate*Time.deltaTime*60.0f);
				}
			}
		}
	}
}
