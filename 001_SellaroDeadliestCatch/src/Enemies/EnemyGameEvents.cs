/*
 * Event argument types for enemy actions. OnActionStarted and OnActionEnded carry the Type of the
 * action that raises them. OnActionChanged carries the enemy together with its previous and
 * current action types.
 */
#region

using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

#endregion

namespace Sellaro.DeadliestCatch.Enemies{
	public sealed class OnActionChanged : GameEventArgs{
		public Enemy Enemy { get; }
		public Type PreviousAction { get; }
		public Type CurrentAction { get; }

		public OnActionChanged(Enemy enemy, Type previousAction, Type currentAction){
			Enemy = enemy;
			this.PreviousAction = previousAction;
			this.CurrentAction = currentAction;
		}
	}

	public sealed class OnActionStarted : GameEventArgs{
		public Type ActionType { get; }

		public OnActionStarted(Type actionType){
			this.ActionType = actionType;
		}
	}
	
	public sealed class OnActionEnded : GameEventArgs{
		public Type ActionType { get; }

		public OnActionEnded(Type actionType){
			this.ActionType = actionType;
		}
	}
}
