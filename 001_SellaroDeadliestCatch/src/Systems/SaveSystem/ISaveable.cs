/*
 * Save contract that round-trips state through byte arrays and names the type used for
 * serialization.
 */
using System;

namespace Sellaro.DeadliestCatch.Systems.SaveSystem
{
    public interface ISaveable
    {
        public Type SerializationType { get; }

        public byte[] Serialize();
        public void Deserialize(byte[] data);
    }
}
