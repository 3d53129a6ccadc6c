/*
 * Drives the grinder's visuals from the Grinder's events. A skinned mesh blend shape shows how
 * full it is, two particle lists show grinding and aroma, and UnityEvents mark start and stop. It
 * subscribes in Initialize and unsubscribes in OnDestroy. A change to Grinding starts
 * AnimateGrinder, which slides the bait block and fills the mesh over _GrindTime.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	public sealed class GrinderComponent : MonoBehaviour, IEntityComponent<Grinder>, IEntityComponent
	{
		public IEntity Entity => _Grinder;
		
		[SerializeField, BoxGroup("References")]
		private List<ParticleSystem> _GrindingParticles;
		[SerializeField, BoxGroup("References")]
		private List<ParticleSystem> _AromaParticles;
		[SerializeField, BoxGroup("References")]
		private SkinnedMeshRenderer _ContentRenderer;
		
		[SerializeField, BoxGroup("Settings")]
		private Transform _BaitBlockStartTransform;
		[SerializeField, BoxGroup("Settings")]
		private Transform _BaitBlockEndTransform;
		
		[SerializeField] private UnityEvent _OnStartWorking, _OnStopWorking;
		
		/// <summary>
		/// Blend shape weights run from 0 to 100, where 0 means full and 100 means empty, because
		/// SetBlendShapeWeight inverts the ratio.
		/// </summary>
		private const float _MaxBlendShapeWeight = 100;
		private const float _GrindTime = 3;
		
		[Inject, UsedImplicitly]
		private Grinder _Grinder;

		void IEntityComponent.Initialize(IEntity entity)
		{
			_Grinder = (Grinder) entity;
			_Grinder.StateChanged += GrinderOnStateChanged;
			_Grinder.OnBaitTaken += GrinderOnBaitTaken;
			SetBlendShapeWeight(_Grinder.FillAmount);

			if (!_Grinder.IsEmpty)
				PlayParticles(_AromaParticles);
		}

		void IEntityComponent.Dispose()
		{
			Destroy(gameObject);
		}

		/// <summary>
		/// Wires the injected grinder, so the visuals work even when nothing calls Initialize from
		/// outside.
		/// </summary>
		private void Start()
		{
			((IEntityComponent) this).Initialize(_Grinder);
		}

		private void OnDestroy()
		{
			_Grinder.StateChanged -= GrinderOnStateChanged;
			_Grinder.OnBaitTaken -= GrinderOnBaitTaken;
		}

		private void GrinderOnStateChanged(object sender, Grinder.StateChangedArgs args)
		{
			if (args.WorldState == Grinder.WorldStateEnum.Grinding)
				Timing.RunCoroutine(AnimateGrinder(_Grinder.CurrentBaitBlock));
		}

		private void GrinderOnBaitTaken(object sender, Grinder.BaitTaken args)
		{
			if (_Grinder.IsEmpty)
				StopParticles(_AromaParticles);
			
			SetBlendShapeWeight(_Grinder.FillAmount);
		}

		private IEnumerator<float> AnimateGrinder(IItem item)
		{
			_OnStartWorking?.Invoke();
			item.Position = _BaitBlockStartTransform.position;
			item.Rotation = Quaternion.Euler(_BaitBlockStartTransform.rotation.eulerAngles);
			
			PlayParticles(_GrindingParticles);
			PlayParticles(_AromaParticles);
			
			// Resumes from the mesh's current fill: an empty mesh at weight 100 gives 0, so the
			// loop runs the full 3 seconds; weight 40 would give 0.6 and about 1.2 seconds.
			float lerp = (_MaxBlendShapeWeight - _ContentRenderer.GetBlendShapeWeight(0)) / _MaxBlendShapeWeight;
			while(lerp < 1)
			{
				// Advances by a third of the frame time, so lerp goes from 0 to 1 over _GrindTime
				// seconds; MEC's NegativeInfinity yield waits one frame.
				lerp += (1 / _GrindTime) * Time.deltaTime;
				item.Position = Vector3.Lerp(_BaitBlockStartTransform.position, _BaitBlockEndTransform.position, lerp);
				SetBlendShapeWeight(lerp);

				yield return float.NegativeInfinity;
			}
			
			_OnStopWorking?.Invoke();
			StopParticles(_GrindingParticles);
		}

		private void SetBlendShapeWeight(float normalizedRatio)
		{
			// E.g. ratio 0.75 sets weight 25, and ratio 0 sets 100.
			_ContentRenderer.SetBlendShapeWeight(0, (1 - normalizedRatio) * _MaxBlendShapeWeight);
		}

		private void PlayParticles(List<ParticleSystem> particles)
		{
			particles.ForEach(particle => particle.Play());
		}

		private void StopParticles(List<ParticleSystem> particles)
		{
			particles.ForEach(particle => particle.Stop());
		}
	}
}
