// Stand-in for HighlightingSystem's Highlighter and HighlightingRenderer; they store their settings, nothing renders.
using System.Collections.Generic;
using UnityEngine;

namespace HighlightingSystem
{
    public enum RendererFilterMode { None, Include, Exclude }

    public class Highlighter : MonoBehaviour
    {
        public bool overlay;
        public bool constant;
        public Color constantColor = Color.cyan;
        public float constantFadeInTime = 0.1f;
        public float constantFadeOutTime = 0.25f;
        public bool forceRender;
        public RendererFilterMode filterMode = RendererFilterMode.None;
        public List<Transform> filterList = new List<Transform>();

        /// <summary>Asks for the renderers under this object to be collected again; there are none to collect here.</summary>
        public void SetDirty() { }
    }

    public class HighlightingRenderer : MonoBehaviour
    {
    }
}
