// Stand-in for EPO Outline (EPOOutline): an Outlinable that keeps its outline colour and on/off state; nothing is drawn.
using UnityEngine;

namespace EPOOutline
{
    public class Outlinable : MonoBehaviour
    {
        public class OutlineProperties
        {
            public bool Enabled { get; set; } = true;
            public Color Color { get; set; } = Color.white;
        }

        readonly OutlineProperties m_Parameters = new OutlineProperties();

        public OutlineProperties OutlineParameters => m_Parameters;
    }
}
