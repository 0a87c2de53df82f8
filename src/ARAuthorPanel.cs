/*
 * Shows a camera-permission prompt. It starts hidden, reads the EasyAR camera permission state
 * once in Start, and deactivates itself in FixedUpdate when that state is Allow. OpenSystemSetting
 * opens the app's settings page and hides the prompt.
 */
using EasyAR.Sense.Permission;
using UnityEngine;

public class ARAuthorPanel : MonoBehaviour
{
    public static ARAuthorPanel Ins;
    private PermissionState permissionState;

    private bool m_IsCameraAuthor;
    public void Awake()
    {
        Ins = this;
    }
    void Start()
    {
        ShowPanel(false);
        permissionState = PermissionsState.GetCameraPermissionState();
    }

    public void ShowPanel(bool isShow)
    {
        GetComponent<CanvasGroup>().alpha = isShow? 1 : 0;
        GetComponent<CanvasGroup>().interactable = isShow;
        GetComponent<CanvasGroup>().blocksRaycasts = isShow;
    }

    private void FixedUpdate()
    {
        if (permissionState == PermissionState.Allow)
        {
            gameObject.SetActive(false);
        }
    }

    public void OpenSystemSetting()
    {
        PermissionsState.OpenAppSettings();
        ShowPanel(false);
    }
}
