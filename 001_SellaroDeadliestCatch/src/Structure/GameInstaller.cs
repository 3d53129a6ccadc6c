/*
 * Binds the game settings, the crab pot tracker settings and the Game singleton into the
 * container. The tutorial settings are chosen when InitialValues reports a tutorial run. Game is
 * bound to its interfaces and to itself and created non-lazily, so the container calls its
 * Initialize and Dispose.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Structure
{
    sealed class GameInstaller : PreviewInstaller<Game>
    {
        [SerializeField, BoxGroup("Game Settings"), HideLabel, InlineProperty]
        private Game.Settings _GameSettings;

        [SerializeField, BoxGroup("Tutorial Game Settings"), HideLabel, InlineProperty]
        private Game.Settings _TutorialGameSettings;
        
        [SerializeField, BoxGroup("CrabPot Settings"), HideLabel, InlineProperty]
        private CrabPotTracker.Settings _Settings;

        [Inject] private InitialValues _InitialValues;

        public override void Install()
        {
            // Only one of the two Game.Settings objects is bound, so Game's constructor receives
            // the one that matches the run.
            base.Container.BindInstance(_InitialValues.IsTutorial ? _TutorialGameSettings : _GameSettings).AsSingle();
            base.Container.BindInstance(_Settings).AsSingle();
            
            base.Container.BindInterfacesAndSelfTo<Game>().AsSingle().NonLazy();
        }
    }
}
