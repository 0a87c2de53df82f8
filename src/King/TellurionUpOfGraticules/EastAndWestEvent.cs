/*
 * Moves an object along world Z and recolors its emission when the bottom menu reports a toggle
 * change. Turning on the toggle named 东西半球 slides it to TargetEndValue over half a second with
 * TargetColor. Turning off any toggle restores DefaultColor and slides it back to EndValue in 0.1
 * seconds. Start subscribes to BottomMenuManage.ins and OnDestroy unsubscribes and restores the
 * default color.
 */
using UnityEngine;
using DG.Tweening;
namespace King.TellurionUpOfGraticules
{
    public class EastAndWestEvent : MonoBehaviour
    {
        [Header("目标左右位置移")]
        [SerializeField]
        float TargetEndValue;

        [Header("默认位置")]
        [SerializeField]
        float EndValue;

        [Header("目标颜色")]
        [SerializeField]
        Color TargetColor;

        [Header("默认颜色")]
        [SerializeField]
        Color DefaultColor;

        void Start()
        {
            BottomMenuManage.ins.ToggleEvent += ToggleClicks;
        }

        void ToggleClicks(string name,bool isup)
        {
            if (isup)
            {
              if(name=="东西半球")
                {
                    Debug.Log(name);
                    if (transform.GetComponent<MeshRenderer>() != null)
                      transform.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", TargetColor);
                    transform.DOMoveZ(TargetEndValue, 0.5f);

                }

            }
            else
            {
                if (transform.GetComponent<MeshRenderer>() != null)
                    transform.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", DefaultColor);
                transform.DOPause();
                transform.DOMoveZ(EndValue,0.1f);
            }
        }

        private void OnDestroy()
        {
            BottomMenuManage.ins.ToggleEvent -= ToggleClicks;
            if (transform.GetComponent<MeshRenderer>() != null)
                transform.GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", DefaultColor);
        }
    }
}
