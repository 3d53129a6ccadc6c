/*
 * Loading-screen panel that passes its fade-in and fade-out completions to callbacks in its
 * properties. When those properties set LockInput, it also switches game input to a configured
 * category set while the screen is up. AddListeners and RemoveListeners attach the handlers to the
 * base panel's transition events, and OnPropertiesSet captures the lock flag. Fade-in snapshots
 * the current categories and applies the enter set; fade-out puts the snapshot back.
 */
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class LoadingScreenPanel : Panel<LoadingScreenProperties>
	{
		[Inject]
		private GameInput _GameInput;

		[BoxGroup("On Enter"), UnityEngine.SerializeField]
		private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();
		/// <summary>
		/// Snapshot of the categories that were active at fade-in, cleared and refilled on each
		/// locked fade-in.
		/// </summary>
		private readonly List<int> _CategoriesToRestore = new List<int>();

		private bool _LockInput;

		protected override void AddListeners()
		{
			InTransitionFinished += OnInTransitionCompleted;
			OutTransitionFinished += OnOutTransitionCompleted;
		}

		protected override void RemoveListeners()
		{
			InTransitionFinished -= OnInTransitionCompleted;
			OutTransitionFinished -= OnOutTransitionCompleted;
		}

		private void OnInTransitionCompleted(IUIScreen screen)
		{
			// The callbacks run before any input change, and they also run when LockInput is off.
			Properties?.OnFadeInCompleted?.Invoke();

			if(!_LockInput) { return; }

			_CategoriesToRestore.Clear();
			foreach(int category in _GameInput.CurrentCategories) { _CategoriesToRestore.Add(category); }
			_GameInput.SetMaps(_EnterGameInputCategories);
		}

		private void OnOutTransitionCompleted(IUIScreen screen)
		{
			Properties?.OnFadeOutCompleted?.Invoke();

			// Restores only when the lock was on at fade-in time; otherwise the list is stale or
			// empty. Categories that a state entered during the load has set stay.
			if(!_LockInput || !_GameInput.CurrentCategories.SequenceEqual(_EnterGameInputCategories.Select(c => c.CategoryID))) { return; }

			_GameInput.SetMaps(_CategoriesToRestore);
		}

		protected override void OnPropertiesSet()
		{
			_LockInput = Properties.LockInput;
		}
	}
}
