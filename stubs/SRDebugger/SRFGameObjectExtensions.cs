// Stand-in for SRF's GameObject extensions (SetLayerRecursive).
using UnityEngine;

namespace SRF
{
    public static class SRFGameObjectExtensions
    {
        public static void SetLayerRecursive(this GameObject o, int layer)
        {
            o.layer = layer;
            Transform t = o.transform;
            for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetLayerRecursive(layer);
        }
    }
}
