/*
 * Holds the four placement colors in an asset created from the editor menu, so several
 * RatingComponent instances can share one palette. The colors are serialized as private fields and
 * exposed only through getters, so game code can read them but cannot change them.
 */
namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    using Sirenix.OdinInspector;
    using UnityEngine;

    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Rating Settings")]
    public sealed class RatingSettings : ScriptableObject
    {

        public Color FirstPlaceColor
        {
            get { return _FirstPlaceColor; }
        }

        public Color SecondPlaceColor
        {
            get { return _SecondPlaceColor; }
        }

        public Color ThirdPlaceColor
        {
            get { return _ThirdPlaceColor; }
        }

        public Color DefaultPlaceColor
        {
            get { return _DefaultPlaceColor; }
        }



        /// <summary>
        /// Values come from the inspector. A Color field that is never set keeps the struct
        /// default, which is transparent black.
        /// </summary>
        [UnityEngine.SerializeField, BoxGroup("Settings")]
        private Color _FirstPlaceColor;
        [UnityEngine.SerializeField, BoxGroup("Settings")]
        private Color _SecondPlaceColor;
        [UnityEngine.SerializeField, BoxGroup("Settings")]
        private Color _ThirdPlaceColor;
        [UnityEngine.SerializeField, BoxGroup("Settings")]
        private Color _DefaultPlaceColor;

        private const string _SettingsGroup = "Settings";
    }
}
