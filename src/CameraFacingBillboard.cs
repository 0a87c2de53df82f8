using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{ 
    public Camera _Camera;
    // Use this for initialization  
    void Start()
    {
        // Falls back to the main camera when none is assigned.
        if(_Camera == null) _Camera = Camera.main;
    }


    // Update is called once per frame  
    void LateUpdate()
    {
        // Runs after all Update calls, so this frame's camera pose is used.
        transform.LookAt(_Camera.transform, transform.up);
    }
}
