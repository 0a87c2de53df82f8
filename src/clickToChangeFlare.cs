/*
 * Swaps a light's flare between two assigned flares on each left mouse press.
 */
using UnityEngine;

public class clickToChangeFlare : MonoBehaviour
{
    [SerializeField] private Flare flare1;
    [SerializeField] private Flare flare2;
    [SerializeField] private Light lig;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (lig.flare == flare1)
            {
                lig.flare = flare2;
            }
            else
            {
                // Any flare other than flare1, including none, switches to flare1.
                lig.flare = flare1;
            }
        }
    }
}
