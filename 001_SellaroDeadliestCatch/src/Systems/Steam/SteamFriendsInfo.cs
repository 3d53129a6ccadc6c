/*
 * Exposes the local Steam user's persona name and large avatar. When Steam is not initialized,
 * these fall back to an empty string and null. The avatar handle from SteamFriends is turned into
 * a texture by GetSteamImageAsTexture2D, which asks SteamUtils for the image size, fills an RGBA
 * byte buffer and loads it into a Texture2D. Initialize registers an avatar-loaded callback that
 * only logs the event's fields.
 */
using System;
using JetBrains.Annotations;
using Sellaro.Core;
using Steamworks;
using UnityEngine;
using Zenject;
using PublishedFileId_t = Steamworks.PublishedFileId_t;
using Random = UnityEngine.Random;


namespace Sellaro.DeadliestCatch.Systems.Steam
{
	public sealed class SteamFriendsInfo : IInitializable
	{
		protected Callback<AvatarImageLoaded_t> _AvatarImageLoaded;

		public string PersonaName => SteamManager.Initialized ? SteamFriends.GetPersonaName() : string.Empty;

		public Texture2D LargeAvatar =>
			SteamManager.Initialized ? GetSteamImageAsTexture2D (SteamFriends.GetLargeFriendAvatar (SteamUser.GetSteamID())) : null;

		void IInitializable.Initialize()
		{
			_AvatarImageLoaded = Callback<AvatarImageLoaded_t>.Create (OnAvatarImageLoaded);
		}

		private void OnAvatarImageLoaded (AvatarImageLoaded_t pCallback)
		{
			Debug.LogWarning ("[" + AvatarImageLoaded_t.k_iCallback + " - AvatarImageLoaded] - " + pCallback.m_steamID
			                  + " -- " + pCallback.m_iImage + " -- " + pCallback.m_iWide + " -- " + pCallback.m_iTall);
		}
		
		/// <summary>
		/// Returns null when Steam reports no valid size for the handle, or when it cannot fill the
		/// pixel buffer.
		/// </summary>
		public static Texture2D GetSteamImageAsTexture2D(int iImage)
		{
			Texture2D ret = null;
			uint ImageWidth;
			uint ImageHeight;
			bool bIsValid = SteamUtils.GetImageSize(iImage, out ImageWidth, out ImageHeight);

			if (bIsValid)
			{
				// Four bytes per pixel (RGBA), so a 64 by 64 avatar needs 64 * 64 * 4 = 16384
				// bytes.
				byte[] Image = new byte[ImageWidth * ImageHeight * 4];

				bIsValid = SteamUtils.GetImageRGBA(iImage, Image, (int)(ImageWidth * ImageHeight * 4));

				if (bIsValid)
				{
					// The texture is created without mipmaps and in linear color space, so the raw
					// buffer must match RGBA32 exactly.
					ret = new Texture2D((int)ImageWidth, (int)ImageHeight, TextureFormat.RGBA32, false, true);
					ret.LoadRawTextureData(Image);
					ret.Apply();
				}
			}

			return ret;
		}
	}
}
