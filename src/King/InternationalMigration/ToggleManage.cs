/*
 * Drives one legend toggle. A change in its Toggle's value turns the two legend objects and the
 * arrow controls on or off, recolours the label and triangle icon, fades the arrow mesh materials
 * to full opacity, and starts narration keyed by the GameObject's name. Turning it off also
 * restores the legend arrows for two named eras, hides the earth base object, stops narration,
 * resets the base earth material, hides the mask and calls the hot control with 0.
 */
using DG.Tweening;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace King.InternationalMigration
{
    public class ToggleManage : MonoBehaviour
    {
        [Header("字体")]
        [SerializeField] private Text        m_typeface;
        [Header("三角标识")]
        [SerializeField] private Image       m_Arrows;
        [Header("箭头控制")]
        [SerializeField] private GameObject  m_ArrowsControl;
        [Header("图例")]
        [SerializeField] private GameObject[] m_Legend;
        [Header("视频材质")]
        [SerializeField] private GameObject  m_earth_base;
        [Header("视频材质")]
        [SerializeField] private MediaPlayer m_MediaPlayer;
        [Header("材质箭头")]
        [SerializeField] private GameObject  m_ArrowMaterial;

        private void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isup)
            {
                OnToggleChanged(isup);
            });
        }

        private void Update()
        {

        }
        private void OnToggleChanged(bool isup)
        {

            // Both indexes are read here, so m_Legend must hold at least two entries.
            m_Legend[0].SetActive(isup);
            m_Legend[1].SetActive(isup);
            m_ArrowsControl.SetActive(isup);
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
            m_Arrows.color = new Color(isup ? 255 : 0.3764706f, isup ? 255 : 0.9058824f, isup ? 255 : 0.6313726f, 255);
            OnArrowMaterial();

            Debug.Log(gameObject.name);
            // Narration starts for either value; on the off path it is stopped again a few lines
            // below.
            AudioTextControl.Ins.Play(gameObject.name, "");
            if (!isup)
            {
                OnLegend();


                m_earth_base.SetActive(false);
                AudioTextControl.Ins.Stop();
                ControlMenuToggle.ins.BaseEarth.materials[0].SetColor("_EmissionColor", new Color(1,1,1));
                // Emission is set to white and alpha is tweened to 1 over 0.2 seconds, so the
                // earth material ends fully opaque.
                ControlMenuToggle.ins.BaseEarth.materials[0].DOFade(1f, 0.2f);
                TMPMaskControl.Ins.ShowMask(false, null);
                ControlMenuToggle.ins.OnHotcontrol(0);
            }

        }

        private void OnArrowMaterial()
        {
            for (int i = 0; i < m_ArrowMaterial.GetComponent<MeshRenderer>().materials.Length; i++)
            {
                // Each material's alpha tweens to 1 over 0.1 seconds whatever the toggle value.
                m_ArrowMaterial.GetComponent<MeshRenderer>().materials[i].DOFade(1f, 0.1f);
            }
        }
        private void OnLegend()
        {
            // Only toggles with one of these two names restore their legend arrows, and both
            // branches do the same thing.
            if (gameObject.name == "17-19世纪")
            {
                m_Legend[0].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                m_Legend[1].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
            }
            else if (gameObject.name == "二战以后")
            {
                m_Legend[0].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                m_Legend[1].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
            }
        }

    }

}
