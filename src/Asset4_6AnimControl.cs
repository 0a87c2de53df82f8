/*
 * Declares a private Material field and Start and Update messages, none of which contains
 * statements.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

public class Asset4_6AnimControl : MonoBehaviour
{
    private Material m_Material;
    void Start()
    {
    }
    void Update()
    {
    }
}
