// Stand-in for EPO Outline (EPOOutline): an Outlinable that keeps its outline colour and on/off state; nothing is drawn.
using UnityEngine;

namespace EPOOutline
{
    public class Outlinable : MonoBehaviour
    {
        [System.Serializable]
        public class OutlineProperties
        {
            public bool Enabled { get; set; } = true;
            public Color Color { get; set; } = Color.white;
        }

        [SerializeField] OutlineProperties m_OutlineParameters = new OutlineProperties();

        public OutlineProperties OutlineParameters => m_OutlineParameters;
    }
}
