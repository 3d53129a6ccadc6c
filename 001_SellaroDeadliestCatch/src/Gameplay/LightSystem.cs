/*
 * Keeps the on/off state of light groups in a serializable state object that is saved and restored
 * through the save system. Only the Vessel group is backed by a field. For any other identifier,
 * GetState returns false and SetState does nothing.
 */
using MessagePack;
using Saves = Sellaro.DeadliestCatch.Systems.SaveSystem.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Gameplay.Lights;
using Sirenix.OdinInspector;
using System;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class LightSystem : ISaveable, IInitializable, IDisposable
	{
		[Serializable, MessagePackObject(true)]
		internal sealed class State
		{
			public bool VesselLights = false;
		}

		[ShowInInspector] private State _State = new State();
		Type ISaveable.SerializationType => typeof(State);

		public bool GetState(LightGroupComponent.Identifier identifier)
		{
			switch (identifier)
			{
				case LightGroupComponent.Identifier.Vessel:
				{
					return _State.VesselLights;
				}
			}

			return false;
		}

		public void SetState(LightGroupComponent.Identifier identifier, bool value)
		{
			switch (identifier)
			{
				case LightGroupComponent.Identifier.Vessel:
				{
					_State.VesselLights = value;
					break;
				}
			}
		}

		byte[] ISaveable.Serialize() => Saves.Serialize(_State);

		/// <summary>
		/// Loading replaces the whole state object, so fields missing from saved data take whatever
		/// value deserialization gives.
		/// </summary>
		void ISaveable.Deserialize(byte[] data) => _State = Saves.Deserialize<State>(data);

		/// <summary>
		/// Registration with the save system lasts from initialize to dispose.
		/// </summary>
		void IInitializable.Initialize() => Saves.Register(this);

		void IDisposable.Dispose() => Saves.Unregister(this);
	}
}
