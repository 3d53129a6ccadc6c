/*
 * Test MonoBehaviour that carries a serialized Uuid so UuidSystem can find it.
 */
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.Core.Tests
{
	public class Entity : MonoBehaviour, IUuid
    {
        [SerializeField, HideLabel, InlineProperty, FoldoutGroup("Uuid")] Uuid _Uuid;
        public Uuid Uuid => _Uuid;
    }
}
