/*
 * Exposes OnBronzeStatue, which only activates the BronzeStatue object; Start and Update are
 * empty.
 */
using UnityEngine;

namespace King.FactorsInfluencingPopulationMigration
{
    public class PotatoAnimation : MonoBehaviour
    {
        [Header("铜像"),SerializeField]
        private GameObject BronzeStatue;

        void Start()
        {
            
        }

        void Update()
        {
            
        }

        public void OnBronzeStatue()
        {
            BronzeStatue.SetActive(true);
        }
    }
}
