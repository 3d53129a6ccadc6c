/*
 * Zenject installer that binds the settings and data from the TravelSystemInstallerData on the
 * same GameObject as single instances, and TravelSystem as one instance under its own type and its
 * interfaces, so the container calls its Initialize, Tick and Dispose.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.TravelSystem
{
    [RequireComponent(typeof(TravelSystemInstallerData))]
    public class TravelSystemInstaller : MonoInstaller
    {
        [SerializeField] [BoxGroup("Data")] private TravelSystemInstallerData _InstallerData = null;

        public override void InstallBindings()
        {
            Container.BindInstance(_InstallerData.Settings).AsSingle();
            Container.BindInstance(_InstallerData.Data).AsSingle();
            Container.BindInterfacesAndSelfTo<TravelSystem>().AsSingle();
        }
    }

    public class TravelSystemInstallerData : SerializedMonoBehaviour
    {
        [BoxGroup("Data")] public TravelSystemData Data;
        /// <summary>
        /// Odin serialization lets the interface-typed Scene and FastTravel fields be stored, which
        /// Unity's own serializer does not do.
        /// </summary>
        [BoxGroup("Settings")] [HideLabel] [InlineProperty] [OdinSerialize] public TravelSystem.Settings Settings;
    }
}
