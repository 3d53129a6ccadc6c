/*
 * Mirrors what the crewman's interaction hand holds onto the hand animations. Grabbing runs the
 * holding animation for the item's type, and dropping stops all of them. OnEnable syncs with the
 * current item at once, so a component enabled while the hand already holds something shows it
 * immediately.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewmanHandComponent : MonoBehaviour
	{
		[SerializeField]
		private CrewmanAnimationsComponent _AnimationsComponent;
	
		[Zenject.Inject, UsedImplicitly, HideInEditorMode]
		private InteractionHand _InteractionHand;
	
		/// <summary>
		/// Subscribing here and unsubscribing in OnDisable means a disabled component ignores hand
		/// events. The handlers are then called directly with built arguments; the drop handler
		/// ignores its item, so passing null is enough to clear every holding animation.
		/// </summary>
		private void OnEnable()
		{
			_InteractionHand.ItemGrabbed += InteractionHandOnItemGrabbed;
			_InteractionHand.ItemDropped += InteractionHandOnItemDropped;

			if (_InteractionHand.CurrentItem != null)
			{
				InteractionHandOnItemGrabbed(this,
				                             new ItemGrabbedArgs(_InteractionHand.CurrentItem));
			}
			else
			{
				InteractionHandOnItemDropped(this, new ItemDroppedArgs(null));
			}
		}
		
		private void OnDisable()
		{
			_InteractionHand.ItemGrabbed -= InteractionHandOnItemGrabbed;
			_InteractionHand.ItemDropped -= InteractionHandOnItemDropped;
		}

		/// <summary>
		/// Types without a case start no animation. The three bait kinds share one animation, as do
		/// the three bait-block kinds. Nothing is stopped here first, so which animations stay
		/// running depends on the drop handler having run.
		/// </summary>
		private void InteractionHandOnItemGrabbed(object sender, ItemGrabbedArgs args)
		{
			switch (args.Item.Type)
			{
				case EntityType.Buoy:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandBuoys);
					break;
				case EntityType.HerringBait:
				case EntityType.SardinesBait:
				case EntityType.SauryBait:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandBait);
					break;
				case EntityType.HerringBaitBlock:
				case EntityType.SardinesBaitBlock:
				case EntityType.SauryBaitBlock:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandBaitBlock);
					break;
				case EntityType.PenetratingOil:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandPenetratingOil);
					break;
				case EntityType.PotRepairKit:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandPotRepairKit);
					break;
				case EntityType.GrapplingHook:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandGrapplingHook);
					break;
				case EntityType.CrabContainer:
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.HandCrabContainer);
					break;
			}
		}

		/// <summary>
		/// Stops all seven holding animations whatever was dropped, which is why the item in the
		/// arguments can be null.
		/// </summary>
		private void InteractionHandOnItemDropped(object sender, ItemDroppedArgs args)
		{
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandBuoys);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandBait);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandBaitBlock);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandPenetratingOil);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandPotRepairKit);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandGrapplingHook);
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.HandCrabContainer);
		}
	}
}
