// Stand-in for Steamworks.NET (sign-in service): a fixed local user, no avatar, no overlay, stats kept in memory only.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public struct CSteamID : IEquatable<CSteamID>
    {
        public ulong m_SteamID;

        public CSteamID(ulong id)
        {
            m_SteamID = id;
        }

        public bool Equals(CSteamID other) => m_SteamID == other.m_SteamID;
        public override bool Equals(object obj) => obj is CSteamID other && Equals(other);
        public override int GetHashCode() => m_SteamID.GetHashCode();
        public override string ToString() => m_SteamID.ToString();
        public static bool operator ==(CSteamID a, CSteamID b) => a.m_SteamID == b.m_SteamID;
        public static bool operator !=(CSteamID a, CSteamID b) => a.m_SteamID != b.m_SteamID;
    }

    public struct PublishedFileId_t : IEquatable<PublishedFileId_t>
    {
        public ulong m_PublishedFileId;

        public PublishedFileId_t(ulong value)
        {
            m_PublishedFileId = value;
        }

        public bool Equals(PublishedFileId_t other) => m_PublishedFileId == other.m_PublishedFileId;
        public override bool Equals(object obj) => obj is PublishedFileId_t other && Equals(other);
        public override int GetHashCode() => m_PublishedFileId.GetHashCode();
        public override string ToString() => m_PublishedFileId.ToString();
    }

    public struct AvatarImageLoaded_t
    {
        public const int k_iCallback = 334;
        public CSteamID m_steamID;
        public int m_iImage;
        public int m_iWide;
        public int m_iTall;
    }

    public struct GameOverlayActivated_t
    {
        public const int k_iCallback = 331;
        public byte m_bActive;
    }

    /// <summary>
    /// Callbacks are registered but never dispatched: there is no Steam client (no overlay, no avatar loads).
    /// </summary>
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private DispatchDelegate _Func;

        private Callback(DispatchDelegate func)
        {
            _Func = func;
        }

        public static Callback<T> Create(DispatchDelegate func) => new Callback<T>(func);

        public void Unregister() => _Func = null;

        public void Dispose() => _Func = null;
    }

    public static class SteamUser
    {
        /// <summary>
        /// A fixed ID of 1 in this stub, where Steamworks.NET returns the signed-in user's ID from
        /// the Steam client.
        /// </summary>
        private static readonly CSteamID _LocalUser = new CSteamID(1);

        public static CSteamID GetSteamID() => _LocalUser;
    }

    public static class SteamFriends
    {
        /// <summary>
        /// A fixed name here, where Steamworks.NET returns the signed-in user's display name.
        /// </summary>
        public static string GetPersonaName() => "Player";

        /// <summary>
        /// 0 means "no avatar image".
        /// </summary>
        public static int GetLargeFriendAvatar(CSteamID steamIDFriend) => 0;
    }

    public static class SteamUtils
    {
        /// <summary>
        /// Returns false and zero sizes for every handle here; Steamworks.NET fills the sizes and
        /// returns true for a valid image.
        /// </summary>
        public static bool GetImageSize(int iImage, out uint pnWidth, out uint pnHeight)
        {
            pnWidth = 0;
            pnHeight = 0;
            return false;
        }

        public static bool GetImageRGBA(int iImage, byte[] pubDest, int nDestBufferSize) => false;
    }
}
