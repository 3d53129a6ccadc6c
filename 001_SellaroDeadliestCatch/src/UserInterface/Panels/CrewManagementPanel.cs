/*
 * Shows one row per crewman and keeps the rows in step with crew size, the highlighted crewman and
 * each crewman's assignment. OnEnable refreshes the rows and starts a MEC coroutine in the
 * SlowUpdate segment. On every tick the coroutine resizes the rows, sets the selected flag on each
 * row, and writes each row's task text, color and grayscale. OnDisable stops that coroutine.
 * Through IStoryUIMarkComponent the panel also shows a story marker when its entity type is
 * highlighted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Story;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Systems.Effects;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using CrewInteractions = Sellaro.DeadliestCatch.Gameplay.CrewManagement.CrewInteractions;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class CrewManagementPanel : Panel, IStoryUIMarkComponent
    {
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private CrewmanPanelComponent _CrewmanTemplate;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private GameObject _ContentObject;

        [SerializeField, BoxGroup(_ColorsGroup)]
        private Color _ActiveColor;

        [SerializeField, BoxGroup(_ColorsGroup)]
        private Color _BlockedColor;

        [SerializeField, BoxGroup(_StoryGroup)]
        private EntityType _EntityType;

        [SerializeField, BoxGroup(_StoryGroup)]
        private Image _StoryMarker;
        
        [UsedImplicitlyAttribute, Inject]
        private Crew _Crew;

        [UsedImplicitlyAttribute, Inject]
        private CrewManagement _CrewManagement;
        
        [UsedImplicitlyAttribute, Inject]
        private AssignmentDefinitions _Definitions;

        private readonly List<CrewmanPanelComponent> _CrewmanPanels = new List<CrewmanPanelComponent>();

        private CoroutineHandle _SlowUpdateRoutine;

        private const string _ReferencesGroup = "References";
        private const string _ColorsGroup = "Colors";
        private const string _StoryGroup = "Story";


        /// <summary>
        /// Only the highlighted list decides whether the marker is visible.
        /// </summary>
        void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes,
                                            ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            _StoryMarker.gameObject.SetActive(highlightedEntityTypes.Contains(_EntityType));
        }

        void IStoryUIMarkComponent.Deactivate()
        {
            _StoryMarker.gameObject.SetActive(false);
        }

        /// <summary>
        /// The template stays hidden so that it never appears as a row; each clone is switched on
        /// when it is created.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            _CrewmanTemplate.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            RefreshComponent();

            _SlowUpdateRoutine = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            // Setting IsRunning to false stops the routine; the next OnEnable starts a fresh one.
            _SlowUpdateRoutine.IsRunning = false;
        }

        /// <summary>
        /// Row i is always bound to Crewmen[i]. For example, with 3 rows and a crew of 5, two
        /// clones are added and all 5 are bound again; extra rows are removed from the end. When
        /// the count already matches, the method returns before rebinding, so existing bindings
        /// stay as they are.
        /// </summary>
        private void RefreshComponent()
        {
            _ContentObject.SetActive(_Crew.CurrentCrewSize > 0);

            if (_CrewmanPanels.Count == _Crew.CurrentCrewSize)
                return;

            while (_CrewmanPanels.Count < _Crew.CurrentCrewSize)
            {
                CrewmanPanelComponent panel = Instantiate(_CrewmanTemplate, _ContentObject.transform, false);
                panel.gameObject.SetActive(true);

                _CrewmanPanels.Add(panel);
            }

            while (_CrewmanPanels.Count > _Crew.CurrentCrewSize)
            {
                CrewmanPanelComponent panel = _CrewmanPanels[_CrewmanPanels.Count - 1];
                _CrewmanPanels.Remove(panel);

                Destroy(panel.gameObject);
            }

            for (int i = 0; i < _Crew.CurrentCrewSize; i++)
                _CrewmanPanels[i].Bind(_Crew.Crewmen[i]);
        }

        /// <summary>
        /// Each tick sets the selected flag on every row, and the IsSelected setter ignores
        /// unchanged values, so the scale tweens only restart on a real change.
        /// </summary>
        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                RefreshComponent();

                if (_CrewmanPanels.Count > 0)
                {
                    if (CrewInteractions.Highlighted != null)
                    {
                        CrewmanPanelComponent panel
                            = _CrewmanPanels.Find(x => x.Crewman == CrewInteractions.Highlighted);

                        panel.IsSelected = true;
                    }

                    foreach (CrewmanPanelComponent panel in _CrewmanPanels)
                    {
                        if (panel.Crewman == CrewInteractions.Highlighted)
                            continue;

                        panel.IsSelected = false;
                    }
                }

                // Active shows the task in the active color at full color, and Blocked shows it in
                // the blocked color in grayscale. Any other status leaves the row as it was. A
                // crewman with no assignment gets empty text and a gray avatar.
                foreach (CrewmanPanelComponent panel in _CrewmanPanels)
                {
                    if (_CrewManagement.IsWorking(panel.Crewman, out Assignment assignment))
                    {
                        string task = _Definitions[assignment.Type].Name;

                        switch (assignment.CurrentStatus)
                        {
                            case Assignment.Status.Active:
                            {
                                panel.SetCurrentTask(task, _ActiveColor);
                                panel.SetAvatarEffect(false);

                                break;
                            }

                            case Assignment.Status.Blocked:
                            {
                                panel.SetCurrentTask(task, _BlockedColor);
                                panel.SetAvatarEffect(true);

                                break;
                            }
                        }
                    }
                    else
                    {
                        panel.SetCurrentTask(string.Empty, _ActiveColor);
                        panel.SetAvatarEffect(true);
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Inspector button for selecting a row by index, which must be in range. The next
        /// coroutine tick clears it again unless that row's crewman is the highlighted one.
        /// </summary>
        [Button]
        private void Select(int index)
        {
            _CrewmanPanels.ForEach(x => x.IsSelected = false);
            _CrewmanPanels[index].IsSelected = true;
        }
    }
}
