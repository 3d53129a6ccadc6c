/*
 * Reports each item put into the storage injected under the BuoyBasket id to the story journal as
 * PutItemIntoStorage. The field arrives by Zenject injection after construction, so the ItemPut
 * handler is attached in Initialize and detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class PutItemIntoBuoyBasketEventListener : StoryEventListener<ItemsStorage.ItemPutArgs>, IInitializable, IDisposable
    {
        /// <summary>
        /// The fridge and warehouse listeners inject the same type under other ids and report the
        /// same story identifier.
        /// </summary>
        [Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly]
        private ItemsStorage _BuoyBasket;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _BuoyBasket.ItemPut += OnItemPut;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _BuoyBasket.ItemPut -= OnItemPut;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PutItemIntoStorage;

        private void OnItemPut(object sender, ItemsStorage.ItemPutArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
