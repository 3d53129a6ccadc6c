/*
 * Carries a header, information text and a sprite for a story information window. The constructor
 * fills three private serialized fields that callers read only through getters, so the values can
 * also load from Unity serialized data.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class StoryInformationImageWindowProperties : WindowProperties
	{
		[SerializeField]
		private string _Header;

		[SerializeField]
		private string _Information;

		[SerializeField]
		private Sprite _SpriteImage;

		public string Header
		{
			get { return _Header; }
		}

		public string Information
		{
			get { return _Information; }
		}

		public Sprite SpriteImage
		{
			get { return _SpriteImage; }
		}

		public StoryInformationImageWindowProperties(string header, string information, Sprite spriteImage)
		{
			_Header = header;
			_Information = information;
			_SpriteImage = spriteImage;
		}
	}
}
