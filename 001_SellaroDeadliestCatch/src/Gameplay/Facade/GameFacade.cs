using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Input;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Facade
{
    /// <summary>
    /// Read-only answers for presenters: the player's hand, launcher and crane state, the
    /// tutorial flag and the key prompts. Every value is read live from its system.
    /// </summary>
    public sealed class GameFacade
    {
        private readonly PlayerInteractionHand _PlayerHand;
        private readonly Launcher _Launcher;
        private readonly Crane _Crane;
        private readonly InitialValues _InitialValues;
        private readonly GameInput _GameInput;

        [Inject, UsedImplicitly]
        public GameFacade(PlayerInteractionHand playerHand, Launcher launcher, Crane crane,
            InitialValues initialValues, GameInput gameInput)
        {
            _PlayerHand = playerHand;
            _Launcher = launcher;
            _Crane = crane;
            _InitialValues = initialValues;
            _GameInput = gameInput;
        }

        /// <summary>
        /// Prompt prefix for the action button, e.g. "[E] ", or empty when the action has no key
        /// in an enabled input category.
        /// </summary>
        public string ActionButtonString =>
            FormatButton(_GameInput.GetCurrentCategoryButtonString(InputConstants.Action.Click));

        public string AltenativeActionButtonString =>
            FormatButton(_GameInput.GetCurrentCategoryButtonString(InputConstants.Action.AlternativeClick));

        public string CraneActionButtonString => FormatButton(_GameInput.GetCraneActionButtonString());

        public Launcher.WorldState CurrentLauncherState => _Launcher.CurrentState;

        public bool IsLauncherMoving => _Launcher.IsMoving;

        public bool IsLauncherOccupied => _Launcher.HasLaunchable;

        /// <summary>
        /// True while the player is steering the crane.
        /// </summary>
        public bool IsCraneUsed => _Crane.IsControlledByPlayer;

        public bool IsTutorial => _InitialValues.IsTutorial;

        public bool IsHandEmpty() => _PlayerHand.CurrentItem == null;

        /// <summary>
        /// The key name goes through the same KEYBOARD/ terms as the localized prompts, e.g. "left
        /// shift" looks up KEYBOARD/LEFT_SHIFT, and falls back to the raw name.
        /// </summary>
        private static string FormatButton(string buttonName)
        {
            if (string.IsNullOrEmpty(buttonName))
            {
                return string.Empty;
            }

            var localized = LocalizationManager.GetTranslation("KEYBOARD/" + buttonName.ToUpper().Replace(' ', '_'));
            return "[" + (string.IsNullOrEmpty(localized) ? buttonName : localized) + "] ";
        }
    }
}
