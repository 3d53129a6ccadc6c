/*
 * Holds a tutorial flag in a serializable state object. On initialize it registers with the save
 * system, so the flag is saved and restored with the game. It also clears the flag whenever the
 * scene changes to the menu.
 */
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using MessagePack;
using Saves = Sellaro.DeadliestCatch.Systems.SaveSystem.SaveSystem;
using System;
using Zenject;
using Sellaro.DeadliestCatch.Systems.SceneLoading;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class InitialValues : IInitializable, IDisposable, ISaveable
	{
		[Serializable, MessagePackObject(true)]
		public sealed class State
		{
			public bool IsTutorial { get; set; } = default;
		}

		public bool IsTutorial { get => _State.IsTutorial; set => _State.IsTutorial = value; }

		private State _State = new State();
		Type ISaveable.SerializationType => typeof(State);

		byte[] ISaveable.Serialize() => Saves.Serialize(_State);

		/// <summary>
		/// Loading replaces the whole state object instead of copying its fields.
		/// </summary>
		void ISaveable.Deserialize(byte[] data)
		{
			var state = Saves.Deserialize<State>(data);
			Initialize(state);
		}
		public void Initialize(State state)
		{
			_State = state;
		}

		void IInitializable.Initialize()
		{
			Saves.Register(this);
			DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
		}

		void IDisposable.Dispose()
		{
			// Removes this object from the save system that Initialize registered it with.
			Saves.Unregister(this);
		}

		void ResetValues()
		{
			IsTutorial = false;
		}

		void OnSceneChanged(DeadliestCatchSceneManager.Scenes obj)
		{
			// Only a change to the Menu scene resets the flag; every other scene keeps it.
			if (obj == DeadliestCatchSceneManager.Scenes.Menu) ResetValues();
		}
	}
}
