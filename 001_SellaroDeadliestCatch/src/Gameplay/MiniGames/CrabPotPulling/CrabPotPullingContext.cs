/*
 * Bundles the pot-pulling controller, detection task, activation task, throw sub-game and tools
 * that Zenject injects into one MonoBehaviour. It exposes them through read-only properties. The
 * facade builds it through the nested factory and destroys its GameObject to reset all of these
 * parts at once.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingContext : MonoBehaviour
    {
        /// <summary>
        /// Zenject factory; Create builds a context and fills its injected fields.
        /// </summary>
        public class Factory : Zenject.PlaceholderFactory<CrabPotPullingContext> { }

        [Zenject.Inject, UsedImplicitly] private CrabPotPullingController           _CrabPotPullingController;
        [Zenject.Inject, UsedImplicitly] private CrabPotDetectionTask               _CrabPotDetectionTask;
        [Zenject.Inject, UsedImplicitly] private CrabPotPullingActivationTask       _CrabPotPullingActivationTask;
        [Zenject.Inject, UsedImplicitly] private SubMiniGameThrow                   _SubMiniGameThrow;
        [Zenject.Inject, UsedImplicitly] private CrabPotPullingTools                _CrabPotPullingTools;

        public CrabPotPullingController           CrabPotPullingController           => _CrabPotPullingController;
        public CrabPotDetectionTask               CrabPotDetectionTask               => _CrabPotDetectionTask;
        public CrabPotPullingActivationTask       CrabPotPullingActivationTask       => _CrabPotPullingActivationTask;
        public SubMiniGameThrow                   SubMiniGameThrow                   => _SubMiniGameThrow;
        public CrabPotPullingTools                CrabPotPullingTools                => _CrabPotPullingTools;
    }
}
