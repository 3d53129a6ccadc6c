/*
 * Shows one chosen resource, such as mass, fuel, money, fines, score or pot count, on a labelled
 * icon, and spawns floating popups for its changes. A SlowUpdate coroutine tagged with this object
 * rewrites the label while the object is active. Event handlers, subscribed only while enabled,
 * spawn popups right away or add to counters. Update then turns each counter into one popup and
 * resets it. Fines have no event here: Update polls the total and shows the difference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.UserInterface;
using MEC;
using UnityEngine;
using System.Collections;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class ResourceEntity : MonoBehaviour
    {
        /// <summary>
        /// Chosen in the inspector; it decides what the refresh loop prints and which change events
        /// make a popup, since every handler returns early for other types.
        /// </summary>
        private enum DisplayedResource
        {
            ShipMass,
            CrabsMass,
            ShipOverload,
            ShipFuel,
            PlayerMoney,
            Fines,
            PotCount,
            Score
        }

        [SerializeField] private DisplayedResource _DisplayedResourceType;

        /// <summary>
        /// Prefab instantiated once per popup; it must carry a ResourceInformer component, because
        /// each spawn calls GetComponent for it and shows the text through it.
        /// </summary>
        [SerializeField] private GameObject _ResourceInformer;

        [BoxGroup("Resource display settings"), SerializeField]
        private Sprite _Icon = default;

        private readonly CultureInfo _CultureInfo = CultureInfo.InvariantCulture;
        private SpriteLabeledTextValue _DisplayedLabel;

        /// <summary>
        /// Pots created since the last Update. ShowBoughtPots flushes them as one "+N" popup, so
        /// three pots bought in one frame show as "+3".
        /// </summary>
        private int _BoughtPots;

        /// <summary>
        /// Net crab mass change since the last Update, flushed by ShowCrabWeightChanged as one
        /// popup and then reset to zero.
        /// </summary>
        private Mass _AddedCrabsMassSum;

        [Inject] private Game _Game;
        [Inject] private IFinesService _FinesService;
        [Inject] private CrabPotSystem _CrabPots;
        [Inject] private Vessel _Vessel;
        [Inject] private ProcessingFactory _ProcessingFactory;
        [Inject] private ISeasonInfo _SeasonInfo;
        [Inject] private ObjectOrganizer _ObjectOrganizer;

        /// <summary>
        /// Fines total seen on the previous Update, kept so that changes can be found by polling.
        /// </summary>
        private Currency _PreviousFines;

        private bool _Started;

        /// <summary>
        /// Ship weight changes smaller than this many kilograms, either way, make no popup.
        /// </summary>
        private const float _WeightMargin = 5f;
        private const float _FuelMargin = 5f;


        private void Awake()
        {
            _DisplayedLabel = GetComponentInChildren<SpriteLabeledTextValue>();
            _AddedCrabsMassSum = new Mass();
        }

        private void Start()
        {
            _DisplayedLabel.SetIcon(_Icon);
            // The coroutine keeps running only while the object is active, and OnDisable kills it
            // through the gameObject tag.
            RefreshEntityValue();
            Timing.RunCoroutine(RefreshEntityValue(), Segment.SlowUpdate, gameObject);
            _Started = true;
        }
        
        private void OnEnable()
        {
            if (_Started)
                Timing.RunCoroutine(RefreshEntityValue(), Segment.SlowUpdate, gameObject);
            _Game.OnMoneyChanged += GameOnOnMoneyChanged;
            _CrabPots.OnPotCreated += CrabPotsOnOnPotCreated;
            _CrabPots.OnPotLost += CrabPotsOnOnPotLost;
            _CrabPots.OnPotPutInWater += OnPotPutInWater;
            _CrabPots.OnPotMountedOnCoiler += OnPotMountedOnCoiler;
            _Vessel.OnWeightChanged += VesselOnOnWeightChanged;
            _Vessel.CargoHold.CrabAdded += CargoHoldOnCrabAdded;
            _Vessel.CargoHold.CrabRemoved += CargoHoldOnCrabRemoved;
        }

        private void OnDisable()
        {
            Timing.Instance.KillCoroutinesOnInstance(gameObject);
            _Game.OnMoneyChanged -= GameOnOnMoneyChanged;
            _CrabPots.OnPotCreated -= CrabPotsOnOnPotCreated;
            _CrabPots.OnPotLost -= CrabPotsOnOnPotLost;
            _CrabPots.OnPotPutInWater -= OnPotPutInWater;
            _CrabPots.OnPotMountedOnCoiler -= OnPotMountedOnCoiler;
            _Vessel.OnWeightChanged -= VesselOnOnWeightChanged;
            _Vessel.CargoHold.CrabAdded -= CargoHoldOnCrabAdded;
            _Vessel.CargoHold.CrabRemoved -= CargoHoldOnCrabRemoved;
        }

        /// <summary>
        /// Update flushes the popup counters once per frame. For example, if the fines total goes
        /// from 100 to 150, the handler gets +50, and the stored total becomes 150 even on widgets
        /// that show no fines popup.
        /// </summary>
        private void Update()
        {
            ShowBoughtPots();
            ShowCrabWeightChanged();

            if (_PreviousFines != _FinesService.TotalAmount)
            {
                GameOnOnFinesChanged(_FinesService.TotalAmount - _PreviousFines);
                _PreviousFines = _FinesService.TotalAmount;
            }
        }

        private IEnumerator<float> RefreshEntityValue()
        {
            // This loop checks activeSelf only, so an object hidden by a parent keeps looping
            // until OnDisable kills it.
            while (gameObject.activeSelf)
            {
                switch (_DisplayedResourceType)
                {
                    case DisplayedResource.Fines:
                        _DisplayedLabel.SetText(FormatCurrency(_FinesService.TotalUnpaidAmount));
                        break;
                    case DisplayedResource.ShipMass:
                        _DisplayedLabel.SetText(FormatMass(_Vessel.Weight, _Vessel.MaxWeight));
                        break;
                    case DisplayedResource.CrabsMass:
                        _DisplayedLabel.SetText(FormatMass(_Vessel.CargoHold.CurrentWeight, _Vessel.CargoHold.MaximumWeight));
                        break;
                    case DisplayedResource.ShipFuel:
                        _DisplayedLabel.SetText(FormatVolume(_Vessel.FuelTank.CurrentVolume, _Vessel.FuelTank.MaximumVolume));
                        break;
                    case DisplayedResource.PlayerMoney:
                        _DisplayedLabel.SetText(FormatCurrency(_Game.Money));
                        break;
                    // Score is the first participant's earned money, or $0 when the season has no
                    // participants.
                    case DisplayedResource.Score:
                        _DisplayedLabel.SetText(
                            _SeasonInfo.Participants.Count > 0
                                ? FormatCurrency(_SeasonInfo.Participants[0].EarnedMoney)
                                : FormatCurrency(Currency.FromUnitedStatesDollars(0)));
                        break;
                    case DisplayedResource.PotCount:
                        // Prints pots on board against the organizer's capacity, for example "4 /
                        // 10".
                        var potCount = _CrabPots.OnVessel.Count;
                        _DisplayedLabel.SetText($"{potCount} / {_ObjectOrganizer.MaxCapacity}");
                        break;
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// args.Money is the change in money, not the new balance. A positive change picks the gain
        /// colour, and zero or less picks loss.
        /// </summary>
        private void GameOnOnMoneyChanged(object sender, Game.MoneyChanged args)
        {
            if(_DisplayedResourceType != DisplayedResource.PlayerMoney)
                return;
            
            // The popup is created at the origin and then parented with worldPositionStays false,
            // so it keeps local values under this widget; ShowUpInformer then sets its local
            // position.
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = FormatCurrency(args.Money);
            var changeType = args.Money.TotalUnitedStatesDollars > 0
                ? ResourceInformer.ChangeType.PlayerMoneyGain
                : ResourceInformer.ChangeType.PlayerMoneyLoss;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        private void GameOnOnFinesChanged(Currency change)
        {
            if (_DisplayedResourceType != DisplayedResource.Fines)
                return;
            
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = FormatCurrency(change);
            var changeType = change.TotalUnitedStatesDollars > 0
                ? ResourceInformer.ChangeType.FinesGain
                : ResourceInformer.ChangeType.FinesLoss;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        private void OnPotMountedOnCoiler()
        {
            if (_DisplayedResourceType != DisplayedResource.PotCount)
                return;

            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = "+1";
            var changeType = ResourceInformer.ChangeType.PotsBack;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        private void OnPotPutInWater()
        {
            if (_DisplayedResourceType != DisplayedResource.PotCount)
                return;

            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = "-1";
            var changeType = ResourceInformer.ChangeType.PotsLaunch;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        private void CrabPotsOnOnPotLost(object sender, CrabPotSystem.CrabPotCreatedArgs crabPotCreatedArgs)
        {
            if (_DisplayedResourceType != DisplayedResource.PotCount)
                return;
            
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = "-1";
            var changeType = ResourceInformer.ChangeType.PotsLoss;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        /// <summary>
        /// Pots are only counted here, not shown, so several created in one frame become a single
        /// popup in the next Update.
        /// </summary>
        private void CrabPotsOnOnPotCreated(object sender, CrabPotSystem.CrabPotCreatedArgs crabPotCreatedArgs)
        {
            if (_DisplayedResourceType != DisplayedResource.PotCount)
                return;
            
            _BoughtPots++;
        }

        private void ShowBoughtPots()
        {
            // _BoughtPots only grows when this widget shows pot count, so other widgets return
            // here every frame.
            if (_BoughtPots == 0)
                return;
            
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = $"+{_BoughtPots}";
            var changeType = ResourceInformer.ChangeType.PotsBuy;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);

            _BoughtPots = 0;
        }

        private void VesselOnOnWeightChanged(Mass mass)
        {
            if (_DisplayedResourceType != DisplayedResource.ShipMass)
                return;

            // With the 5 kg margin, a change of 3 kg is ignored, while -12 kg makes a loss popup
            // of the value in the mass's own display unit.
            if (Math.Abs(mass.TotalKilograms) < _WeightMargin)
                return;
            
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = string.Format(_CultureInfo, "{0:n0}{1}", mass.GetValue(), mass.GetSymbol());
            var changeType = mass.TotalKilograms > 0
                ? ResourceInformer.ChangeType.ShipMassGain
                : ResourceInformer.ChangeType.ShipMassLoss;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
        }

        private void CargoHoldOnCrabAdded(object sender, CargoHold.CrabAddedArgs args)
        {
            if (_DisplayedResourceType != DisplayedResource.CrabsMass)
                return;

            // Added mass is scaled by the factory's crab weight multiplier, while
            // CargoHoldOnCrabRemoved subtracts the crab's unscaled mass.
            _AddedCrabsMassSum += args.Crab.Mass * _ProcessingFactory.SpecialSettings.CrabsWeightMultiplier.Multiplier;
        }

        private void CargoHoldOnCrabRemoved(object sender, CargoHold.CrabRemovedArgs args)
        {
            if (_DisplayedResourceType != DisplayedResource.CrabsMass)
                return;

            _AddedCrabsMassSum -= args.Crab.Mass;
        }

        private void ShowCrabWeightChanged()
        {
            // The threshold applies to the value in the mass's display unit, and the sign of the
            // total kilograms picks the gain or loss colour.
            if (Math.Abs(_AddedCrabsMassSum.GetValue()) < 0.01f)
                return;
            
            var informer = Instantiate(_ResourceInformer, Vector3.zero, Quaternion.identity);
            informer.transform.SetParent(transform, false);
            var text = string.Format(_CultureInfo, "{0:n0}{1}", _AddedCrabsMassSum.GetValue(), _AddedCrabsMassSum.GetSymbol());
            var changeType = _AddedCrabsMassSum.TotalKilograms > 0
                ? ResourceInformer.ChangeType.CrabsMassGain
                : ResourceInformer.ChangeType.CrabsMassLoss;
            informer.GetComponent<ResourceInformer>().ShowUpInformer(text, changeType);
            // The sum is reset after each popup, so the next one shows only the change made after
            // this frame.
            _AddedCrabsMassSum = new Mass(0);
        }
        
        /// <summary>
        /// The value has no decimals and uses invariant grouping, with a dollar sign in front, so
        /// 12345.6 gives "$12,346" and a negative amount gives "$-" followed by the digits.
        /// </summary>
        private string FormatCurrency(Currency currencyVariable)
        {
            var currency = currencyVariable.TotalUnitedStatesDollars;
            return "$" + string.Format(_CultureInfo, "{0:n0}", currency);
        }

        /// <summary>
        /// Both values have no decimals and use invariant grouping, and only the current mass
        /// supplies the unit symbol, giving "1,200 / 5,000" followed by that symbol.
        /// </summary>
        private string FormatMass(Mass currentMass, Mass maxMass)
        {
            var current = currentMass.GetValue();
            var max = maxMass.GetValue();

            var currentText = string.Format(_CultureInfo, "{0:n0}", current);
            var maxText = string.Format(_CultureInfo, "{0:n0}", max);

            return string.Format("{0} / {1} {2}", currentText, maxText, currentMass.GetSymbol());
        }

        /// <summary>
        /// Works like FormatMass for fuel, taking the unit symbol from the current volume.
        /// </summary>
        private string FormatVolume(Volume currentVolume, Volume maxVolume)
        {
            var current = currentVolume.GetValue();
            var max = maxVolume.GetValue();

            var currentText = string.Format(_CultureInfo, "{0:n0}", current);
            var maxText = string.Format(_CultureInfo, "{0:n0}", max);

            return string.Format("{0} / {1} {2}", currentText, maxText, currentVolume.GetSymbol());
        }
    }
}
