/*
 * Fades the attached UI Image to fully transparent over one second and back again, repeating
 * forever in a yoyo loop.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

namespace King.StructureOfTheSun
{
    public class BlinkingControl : MonoBehaviour
    {
        void Start()
        {
            GetComponent<Image>().DOFade(0, 1).OnComplete(() =>
            {

            }).SetLoops(-1, LoopType.Yoyo);
        }

        void Update()
        {

        }
    }
}
