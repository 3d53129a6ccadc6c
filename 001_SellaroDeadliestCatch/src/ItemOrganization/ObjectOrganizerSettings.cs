/*
 * Holds the inspector data for an organizer: starting capacity, mode, the prefab used for slot
 * GameObjects, and per-index slot definitions and destination transforms. ObjectOrganizer builds
 * slot N from SlotDefinitions[N], and ObjectOrganizerComponent places slot N at
 * SlotDestinationTransforms[N], so both lists need an entry for every index up to the highest
 * capacity in use.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    [Serializable]
    public class ObjectOrganizerSettings
    {
        [SerializeField] private int _InitialCapacity = 8;
        [SerializeField] private OrganizationMode _Mode = OrganizationMode.Closest;
        [SerializeField] private GameObject _ObjectOrganizerComponentPrefab;
        
        [TableList]
        [SerializeField] private List<SlotDefinition> _SlotDefinitions = new List<SlotDefinition>();
        [SerializeField] private List<Transform> _SlotDestinationTransforms = new List<Transform>();

        public int InitialCapacity => _InitialCapacity;
        public OrganizationMode Mode => _Mode;
        public GameObject ObjectOrganizerComponentPrefab => _ObjectOrganizerComponentPrefab;
        public List<Transform> SlotDestinationTransforms => _SlotDestinationTransforms;
        public List<SlotDefinition> SlotDefinitions => _SlotDefinitions;

        [Serializable]
        public sealed class SlotDefinition
        {
            /// <summary>
            /// Its position becomes the slot's position when the slot is created.
            /// </summary>
            public Transform DestinationTransform;
            /// <summary>
            /// Optional; when set, its position must equal an earlier definition's destination so
            /// the slot is linked as stacked on that one.
            /// </summary>
            public Transform LowerTransform;
        }
    }
}
