/*
 * Shows one crew member as a drag source in the tablet's crew list. Bind puts a crewman into the
 * content and ties the entry to a story slot entity by its index. RefreshComponent draws the name,
 * avatar and clear-assignments button from that content. Dragging spawns a floating avatar copy
 * that follows the pointer, and pressing the button raises RequestClearAssignments with the shown
 * crewman. In the tutorial, story entity lists decide whether the entry is interactable and
 * marked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class CrewmanScreenComponent : DragAndDropObject<Crewman>, IStoryUIMarkComponent
    {
        #region Nested Types

        /// <summary>
        /// Carries the crewman that was shown when the clear-assignments button was pressed.
        /// </summary>
        public sealed class ClearAssignmentsArgs
        {
            public Crewman Crewman { get; }

            public ClearAssignmentsArgs(Crewman crewman)
            {
                Crewman = crewman;
            }
        }

        #endregion

        public event EventHandler<ClearAssignmentsArgs> RequestClearAssignments;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _CrewmanName;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _CrewmanAvatar;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Button _ClearAssignmentsButton;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _StoryMarker;

        private GameObject _Duplicate;
        /// <summary>
        /// Story entity for this slot; it stays NONE until Bind sets it, and while it is NONE
        /// Activate disables the entry.
        /// </summary>
        private EntityType _EntityType = EntityType.NONE;

        private const string _ReferencesGroup = "References";
        private ReadOnlyCollection<EntityType> _ActiveEntityTypes = new List<EntityType>().AsReadOnly();
        private ReadOnlyCollection<EntityType> _HighlightedEntityTypes = new List<EntityType>().AsReadOnly();
        [Inject] [UsedImplicitly] private InitialValues _InitialValues;
        /// <summary>
        /// One entity per slot index; Bind accepts only indexes 0 to 3, and any other index throws.
        /// </summary>
        private List<EntityType> _SlotsEntity = new List<EntityType>
        {
            EntityType.CrewmanSlot1,
            EntityType.CrewmanSlot2,
            EntityType.CrewmanSlot3,
            EntityType.CrewmanSlot4,
        };
        
        #region Public

        /// <summary>
        /// Clears every subscriber of RequestClearAssignments, so handlers must be attached after
        /// Bind. Otherwise handlers from an earlier binding would keep receiving clicks.
        /// </summary>
        public void Bind(Crewman crewman, int index)
        {
            AddContent(crewman);
            RequestClearAssignments = null;
            _EntityType = _SlotsEntity[index];

            RefreshComponent();
        }

        public override void OnDragStarted()
        {
            base.OnDragStarted();

            // Unless the entry is DragOnly, the avatar is hidden while its copy travels with the
            // pointer; SpawnMovableIcon re-enables the copy, which inherits the disabled state.
            if (_ObjectType != ObjectType.DragOnly)
            {
                _CrewmanAvatar.enabled = false;
            }

            _Duplicate = SpawnMovableIcon(_CrewmanAvatar);
        }

        public override void OnDragEnded()
        {
            base.OnDragEnded();

            // The avatar is re-enabled only when a copy exists, which means a drag started here.
            if (_Duplicate != null)
            {
                _CrewmanAvatar.enabled = true;
                Destroy(_Duplicate);
                _Duplicate = null;
            }
        }

        public override void OnDrag(Vector2 position)
        {
            if (_Duplicate == null)
            {
                return;
            }

            _Duplicate.transform.position = position;
        }

        void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes, ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            _ActiveEntityTypes = activeEntityTypes;
            _HighlightedEntityTypes = highlightedEntityTypes;

            // An unbound entry is disabled and unmarked. A bound one is interactable only if its
            // slot entity is active, and marked only if that entity is highlighted.
            if (_EntityType == EntityType.NONE)
            {
                Interactable = false;
                _StoryMarker.gameObject.SetActive(false);
                return;
            }

            Interactable = activeEntityTypes.Contains(_EntityType);
            _StoryMarker.gameObject.SetActive(highlightedEntityTypes.Contains(_EntityType));
        }

        void IStoryUIMarkComponent.Deactivate()
        {
            _ActiveEntityTypes = new List<EntityType>().AsReadOnly();
            _HighlightedEntityTypes = new List<EntityType>().AsReadOnly();

            Interactable = true;
            _StoryMarker.gameObject.SetActive(false);
        }

        #endregion

        #region Service

        private void OnEnable()
        {
            LocalizationManager.OnLocalizeEvent += RefreshComponent;
            // The click listener is added on enable and removed on disable, so a re-shown entry
            // holds exactly one listener.
            _ClearAssignmentsButton.onClick.AddListener(OnClearAssignmentsButtonClicked);
            RefreshComponent();
        }

        private void Start()
        {
            RefreshComponent();
        }

        private void OnDisable()
        {
            LocalizationManager.OnLocalizeEvent -= RefreshComponent;
            _ClearAssignmentsButton.onClick.RemoveListener(OnClearAssignmentsButtonClicked);

            // A copy left from an interrupted drag is destroyed and the avatar shown again, so
            // nothing floats on the canvas after the entry is hidden.
            if (_Duplicate != null)
            {
                _CrewmanAvatar.enabled = true;
                Destroy(_Duplicate);
                _Duplicate = null;
            }
        }

        private void RefreshComponent()
        {
            // Without content, only the clear button is hidden; the name and avatar keep whatever
            // they last showed.
            if (!_HasContent)
            {
                _ClearAssignmentsButton.gameObject.SetActive(false);
            }
            else
            {
                _CrewmanName.text = Content.FullName;
                _CrewmanAvatar.sprite = Content.Avatar;
                _ClearAssignmentsButton.gameObject.SetActive(true);
            }

            // In the tutorial, every refresh reapplies the stored story lists so interactability
            // and the marker survive redraws.
            if (_InitialValues.IsTutorial)
            {
                ((IStoryUIMarkComponent) this).Activate(_ActiveEntityTypes, _HighlightedEntityTypes);
            }
        }

        private void OnClearAssignmentsButtonClicked()
        {
            // The button is shown only while the entry has content, so the args carry the bound
            // crewman.
            RequestClearAssignments?.Invoke(this, new ClearAssignmentsArgs(Content));
        }

        /// <summary>
        /// Puts the copy on the canvas root above everything else, sized to the source's rect and
        /// ignoring raycasts. It is enabled explicitly because OnDragStarted may already have
        /// hidden the source.
        /// </summary>
        private GameObject SpawnMovableIcon(Image sourceImage)
        {
            GameObject go = Instantiate(sourceImage.gameObject, sourceImage.canvas.transform);
            var rt = go.GetComponent<RectTransform>();
            var imageCopy = go.GetComponent<Image>();
            Vector2 targetSize = sourceImage.GetComponent<RectTransform>().rect.size;

            rt.SetAsLastSibling();
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = targetSize;
            imageCopy.raycastTarget = false;
            imageCopy.enabled = true;

            return go;
        }

        #endregion
    }
}
