/*
 * Reports each completed crab pot pull from the injected pulling facade as the CatchCrabPot story
 * event, subscribing in the constructor and unsubscribing in Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class CrabPotPullingEventListener : StoryEventListener<CrabPotPullingController.PullCompletedArgs>,
		IDisposable
    {
	    private readonly CrabPotPullingFacade _Controller;

	    [UsedImplicitly]
	    public CrabPotPullingEventListener(CrabPotPullingFacade controller)
	    {
		    _Controller = controller;
		    _Controller.PullCompleted += OnPullCompleted;
	    }

	    void IDisposable.Dispose()
	    {
		    _Controller.PullCompleted -= OnPullCompleted;
	    }

	    protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CatchCrabPot;

	    private void OnPullCompleted(object sender, EventArgs args)
	    {
		    // The handler receives plain EventArgs, so the args are cast; anything other than a
		    // PullCompletedArgs makes the cast throw InvalidCastException.
		    NotifyStoryJournal(this, (CrabPotPullingController.PullCompletedArgs) args);
	    }
    }
}
