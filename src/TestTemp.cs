/*
 * Registers an empty click listener on the attached Button at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TestTemp : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate () {
            });
    }


}
