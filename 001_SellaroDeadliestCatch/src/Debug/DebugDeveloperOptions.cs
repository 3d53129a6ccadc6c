/*
 * Adds Odin inspector buttons, visible only in play mode, that drive the injected Launcher by
 * hand. The buttons rise, lower, pause and resume it, place or take a crab pot, and mount or
 * unmount bait and a buoy. Each button is greyed out by a matching EnableIf_ method that reads the
 * launcher's state. The Pause and Resume checks read the launcher's private coroutine handle
 * through reflection. CreateCompletedCrabPot chains several buttons to build a baited, buoyed pot
 * and raise it.
 */
using System.Reflection;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using CrabPot = Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot;

namespace Sellaro.DeadliestCatch.Debug
{
    public sealed class DebugDeveloperOptions : MonoBehaviour
    {
        private const string _Debug = "Debug";
        private const string _DebugDevices = "Debug/Devices";

        [Inject, UsedImplicitly]
        private ObjectFactory ObjectFactory { get; set; }
        [Inject, UsedImplicitly]
        private GameObjectFactory GameObjectFactory { get; set; }
        [Inject, UsedImplicitly]
        private Launcher Launcher { get; set; }

        #region Devices

        /// <summary>
        /// EnableIf takes the name of a bool method that Odin evaluates to decide whether the
        /// button can be pressed.
        /// </summary>
        [BoxGroup(_Debug), FoldoutGroup(_DebugDevices), FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_Rise)), HideInEditorMode]
        public void Rise()
        {
            Launcher.Rise();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_Lower)), HideInEditorMode]
        public void Lower()
        {
            Launcher.Lower();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_Pause)), HideInEditorMode]
        private void Pause()
        {
            Launcher.Pause();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_Resume)), HideInEditorMode]
        private void Resume()
        {
            Launcher.Resume();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_PlaceLaunchable)), HideInEditorMode]
        private void PlaceLaunchable()
        {
            // Creates the crab pot model object first, then builds its scene object from it, and
            // only then hands it to the launcher.
            var potInstance = ObjectFactory.Create<CrabPot>(typeof(CrabPot));

            GameObjectFactory.Create(potInstance);

            Launcher.Place(potInstance);
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void TakeLaunchable()
        {
            // Take removes the launchable from the launcher. The double cast assumes it is a
            // CrabPot whose Component is a CrabPotComponent, and then destroys that component's
            // game object.
            Destroy(((CrabPotComponent)((CrabPot)Launcher.Take()).Component).gameObject);
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void MountBuoy()
        {
            var buoy = ObjectFactory.Create<Buoy>(typeof(Buoy));
            (Launcher.CurrentLaunchable as CrabPot).Buoy = buoy;
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void MountBait()
        {
            var bait = ObjectFactory.Create<Bait>(typeof(Bait));
            (Launcher.CurrentLaunchable as CrabPot).Bait = bait;
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void UnmountBait()
        {
            (Launcher.CurrentLaunchable as ITaskManageableCrabPot).TryRemoveBait();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void UnmountBuoy()
        {
            (Launcher.CurrentLaunchable as ITaskManageableCrabPot).TryRemoveBuoy();
        }

        [FoldoutGroup(_DebugDevices + "/" + nameof(Launcher)), Button, EnableIf(nameof(EnableIf_TakeLaunchable)), HideInEditorMode]
        private void CreateCompletedCrabPot()
        {
            // Placing comes first because MountBait and MountBuoy write onto
            // Launcher.CurrentLaunchable. Rise runs last, after the pot is fully equipped.
            PlaceLaunchable();
            MountBait();
            MountBuoy();
            Rise();
        }

        #region EnableIf_Method

        private bool EnableIf_Rise()
        {
            // Rising is allowed only when the launcher is still and not already in the Up state.
            return !Launcher.IsMoving && Launcher.CurrentState != Launcher.WorldState.Up;
        }

        private bool EnableIf_Lower()
        {
            return !Launcher.IsMoving && Launcher.CurrentState != Launcher.WorldState.Down;
        }

        private bool EnableIf_Pause()
        {
            // The private field is looked up by its name string. If it is renamed or removed,
            // GetField returns null and the button stays disabled instead of throwing.
            var coroutinePropertyInfo = typeof(Launcher).GetField("_CoroutineHandle", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            if (coroutinePropertyInfo == null)
            {
                return false;
            }

            // Unboxes the field value to the MEC coroutine handle struct. This cast throws if the
            // field has a different type.
            var coroutineHandle = (MEC.CoroutineHandle)(coroutinePropertyInfo.GetValue(Launcher));

            // Pause is offered while the launcher is moving and its coroutine is not already
            // paused. EnableIf_Resume is the exact opposite for the paused case.
            return Launcher.IsMoving && !coroutineHandle.IsAliveAndPaused;
        }

        private bool EnableIf_Resume()
        {
            var coroutinePropertyInfo = typeof(Launcher).GetField("_CoroutineHandle", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            if (coroutinePropertyInfo == null)
            {
                return false;
            }

            var coroutineHandle = (MEC.CoroutineHandle)(coroutinePropertyInfo.GetValue(Launcher));

            return Launcher.IsMoving && coroutineHandle.IsAliveAndPaused;
        }

        private bool EnableIf_PlaceLaunchable()
        {
            // Placing needs an empty launcher, and every button that uses EnableIf_TakeLaunchable
            // needs one loaded.
            return !Launcher.HasLaunchable;
        }

        private bool EnableIf_TakeLaunchable()
        {
            return Launcher.HasLaunchable;
        }

        #endregion

        #endregion
    }
}
