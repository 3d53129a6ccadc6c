/*
 * Odin-serialized component that holds every settings object the world map installer binds,
 * grouped for the inspector.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapInstallerData: SerializedMonoBehaviour
    {
        [BoxGroup("Data")]
        [HideLabel, InlineProperty] 
        public WorldMapData Data;
        
        /// <summary>
        /// OdinSerialize lets Odin store this Settings, whose Interaction field is interface-typed
        /// and so not stored by Unity's own serializer.
        /// </summary>
        [BoxGroup("Map")]
        [OdinSerialize]
        [HideLabel, InlineProperty]
        public WorldMap.Settings WorldMapSettings;

        [BoxGroup("View")]
        [HideLabel, InlineProperty]
        public WorldMapView.Settings ViewSettings;
        
        [BoxGroup("Drawer")]
        [HideLabel, InlineProperty]
        public WorldMapDrawing.Settings DrawerSettings;

        [BoxGroup("Filter")]
        [HideLabel, InlineProperty] 
        public WorldMapFilters.Settings FilterSettings;

        [BoxGroup("Tracking")]
        [InlineProperty, HideLabel]
        public WorldMapTracking.Settings TrackingSettings; 
    }
}
