/*
 * Holds every enhancement definition keyed by Id and drives unlocking, resetting and saving of
 * their effects. The constructor splits the definitions by whether the effect is a skill or an
 * upgrade and builds matching effect tables that share the same effect objects, so state changed
 * through one table shows in the others. Unlock and Reset act on the shared effect and return
 * early when it is already in the requested state; only Unlock raises the Unlocked event. Save
 * data stores only the ids of unlocked effects, and loading brings each effect into line with that
 * list.
 */
using System.Linq;

using JetBrains.Annotations;

using MessagePack;

using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

using Sirenix.OdinInspector;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class EnhancementsManager : IEnhancementsManager, IInitializable, System.IDisposable, ISaveable
	{
		/// <summary>
		/// Throws KeyNotFoundException for an id that no definition has.
		/// </summary>
		public IEnhancementDefinition this[EnhancementId identifier] => _EnhancementsDefinitions[identifier];

		/// <summary>
		/// Each of these properties builds a new list from the dictionary values on every call, so
		/// callers get a snapshot rather than a live view.
		/// </summary>
		public System.Collections.Generic.IReadOnlyList<IEnhancementDefinition> SkillsDefinitions => _SkillsDefinitions.Values.ToList();
		public System.Collections.Generic.IReadOnlyList<IEnhancementDefinition> UpgradesDefinitions => _UpgradesDefinitions.Values.ToList();
		public System.Collections.Generic.IReadOnlyList<ISkill> Skills => _Skills.Values.ToList();
		public System.Collections.Generic.IReadOnlyList<IUpgrade> Upgrades => _Upgrades.Values.ToList();

		public EnhancementsManager(System.Collections.Generic.List<EnhancementDefinition> enhancementsDefinitions)
		{
			// ToDictionary throws if two definitions share an Id. An effect that is neither ISkill
			// nor IUpgrade appears only in this table and in _Enhancements.
			_EnhancementsDefinitions = enhancementsDefinitions
				.ToDictionary(x => x.Id, x => x);

			_UpgradesDefinitions = enhancementsDefinitions.Where(x => x.Effect is IUpgrade)
				.ToDictionary(x => x.Id, x => x);
			
			_SkillsDefinitions = enhancementsDefinitions.Where(x => x.Effect is ISkill)
				.ToDictionary(x => x.Id, x => x);
			
			_Enhancements = _EnhancementsDefinitions
				.ToDictionary(x => x.Key, x => x.Value.Effect);

			_Upgrades = _UpgradesDefinitions
				.ToDictionary(x => x.Key, x => x.Value.Effect as IUpgrade);
			
			_Skills = _SkillsDefinitions
				.ToDictionary(x => x.Key, x => x.Value.Effect as ISkill);
		}
		
		[Button]
		public void Unlock(EnhancementId enhancementId)
		{
			// Returning early keeps the effect's Unlock from being called again while it is
			// unlocked and keeps Unlocked from firing twice. Prerequisites and price are not
			// checked here; callers must do that.
			if (_Enhancements[enhancementId].IsUnlocked) return;

			_Enhancements[enhancementId].Unlock();
			// Raised only after the effect's Unlock has returned.
			Unlocked?.Invoke(this, new UnlockedArgs(enhancementId));
		}

		[Button]
		public void Reset(EnhancementId enhancementId)
		{
			// No event is raised for a reset.
			if (!_Enhancements[enhancementId].IsUnlocked) return;

			_Enhancements[enhancementId].Reset();
		}

		public bool IsUnlocked(EnhancementId enhancementId)
		{
			return _Enhancements[enhancementId].IsUnlocked;
		}

		/// <summary>
		/// Returns true for an enhancement with no prerequisites and false as soon as one
		/// prerequisite's effect is still locked.
		/// </summary>
		public bool HasPrerequisitesUnlocked(EnhancementId enhancementId)
		{
			foreach (var prerequisite in _EnhancementsDefinitions[enhancementId].Prerequisites)
			{
				if (!_EnhancementsDefinitions[prerequisite].Effect.IsUnlocked) return false;
			}

			return true;
		}
		
		#region Implementation of IInitializable

		void IInitializable.Initialize()
		{
			// Dispose removes these same handlers, so the two methods must stay paired.
			_DebugSettings.UnlockedAllSkills += Editor_UnlockAllSkills;
			_DebugSettings.UnlockedAllUpgrades += Editor_UnlockAllUpgrades;
		}
		#endregion Implementation of IInitializable
		
		#region Implementation of IDisposable
		void System.IDisposable.Dispose()
		{
			_DebugSettings.UnlockedAllSkills -= Editor_UnlockAllSkills;
			_DebugSettings.UnlockedAllUpgrades -= Editor_UnlockAllUpgrades;
		}
		#endregion Implementation of IDisposable

		/// <summary>
		/// Unlocks each skill not yet unlocked, each one raising Unlocked; prerequisites and prices
		/// are not checked.
		/// </summary>
		private void Editor_UnlockAllSkills(object sender, System.EventArgs args)
		{
			foreach (var skill in _Skills)
			{
				if (IsUnlocked(skill.Key)) continue;

				Unlock(skill.Key);
			}
		}

		private void Editor_UnlockAllUpgrades(object sender, System.EventArgs args)
		{
			foreach (var upgrade in _Upgrades)
			{
				if (IsUnlocked(upgrade.Key)) continue;

				Unlock(upgrade.Key);
			}
		}
		

		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, EnhancementDefinition> _EnhancementsDefinitions;
		
		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, EnhancementDefinition> _SkillsDefinitions;
		
		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, EnhancementDefinition> _UpgradesDefinitions;
		
		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, IEnhancement> _Enhancements;
		
		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, ISkill> _Skills;
		
		[ShowInInspector]
		private readonly System.Collections.Generic.Dictionary<EnhancementId, IUpgrade> _Upgrades;
		
		#region Events
		public sealed class UnlockedArgs : GameEventArgs
		{
			public EnhancementId Enhancement { get; }

			public UnlockedArgs(EnhancementId enhancement)
			{
				Enhancement = enhancement;
			}
		}
		
		public event System.EventHandler<UnlockedArgs> Unlocked;
		#endregion Events

		#region ZenjectInjections

		[Inject, UsedImplicitly]
		private SRDebuggerSettings _DebugSettings;

		#endregion ZenjectInjections

		#region Implementation Of ISaveable

		System.Type ISaveable.SerializationType => typeof(State);

		/// <summary>
		/// Writes only the ids whose effect is unlocked; a locked enhancement is implied by its
		/// absence.
		/// </summary>
		byte[] ISaveable.Serialize()
		{
			State state = new State();
			
			foreach (var enhancement in _Enhancements)
			{
				if (enhancement.Value.IsUnlocked) state.UnlockedEnhancements.Add(enhancement.Key);
			}
			
			return SaveSystem.Serialize(state);
		}

		/// <summary>
		/// Walks all known definitions: an unlocked effect missing from the saved list is reset,
		/// and a locked one present in it is unlocked, raising Unlocked. With A unlocked and B
		/// locked in memory and a saved list of [B], A is reset and B unlocked. Saved ids with no
		/// definition are ignored because the loop runs only over known definitions.
		/// </summary>
		void ISaveable.Deserialize(byte[] data)
		{
			State state = SaveSystem.Deserialize<State>(data);
			
			foreach (var enhancement in _EnhancementsDefinitions)
			{
				if (enhancement.Value.Effect.IsUnlocked)
				{
					if (!state.UnlockedEnhancements.Contains(enhancement.Key)) Reset(enhancement.Key);
				}
				else if (state.UnlockedEnhancements.Contains(enhancement.Key)) Unlock(enhancement.Key);
			}
			
		}
		#endregion Implementation Of ISaveable

		#region SerializationProxies
		/// <summary>
		/// MessagePackObject(true) keys members by name, so renaming UnlockedEnhancements changes
		/// its key and data saved under the old name is not read into it.
		/// </summary>
		[System.Serializable]
		[MessagePackObject(true)]
		internal class State
		{
			public System.Collections.Generic.List<EnhancementId> UnlockedEnhancements = new System.Collections.Generic.List<EnhancementId>();
		}
		#endregion SerializationProxies
	}
}
