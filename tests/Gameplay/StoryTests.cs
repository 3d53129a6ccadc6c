/*
 * Tests the story journal: a mission is a list of steps, each with one task tied to a story event,
 * and the journal advances only on the current step's own event. The tests cover skipping a step,
 * saving and loading progress, and that starting a mission leaves the shared mission asset as it
 * was. Step builds a one-task StoryStep and sets the task's event identifier. Every journal here
 * has Validate always returning true.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Stubs.Engine;
using Xunit;

namespace Tests.Gameplay
{
    public class StoryTests
    {
        private static StoryStep Step(IStoryTask task, StoryEventIdentifier identifier) =>
            Assets.CreateScriptableObject<StoryStep>(s => s.Set("_Tasks", new List<IStoryTask> { task.Set("_StoryEventIdentifier", identifier) }));

        [Fact]
        public void AStepCompletesOnItsOwnEventASkipCompletesTheNextAndTheMissionAssetStaysFreshForTheNextRun()
        {
            var mission = Assets.CreateScriptableObject<StoryMission>(m => m.Set("_Steps", new List<StoryStep>
            {
                Step(new OpenWorldMapStoryTask(), StoryEventIdentifier.OpenWorldMap),
                Step(new SellCrabsStoryTask(), StoryEventIdentifier.SellCrabs)
            }));
            var journal = new StoryJournal { Validate = () => true };
            bool completed = false;
            journal.OnMissionCompleted += (s, e) => completed = true;
            journal.StartMission(mission);

            // The first step waits for OpenWorldMap, so SellCrabs is ignored and the index stays
            // 0.
            journal.Notify(StoryEventIdentifier.SellCrabs, new GameEventArgs());
            Assert.Equal(0, journal.ActiveMission.StoryStepIndex);
            // Its own event completes the first step and moves the index to 1.
            journal.Notify(StoryEventIdentifier.OpenWorldMap, new WorldMapArgs.Shown());
            Assert.Equal(1, journal.ActiveMission.StoryStepIndex);

            // Skipping completes the second and last step, and with it the mission.
            new StoryInput(journal, null, null, null, null).SkipTutorialStep();
            Assert.True(completed);

            // A new journal on the same asset starts at step 0, so the progress was not stored in
            // the asset.
            var next = new StoryJournal { Validate = () => true };
            next.StartMission(mission);
            Assert.Equal(0, next.ActiveMission.StoryStepIndex);
        }

        [Fact]
        public void ASortedCrabCountsOnceAndTheFirstStepsProgressIsSavedAndLoaded()
        {
            Data.UseSaveResolver();
            // The first step needs two classified crabs.
            var mission = Assets.CreateScriptableObject<StoryMission>(m => m.Set("_Steps", new List<StoryStep>
            {
                Step(new ClassifyCrabStoryTask().Set("_Count", 2), StoryEventIdentifier.ClassifyCrab),
                Step(new SellCrabsStoryTask(), StoryEventIdentifier.SellCrabs)
            }));
            var journal = new StoryJournal { Validate = () => true };
            journal.StartMission(mission);
            var crab = new Crab();
            journal.Notify(StoryEventIdentifier.ClassifyCrab, new SortingTableArgs.CrabAddedToPile(SortingTable.Pile.Good, crab));
            // The same crab sorted twice counts once, so the first step is half done when saved.
            journal.Notify(StoryEventIdentifier.ClassifyCrab, new SortingTableArgs.CrabAddedToPile(SortingTable.Pile.Bad, crab));

            // The loaded journal is given the mission asset first, then the saved state.
            var loaded = new StoryJournal { Validate = () => true }.Set("_StoryMission", mission);
            ((ISaveable)loaded).Deserialize(((ISaveable)journal).Serialize());
            // One new crab brings the loaded count to two, so the first step completes and the
            // index moves to 1; had the saved count been lost, it would stay at 0.
            loaded.Notify(StoryEventIdentifier.ClassifyCrab, new SortingTableArgs.CrabAddedToPile(SortingTable.Pile.Good, new Crab()));

            Assert.Equal(1, loaded.ActiveMission.StoryStepIndex);
        }
    }
}
