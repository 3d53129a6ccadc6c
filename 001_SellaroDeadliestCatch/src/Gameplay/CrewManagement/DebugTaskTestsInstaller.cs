/*
 * A Zenject installer that binds the task-manageable equipment for task tests. Both storages are
 * bound to ITaskManageableStorage and told apart by their StorageTypes id. Every binding except
 * the crab pot is a single shared instance. The using static directives bring the nested types
 * into scope by their simple names.
 */
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableBasket;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableCrabPot;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableCrabsSorting;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableFridge;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableGrinder;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.DebugTaskManageableLauncher;
using static DebugTaskManageableSortingTable;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public class DebugTaskTestsInstaller : MonoInstaller {
        public override void InstallBindings() {
            // Consumers must ask for the same StorageTypes id to get the basket or the fridge
            // storage, because both share one interface.
            Container.Bind<ITaskManageableStorage>().WithId(StorageTypes.BuoyBasket)
                .To<TaskManageableBasket>().AsSingle();

            Container.Bind<ITaskManageableStorage>().WithId(StorageTypes.Fridge)
                .To<TaskManageableStorage>().AsSingle();

            Container.BindInterfacesAndSelfTo<TaskManageableLauncher>().AsSingle();
            Container.BindInterfacesAndSelfTo<TaskManageableGrinder>().AsSingle();
            Container.BindInterfacesAndSelfTo<Crane>().AsSingle();
            // AsTransient creates a new crab pot for each injection, unlike the single shared
            // instances bound around it.
            Container.BindInterfacesAndSelfTo<TaskManageableCrabPot>().AsTransient();
            Container.BindInterfacesAndSelfTo<TaskManageableSortingTable>().AsSingle();
            Container.BindInterfacesAndSelfTo<TaskManageableCrabsSorting>().AsSingle();
        }
    }
}
