/*
 * Installs a validation delegate on the story journal that always returns true while this
 * component exists, and clears it again on destroy.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StorySceneValidator : MonoBehaviour
    {
        [Inject] private StoryJournal _StoryJournal;

        private void Awake() => _StoryJournal.Validate = Validate;

        private void OnDestroy() => _StoryJournal.Validate = null;

        private bool Validate() => true;
    }
}
