/*
 * Relays bottom-menu toggle changes and animates the bottom menu panel. BottomMenuToggle calls
 * BottomMenuManage. That forwards the menu type and state to every BottomMenuEvent subscriber,
 * such as the arrow and windless-zone fades. Subscribers add themselves in Start, which relies on
 * ins having been set in Awake.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using DG.Tweening;
using King.WorldSeaLevelPressureMonsoon;
using System;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class BottomMenuControl : SerializedMonoBehaviour
    {
        public static BottomMenuControl ins;
        [Header("底部菜单")]
        [SerializeField]
        private GameObject BottomMenu;
        [Header("箭头")]
        [SerializeField]
        private GameObject Arrows;
        [Header("对号")]
        [SerializeField]
        private GameObject[] yesDic;
        [Header("对号判定")]
        [SerializeField]
        private bool isYse;
        public Action<EnumManage.BottomMenu, bool> BottomMenuEvent;
        void Awake() {
            ins = this;
        }

        public  void BottomMenuManage(EnumManage.BottomMenu type, bool isup) {
            // When no handler is attached, the call is dropped.
            if (BottomMenuEvent!=null)
            {
                BottomMenuEvent.Invoke(type, isup);
            }
        }

        public void OnBottomMenuButton()
        {
            // Each press flips isYse. When true, the arrow turns to 180 degrees on z and the menu
            // moves to local Y -1668 over one second; when false, they return to 0 degrees and
            // -1299.
            isYse = !isYse;
            Arrows.transform.DOLocalRotate(isYse? new Vector3(0, 0, 180) : new Vector3(0, 0, 0), 1f);
            BottomMenu.transform.DOLocalMoveY(isYse? -1668: -1299, 1);
        }

        void OnYse(int num) 
        {
            // Only reachable inside this class. num must index an element of yesDic.
            yesDic[num].SetActive(true);
        }

        public void CloseYse()
        {
            for (int i = 0; i < yesDic.Length; i++)
            {
                yesDic[i].SetActive(false);
            }
        }
    }
}
