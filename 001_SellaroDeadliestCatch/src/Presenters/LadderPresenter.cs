/*
 * Moves the character to the other end of the ladder. Using it from below the presenter's height
 * sends the character to UpTransform; from that height or above it goes to DownTransform. The
 * prompt uses the same height comparison, so the climb or climb-down text always matches the move
 * OnUse will make.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Ladder;
using JetBrains.Annotations;
using Rewired;
using UnityEngine;
using Zenject;
using CharacterController = Sellaro.DeadliestCatch.Gameplay.Player.CharacterController;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(Ladder))]
    public sealed class LadderPresenter : PresenterBehaviour
    {
        [SerializeField] private ActionText _ClimbActionText;
        [SerializeField] private ActionText _ClimbDownActionText;

        [Inject] private CharacterController _CharacterController;
        [Inject] private GameFacade          _GameFacade;

        private Ladder _Ladder;

        public override void OnUse(Player player)
        {
            var destinationPosition = _Ladder.DownTransform.position;

            // Example: with the presenter at y=2, a character at y=0.5 is below and goes to
            // UpTransform. A character at exactly y=2 is not below, so it goes to DownTransform.
            if (_CharacterController.CharacterPosition.y < transform.position.y)
            {
                destinationPosition = _Ladder.UpTransform.position;
            }

            _CharacterController.MoveCharacterToPosition(destinationPosition);
        }

        [UsedImplicitly]
        private void Awake()
        {
            // The Ladder is cached once in Awake; RequireComponent ensures it exists.
            _Ladder = GetComponent<Ladder>();
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + (_CharacterController.CharacterPosition.y < transform.position.y
                       ? _ClimbActionText.StringVariable
                       : _ClimbDownActionText.StringVariable);
        }
    }
}
