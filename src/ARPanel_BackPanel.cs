/*
 * Button handler that leaves AR mode through ARPanel's full switch path.
 */
using UnityEngine;

public class ARPanel_BackPanel : MonoBehaviour
{
    public void BackHomePanel()
    {
        ARPanel.Ins.SwitchARPanel(false);
    }
}
