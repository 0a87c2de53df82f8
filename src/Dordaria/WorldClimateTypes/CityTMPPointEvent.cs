/*
 * Forwards a click on a city label to SelectPointManager as a selection of the CityPointEvent
 * above it.
 */
using UnityEngine;
namespace Dordaria.WorldClimateTypes
{
    public class CityTMPPointEvent : MonoBehaviour
    {
        private void OnMouseUpAsButton()
        {
            SelectPointManager.Ins.SelectCity(GetComponentInParent<CityPointEvent>());
        }
    }

}
