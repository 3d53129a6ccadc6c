/*
 * Serializable workflow reported as Workflows.PotCatching. It holds injected step objects for
 * catching a pot, putting it on the launcher, spilling out crabs and moving it toward the deck.
 */
using System;
using JetBrains.Annotations;
using Zenject;
namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class PotCatchingFlow : Workflow
    {
        public override Workflows Type => Workflows.PotCatching;

        /// <summary>
        /// Each field starts with its own new instance, so it is non-null before injection assigns
        /// it.
        /// </summary>
        [Inject, UsedImplicitly]
        internal CatchCrabPot _CatchCrabPot = new CatchCrabPot();

        [Inject, UsedImplicitly]
        internal PutCrabPotOnLauncher _PutCrabPotOnLauncher = new PutCrabPotOnLauncher();

        [Inject, UsedImplicitly]
        internal SpillOutCrabs _SpillOutCrabs = new SpillOutCrabs();

        [Inject, UsedImplicitly]
        internal MoveCrabPotTowardDeck _MoveCrabPotTowardDeck = new MoveCrabPotTowardDeck();
    }
}
