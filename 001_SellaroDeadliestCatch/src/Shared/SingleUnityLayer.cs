using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Shared
{
    /// <summary>
    ///     Easy accessible unity layer properties with extended layer masking capabilities.
    /// </summary>
    [Serializable]
    public sealed class SingleUnityLayer
    {
        [SerializeField] private int _LayerIndex;

        /// <summary>
        ///     Layer index within \[1-31\] interval.
        /// </summary>
        public int LayerIndex
        {
            get => _LayerIndex;
            set
            {
                // Values outside 1 to 31 are ignored and the previous index is kept; layer 0 can
                // only come from serialized data.
                if (value > 0 && value < 32)
                {
                    _LayerIndex = value;
                }
            }
        }

        /// <summary>
        ///     Layer mask specifically for <see cref="LayerIndex"/>.
        /// </summary>
        public int Mask => 1 << _LayerIndex;
    }
}
