/*
 * Toggles a clickable hotspot on and off. The first click dims the base earth, fades out the
 * hotspot arrow materials, plays narration keyed by the object's name, moves the camera and opens
 * this hotspot's video once the move completes, then highlights the matching legend arrows. The
 * next click reverses these steps and pauses the video, and ArrowBool records which state the
 * hotspot is in. m_ArrowsInt picks the material, the legend sprite and the special cases: index 4
 * reveals two other hotspots four seconds later, and indices 5 and 6 leave the legend untouched.
 */
using UnityEngine;
using DG.Tweening;
using RenderHeads.Media.AVProVideo;
using UnityEngine.Video;
using TMPro;
using UnityEngine.Rendering;

namespace King.InternationalMigration
{
    public class HotControl : MonoBehaviour
    {
        [Header("热点箭头")]
        [SerializeField]
        private GameObject m_HotArrows;
        [Header("当前箭头")]
        [SerializeField]
        private int m_ArrowsInt;
        [Header("箭头视频路径")]
        [SerializeField]
        private string m_ArrowsPath;
        [Header("视频箭头")]
        [SerializeField]
        private GameObject earth_base;
        [Header("视频")]
        [SerializeField]
        private MediaPlayer m_MediaPlayer;

        [Header("箭头图例")]
        [SerializeField]
        private GameObject[] ArrowInTheIllustration;

       [Header("相机视角位置")]
        [SerializeField]
        private Vector3 CameraVec3;

       

        /// <summary>
        /// False means the next click opens the hotspot and true means it closes it; each branch of
        /// OnMouseDown flips it at its end.
        /// </summary>
        public  bool ArrowBool;

        [Header("当前标题")]
        [SerializeField]
        private TextMeshPro m_TextMeshPro;

        // Start is called before the first frame update
        void Start()
        {
           
                
        }
      
        /// <summary>
        /// 点击
        /// </summary>
        void OnMouseDown()
        {
            Debug.Log(ArrowBool);

            if (!ArrowBool)
            {
                earth_base.SetActive(true);

                // Opening greys the base earth emission to 0.4 and fades its alpha to 0.7 over 0.2
                // seconds; closing restores white emission and full alpha.
                ControlMenuToggle.ins.BaseEarth.materials[0].SetColor("_EmissionColor", new Color(0.4f, 0.4f, 0.4f));
                ControlMenuToggle.ins.BaseEarth.materials[0].DOFade( 0.7f, 0.2f);
                // Every material fades to transparent over one second, and only the one at
                // m_ArrowsInt also drives narration, camera, video and legend.
                for (int i = 0; i < m_HotArrows.GetComponent<MeshRenderer>().materials.Length; i++)
                {


                    if (i == m_ArrowsInt)
                    {
                        m_HotArrows.GetComponent<MeshRenderer>().materials[i].DOFade(0, 1f);
                        Debug.Log("name:" + this.gameObject.name);
                        AudioTextControl.Ins.Play(this.gameObject.name);
                        CameraInteractionControl.Ins.SetCameraPos(CameraVec3).
                            OnCompleted(()=> {
                                // The media is opened inside the completion callback, so the video
                                // starts only after the camera reaches CameraVec3; the path is
                                // relative to StreamingAssets.
                                m_MediaPlayer.OpenMedia(MediaPathType.RelativeToStreamingAssetsFolder, m_ArrowsPath, true);
                            });
                        TMPMaskControl.Ins.ShowMask(true, m_TextMeshPro);

                        if (m_ArrowsInt == 4)
                        {
                            // Invoked by name, so renaming OnSpecialLine breaks this call and the
                            // matching CancelInvoke without a compile error. Hotspots 6 and 7 of
                            // ControlMenuToggle appear four seconds after index 4 opens.
                            Invoke("OnSpecialLine", 4f);
                            HighlightLegendArrow(i);
                        }
                        else if(m_ArrowsInt != 5 && m_ArrowsInt != 6)
                        {
                            // Every other index except 5 and 6 hides those two hotspots at once; 5
                            // and 6 leave both the hotspots and the legend as they are.
                            ControlMenuToggle.ins.m_HotControl[6].gameObject.SetActive(false);
                            ControlMenuToggle.ins.m_HotControl[7].gameObject.SetActive(false);
                            HighlightLegendArrow(i);
                        }
                    }
                    else
                    {
                        m_HotArrows.GetComponent<MeshRenderer>().materials[i].DOFade(0, 1f);
                    }

                }
                ControlMenuToggle.ins.OnHotcontrol(m_ArrowsInt);
                ArrowBool = true;
            }
            else
            {
               

               
                AudioTextControl.Ins.Stop();
                earth_base.SetActive(false);
                ControlMenuToggle.ins.BaseEarth.materials[0].SetColor("_EmissionColor", new Color(1f, 1f, 1f));
                ControlMenuToggle.ins.BaseEarth.materials[0].DOFade(1f, 0.2f);

                TMPMaskControl.Ins.ShowMask(false, m_TextMeshPro);
                for (int i = 0; i < m_HotArrows.GetComponent<MeshRenderer>().materials.Length; i++)
                {
                    if (i == m_ArrowsInt)
                    {
                        // The video is only paused here, and the next opening click calls
                        // OpenMedia again.
                        m_MediaPlayer.Control.Pause();
                        
                        m_HotArrows.GetComponent<MeshRenderer>().materials[i].DOFade(1, 1f);
                        if (m_ArrowsInt == 4)
                        {
                            // Cancels the pending reveal in case the hotspot closes within four
                            // seconds of opening, then hides both hotspots in case the reveal
                            // already ran.
                            CancelInvoke("OnSpecialLine");
                            ControlMenuToggle.ins.m_HotControl[6].gameObject.SetActive(false);
                            ControlMenuToggle.ins.m_HotControl[7].gameObject.SetActive(false);
                            ArrowInTheIllustration[0].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                            ArrowInTheIllustration[1].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                        }
                        
                        else if (m_ArrowsInt != 5 && m_ArrowsInt != 6)
                        {
                            ArrowInTheIllustration[0].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                            ArrowInTheIllustration[1].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
                        }
                      
                    }
                    else
                    {
                        m_HotArrows.GetComponent<MeshRenderer>().materials[i].DOFade(1, 1f);
                    }

                }
                
                ArrowBool = false;
            }

           
        }
        /// <summary>
        /// num always equals m_ArrowsInt here. Each legend is reset before the switch, so only this
        /// hotspot's sprite stays highlighted, plus any extra one that ArrowSpritesSwitch adds for
        /// this object's name. Both legend objects need an ArrowSpritesSwitch component.
        /// </summary>
        void HighlightLegendArrow(int num)
        {
            ArrowInTheIllustration[0].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
            ArrowInTheIllustration[0].GetComponent<ArrowSpritesSwitch>().OnArrowSwitch(num, this.gameObject.name);
            ArrowInTheIllustration[1].GetComponent<ArrowSpritesSwitch>().OnArrowRecover();
            ArrowInTheIllustration[1].GetComponent<ArrowSpritesSwitch>().OnArrowSwitch(num, this.gameObject.name);
        }
        void OnSpecialLine()
        {
            ControlMenuToggle.ins.m_HotControl[6].gameObject.SetActive(true);
            ControlMenuToggle.ins.m_HotControl[7].gameObject.SetActive(true);
        }
    }
}
