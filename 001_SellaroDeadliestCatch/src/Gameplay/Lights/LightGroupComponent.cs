/*
 * Connects a LightGroup to the Unity lights and emission materials it controls, and to a
 * LightSystem that stores the on/off state per identifier. Start first replaces each listed light
 * that has a transpose link with a light found at the link's destination, then applies the stored
 * state for this identifier. Each later change is written back to the LightSystem and applied to
 * every light's enabled flag and to its emission materials.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Serialization = UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.Gameplay.Lights {
    public sealed class LightGroupComponent : MonoBehaviour {
        /// <summary>
        /// Key under which this group's state is read from and written to the LightSystem.
        /// </summary>
        public enum Identifier {
            Unknown,
            Vessel
        }

        [Serializable]
        public sealed class LightMaterialPair {
            [BoxGroup("Single light properties")]
            public Light Light = default;

            [BoxGroup("Single light properties")]
            public bool HasEmissionMaterials = default;

            [BoxGroup("Single light properties")]
            [ShowIf(nameof(HasEmissionMaterials))]
            public Material[] EmissionMaterials = default;
        }

        /// <summary>
        /// Created together with the component, so other components can subscribe to it in their
        /// OnEnable, before Start runs.
        /// </summary>
        public LightGroup LightGroup { get; } = new LightGroup();
        
        [SerializeField]
        private Identifier _Identifier = default;

        [SerializeField]
        [Serialization.FormerlySerializedAs("Lights")]
        private List<LightMaterialPair> _Lights = default;

        [Inject]
        private LightSystem _LightSystem = default;

        /// <summary>
        /// Shader property ID is looked up once and reused for every SetFloat call.
        /// </summary>
        private static readonly int _Emission = Shader.PropertyToID("_Emission");

        // Routines.
        private void Start() {
            // Resolving runs before the first state is applied, so that state reaches the linked
            // lights and not the originally listed ones.
            ResolveLightsFromTransposeLinks();

            bool initialLightState = _LightSystem.GetState(_Identifier);
            LightGroup.Switch(initialLightState);

            // Off is the group's default, so Switch raised nothing; the lights are turned off here.
            if(!initialLightState) {
                OnStateChanged(LightGroup, new LightGroup.StateChanged(false));
            }
        }

        private void ResolveLightsFromTransposeLinks() {
            foreach(var light in _Lights) {
                Light resolvedLight = light.Light;

                if(resolvedLight == null) {
                    continue;
                }

                var link = resolvedLight.gameObject.GetComponent<TransposeLink>();
                if(link == null) {
                    continue;
                }

                // Replaces the entry's light with the first Light on the link's destination or its
                // children.
                light.Light = link.Destination.GetComponentInChildren<Light>();
            }
        }

        private void OnEnable() {
            LightGroup.OnStateChanged += OnStateChanged;
        }

        private void OnDisable() {
            LightGroup.OnStateChanged -= OnStateChanged;
        }

        private void OnStateChanged(object sender, LightGroup.StateChanged args) {
            // The state is written back first, so the stored value follows every change, whether
            // it comes from Start, Use or the automation.
            _LightSystem.SetState(_Identifier, args.State);

            foreach(var link in _Lights) {
                if(link.HasEmissionMaterials && link.EmissionMaterials.Length > 0) {
                    foreach(var mat in link.EmissionMaterials) {
                        // Each listed material is changed directly, so every renderer that uses
                        // the same material follows this group's state.
                        mat.SetFloat(_Emission, args.State ? 1.0f : 0.0f);
                    }
                }

                link.Light.enabled = args.State;
            }
        }
    }
}
