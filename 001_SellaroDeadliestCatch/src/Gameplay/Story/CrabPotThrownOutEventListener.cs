/*
 * Turns launcher releases into story progress. On each LaunchableReleased event it checks the
 * journal's active mission and lets every ThrowOutCrabPotStoryTask in the current step register
 * the released pot with the collect list and the fill list. It then notifies the journal. The
 * launcher is the only subscribed source, so Dispose detaches just that handler.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;
using Sellaro.DeadliestCatch.Systems.Entities;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class CrabPotThrownOutEventListener: StoryEventListener<LaunchableReleasedArgs>, IDisposable
    {
        private readonly Launcher             _Launcher;
        private readonly CrabPotsToCollect    _CrabPotsToCollect;
        private readonly StoryJournal         _StoryJournal;
        private readonly CrabPotsToFill       _CrabPotsToFill;

        [UsedImplicitly]
        public CrabPotThrownOutEventListener(Launcher          launcher,
                                             CrabPotsToCollect crabPotsToCollect,
                                             StoryJournal      storyJournal,
                                             CrabPotsToFill    crabPotsToFill)
        {
            _Launcher          =  launcher;
            _Launcher.LaunchableReleased += OnLauncherStateChanged;
            _CrabPotsToCollect =  crabPotsToCollect;
            _StoryJournal      =  storyJournal;
            _CrabPotsToFill    =  crabPotsToFill;
        }

        void IDisposable.Dispose()
        {
            _Launcher.LaunchableReleased    -= OnLauncherStateChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ThrowOutCrabPot;

        private void OnLauncherStateChanged(object sender, LaunchableReleasedArgs args)
        {
            // With no active mission or no current step, the event is dropped: no pot is
            // registered and the journal is not notified.
            if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null) return;
            // Registration runs before notification, so the pot is already in the lists when the
            // journal handles the release.
            AddToListIfPossible(args.Launchable);
            NotifyStoryJournal(this, args);
        }

        private void AddToListIfPossible(ILaunchable launchable)
        {
            // Each matching task acts on its own. Two ThrowOutCrabPotStoryTask entries with
            // AddToList set call AddCrabPot twice for the same pot.
            foreach (var IStoryTask in _StoryJournal.ActiveMission.CurrentStep.Tasks)
            {
                if (IStoryTask is ThrowOutCrabPotStoryTask throwOutCrabPotTask)
                {
                    if (throwOutCrabPotTask.AddToList)
                    {
                        // The released launchable must be a CrabPot, or this explicit cast throws
                        // InvalidCastException.
                        _CrabPotsToCollect.AddCrabPot((CrabPot.CrabPot)(IEntity)launchable);
                    }

                    if (throwOutCrabPotTask.SetCrabs)
                    {
                        // The pot is paired with the crabs configured on this task.
                        _CrabPotsToFill.AddCrabPot((CrabPot.CrabPot) (IEntity) launchable, throwOutCrabPotTask.Crabs);
                    }
                }
            }
        }
    }
}
