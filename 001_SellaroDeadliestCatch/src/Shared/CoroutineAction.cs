/*
 * Works like an event for MEC coroutine factories. Invoke starts one run of each listener and
 * returns a coroutine that waits frame by frame until every listener has finished, then resets
 * them for the next Invoke. Each listener keeps its own handle and a completion flag, set by a
 * callback appended to its coroutine.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;

namespace Sellaro.DeadliestCatch.Shared
{
	[Serializable]
	public sealed class CoroutineAction
	{
		private readonly List<CoroutineListener> _Coroutines = new List<CoroutineListener>();

		public void AddListener([NotNull]Func<IEnumerator<float>> coroutine)
		{
			_Coroutines.Add(new CoroutineListener(coroutine));
		}

		public void RemoveListener([NotNull]Func<IEnumerator<float>> coroutine)
		{
			// Matches by delegate equality and removes every listener registered with that
			// delegate.
			_Coroutines.RemoveAll(x => x._Coroutine == coroutine);
		}

		public IEnumerator<float> Invoke(Segment segment,
		                                                SingletonBehavior behaviour = SingletonBehavior.Abort)
		{
			foreach (var coroutine in _Coroutines)
			{
				coroutine.Invoke(segment, behaviour);
			}

			// The returned enumerator must be run for the reset to happen. With no listeners, it
			// ends on its first step.
			return WaitUntilDone();
		}

		internal IEnumerator<float> WaitUntilDone()
		{
			while (!IsComplete())
			{
				yield return Timing.WaitForOneFrame;
			}
			
			_Coroutines.ForEach(x => x.Reset());
		}

		internal bool IsComplete()
		{
			foreach (var coroutine in _Coroutines)
			{
				if (!coroutine.IsComplete)
				{
					return false;
				}
			}

			return true;
		}
	}

	[Serializable]
	public sealed class CoroutineListener
	{
		public bool IsComplete { get; private set; }
		internal readonly Func<IEnumerator<float>> _Coroutine;
		internal CoroutineHandle _CoroutineHandle;

		public CoroutineListener(Func<IEnumerator<float>> coroutine)
		{
			_Coroutine = coroutine;
		}

		public void Invoke(Segment segment, SingletonBehavior behaviour = SingletonBehavior.Abort)
		{
			var coroutine = _Coroutine().Append(OnComplete);
			// Reusing the previous handle makes this a singleton run. The behaviour, Abort by
			// default, decides what happens if the last run is still going.
			_CoroutineHandle = Timing.RunCoroutineSingleton(coroutine, _CoroutineHandle, segment, behaviour);
		}

		public void Reset()
		{
			if (_CoroutineHandle.IsValid)
			{
				_CoroutineHandle.IsRunning = false;
			}
			
			// Cleared so the next wait holds until a fresh run completes.
			IsComplete = false;
		}

		private void OnComplete()
		{
			IsComplete = true;
		}
	}
}
