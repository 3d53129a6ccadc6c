/*
 * Rotates its transform every frame by signed amounts per axis, in world or local space. It pauses
 * while the game time scale is zero, unless it is set to realtime.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Space = UnityEngine.Space;

namespace Sellaro.DeadliestCatch.Shared
{
	public sealed class Rotator : MonoBehaviour
	{
		[SerializeField, TitleGroup("Settings/Axis - X"), HideLabel]
		private Axis _AxisX;
		[SerializeField, TitleGroup("Settings/Axis - Y"), HideLabel]
		private Axis _AxisY;
		[SerializeField, TitleGroup("Settings/Axis - Z"), HideLabel]
		private Axis _AxisZ;
		[SerializeField, BoxGroup("Settings"), TitleGroup("Settings/Space")]
		private Space _RelativeTo = Space.World;
		[SerializeField]
		private bool _IsRealtime;

		[Inject]
		private IGameDateTimeInfo _GameDateTime;

		private void Update()
		{
			// Does not rotate while game time is paused, unless realtime is set.
			if (!_IsRealtime && Mathf.Approximately(_GameDateTime.TimeScale, 0f))
			{
				return;
			}

			// The amounts are degrees per frame, not scaled by delta time or time scale. For
			// example, Strength 2 at 60 fps turns 120 degrees a second.
			transform.Rotate(_AxisX.Force, _AxisY.Force, _AxisZ.Force, _RelativeTo);
		}

		[Serializable]
		private sealed class Axis
		{
			/// <summary>
			/// Negative flips the sign; any other value uses Strength as it is.
			/// </summary>
			public float Force => Direction switch
			{
				Direction.Positive => Strength,
				Direction.Negative => -Strength,
				_ => Strength
			};

			[HorizontalGroup("Split"), HideLabel]
			public Direction Direction;
			/// <summary>
			/// Kept between 0 and 32 in the inspector, so the sign comes from Direction.
			/// </summary>
			[HorizontalGroup("Split"), HideLabel, PropertyRange(0f, 32f)]
			public float Strength;
		}

		private enum Direction
		{
			Positive,
			Negative
		}
	}
}
