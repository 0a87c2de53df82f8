/*
 * Responds to bottom-menu toggles named for the hemispheres or the latitude band. It moves this
 * object between rest and raised positions with DOTween, shows or hides hotspot objects, starts or
 * stops narration, and tints an emissive material. It subscribes in Start and unsubscribes in
 * OnDestroy, so BottomMenuManage.ins must exist at both points. Each hemisphere branch first
 * slides to the other branch's rest position and then to its own target or rest position, so
 * switching views always passes through a neutral point.
 */
using DG.Tweening;
using UnityEngine;
using King;
using King.TellurionUpOfGraticules;
/// <summary>
/// 南北半球移动and东西半球
/// </summary>
public class NorthOrSouthEvent : MonoBehaviour
{

#region 南北半球属性
    [Header("目标高度")]
    [SerializeField]
    private Vector3 TargetEndValue;
    [Header("默认位置")]
    [SerializeField]
    private Vector3 EndValue;
    #endregion

    #region 东西半球属性
    [Header("目标高度")]
    [SerializeField]
    private Vector3 TargetEndValueZ;
    [Header("默认位置")]
    [SerializeField]
    private Vector3 EndValueZ;
    #endregion

    #region 共同属性
    [Header("是否需要变色")]
    [SerializeField]
    private bool ColorBool;
    [Header("目标颜色")]
    [SerializeField]
    private Color TargetColor;
    [Header("默认颜色")]
    [SerializeField]
    private Color DefaultColor;
    [Header("要变色的物体")]
    [SerializeField]
    private GameObject ColorObj;
    [Header("要变色的物体")]
    [SerializeField]
    private GameObject ColorObjZ;
    #endregion

    #region 二级交互
    [Header("南北半球")]
    [SerializeField]
    private GameObject Legend;
    [Header("东西半球")]
    [SerializeField]
    private GameObject LegendZ;
    #endregion
    void Start()
    {
        BottomMenuManage.ins.ToggleEvent += ToggleClicks;
    }
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="name">按钮名称</param>
    /// <param name="isup">是否为激活状态</param>
    private void ToggleClicks(string name, bool isup)
    {
        // Line is shown on every toggle, and the latitude-band branch below may hide it again.
        HotSpot.ins.Line.SetActive(true);
        if (isup)//如果参数为真播放音频
        {
            AudioTextControl.Ins.Play(name, "");
        }
        else AudioTextControl.Ins.Stop();
        // Names are matched exactly. Any other name only changes narration and shows Line.
        if (name == "南北半球")
        {
            HotSpot.ins.Dipolar.SetActive(true);
            // The callback uses this call's isup once the 0.2s move to the east-west rest position
            // finishes.
            this.transform.DOMove(EndValueZ, 0.2f).OnComplete(() =>
            {
                HotSpot.ins.Number.SetActive(!isup);
                this.transform.DOMove(isup ? TargetEndValue : EndValue, isup ? 0.5f : 0.1f);
                if (ColorBool)
                {
                    MainMenuManage.ins.OnUpAndDown(isup);
                    // Setting a colour on sharedMaterials changes the material asset itself, and
                    // OnDestroy resets it to DefaultColor.
                    ColorObj.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", isup ? TargetColor : DefaultColor);
                    Legend.SetActive(isup);
                }
            });

        }
        else if (name == "东西半球")
        {
            // Dipolar is hidden while east-west is active, whereas the north-south branch always
            // shows it.
            HotSpot.ins.Dipolar.SetActive(isup ? false : true);
            this.transform.DOMove(EndValue, 0.2f).OnComplete(() =>
            {
                HotSpot.ins.Number.SetActive(!isup);
                this.transform.DOMove(isup ? TargetEndValueZ : EndValueZ, isup ? 0.5f : 0.1f);
                if (ColorBool)
                {
                    MainMenuManage.ins.OnAround(isup);
                    LegendZ.SetActive(isup);
                    ColorObjZ.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", isup ? TargetColor : DefaultColor);
                }
            });
        }
        else if (name == "纬度带")
        {
            // Switches the camera between two fixed views depending on isup, and swaps Line and
            // Dipolar for FabricWith.
            CameraInteractionControl.Ins.SetCameraPos(isup ? new Vector3(179.6382f, 1.859507f, 35f) : new Vector3(89.61071f, -0.6222081f, 35f), new Vector3(0, 0.03f, 0), false);
            HotSpot.ins.Line.SetActive(isup ? false : true);
            HotSpot.ins.Dipolar.SetActive(isup ? false : true);
            HotSpot.ins.FabricWith.SetActive(isup ? true : false);
        }
    }

   
    void OnDestroy()
    {
        // Unsubscribing keeps the menu event from calling into this destroyed component.
        BottomMenuManage.ins.ToggleEvent -= ToggleClicks;
        //赋值颜色还原
        if (ColorBool)
        {
            // Both objects are reset here, so both must be assigned whenever ColorBool is set.
            ColorObj.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", DefaultColor);
            ColorObjZ.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", DefaultColor);
        }
    }
}
