using UnityEngine;

public class BillBoard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies camera rotation so the sprite stays parallel to the view plane.
        transform.rotation = Camera.main.transform.rotation;
    }
}
