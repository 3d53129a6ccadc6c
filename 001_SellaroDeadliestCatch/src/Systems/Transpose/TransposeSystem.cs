/*
 * Mirrors the children of a source Transform into a separate destination hierarchy. Awake maps the
 * source root to the destination root and adds every child recursively. For each object, Add reads
 * TransposeDescriptor data and decides whether to skip it, move it, or copy it. Copy builds a new
 * GameObject under the mapped parent, forcing that parent in first when needed. It records the
 * pair in _Mapping, attaches a TransposeLink to the source, queues the link per tracked parameter,
 * and lets every resolver in _Settings copy components. After copying, component fields that
 * reference mapped objects are rewired to their counterparts. LateUpdate then calls OnUpdate on
 * every queued link each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HighlightingSystem;
using JetBrains.Annotations;
using Sellaro.Core;
using Sirenix.OdinInspector;
using UltimateWater;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;


namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class TransposeSystem : MonoBehaviour
	{
		/// <summary>
		/// Matching copies an object only if it carries its own descriptor or a component whose
		/// exact type a resolver declares. Force copies it regardless and also overrides Skip.
		/// </summary>
		public enum AddMode
		{
			Matching,
			Force
		}
		/// <summary>
		/// Single handles only the given object. Recursive also walks all of its descendants.
		/// </summary>
		public enum HierarchyMode
		{
			Single,
			Recursive
		}
		/// <summary>
		/// Type is compared for exact equality against component types in MatchesAnyResolvers. Copy
		/// runs once per copied object for every resolver, and its descriptor argument can be null.
		/// </summary>
		public interface IResolver
		{
			Type Type { get;}
			void Copy (TransposeSystem system, TransposeDescriptor.Data descriptor, GameObject source, GameObject destination);
		}
		
		[FormerlySerializedAs("_Static")]
		[SerializeField]
		[BoxGroup("References")]
		internal Transform _Source;
		
		[FormerlySerializedAs("_Dynamic")]
		[SerializeField]
		[BoxGroup("References")]
		internal Transform _Destination;
		
		[SerializeField]
		[BoxGroup("Settings")]
		private TransposeSystemSettings _Settings;

		#region Reference Resolution
		/// <summary>
		/// Components of these exact types are never scanned for references. A subclass of a listed
		/// type is still scanned.
		/// </summary>
		private static readonly List<Type> _IgnoredInReferenceResolution = new List<Type>
		{
			typeof (Transform), typeof (TransposeLink), 
			typeof (BoxCollider), typeof (SphereCollider), 
			typeof (CapsuleCollider), typeof (Rigidbody), 
		};
		
		/// <summary>
		/// Only fields whose declared type is exactly one of these types, or generic fields whose
		/// single type argument is, get rewired to counterparts.
		/// </summary>
		private static readonly List<Type> _IncludedInReferenceResolution = new List<Type>
		{
			typeof (Animator), typeof (AudioSource), 
			typeof (ParticleSystem), typeof (Light), 
			typeof (LineRenderer), typeof (MeshRenderer),
			typeof (SkinnedMeshRenderer), typeof (WaterSampler),
			typeof (Highlighter), typeof (Projector),
		};
		#endregion
		

		/// <summary>
		/// Maps each handled source object to its counterpart. The root maps to _Destination,
		/// copied objects map to their new GameObject, and moved objects map to themselves. A key
		/// being present is what stops an object from being copied or moved twice.
		/// </summary>
		internal readonly Dictionary<GameObject, GameObject> _Mapping =
			new Dictionary<GameObject, GameObject>();

		/// <summary>
		/// For each parameter, the links whose OnUpdate receives that parameter every LateUpdate.
		/// </summary>
		[ShowInInspector]
		[BoxGroup("Preview")]
		private readonly Dictionary<TransposeDescriptor.Parameters, List<TransposeLink>> _UpdateQueue =
			new Dictionary<TransposeDescriptor.Parameters, List<TransposeLink>>();
		
		public Transform Source => _Source;
		public Transform Destination => _Destination;
		/// <summary>
		/// The inverse of the source's localToWorld takes a world point into source-local space,
		/// and the destination's localToWorld places it relative to the destination. For example,
		/// with the source at (10,0,0) and the destination at the origin, unrotated and unscaled,
		/// the point (12,0,0) maps to (2,0,0).
		/// </summary>
		public Matrix4x4 SourceToDestinationMatrix => _Destination.localToWorldMatrix * Matrix4x4.Inverse (_Source.transform.localToWorldMatrix);
		public Matrix4x4 DestinationToSourceMatrix => _Source.localToWorldMatrix * Matrix4x4.Inverse (_Destination.localToWorldMatrix);

		/// <summary>
		/// The descriptor is looked up on the object or its ancestors, so children inherit a
		/// parent's settings. The overload below still prefers a descriptor on the object itself.
		/// </summary>
		public void Add (GameObject source, HierarchyMode hierarchyMode, AddMode addMode = AddMode.Matching)
		{
			var descriptor = source.GetComponentInParent<TransposeDescriptor>();
			Add (source, hierarchyMode, descriptor != null ? descriptor.Settings : null, addMode);
		}

		public void Add (GameObject source, HierarchyMode hierarchyMode, TransposeDescriptor.Data data, AddMode addMode = AddMode.Matching)
		{
			// An object's own descriptor overrides the inherited data, and also makes the object
			// count as a match for copying.
			var descriptor = source.GetComponent<TransposeDescriptor>();
			if (descriptor != null)
				data = descriptor.Settings;
			
			// Skip excludes the object and its whole subtree, unless a copied descendant forces
			// it in as a parent. Move reparents the original object into the destination tree
			// instead of copying it, and stops recursion there.
			if (data != null && data.TransposeMode == TransposeDescriptor.TransposeMode.Skip && addMode != AddMode.Force)
				return;
			
			if (data != null && data.TransposeMode == TransposeDescriptor.TransposeMode.Move)
			{
				Move (source);
				return;
			}
			
			switch (hierarchyMode)
			{
				case HierarchyMode.Single:
				{
					// An already mapped object is left alone, including reference resolution.
					if (_Mapping.ContainsKey (source)) return;

					if (addMode == AddMode.Force || descriptor != null || MatchesAnyResolvers (source))
					{
						Copy (source, data);
						ResolveGameObjectReferences (source);
					}
					break;
				}

				case HierarchyMode.Recursive:
				{
					// Copying is skipped for mapped objects, but the children are still walked. A
					// parent forced in earlier by a descendant therefore still gets its subtree
					// processed.
					if (!_Mapping.ContainsKey (source))
					{
						if (addMode == AddMode.Force || descriptor != null || MatchesAnyResolvers (source))
							Copy (source, data);
					}

					var transform = source.GetComponent<Transform>();
					var count = transform.childCount;
					// The children are snapshotted first because Move reparents sources into the
					// destination tree during the loop, which would shift the GetChild indices.
					var children = new List<Transform>();
					for (int i = 0; i < count; i++)
						children.Add (transform.GetChild (i));
					
					// The descriptor-looking overload is used, so each child looks up its own
					// inherited settings, while addMode carries down unchanged.
					for (int i = 0; i < count; i++)
						Add (children[i].gameObject, HierarchyMode.Recursive, addMode);
					
					// This runs after the children are processed, so fields pointing into the
					// subtree find their counterparts in _Mapping. The fields rewritten are the
					// ones on the source object's own components.
					ResolveGameObjectReferences (source.gameObject);
					break;
				}
			}
		}
		
		/// <summary>
		/// Unqueues the link, then destroys both the link and the mirrored object. An object
		/// without a link, such as a moved one, only loses its mapping entry.
		/// </summary>
		public void Remove (GameObject source)
		{
			var link = source.GetComponent<TransposeLink>();
			if (link != null)
			{
				RemoveFromUpdate (link);

				var destinationTransform = link._Destination;
				if (destinationTransform == null)
					return;
				
				Destroy (link);
				Destroy (destinationTransform.gameObject);
			}
			_Mapping.Remove (source);
		}

		public Vector3 SourceToDestinationPoint (Vector3 point) => SourceToDestinationMatrix.MultiplyPoint (point);
		public Vector3 DestinationToSourcePoint (Vector3 point) => DestinationToSourceMatrix.MultiplyPoint (point);

		#region Unity
		private void Awake ()
		{
			// Mapping the root first lets top-level children find their parent in _Mapping, so the
			// source root itself is never forced into a copy.
			_Mapping.Add (_Source.gameObject, _Destination.gameObject);
			
			var count = _Source.childCount;
			// This is snapshotted for the same reason as in Add: moved children leave _Source
			// while the loop runs.
			var children = new List<Transform>();
			for (int i = 0; i < count; i++)
				children.Add (_Source.GetChild (i));

			for (int i = 0; i < count; i++)
				Add (children[i].gameObject, HierarchyMode.Recursive);
		}

		private void LateUpdate ()
		{
			foreach (var kv in _UpdateQueue)
			{
				var param = kv.Key;
				var queue = kv.Value;
				// Destroyed links compare equal to null through Unity's overloaded equality, so
				// they are pruned before OnUpdate is called.
				queue.RemoveAll (x => x == null);
				for (int i = 0; i < queue.Count; i++)
					queue[i].OnUpdate (param);
			}
		}
		#endregion

		#region Main
		/// <summary>
		/// The object itself is reparented under its mapped parent while keeping its local pose,
		/// and its children travel with it. Mapping it to itself makes later lookups, including its
		/// children's parent lookups, resolve to it. The source must have a parent.
		/// </summary>
		private void Move (GameObject source)
		{
			if (_Mapping.ContainsKey (source)) return;
			var parent = source.transform.parent.gameObject;
			if (!_Mapping.ContainsKey (parent))
				Add (parent, HierarchyMode.Single, AddMode.Force);

			var mappedParent = _Mapping[parent];
			source.transform.SetParent (mappedParent.transform, false);
			_Mapping.Add (source, source);
		}
		
		/// <summary>
		/// Returns false when the source is already mapped, and true once a copy has been built.
		/// </summary>
		private bool Copy (GameObject source, TransposeDescriptor.Data data)
		{
			if (_Mapping.ContainsKey (source)) return false;
			
			var go = new GameObject (source.name);
			// Active state, tag and layer are copied before parenting, so the new object starts
			// out matching the source.
			go.SetActive (source.activeSelf);
			var destinationTransform = go.GetComponent<Transform>();
			var sourceGameObject = source.gameObject;
			go.tag = sourceGameObject.tag;
			go.layer = sourceGameObject.layer;
			// The pair is recorded before the parent is forced in.
			_Mapping.Add (source, go);
			
			var sourceTransform = source.GetComponent<Transform>();
			
			var sourceParent = sourceTransform.parent.gameObject;
			if (!_Mapping.ContainsKey (sourceParent))
				Add (sourceParent, HierarchyMode.Single, AddMode.Force);
			
			var destinationParent = _Mapping[sourceParent];
			// SetParent keeps the world pose here, so the three assignments below overwrite it to
			// make the local pose match the source's pose relative to its mapped parent.
			destinationTransform.SetParent (destinationParent.transform);
			destinationTransform.localPosition = sourceTransform.localPosition;
			destinationTransform.localRotation = sourceTransform.localRotation;
			destinationTransform.localScale = sourceTransform.localScale;
			
			// The link on the source records this system and the destination transform, which is
			// what Remove later destroys.
			var link = sourceGameObject.AddComponent<TransposeLink>(l =>
			{
				l._System = this;
				l._Destination = destinationTransform;
			});

			// With descriptor data, only the flagged parameters are tracked. Without data,
			// Position and Parent are tracked but Layer is not.
			if (data != null)
			{
				if (data.UpdatePosition)
					AddToUpdate (TransposeDescriptor.Parameters.Position, link);
				if (data.UpdateParent)
					AddToUpdate (TransposeDescriptor.Parameters.Parent, link);
				if (data.UpdateLayer)
					AddToUpdate (TransposeDescriptor.Parameters.Layer, link);
			}
			else
			{
				AddToUpdate (TransposeDescriptor.Parameters.Position, link);
				AddToUpdate (TransposeDescriptor.Parameters.Parent, link);
			}
			
			// Every resolver is invoked for every copied object, not just the resolvers whose Type
			// matched.
			foreach (var resolver in _Settings.Resolvers)
				resolver.Copy (this, data, source.gameObject, go);

			return true;
		}
		#endregion

		private void AddToUpdate (TransposeDescriptor.Parameters parameter, TransposeLink link)
		{
			if (_UpdateQueue.TryGetValue (parameter, out var list))
				list.Add (link);
			else
				_UpdateQueue.Add (parameter, new List<TransposeLink> { link });
		}

		private void RemoveFromUpdate (TransposeLink link)
		{
			foreach (var pair in _UpdateQueue)
				pair.Value.Remove (link);
		}
		
		/// <summary>
		/// Components are matched by exact type. Null entries, which Unity returns for missing
		/// scripts, are skipped, and an empty resolver list yields false.
		/// </summary>
		private bool MatchesAnyResolvers (GameObject source)
		{
			var components = source.GetComponents<Component>();
			foreach (var resolver in _Settings.Resolvers)
			{
				var type = resolver.Type;
				foreach (var component in components)
				{
					if (component == null)
						continue;

					if (component.GetType() == type)
						return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// The destination is kept inactive during the copy, so a newly added component's Awake and
		/// OnEnable are deferred until its prior active state is restored. An existing component of
		/// type T is reused when Get finds one.
		/// </summary>
		internal static T CopyComponent<T>(T original, GameObject destination) where T: Component
		{
			var active = destination.activeSelf;
			destination.SetActive (false);
			var copy = destination.Get<T>();
			if (copy == null) copy = destination.AddComponent<T>();
			original.Copy (copy);
			destination.SetActive (active);
			return copy;
		}
		
		private void ResolveGameObjectReferences (GameObject source)
		{
			foreach (var component in source.GetComponents<Component>())
			{
				if (component == null) continue;
				var type = component.GetType();
				if (_IgnoredInReferenceResolution.Contains (type))
					continue;

				// Static fields are included too. GetFields does not return private fields
				// declared on base classes, even with FlattenHierarchy. The list path is tried
				// first, and the single-field path only runs when the list path returns false.
				foreach (var field in type.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if (!ResolveListReference (component, field))
						ResolveFieldReference (component, field);
				}
			}
		}

		/// <summary>
		/// Returns true once a non-null value of an included type has been examined, even when no
		/// counterpart exists. If the counterpart lacks a component of the field's type, the field
		/// keeps its value.
		/// </summary>
		private bool ResolveFieldReference (Component component, FieldInfo field)
		{
			var fieldType = field.FieldType;
			if (!fieldType.IsClass || !fieldType.IsSubclassOf (typeof (Component)))
				return false;
			
			if (!_IncludedInReferenceResolution.Contains (fieldType))
				return false;

			var value = (Component) field.GetValue (component);
			if (value == null)
				return false;

			var valueGameObject = value.gameObject;
			if (_Mapping.TryGetValue (valueGameObject, out var result))
			{
				var valueCopy = result.GetComponent (fieldType);
				if (valueCopy == null) return true;
				field.SetValue (component, valueCopy);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles generic fields with exactly one type argument from the included list, through
		/// IList. Each element whose GameObject is mapped is replaced with the counterpart's
		/// component of that type, and null elements are skipped.
		/// </summary>
		private bool ResolveListReference (Component component, FieldInfo field)
		{
			var fieldType = field.FieldType;
			if (!fieldType.IsGenericType)
				return false;

			var fieldGenerics = fieldType.GenericTypeArguments;
			if (fieldGenerics.Length != 1 || !_IncludedInReferenceResolution.Contains (fieldGenerics[0]))
				return false;

			var value = (IList) field.GetValue (component);
			if (value == null)
				return false;
			
			for (int i = 0; i < value.Count; i++)
			{
				var element = (Component) value[i];
				if (element == null) continue;
				var targetGameObject = element.gameObject;
				if (_Mapping.TryGetValue (targetGameObject, out var mapping))
					value[i] = mapping.GetComponent (fieldGenerics[0]);
			}

			return true;
		}
		
		/// <summary>
		/// Overload resolution picks this method over the generic one when the argument is
		/// statically an Animator. logWarnings is turned off on both animators during the copy and
		/// set to true afterwards.
		/// </summary>
		internal static Animator CopyComponent (Animator original, GameObject destination)
		{
			var active = destination.activeSelf;
			destination.SetActive (false);
			var copy = destination.Get<Animator>();
			if (copy == null) copy = destination.AddComponent <Animator>();
			original.logWarnings = false;
			copy.logWarnings = false;
			original.Copy (copy);
			original.logWarnings = true;
			copy.logWarnings = true;
			destination.SetActive (active);
			return copy;
		}

		/// <summary>
		/// Resetting the matrices makes the copy compute its view, culling and projection from its
		/// own transform and settings.
		/// </summary>
		internal static UnityEngine.Camera CopyCamera (UnityEngine.Camera original, GameObject destination)
		{
			var copy = CopyComponent (original, destination);
			copy.ResetWorldToCameraMatrix();
			copy.ResetCullingMatrix();
			copy.ResetProjectionMatrix();
			return copy;
		}

		/// <summary>
		/// A new Highlighter is added each time, and the copy's filter list is replaced with the
		/// source's entries.
		/// </summary>
		internal static Highlighter CopyHighlighter(Highlighter highlighter, GameObject destination)
		{
			var copy = destination.AddComponent<Highlighter>();
			copy.overlay = highlighter.overlay;
			copy.constant = highlighter.constant;
			copy.constantColor = highlighter.constantColor;
			copy.constantFadeInTime = highlighter.constantFadeInTime;
			copy.constantFadeOutTime = highlighter.constantFadeOutTime;
			copy.forceRender = highlighter.forceRender;
			copy.filterMode = highlighter.filterMode;
			copy.filterList.Clear();
			copy.filterList.AddRange (highlighter.filterList);
			return copy;
		}
		
		internal static ParticleSystem CopyParticleSystem (ParticleSystem original, GameObject destination)
		{
			var active = destination.activeSelf;
			destination.SetActive (false);

			// A ParticleSystem is added and stopped, children included, while the object is
			// inactive, before the generic copy and the per-module copies run.
			destination.AddComponent<ParticleSystem>().Stop (true);
			
			var copy = CopyComponent (original, destination);
			original.main.Copy(copy.main);
			original.shape.Copy (copy.shape);
			original.emission.Copy (copy.emission);
			original.velocityOverLifetime.Copy (copy.velocityOverLifetime);
			original.limitVelocityOverLifetime.Copy (copy.limitVelocityOverLifetime);
			original.inheritVelocity.Copy (copy.inheritVelocity);
			original.forceOverLifetime.Copy (copy.forceOverLifetime);
			original.colorOverLifetime.Copy (copy.colorOverLifetime);
			original.colorBySpeed.Copy (copy.colorBySpeed);
			original.sizeOverLifetime.Copy (copy.sizeOverLifetime);
			original.sizeBySpeed.Copy (copy.sizeBySpeed);
			original.rotationOverLifetime.Copy (copy.rotationOverLifetime);
			original.rotationBySpeed.Copy (copy.rotationBySpeed);
			original.externalForces.Copy (copy.externalForces);
			original.noise.Copy (copy.noise);
			original.collision.Copy (copy.collision);
			original.trigger.Copy (copy.trigger);
			original.subEmitters.Copy (copy.subEmitters);

			// Particle modules are struct handles onto the system, so setting properties on this
			// local variable writes through to the copy.
			var copyOriginalTextureSheetAnimationModule = copy.textureSheetAnimation;
			var originalTextureSheetAnimationModule = original.textureSheetAnimation;
			copyOriginalTextureSheetAnimationModule.enabled = originalTextureSheetAnimationModule.enabled;
			copyOriginalTextureSheetAnimationModule.animation = originalTextureSheetAnimationModule.animation;
			copyOriginalTextureSheetAnimationModule.cycleCount = originalTextureSheetAnimationModule.cycleCount;
			copyOriginalTextureSheetAnimationModule.fps = originalTextureSheetAnimationModule.fps;
			copyOriginalTextureSheetAnimationModule.frameOverTime = originalTextureSheetAnimationModule.frameOverTime;
			copyOriginalTextureSheetAnimationModule.frameOverTimeMultiplier = originalTextureSheetAnimationModule.frameOverTimeMultiplier;
			copyOriginalTextureSheetAnimationModule.mode = originalTextureSheetAnimationModule.mode;
			copyOriginalTextureSheetAnimationModule.numTilesX = originalTextureSheetAnimationModule.numTilesX;
			copyOriginalTextureSheetAnimationModule.numTilesY = originalTextureSheetAnimationModule.numTilesY;
			copyOriginalTextureSheetAnimationModule.rowIndex = originalTextureSheetAnimationModule.rowIndex;
			copyOriginalTextureSheetAnimationModule.rowMode = originalTextureSheetAnimationModule.rowMode;
			copyOriginalTextureSheetAnimationModule.speedRange = originalTextureSheetAnimationModule.speedRange;
			copyOriginalTextureSheetAnimationModule.startFrame = originalTextureSheetAnimationModule.startFrame;
			copyOriginalTextureSheetAnimationModule.timeMode = originalTextureSheetAnimationModule.timeMode;
			copyOriginalTextureSheetAnimationModule.startFrameMultiplier = originalTextureSheetAnimationModule.startFrameMultiplier;
			copyOriginalTextureSheetAnimationModule.uvChannelMask = originalTextureSheetAnimationModule.uvChannelMask;
			// Only non-null sprites are appended, so a sheet of [A, null, B] becomes [A, B] on the
			// copy.
			for (int i = 0; i < originalTextureSheetAnimationModule.spriteCount; i++)
			{
				var sprite = originalTextureSheetAnimationModule.GetSprite (i);
				if (sprite != null) 
					copyOriginalTextureSheetAnimationModule.AddSprite (sprite);
			}
					
			original.lights.Copy (copy.lights);
			original.trails.Copy (copy.trails);
			original.customData.Copy (copy.customData);

			// The copy ends up playing or stopped to match the original's state at copy time.
			if (original.isPlaying)
				copy.Play();
			else
				copy.Stop();
			
			destination.SetActive (active);
			return copy;
		}
		
		/// <summary>
		/// The mesh asset is shared through sharedMesh, not duplicated.
		/// </summary>
		internal static MeshFilter CopyMeshFilter (MeshFilter original, GameObject destination)
		{
			var copy = destination.AddComponent<MeshFilter>();
			copy.sharedMesh = original.sharedMesh;
			return copy;
		}
		
		/// <summary>
		/// A new renderer is added, and sharedMaterials is assigned, so both renderers use the same
		/// material assets.
		/// </summary>
		internal static MeshRenderer CopyMeshRenderer (MeshRenderer original, GameObject destination)
		{
			var copy = destination.AddComponent<MeshRenderer>();
			copy.lightProbeUsage = original.lightProbeUsage;
			copy.reflectionProbeUsage = original.reflectionProbeUsage;
			copy.shadowCastingMode = original.shadowCastingMode;
			copy.receiveShadows = original.receiveShadows;
			copy.motionVectorGenerationMode = original.motionVectorGenerationMode;
			copy.allowOcclusionWhenDynamic = original.allowOcclusionWhenDynamic;
			copy.sharedMaterials = original.sharedMaterials;
			return copy;
		}
	}
}
