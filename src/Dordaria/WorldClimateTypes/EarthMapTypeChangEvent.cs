/*
 * Lays a climate-type texture over the globe when a climate is picked in SelectPointManager, and
 * restores the plain globe when the selection is empty. The base globe's two materials fade down
 * and the emission sprite fades up, but only on the first of several successive selections, which
 * m_IsFadeBase tracks. The overlay renderer takes the climate texture from climateColorDic.
 * _ChangeMap switches the base textures between the coloured and uncoloured maps on the base globe
 * and on its first child. When switching to the uncoloured map it waits half the fade time first.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Dordaria.WorldClimateTypes
{
    public class EarthMapTypeChangEvent : MonoBehaviour
    {
        [SerializeField] MeshRenderer m_EarthBase;
        [SerializeField] SpriteRenderer m_SpRenderEmission;

        private MeshRenderer m_MeshRender;
        private float m_OriginValue = 1;
        private float m_FadeValue = 0.2f;
        private float m_Duration = 0.3f;

        private Texture m_CurrentTexture;

        private bool m_IsFadeBase;


        [SerializeField] Texture2D m_BaseColorMap;
        [SerializeField] Texture2D m_BaseNoColorMap;




        void Start()
        {
            m_MeshRender = GetComponent<MeshRenderer>();
            SelectPointManager.Ins.SelectPointEvent += OnSelected;
            // A zero-length DOFade hides the emission sprite at once, before any selection is
            // made.
            m_SpRenderEmission.DOFade(0, 0);
        }

        /// <summary>
        /// Filled lazily by _ChangeMap from the first child of m_EarthBase.
        /// </summary>
        MeshRenderer m_BaseEarth2;

        private void OnSelected(SelectPointManager.WorldClimateEnum type)
        {

            if (type == SelectPointManager.WorldClimateEnum.empty)
            {
                // Cancels a delayed switch to the uncoloured map that may still be pending, so it
                // cannot overwrite the coloured map restored next.
                StopAllCoroutines();
                StartCoroutine(_ChangeMap(true));
                m_MeshRender.enabled = false;
                m_CurrentTexture = null;

                m_EarthBase.materials[0].DOFade(m_OriginValue, m_Duration);
                m_EarthBase.materials[1].DOFade(m_OriginValue, m_Duration);
                m_IsFadeBase = false;
                m_SpRenderEmission.DOFade(0, m_Duration);

            }
            else
            {

                // The fade only runs on the first non-empty selection. For example, picking
                // climate A and then climate B fades the base once, and B only swaps the overlay
                // texture.
                if (!m_IsFadeBase)
                {
                    m_EarthBase.materials[0].DOFade(0, m_Duration);
                    m_EarthBase.materials[1].DOFade(m_FadeValue, m_Duration);
                    m_SpRenderEmission.DOFade(0.6f, m_Duration);
                }

                m_MeshRender.enabled = true;

                // The same climate texture goes into both the base and the emission slots of the
                // overlay material.
                m_CurrentTexture = SelectPointManager.Ins.climateColorDic[type].Tex;
                m_MeshRender.materials[0].SetTexture("_BaseMap", m_CurrentTexture);
                m_MeshRender.materials[0].SetTexture("_EmissionMap", m_CurrentTexture);

                m_IsFadeBase = true;
                StartCoroutine(_ChangeMap(false));
            }



        }

        private IEnumerator _ChangeMap(bool isHasColor)
        {
            if (!isHasColor)
            {
                // Waits m_Duration / 2, which is 0.15 s, so the texture switch lands halfway
                // through the 0.3 s fade.
                yield return new WaitForSeconds(m_Duration / 2);
            }
            if (m_BaseEarth2 == null)
            {
                // m_EarthBase must have at least one child, and that child must carry a
                // MeshRenderer.
                m_BaseEarth2 = m_EarthBase.transform.GetChild(0).GetComponent<MeshRenderer>();
            }

            m_EarthBase.materials[0].SetTexture("_BaseMap", isHasColor ? m_BaseColorMap : m_BaseNoColorMap);
            m_EarthBase.materials[0].SetTexture("_EmissionMap", isHasColor ? m_BaseColorMap : m_BaseNoColorMap);

            m_BaseEarth2.materials[0].SetTexture("_BaseMap", isHasColor ? m_BaseColorMap : m_BaseNoColorMap);
            m_BaseEarth2.materials[0].SetTexture("_EmissionMap", isHasColor ? m_BaseColorMap : m_BaseNoColorMap);


        }


    }
}
