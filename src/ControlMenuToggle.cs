/*
 * Exposes the most recently awakened instance through a static field, and clears the ArrowBool
 * flag on each HotControl in its array whenever OnHotcontrol is called.
 */
using System.Collections;
using System.Collections.Generic;
using King.InternationalMigration;
using UnityEngine;

public class ControlMenuToggle : MonoBehaviour
{
    public static ControlMenuToggle ins;
    public bool ArrowBool;
    public HotControl[] m_HotControl;
    public MeshRenderer BaseEarth;

  

    void Awake() {
        // Awake runs before any Start, so other scripts can reach ins from their Start.
        ins = this;

    }

	void Start () {
        
        

    }

    IEnumerator Init() {
        yield return new WaitForEndOfFrame();
        CameraInteractionControl.Ins.SetCameraPos(new Vector3(-48.895f, 18.9568f, 2.800953f),false);
    }


    public void OnHotcontrol(int m_ArrowsInt)
    {

        

        // A null array throws here.
        for (int i = 0; i < m_HotControl.Length; i++)
        {
        
            m_HotControl[i].ArrowBool = false;
        }


    }


}
