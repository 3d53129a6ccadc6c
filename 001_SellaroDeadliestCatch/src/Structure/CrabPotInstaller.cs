/*
 * Declares an installer that is a PreviewInstaller specialised for CrabPot and adds no members of
 * its own.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Structure
{
    internal sealed class CrabPotInstaller : PreviewInstaller<CrabPot>
    {
    }
}
