/*
 * Binds the sorting-table settings into the Zenject container before the base installer runs. The
 * tutorial or the regular SortingTableSettings asset is chosen by the injected
 * InitialValues.IsTutorial flag. The gameplay settings asset is bound in every case.
 */
using Sirenix.OdinInspector;
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabsSorting
{
    public sealed class SortingTableInstaller : PreviewInstaller<SortingTable>
    {
        [SerializeField] private SortingTableGameplaySettings _GameplaySettings;
        [SerializeField] private SortingTableSettings _Settings;
        [SerializeField] private SortingTableSettings _TutorialSettings;
        [Inject] private InitialValues _InitialValues;

        public override void Install()
        {
            Container.BindInstance(_GameplaySettings);
            
            SortingTableSettings sortingTableSettings = _InitialValues.IsTutorial ? _TutorialSettings : _Settings;
            Container.BindInstance(sortingTableSettings);
            
            base.Install();
        }
    }
}
