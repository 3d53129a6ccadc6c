/*
 * Keeps one static highlighted crewman shared by all code. Every assignment, even of the same
 * crewman or null, raises HighlightedChanged with a null sender.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewInteractions
	{
		#region Nested types
		public sealed class HighlightedChangedArgs : GameEventArgs { }
		#endregion
	
		#region Fields & Properties

		private static Crewman _Highlighted;
	
		public static event EventHandler<HighlightedChangedArgs>	 HighlightedChanged;

		public static Crewman Highlighted
		{
			get => _Highlighted;
			set
			{
				_Highlighted = value;
				HighlightedChanged?.Invoke(null, new HighlightedChangedArgs());
			}
		}
		#endregion
	}
}
