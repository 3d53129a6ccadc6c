/*
 * Builds the controls settings list from the injected control mapper's descriptors: one header per
 * category run and one clickable row per descriptor, all instantiated under one container. While
 * enabled it listens to two mapper events. A refresh event destroys every header and row and
 * builds them again. A controller-type change only re-renders the existing rows. Clicking a row
 * puts that row into the remapping state and asks the mapper to rebind its descriptor. Headers and
 * rows are tracked in two lists so they can be destroyed and unsubscribed together.
 */
using System.Collections.Generic;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class ControlMapperView : MonoBehaviour
    {
        [UsedImplicitly]
        public void Inspector_ResetToDefault()
        {
            // The reset is passed to the popup as a callback, so nothing changes here unless the
            // popup invokes it.
            ControlMapperResetToDefaultsPopup.Show(() => { _ControlMapper.ResetToDefault(); });
        }

        private void OnEnable()
        {
            _ControlMapper.OnRefresh += OnControlMapperRefresh;
            _ControlMapper.OnControllersTypeChanged += OnInputControllerTypesChanged;

            // The handlers are unsubscribed while disabled, so rebuilding on every enable picks up
            // any mapper changes that happened in the meantime.
            Refresh();
        }

        private void OnDisable()
        {
            _ControlMapper.OnRefresh -= OnControlMapperRefresh;
            _ControlMapper.OnControllersTypeChanged -= OnInputControllerTypesChanged;
        }

        private void OnDestroy()
        {
            // Rows are cleared only on destroy, not on disable; OnEnable rebuilds them anyway
            // through Refresh.
            Clear();
        }

        private void Build()
        {
            // Loop through the descriptors and insert a header whenever the category changes
            var descriptors = _ControlMapper.Descriptors;
            InputCategory inputCategory = null;

            foreach (var descriptor in descriptors)
            {
                // Descriptors whose category name is exactly "Map" get neither a header nor a row.
                if (descriptor.Category.name == "Map")
                {
                    continue;
                }

                // Categories are compared by reference and a header is emitted only when the
                // category changes, so descriptors must arrive grouped; an order of A, A, B, A
                // produces headers A, B, A.
                if (descriptor.Category != inputCategory)
                {
                    inputCategory = descriptor.Category;
                    CreateCategoryView(inputCategory);
                }

                CreateDescriptorView(descriptor);
            }

            // Move reset button to bottom of layout
            _ResetToDefault.transform.SetAsLastSibling();
        }

        private void Clear()
        {
            foreach (var view in _CategoryViews)
            {
                Destroy(view.gameObject);
            }

            _CategoryViews.Clear();

            foreach (var view in _DescriptorViews)
            {
                // Destroying the GameObject does not clear the C# event, so unsubscribing drops
                // the row's delegate reference back to this view.
                view.OnClicked -= OnInputDescriptorClicked;
                Destroy(view.gameObject);
            }

            _DescriptorViews.Clear();
        }

        private void Refresh()
        {
            Clear();
            Build();
        }

        private InputCategoryView CreateCategoryView(InputCategory category)
        {
            var view = Instantiate(_CategoryViewPrefab, _Container);
            view.Initialize(category);

            _CategoryViews.Add(view);

            return view;
        }

        private InputDescriptorView CreateDescriptorView(InputDescriptor descriptor)
        {
            var view = Instantiate(_DescriptorViewPrefab, _Container);
            view.Initialize(descriptor, _ControlMapper.ControllerTypes);
            view.OnClicked += OnInputDescriptorClicked;

            _DescriptorViews.Add(view);

            return view;
        }

        private void OnControlMapperRefresh(object sender, ControlMapper.RefreshArgs args)
        {
            Refresh();
        }

        /// <summary>
        /// Headers and the set of rows stay as they are; each row only re-renders its element text
        /// and state for the new controller types.
        /// </summary>
        private void OnInputControllerTypesChanged(object sender, ControlMapper.ControllersArgs args)
        {
            var controllerTypes = _ControlMapper.ControllerTypes;

            foreach (var view in _DescriptorViews)
            {
                view.Refresh(controllerTypes);
            }
        }

        private void OnInputDescriptorClicked(object sender, InputDescriptorView.ClickedArgs args)
        {
            var view = (InputDescriptorView) sender;
            // The row stays in Remapping until it is refreshed or rebuilt, since only Initialize
            // and Refresh reset it to Mapped or Unmapped.
            view.State(InputDescriptorView.MappingState.Remapping);
            _ControlMapper.Rebind(args.Descriptor);
        }

        [SerializeField, BoxGroup("References")] private InputDescriptorView _DescriptorViewPrefab = default;
        [SerializeField, BoxGroup("References")] private InputCategoryView _CategoryViewPrefab = default;
        [SerializeField, BoxGroup("References")] private GameObject _ResetToDefault = default;
        [SerializeField, BoxGroup("References")] private RectTransform _Container = default;
        /// <summary>
        /// Every lifecycle method dereferences this, so it must be injected before OnEnable runs.
        /// </summary>
        [Inject, ShowInInspector, HideInEditorMode] private ControlMapper _ControlMapper;

        private readonly List<InputCategoryView> _CategoryViews = new List<InputCategoryView>();
        private readonly List<InputDescriptorView> _DescriptorViews = new List<InputDescriptorView>();
    }
}
