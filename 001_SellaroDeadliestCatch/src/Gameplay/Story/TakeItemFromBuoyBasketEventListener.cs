/*
 * Reports each item taken out of the storage injected under the BuoyBasket id to the story journal
 * as TakeItemFromStorage. Zenject sets the field after construction, so the ItemTaken handler is
 * attached in Initialize and detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class TakeItemFromBuoyBasketEventListener : StoryEventListener<ItemsStorage.ItemTakenArgs>, IInitializable, IDisposable
    {
        [Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly]
        private ItemsStorage _BuoyBasket;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _BuoyBasket.ItemTaken += BuoyBasketOnItemTaken;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _BuoyBasket.ItemTaken -= BuoyBasketOnItemTaken;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TakeItemFromStorage;

        /// <summary>
        /// Reports this listener as sender; the fridge and warehouse listeners raise the same
        /// identifier, so only the arguments can carry item details.
        /// </summary>
        private void BuoyBasketOnItemTaken(object sender, ItemsStorage.ItemTakenArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
