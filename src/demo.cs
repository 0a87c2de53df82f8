using UnityEngine;

public class demo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Opens the page in the system browser or handler; the scene keeps running.
    /// </summary>
    public void GoURL_FX()
    {
        Application.OpenURL("https://assetstore.unity.com/lists/allseriesvideogamefxfrombranerix-22686");
    }

    public void GoURL_Free()
    {
        Application.OpenURL("https://assetstore.unity.com/lists/list-93551");
    }
}
