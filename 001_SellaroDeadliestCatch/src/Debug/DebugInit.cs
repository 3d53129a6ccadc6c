/*
 * On Awake, creates a UI frame from the serialized UI settings and keeps it. It also offers an
 * inspector button whose body is empty.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.UserInterface;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class DebugInit : MonoBehaviour
    {
        [SerializeField] private UISettings _UISettings;

        private UIFrame _UIFrame;

        [Button]
        public void OpenEquipmentContainerWindow()
        {
        }

        private void Awake()
        {
            _UIFrame = _UISettings.CreateUIInstance(true);
        } 
    }
}
