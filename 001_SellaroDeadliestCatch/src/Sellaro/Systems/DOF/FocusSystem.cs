/*
 * Drives a depth-of-field effect from a focus provider. Start creates a depth-of-field setting and
 * a profile at runtime, and plugs them into a global post-process volume on this GameObject.
 * LateUpdate then copies the provider's distance into the focus distance each frame. OnDestroy
 * frees the created setting and profile.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace Sellaro.Systems.DOF
{
	public sealed class FocusSystem : SerializedMonoBehaviour
	{
		public interface IFocusProviderComponent
		{
			float Distance { get; }
		}
		
		[SerializeField, BoxGroup("Settings")] private int _Priority = 1024;
		
		/// <summary>
		/// Odin's serialization lets an interface-typed field be assigned in the inspector; when it
		/// is left empty, Start looks for a provider on this GameObject.
		/// </summary>
		[BoxGroup("References")][LabelText("Provider")]
		public IFocusProviderComponent FocusProvider;
		
		private DepthOfField _DepthOfField;
		private PostProcessProfile _Profile;
		private PostProcessVolume _Volume;

		private void Start()
		{
			if (FocusProvider == null)
			{
				FocusProvider = GetComponent<IFocusProviderComponent>();
			}

			Create();
		}

		private void OnDestroy()
		{
			Destroy();
		}

		private void LateUpdate()
		{
			if (FocusProvider == null)
			{
				return;
			}
			
			// Start runs before the first LateUpdate, so _DepthOfField already exists here.
			_DepthOfField.focusDistance.value = FocusProvider.Distance;
		}

		private void Create()
		{
			_DepthOfField = ScriptableObject.CreateInstance<DepthOfField>();
			// DontSave keeps these runtime-created objects out of saved scenes and assets.
			_DepthOfField.hideFlags = HideFlags.DontSave;
			// Only focus distance is marked as overridden, so the other depth-of-field parameters
			// keep their defaults.
			_DepthOfField.focusDistance.overrideState = true;
			_DepthOfField.enabled.value = true;
			
			_Profile = ScriptableObject.CreateInstance<PostProcessProfile>();
			_Profile.hideFlags = HideFlags.DontSave;
			_Profile.AddSettings(_DepthOfField);

			_Volume = gameObject.GetComponent<PostProcessVolume>();
			if (_Volume == null)
			{
				_Volume = gameObject.AddComponent<PostProcessVolume>();
			}
			_Volume.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
			_Volume.sharedProfile = _Profile;
			_Volume.isGlobal = true;
			// The priority decides which of several global volumes wins; the default 1024 ranks
			// this one above lower-priority volumes.
			_Volume.priority = _Priority;
		}

		/// <summary>
		/// This private method hides the inherited Destroy, hence the explicit Object. qualifier.
		/// Object.Destroy cannot be used outside play mode, so DestroyImmediate is used there.
		/// </summary>
		private void Destroy()
		{
			if (Application.isPlaying)
			{
				Object.Destroy(_DepthOfField);
				Object.Destroy(_Profile);
			}
			else
			{
				Object.DestroyImmediate(_DepthOfField);
				Object.DestroyImmediate(_Profile);
			}
		}
	}
}
