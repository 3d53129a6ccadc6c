/*
 * Pairs a crewman preset with a chosen name as one read-only value. FullName is read from the
 * name, and every other forwarding property is read from the preset on each access, so later edits
 * to the preset show through. The preset and name are fixed at construction.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	[Serializable]
	public sealed class CrewmanRuntimePreset
	{
		private readonly CrewmanPreset _Preset;
		private readonly CrewmenNames.CrewmanName _Name;

		public CrewmanPreset Preset =>
			_Preset;
		public CrewmenNames.CrewmanName NamePreset =>
			_Name;
		public Sprite Avatar =>
			_Preset.Avatar;
		public float MovementSpeed =>
			_Preset.MovementSpeed;
		public float InteractionDistance =>
			_Preset.InteractionDistance;
		public Material JacketMaterial =>
			_Preset.JacketMaterial;
		public Material TrousersMaterial =>
			_Preset.TrousersMaterial;
		public string FullName =>
			_Name.FullName;
		
		public CrewmanRuntimePreset(CrewmanPreset preset,
		                            CrewmenNames.CrewmanName name)
		{
			_Preset = preset;
			_Name = name;
		}
	}
}
