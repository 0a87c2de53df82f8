/*
 * UI callbacks for the Magellan scene: the play toggle sets its label and starts or pauses
 * MagellanControl. The other methods force a toggle on or move the camera to a ship.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dordaria.Magellan
{
    public class UIPanelControl : MonoBehaviour
    {

        [SerializeField] private Text m_PlayToggleText;
        private bool m_IsPlaying;
        

        private void Start()
        {
            MagellanControl.Ins.OnPlayEvent += OnPlayed;
        }

        private void OnPlayed(bool isPlaying)
        {
            m_IsPlaying = isPlaying;
        }
        
        public void SwitchPlayToggle(bool isOn)
        {
            m_PlayToggleText.text = isOn ? "正在航行" : "开始航行";
            MagellanControl.Ins.OnPlayAction(isOn);
        }

        public void SwitchToggleIsOn(Toggle toggle)
        {
            toggle.isOn = true;
        }

        public void SetCameraToShip(GameObject shipObj)
        {
            // The position is negated, so a ship at (3, 0, -2) sends (-3, 0, 2).
            CameraInteractionControl.Ins.SetCameraToPos(shipObj.transform.position * -1);
        }
    }
}
