/*
 * Switches the world map's overlay layers: setting Filter to a combination of flags activates the
 * seabed, temperature and currents containers whose bits are set and deactivates the rest.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [Serializable]
    public class WorldMapFilters
    {
        /// <summary>
        /// The values are distinct powers of two so they can be combined; for example, Seabed |
        /// Currents is 5.
        /// </summary>
        [System.Flags]
        public enum FilterTypes
        {
            Seabed = 1,
            Temperature = 2,
            Currents = 4,
        }

        [Serializable]
        public class Settings
        {
            [BoxGroup("Containers")]
            public GameObject SeabedContainer;

            [BoxGroup("Containers")]
            public GameObject TemperatureContainer;

            [BoxGroup("Containers")]
            public GameObject CurrentsContainer;

            [BoxGroup("Overlays")]
            public Texture DepthTexture;

            [BoxGroup("Overlays")]
            public Texture SeabedTexture;

            [BoxGroup("Overlays")]
            public Texture CurrentsTexture;
        }

        /// <summary>
        /// Starts as 0 with no flags set; since the setter returns early on an unchanged value,
        /// assigning 0 first leaves every container in its scene state.
        /// </summary>
        private FilterTypes _Filter;
        private readonly Settings _Settings;

        public WorldMapFilters(Settings settings)
        {
            _Settings = settings;
        }

        public FilterTypes Filter
        {
            get => _Filter;
            set
            {
                if (_Filter == value) return;

                _Filter = value;

                // Each container follows its own bit; with a Filter of 5, seabed and currents are
                // shown and temperature is hidden.
                _Settings.SeabedContainer.SetActive((_Filter & FilterTypes.Seabed) != 0);
                _Settings.TemperatureContainer.SetActive((_Filter & FilterTypes.Temperature) != 0);
                _Settings.CurrentsContainer.SetActive((_Filter & FilterTypes.Currents) != 0);
            }
        }
    }
}
