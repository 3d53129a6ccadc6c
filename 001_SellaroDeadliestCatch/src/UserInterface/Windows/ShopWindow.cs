/*
 * Shows a shop preset as a grid of tiles, lets the player choose amounts through a slider into a
 * basket, and creates the bought items when the basket is confirmed. Setting the properties
 * subscribes to the slider, the basket and the confirm button and then builds the tile view.
 * OnDisable undoes those subscriptions and empties the basket. Each tile's handlers capture that
 * tile's entry, price and allowed amount, where the allowed amount is the vessel constraint plus a
 * shop extra for the item type. Confirming creates crab pots through the crab pot system and all
 * other items through the object factory into the storages, raises ItemBought once per type, and
 * then closes the window.
 */
using Sellaro.DeadliestCatch.Gameplay;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.ShopArgs;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using static Sellaro.DeadliestCatch.Gameplay.ShopInstaller;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;

using Sirenix.OdinInspector;

using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class ShopWindow: Window<ShopProperties>
    {
        #region Fields.

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private RectTransform _ViewportGrid;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private StoreTile _TemplateStoreTile;

        [SerializeField]
        [FoldoutGroup("References/Shop Slider")]
        private ShopSlider _SliderComponent;

        [SerializeField]
        [FoldoutGroup("References/Info Box")]
        private InfoBox _InfoBox;

        [SerializeField]
        [FoldoutGroup("References/Basket")]
        private TextMeshProUGUI _TotalCostTMP;

        [SerializeField]
        [FoldoutGroup("References/Basket")]
        private TextMeshProUGUI _AvailableMoneyTMP;

        [SerializeField]
        [FoldoutGroup("References/Basket")]
        private Button _BasketConfirmed;

        [SerializeField]
        [FoldoutGroup("References/Events")]
        private UnityEvent _OnConfirmTransaction;

        [Inject]
        private ObjectFactory _ObjectFactory;

        [Inject]
        private CrabPotSystem _CrabPots;

        [Inject]
        private StoreTileFactory _StoreTileFactory;

        [Inject]
        private Shop _Shop;

        /// <summary>
        /// Storages taken from the properties; they are searched in list order both to count items
        /// on the vessel and to place bought items.
        /// </summary>
        private List<ItemsStorage> _Containers;
        /// <summary>
        /// Pool of tiles kept across openings of the window; it only grows, and unused tiles are
        /// hidden instead of destroyed.
        /// </summary>
        private readonly List<GameObject> _InstantiatedItems = new();

        private int _SliderHowMuchPlayerCanBuy;
        private int _CurrentPrice;

        #endregion

        #region Callbacks.

        private void OnEnable()
        {
            // The slider is hidden and reset on every enable, so a selection from an earlier visit
            // does not carry over.
            _SliderComponent.HideAndResetSlider();
        }

        private void OnDisable()
        {
            // The exit callback runs before the preset check, so it fires even when the shop has
            // no preset.
            Properties?.OnExitShopInteraction?.Invoke();

            // Without a preset, the basket and slider unsubscriptions below are skipped.
            if (_Shop?.ShopPreset == null)
                return;

            _Shop.Basket.OnItemRemoved -= RefreshBasketSummary;
            _SliderComponent.OnAddToBasketConfirmed -= OnItemAddedToBasket;
            // The basket is emptied on every close, so anything chosen but not confirmed is
            // dropped.
            _Shop?.Basket?.RemoveAll();
            _BasketConfirmed.onClick.RemoveAllListeners();
        }

        protected override void OnPropertiesSet()
        {
            _Containers = Properties.ItemsStorages;
            _InfoBox.Initialize(Properties.UICam);
            // These three subscriptions are undone in OnDisable; if properties are set again
            // without a disable in between, the handlers are added a second time.
            _SliderComponent.OnAddToBasketConfirmed += OnItemAddedToBasket;
            _Shop.Basket.OnItemRemoved += RefreshBasketSummary;
            _BasketConfirmed.onClick.AddListener(OnBasketConfirmed);
            BuildShopView();
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Tiles are pooled: they are created only while the preset has more entries than tiles
        /// exist, and are reused in dictionary order.
        /// </summary>
        private void BuildShopView()
        {
            // Only the missing tiles are created; then every entry fills a pooled tile in turn.
            while (_Shop.ShopPreset.SellItemToPriceMap.Count > _InstantiatedItems.Count)
            {
                // The tile is parented with worldPositionStays false, so it takes its placement
                // from the grid rather than keeping its world position.
                StoreTile storeTile = _StoreTileFactory.Create();
                storeTile.transform.SetParent(_ViewportGrid.transform, false);
                _InstantiatedItems.Add(storeTile.gameObject);
            }

            int tileIndex = 0;

            foreach (KeyValuePair<ShopItemEntry, float> itemToPrice in _Shop.ShopPreset.SellItemToPriceMap)
            {
                // Tiles are filled in order. For example, a preset with 3 entries and a pool of 5
                // tiles fills tiles 0–2, and the loop below hides tiles 3–4.
                StoreTile storeTile = _InstantiatedItems[tileIndex].GetComponent<StoreTile>();

                PrepareEntry
                (
                    storeTile:        storeTile,
                    shopItemEntry:    itemToPrice.Key,
                    price:            itemToPrice.Value
                );
                
                tileIndex++;
            }

            // Tiles left over from a preset with more entries are hidden.
            for (; tileIndex < _InstantiatedItems.Count; tileIndex++)
            {
                _InstantiatedItems[tileIndex].SetActive(false);
            }
            
            // The summary is refreshed at once, so the totals and the confirm button match the
            // basket as soon as the view is built.
            RefreshBasketSummary();
        }

        private void PrepareEntry(StoreTile storeTile, ShopItemEntry shopItemEntry, float price)
        {
            // The cap starts from the vessel constraint for the type. The switch then adds the
            // matching shop extra: with a constraint of 10 buoys and ExtraBuoysSpace of 2,
            // allowedAmount becomes 12.
            int allowedAmount = _Shop.ShopPreset.VesselEquipmentConstraints.GetMaxAmountOfItem(shopItemEntry.ItemType);

            switch (shopItemEntry.ItemType)
            {
                case EntityType.Buoy:
                    allowedAmount += _Shop.ExtraBuoysSpace;
                    break;
                case EntityType.HerringBaitBlock:
                case EntityType.SardinesBaitBlock:
                case EntityType.SauryBaitBlock:
                    allowedAmount += _Shop.ExtraFridgeSpace;
                    break;
                case EntityType.CrabPot:
                    allowedAmount += _Shop.ExtraCrabPots;
                    break;
                default:
                    break;
            }

            // Crab pots are counted from the crab pot system; every other type is counted from the
            // storages.
            if (shopItemEntry.ItemType == EntityType.CrabPot)
            {
                storeTile.SetData(shopItemEntry, _Shop.CalculateDiscountedPrice(price), _CrabPots.All.Count);
            }
            else
            {
                storeTile.SetData(shopItemEntry, _Shop.CalculateDiscountedPrice(price), ResolveCurrentItemAmountOnVessel(shopItemEntry.ItemType));
            }
            
            // Handlers are added each time a tile is prepared. StoreTile clears OnSelect,
            // OnFocusIn, OnFocusOut and OnRemoveClicked in its OnDisable, so a reused tile that
            // was disabled in between starts without the old handlers.
            storeTile.OnSelect += EvaluateAndPrepareSliderProperties;

            // The local function captures storeTile, shopItemEntry, price and allowedAmount. It
            // recounts the vessel contents on each click, so purchases made since the tile was
            // built are included.
            void EvaluateAndPrepareSliderProperties()
            {
                int currentItemsCount = 0;

                if (shopItemEntry.ItemType == EntityType.CrabPot)
                {
                    currentItemsCount = _CrabPots.All.Count;
                }
                else
                {
                    currentItemsCount = ResolveCurrentItemAmountOnVessel(shopItemEntry.ItemType);
                }

                // For example, with 12 allowed and 9 on board, the slider offers up to 3. With 12
                // or more on board, nothing is shown.
                int HowMuchPlayerCanBuy = allowedAmount - currentItemsCount;
                
                if (HowMuchPlayerCanBuy > 0)
                {
                    _InfoBox.Hide();

                    // The amount already in the basket for this type is passed to the slider along
                    // with the limit.
                    int alreadyInBasketAmount = _Shop.Basket.InBasketItemsToAmountMap.ContainsKey(storeTile.ItemType)
                        ? _Shop.Basket.InBasketItemsToAmountMap[storeTile.ItemType]
                        : 0;
                    
                    _SliderComponent.Show
                    (
                        storeTile,
                        shopItemEntry,
                        _Shop.CalculateDiscountedPrice(price), 
                        HowMuchPlayerCanBuy, 
                        alreadyInBasketAmount
                    );
                    
                    // When the slider hides, RefreshSellItem redraws the tile from the basket
                    // amount.
                    _SliderComponent.OnSliderHideRefreshItem += RefreshSellItem;
                }
            }
            
            storeTile.OnFocusIn += screenPosition =>
            {
                // Item info is not shown while the slider is open.
                if (_SliderComponent.gameObject.activeInHierarchy)
                {
                    return;
                }
                
                _InfoBox.Show(shopItemEntry.DisplayNameKey, shopItemEntry.DescriptionKey, screenPosition);
            };
            
            storeTile.OnFocusOut += _InfoBox.Hide;
            
            storeTile.OnRemoveClicked += () =>
            {
                // Every unit of this type is removed from the basket, and the tile goes back to
                // showing only the vessel count.
                _Shop.Basket.RemoveAllItemsOfType(storeTile.ItemType);
                storeTile.RemovedFromBasket();
            };
            
            // Enabling the tile also undoes any hiding done on an earlier build, and
            // StoreTile.OnEnable hooks up its remove button.
            storeTile.gameObject.SetActive(true);
        }

        /// <summary>
        /// Returns the count from the first storage whose content has the type; later storages are
        /// not added. For example, if the first storage holds 4, the result is 4 whatever the
        /// others hold.
        /// </summary>
        private int ResolveCurrentItemAmountOnVessel(EntityType itemType)
        {
            foreach (ItemsStorage container in _Containers)
            {
                if (container.Content.ContainsKey(itemType))
                {
                    return container.Content[itemType].Count;
                }
            }
            
            return 0;
        }

        private void RefreshSellItem(StoreTile sellItemEntry)
        {
            // A type that is not in the basket leaves the tile unchanged.
            if (!_Shop.Basket.InBasketItemsToAmountMap.ContainsKey(sellItemEntry.ItemType))
            {
                return;
            }
            
            sellItemEntry.RefreshDataAfterBuy(_Shop.Basket.InBasketItemsToAmountMap[sellItemEntry.ItemType]);
        }

        private void RefreshBasketSummary()
        {
            string totalCost = Currency.FormatCurrencyToString(_Shop.Basket.TotalCost);
            string clientMoney = Currency.FormatCurrencyToString(_Shop.Basket.TotalCash);
            
            _TotalCostTMP.text = totalCost;
            _AvailableMoneyTMP.text = clientMoney;

            // The confirm button is disabled while the basket costs more than the wallet holds.
            _BasketConfirmed.interactable = !_Shop.Basket.IsCostGreaterThanMoneyInWallet;
        }

        private void OnItemAddedToBasket(EntityType itemType, int amount, float totalPrice)
        {
            _Shop.Basket.AddItemToBasket(itemType, amount, totalPrice);
            RefreshBasketSummary();
        }

        private void OnBasketConfirmed()
        {
            // The transaction event fires only for a non-empty basket. With an empty basket the
            // rest of the method only clears the basket and closes the window.
            if (_Shop.Basket.InBasketItemsToAmountMap.Count != 0)
            {
                _OnConfirmTransaction?.Invoke();
            }
            
            foreach (KeyValuePair<EntityType,int> pair in _Shop.Basket.InBasketItemsToAmountMap)
            {
                // Crab pots are made through the crab pot system, one per unit, and ItemBought is
                // raised once with the full amount.
                if (pair.Key == EntityType.CrabPot)
                {
                    for(int i = 0; i < pair.Value; i++)
                    {
                        _CrabPots.Create();
                    }
                    _Shop.OnItemBought?.Invoke(this, new ItemBought(pair.Key, pair.Value));
                    continue;
                }

                // Each container takes what is left of the amount in turn, up to its first failed
                // put.
                int left = pair.Value;
                // Example: 5 are bought, and the first container accepts 3 then refuses the
                // fourth. The break happens before the decrement, so left stays at 2, and the next
                // container is offered the remaining 2.
                foreach (ItemsStorage container in _Containers)
                {
                    for (; left > 0; left--)
                    {
                        IItem item = _ObjectFactory.Create<IItem>(pair.Key);
                    
                        if (!container.TryPut(item))
                        {
                            break;
                        }
                    }
                }
                
                // The event carries the basket amount for the type.
                _Shop.OnItemBought?.Invoke(this, new ItemBought(pair.Key, pair.Value));
            }
            
            // BuyConfirmed runs before Inspector_Close, while the basket still holds the bought
            // amounts.
            _Shop.Basket.BuyConfirmed();
            Inspector_Close();
        }

        #endregion

        #region Nested.

        /// <summary>
        /// Serializable wrapper around a single ShopProperties value.
        /// </summary>
        [System.Serializable]
        public sealed class ShowMessage
        {
            public ShopProperties Properties;
        }
        
        #endregion
    }
}
