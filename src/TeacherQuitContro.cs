/*
 * Quits the application when the Button on this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeacherQuitContro : MonoBehaviour
{
    void Start()
    {
        //脚本有Button组件就会绑定
        GetComponent<Button>().onClick.AddListener(()=>
        {
            Application.Quit();
        });
       
    }

    void Update()
    {
        
    }

   
}
