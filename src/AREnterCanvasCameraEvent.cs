/*
 * Points this Canvas's world camera at the camera holding ARCameraSetting, when one exists.
 */
using UnityEngine;

public class AREnterCanvasCameraEvent : MonoBehaviour//UI更换相机赋值
{
    void Start()
    {
        //UI适应相机
        if(FindObjectOfType<ARCameraSetting>()!=null)
        {
        GetComponent<Canvas>().worldCamera = FindObjectOfType<ARCameraSetting>().GetComponent<Camera>();
        }
    }
}
