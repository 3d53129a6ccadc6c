/*
 * Carries header and information strings for a story information window, set by the constructor
 * and read through getters; FormerlySerializedAs keeps values saved under the earlier public field
 * names.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class StoryInformationWindowProperties : WindowProperties
	{
		[SerializeField, FormerlySerializedAs("Header")]
		private string _Header;

		[SerializeField, FormerlySerializedAs("Information")]
		private string _Information;

		public string Header
		{
			get { return _Header; }
		}

		public string Information
		{
			get { return _Information; }
		}

		public StoryInformationWindowProperties(string header, string information)
		{
			_Header = header;
			_Information = information;
		}
	}
}
