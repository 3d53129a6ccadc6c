/*
 * Serializable workflow reported as Workflows.PotThrowing. It holds injected step objects for
 * moving a pot toward the launcher, preparing it and throwing it.
 */
using JetBrains.Annotations;
using System;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class PotThrowingFlow : Workflow
    {
        public override Workflows Type => Workflows.PotThrowing;

        /// <summary>
        /// The default instance keeps the field non-null until injection assigns it.
        /// </summary>
        [Inject, UsedImplicitly]
        internal MoveCrabPotTowardLauncher _MoveCrabPotTowardLauncher = new MoveCrabPotTowardLauncher();

        [Inject, UsedImplicitly]
        internal PrepareCrabPot _PrepareCrabPot = new PrepareCrabPot();

        [Inject, UsedImplicitly]
        internal ThrowCrabPot _ThrowCrabPot = new ThrowCrabPot();
    }
}
