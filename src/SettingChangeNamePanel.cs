/*
 * Empty MonoBehaviour; it declares no fields or methods and adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingChangeNamePanel : MonoBehaviour
{
}
