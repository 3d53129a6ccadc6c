/*
 * Contract for objects exposing a Uuid, which UuidSystem collects from loaded scenes.
 */
using UnityEngine;

namespace Sellaro.Core
{
    public interface IUuid
    {
        public Uuid Uuid { get; }
    }
}
