/*
 * Manages the buoys fitted to a crab pot and the floating buoy object that represents them in the
 * world. Mounting a buoy creates a FloatingPot from the factory and places it at the buoy holder;
 * removing the buoy destroys it. World-state changes move the pot through its phases: going into
 * the water detaches the float and attaches a counting indicator to its buoyancy point, and
 * reaching the coiler tears both down. CreateBuoys can also be called directly with activate set,
 * which creates the float already in the water and submerges it. _FloatingPot is the shared state
 * that every one of these paths reads or replaces.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.FloatingPot;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.UserInterface.Indicators;
using Rewired;
using UnityEngine;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrabPotBuoyHolderPresenter : PresenterBehaviour
    {
        //Inspector Fields
        [Inject] private CrabPot _CrabPot;

        [SerializeField][BoxGroup("References")] private CrabPotComponent _CrabPotComponent;
        [SerializeField][BoxGroup("References")] private Transform _BuoyHolderTransform;
        [SerializeField][BoxGroup("References")] private ActionText _ActionText;
        [SerializeField][BoxGroup("References")] private ActionText _RemoveActionText;
        [SerializeField][BoxGroup("References")] private CrabPotIndicator _CrabPotIndicator;
        [SerializeField][BoxGroup("References")] private GameObject _Ghost;

        //Zenject References
        [Inject][UsedImplicitly] private GameFacade _GameFacade;
        [Inject][UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject][UsedImplicitly] private FloatingBuoysFactory _BuoysFactory;

        //Private Fields
        private FloatingPot _FloatingPot;

        /// <summary>
        /// The new float is snapped to the holder first, then linked to this pot's component,
        /// before either branch runs.
        /// </summary>
        public FloatingPot CreateBuoys(bool activate = false)
        {
            _FloatingPot = _BuoysFactory.Create(_CrabPot);
            ResetFloatingPotPosition();

            _FloatingPot.ConnectedCage = _CrabPotComponent;

            if (activate)
            {
                // The indicator is parented to the buoyancy point at zero local offset so it rides
                // on the float, and its counter starts.
                _CrabPotIndicator.gameObject.SetActive(true);

                var indicatorT = _CrabPotIndicator.transform;

                indicatorT.SetParent(_FloatingPot.BuoyancyPoint);
                indicatorT.localPosition = Vector3.zero;
                
                _CrabPotIndicator.ResetToDefaultOffset();
                _CrabPotIndicator.StartCounter();

                _FloatingPot.Submerge();
            }
            else
            {
                // Without activation the pot's control points follow the holder transform, so the
                // float stays attached to the pot on the ramp.
                _FloatingPot.SetParentOfCrabPotControlPoints(_BuoyHolderTransform);
            }

            return _FloatingPot;
        }

        public void DestroyBuoys()
        {
            // When no float exists, the call does nothing, and the indicator is also left
            // untouched.
            if (_FloatingPot == null)
            {
                return;
            }

            // The indicator is moved back under this presenter before the float is destroyed, so
            // it is not left parented to the float.
            _CrabPotIndicator.transform.SetParent(transform);
            _CrabPotIndicator.StopCounter();
            _CrabPotIndicator.gameObject.SetActive(false);
            
            _FloatingPot.Destroy();
            _FloatingPot = null;
        }

        //Public Methods
        public override void OnUse(Player player)
        {
            if (_PlayerHand.CurrentItem == null)
            {
                if (_CrabPot.Buoy != null)
                {
                    var buoy = _CrabPot.Buoy;

                    if(((ITaskManageableCrabPot)_CrabPot).TryRemoveBuoy())
                    {
                        _PlayerHand.Grab(buoy);
                    }
                }                
            }
            else if (_PlayerHand.CurrentItem?.Type == EntityType.Buoy)
            {
                var buoy = (Buoy)_PlayerHand.CurrentItem;

                // If buoys are already mounted, the held buoy stays in the hand.
                if (_CrabPotComponent.BuoysMounted)
                {
                    Debug.Log("Cant mount buoy...");
                    return;
                }
                
                _PlayerHand.Drop();
                _CrabPotComponent.TryMountBuoy(buoy);

                RefreshGhost(_CrabPot.WorldState);
            }
        }

        //Unity Lifecycle
        private void Awake()
        {
            // The indicator stays hidden until a float enters the water.
            _CrabPotIndicator.gameObject.SetActive(false);
        }

        private System.Collections.IEnumerator Start()
        {
            // The ghost is refreshed here in every case except a pot on the ramp with no buoys
            // mounted.
            if(_CrabPot.WorldState != CrabPot.WorldStateEnum.OnRamp || _CrabPotComponent.BuoysMounted)
            {
                RefreshGhost(_CrabPot.WorldState);
            }

            if (_CrabPot.WorldState == CrabPot.WorldStateEnum.OnRamp && _CrabPotComponent.BuoysMounted)
            {
                // Waiting one frame before repositioning lets the float's placement happen after
                // the rest of the scene has started.
                yield return null;

                ResetFloatingPotPosition();
            }
        }

        private void OnEnable()
        {
            _CrabPot.OnWorldStateChanged += OnWorldStateChanged;
            _CrabPot.OnBuoyMounted += CrabPotOnBuoyMounted;
            _CrabPot.OnBuoyRemoved += CrabPotOnBuoyRemoved;
        }
        
        private void OnDisable()
        {
            _CrabPot.OnWorldStateChanged -= OnWorldStateChanged;
            _CrabPot.OnBuoyMounted -= CrabPotOnBuoyMounted;
            _CrabPot.OnBuoyRemoved -= CrabPotOnBuoyRemoved;
        }

        //Protected Properties
        protected override bool _IsPresenterActive => _CrabPot.WorldState == CrabPot.WorldStateEnum.OnRamp;

        //Callback Methods
        private void OnWorldStateChanged(object sender, CrabPot.WorldStateChanged args)
        {
            RefreshGhost(args.WorldState);

            // States other than OnCoiler and InWater only refresh the ghost.
            switch (args.WorldState)
            {
                case CrabPot.WorldStateEnum.OnCoiler:
                {
                    _CrabPotIndicator.transform.SetParent(transform);
                    _CrabPotIndicator.StopCounter();
                    _CrabPotIndicator.gameObject.SetActive(false);
                    if (_FloatingPot != null)
                    {
                        _FloatingPot.Destroy();
                        _FloatingPot = null;
                    }
                    break;
                }

                case CrabPot.WorldStateEnum.InWater:
                {
                    if (_CrabPotComponent.BuoysMounted)
                    {
                        // The float is detached from the pot so it floats on its own, and the
                        // indicator is attached to it in the same way as in CreateBuoys.
                        _FloatingPot.UnsetParent();

                        _CrabPotIndicator.gameObject.SetActive(true);
                        var indicatorT = _CrabPotIndicator.transform;
                        indicatorT.SetParent(_FloatingPot.BuoyancyPoint);
                        indicatorT.localPosition = Vector3.zero;
                        
                        _CrabPotIndicator.ResetToDefaultOffset();
                        _CrabPotIndicator.StartCounter();
                    }
                    break;
                }
            }
        }

        private void RefreshGhost(CrabPot.WorldStateEnum state)
        {
            // Unlike the bait ghost, this ghost depends only on the pot being on the ramp, not on
            // whether buoys are mounted.
            _Ghost.SetActive(state == CrabPot.WorldStateEnum.OnRamp);
        }

        protected override string EvaluateAvailableAction()
        {
            if (_CrabPot.Buoy != null)
            {
                return _GameFacade.ActionButtonString + ((_RemoveActionText == null) ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _RemoveActionText.StringVariable);
            }

            return _GameFacade.ActionButtonString + ((_ActionText == null) ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        /// <summary>
        /// Parenting to the holder and zeroing the local pose copies the holder's world position
        /// and rotation; unparenting afterwards keeps that world pose, so the float stays there
        /// without following the holder.
        /// </summary>
        private void ResetFloatingPotPosition()
        {
            var floatingPotGO = _FloatingPot.gameObject;
            var floatingPotT = floatingPotGO.transform;

            floatingPotT.SetParent(_BuoyHolderTransform);
            floatingPotT.localPosition = Vector3.zero;
            floatingPotT.localRotation = Quaternion.identity;

            floatingPotT.SetParent(null);
        }

        private void CrabPotOnBuoyMounted(object sender, CrabPot.BuoyMounted args)
        {
            // Mounting creates an inactive float, so its control points are parented to the
            // holder.
            CreateBuoys(false);
            RefreshGhost(_CrabPot.WorldState);
        }

        private void CrabPotOnBuoyRemoved(object sender, CrabPot.BuoyRemoved args)
        {
            DestroyBuoys();
            RefreshGhost(_CrabPot.WorldState);
        }
    }
}
