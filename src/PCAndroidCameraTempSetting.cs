using UnityEngine;
/// <summary>
/// 该脚本挂载在相机旋转父级中，用于区分平板UI不同参数
/// </summary>
public class PCAndroidCameraTempSetting : MonoBehaviour
{
    CameraMouseOrbitImproved cam;
    bool isAndroid;
    // Start is called before the first frame update
    void Start()
    {
        // Forced true, so rotation speed is always 0.1 and zoom scale is negative, which reverses
        // the pinch direction.
        isAndroid = true;
        float rotSpeed = isAndroid ? 0.1f : 1;
        float zoomScale = isAndroid ? -0.0001f : 0.001f;

        cam = GetComponent<CameraMouseOrbitImproved>();
        cam.rotXSpeed = rotSpeed;
        cam.rotYSpeed = rotSpeed;
        cam.ZoomScale = zoomScale;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
