/*
 * Resolver for Highlighter. It copies the source highlighter onto the destination and maps its
 * renderer filter list to destination objects. It destroys the source highlighter and uses an MEC
 * coroutine to mark the copy dirty one frame later.
 */
using HighlightingSystem;
using MEC;
using Sellaro.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public sealed class HighlighterResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(Highlighter);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<Highlighter>() is not { } highlighter)
				return;

			Highlighter destinationHighlighter = TransposeSystem.CopyHighlighter(highlighter, destination);

			if (highlighter.filterMode != RendererFilterMode.None)
			{
				// The list is cleared and refilled with the mapped counterpart of each source
				// filter. A filter object not yet in system._Mapping is first added on its own
				// with AddMode.Force, so the lookup below finds it.
				destinationHighlighter.filterList.Clear();

				foreach (Transform filter in highlighter.filterList)
				{
					var filterGameObject = filter.gameObject;
					
					if (!system._Mapping.ContainsKey(filterGameObject))
						system.Add(filterGameObject, TransposeSystem.HierarchyMode.Single, TransposeSystem.AddMode.Force);

					destinationHighlighter.filterList.Add(system._Mapping[filterGameObject].transform);
				}
			}

			Timing.RunCoroutine(RefreshHighlighter(destinationHighlighter));
			
			highlighter.TryDestroy(true);
		}

		private IEnumerator<float> RefreshHighlighter(Highlighter highlighter)
		{
			yield return Timing.WaitForOneFrame;
			
			highlighter.SetDirty();
		}
	}
}
