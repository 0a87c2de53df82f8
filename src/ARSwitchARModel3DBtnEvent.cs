using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class ARSwitchARModel3DBtnEvent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
