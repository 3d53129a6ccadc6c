/*
 * Shows the player's recorded fines as a list of entry views, with the season total and the unpaid
 * total. Each time the component is enabled it subscribes to the fines service, hides every pooled
 * entry, and rebuilds the list from the service's current violations. Entry views are reused from
 * a pool before any new ones are cloned from a template. The same pool list is handed to the
 * filters component as its source. A fine registered while the view is enabled is added straight
 * away and both totals are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class FinesViewComponent : MonoBehaviour
    {
        /// <summary>
        /// Pool of entry views set up in the inspector. InstantiateEntry appends every clone to it,
        /// so it grows to the largest number of fines shown at once and is never shrunk.
        /// </summary>
        [BoxGroup("Prewarm")] 
        [SerializeField] 
        private List<FineEntryView> _FineEntryViews = new List<FineEntryView>();
        
        [BoxGroup("References")]
        [SerializeField]
        private RectTransform _EmptyFinesView = null;

        [BoxGroup("References")]
        [SerializeField]
        private RectTransform _ContentRect = null;

        /// <summary>
        /// Cloned under _ContentRect only when no inactive pooled entry is left to reuse.
        /// </summary>
        [BoxGroup("References/TemplateEntry")]
        [SerializeField]
        private FineEntryView _TemplateEntry = null;

        [BoxGroup("References/FinesToPay")]
        [SerializeField]
        private TMPro.TMP_Text _FinesToPayCostText = null;
        
        [BoxGroup("References/FinesToPay")]
        [SerializeField]
        private RectTransform _FinesToPayGroupRect = null;

        [BoxGroup("References/OverallFines")]
        [SerializeField]
        private TMPro.TMP_Text _OverallFinesCostText = null;
        
        [BoxGroup("References/OverallFines")]
        [SerializeField]
        private RectTransform _OverallFinesGroupRect = null;

        [BoxGroup("References/Scroll")]
        [SerializeField]
        private ScrollRect _ScrollRect = null;
        
        /// <summary>
        /// Receives _FineEntryViews as its source list, both when there are fines and when there
        /// are none.
        /// </summary>
        [BoxGroup("Filters")]
        [SerializeField]
        private FinesFiltersComponent _Filters = null;

        [Inject] 
        private IFinesService _FinesService = default;
        
        [Inject]
        private ViolationsDatabase _ViolationsDatabase = default;

        /// <summary>
        /// Subscribing before the rebuild, and hiding every pooled entry first, makes each enable
        /// start from an empty list that is then refilled from the service's current state.
        /// </summary>
        private void OnEnable()
        {
            _FinesService.FineRegistered += OnFineRegistered;
            
            foreach (FineEntryView fine in _FineEntryViews)
            {
                fine.gameObject.SetActive(false);
            }

            Initialize();
        }

        /// <summary>
        /// Pairs with the subscription in OnEnable, so enabling the view again does not add a
        /// second handler.
        /// </summary>
        private void OnDisable()
        {
            _FinesService.FineRegistered -= OnFineRegistered;
        }
        
        /// <summary>
        /// Flattens the service's violations, sets the layout for empty or non-empty, and stops
        /// early when there are no fines. SetupContentByFineAmount has already passed the source
        /// list to the filters in that case.
        /// </summary>
        private void Initialize()
        {
            List<KeyValuePair<ViolationType, Violation>> fines = FetchFines();
            bool noFines = fines.Count == 0;
            SetupContentByFineAmount(noFines);
            
            if (noFines)
            {
                return;
            }
            
            RefreshCostValues();
            foreach (KeyValuePair<ViolationType, Violation> fine in fines)
            {
                AddFineToView(fine.Value, fine.Key);
            }
            
            // Called after all entries are added, so the filters receive the filled pool.
            _Filters.SetSourceList(_FineEntryViews, false);
        }
        
        /// <summary>
        /// Shows either the empty placeholder or the scroll list and both cost groups, never both
        /// at once.
        /// </summary>
        private void SetupContentByFineAmount(bool noFines)
        {
            _ScrollRect.gameObject.SetActive(!noFines);
            _EmptyFinesView.gameObject.SetActive(noFines);
            _OverallFinesGroupRect.gameObject.SetActive(!noFines);
            _FinesToPayGroupRect.gameObject.SetActive(!noFines);

            if (noFines)
            {
                _Filters.SetSourceList(_FineEntryViews, false);
            }
        }
        
        /// <summary>
        /// Adds the clone to the pool so that later AddFineToView calls can find it and reuse it.
        /// </summary>
        private void InstantiateEntry(Violation violation, ViolationPreset preset)
        {
            FineEntryView instance = Instantiate(_TemplateEntry, _ContentRect);
            instance.Initialize(violation, preset);
            instance.gameObject.SetActive(true);
            
            _FineEntryViews.Add(instance);
        }
        
        private ViolationPreset GetViolationPreset(ViolationType type)
        {
            return _ViolationsDatabase[type];
        }
        
        /// <summary>
        /// Turns the per-type collections into one pair per violation. A type holding three
        /// violations yields three pairs with the same key, in the order the service enumerates
        /// them.
        /// </summary>
        private List<KeyValuePair<ViolationType, Violation>> FetchFines()
        {
            var fines = new List<KeyValuePair<ViolationType, Violation>>();
            
            foreach (KeyValuePair<ViolationType, ReadOnlyCollection<Violation>> fine in _FinesService.Violations)
            {
                foreach (Violation violation in fine.Value)
                {
                    fines.Add(new KeyValuePair<ViolationType, Violation>(fine.Key, violation));
                }
            }

            return fines;
        }
        
        /// <summary>
        /// Fires only while the component is enabled. It adds the single new fine and then
        /// recomputes both totals.
        /// </summary>
        private void OnFineRegistered(object sender, FinesOfficeArgs.FineRegistered args)
        {
            AddFineToView(args.Fine, args.Type);
            RefreshCostValues();
        }
        
        private void AddFineToView(Violation violation, ViolationType type)
        {
            // Picks the first hidden pooled view. FirstOrDefault returns null when every view is
            // active, which sends control to cloning.
            var view = _FineEntryViews.FirstOrDefault(t => !t.gameObject.activeSelf);

            if (view == null)
            {
                InstantiateEntry(violation, GetViolationPreset(type));
            }
            else
            {
                view.Initialize(violation, GetViolationPreset(type));
                view.gameObject.SetActive(true);
            }
            
            // Covers the first fine arriving while the empty placeholder is showing, which
            // switches the layout over to the list.
            if (_EmptyFinesView.gameObject.activeSelf)
            {
                SetupContentByFineAmount(false);
            }
        }

        /// <summary>
        /// Formats each total in the current measurement system as its value, a space, then its
        /// symbol. "F" without a precision uses the culture's default number of decimals, so 125.5
        /// shows as 125.50 under en-US.
        /// </summary>
        private void RefreshCostValues()
        {
            _OverallFinesCostText.text = $"{_FinesService.TotalAmountInSeason.GetValue(SystemsOfMeasurement.CurrentSystem):F} {_FinesService.TotalAmountInSeason.GetSymbol(SystemsOfMeasurement.CurrentSystem)}";
            _FinesToPayCostText.text = $"{_FinesService.TotalUnpaidAmount.GetValue(SystemsOfMeasurement.CurrentSystem):F} {_FinesService.TotalUnpaidAmount.GetSymbol(SystemsOfMeasurement.CurrentSystem)}";
        }
    }
}
