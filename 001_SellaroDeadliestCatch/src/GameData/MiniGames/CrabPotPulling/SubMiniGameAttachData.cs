/*
 * An empty asset type for the attach step of crab pot pulling; it can be created from the asset
 * menu but holds no settings.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/MiniGames/CrabPotPulling/Attach")]
    public sealed class SubMiniGameAttachData : ScriptableObject
    {
    }
}
