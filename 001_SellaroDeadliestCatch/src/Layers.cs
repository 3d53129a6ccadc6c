/*
 * Player is a layer bitmask computed once, while Overlay and Pickable are layer indices looked up
 * again on every read.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    public sealed class Layers
    {
        public static int Player = LayerMask.GetMask("Character");
        public static int Overlay => LayerMask.NameToLayer("Overlay");
        public static int Pickable => LayerMask.NameToLayer("Pickable");
    }
}
