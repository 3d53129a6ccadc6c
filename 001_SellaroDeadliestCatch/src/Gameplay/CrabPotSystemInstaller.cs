/*
 * Runs the base installer for CrabPotSystem, then binds FloatingBuoysFactory so each
 * Create(CrabPot) instantiates the floating pot prefab and returns its FloatingPot component.
 */
using Sellaro.DeadliestCatch.Gameplay.FloatingPot;
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Structure;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GamePlay
{
    public sealed class CrabPotSystemInstaller : PreviewInstaller<CrabPotSystem>
    {
        [SerializeField] private GameObject _FloatingPotPrefab;

        public override void Install()
        {
            base.Install();
            base.Container.BindFactory<Gameplay.CrabPot.CrabPot, FloatingPot, FloatingBuoysFactory>().FromComponentInNewPrefab(_FloatingPotPrefab);
        }
    }
}
