/*
 * Zenject placeholder factory; Create(crabPot) returns a FloatingPot built by whatever the
 * container binds for it.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{

    public class FloatingBuoysFactory : PlaceholderFactory<CrabPot.CrabPot, FloatingPot>
    {

    }
}
