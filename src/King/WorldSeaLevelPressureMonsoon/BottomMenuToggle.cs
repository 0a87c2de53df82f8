/*
 * Forwards this Toggle's on/off changes, tagged with the serialized menu Type, to
 * BottomMenuControl.ins. The listener is added in Start, after every Awake has set that singleton.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class BottomMenuToggle : MonoBehaviour
    {
        [Header("类型")]
        [SerializeField]
        private EnumManage.BottomMenu Type;
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((bool isup) =>
            {
                BottomMenuControl.ins.BottomMenuManage(Type, isup);
            });
        }
    }
}
