/*
 * Holds two payloads for crane raycast results. One names a detected ICraneAttachable plus a flag
 * that says whether attaching should be invoked. The other carries a detected Transform together
 * with its distance. The properties have private setters, so their values are fixed once the
 * payload is constructed.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public class CraneRaycastArgs
    {
        public class AttachableDetected : GameEventArgs
        {
            [PublicAPI] public ICraneAttachable Attachable { get; private set; }
            [PublicAPI] public bool InvokeAttach { get; private set; }

            [PublicAPI]
            public AttachableDetected(ICraneAttachable attachable, bool invokeAttach)
            {
                Attachable = attachable;
                InvokeAttach = invokeAttach;
            }
        }

        public class AttachableComponentDetected : GameEventArgs
        {
            [PublicAPI] public Transform Attachable { get; private set; }
            [PublicAPI] public float Distance { get; private set; }

            [PublicAPI]
            public AttachableComponentDetected(Transform attachable, float distance)
            {
                Attachable = attachable;
                Distance = distance;
            }

        }
    }
}
