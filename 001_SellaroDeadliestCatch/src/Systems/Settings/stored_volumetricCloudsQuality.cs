/*
 * Asset holding an EnviroVolumeCloudsQualitySettings value together with a display name that is
 * set in the Inspector and exposed read-only.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Volumetric Clouds Quality Value")]
    public sealed class stored_volumetricCloudsQuality : stored_generic<EnviroVolumeCloudsQualitySettings>
    {
        [SerializeField] private String _Name;

        public String Name => _Name;
    }
}
