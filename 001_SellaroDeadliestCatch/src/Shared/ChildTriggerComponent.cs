/*
 * Forwards this object's trigger enter and exit callbacks to assigned delegates. It passes itself
 * along with the collider, so one listener can tell several children apart.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Shared
{
	internal sealed class ChildTriggerComponent : MonoBehaviour
	{
		internal Action<ChildTriggerComponent, Collider> _TriggerEnter;
		internal Action<ChildTriggerComponent, Collider> _TriggerExit;

		private void OnTriggerEnter(Collider other)
		{
			_TriggerEnter?.Invoke(this, other);
		}

		private void OnTriggerExit(Collider other)
		{
			_TriggerExit?.Invoke(this, other);
		}
	}
}
