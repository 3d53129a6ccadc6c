/*
 * Fills the injected CargoHold with test crabs, either from inspector buttons or from the
 * SRDebugger settings events. Start subscribes to the good-crab and bad-crab events and OnDestroy
 * unsubscribes them. Each event's integer is forwarded as a count to a loop that creates crabs one
 * at a time through ObjectFactory. Every crab weighs 1 kg and has its gender, maturity and alive
 * flags set all true or all false.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Systems;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class Debug_CargoHold : MonoBehaviour
    {
        [Inject][UsedImplicitly] CargoHold CargoHold { get; set; }
        [Inject][UsedImplicitly] ObjectFactory ObjectFactory { get; set; }
        [Inject][UsedImplicitly] SRDebuggerSettings DebuggerSettings { get; set; }

        /// <summary>
        /// Subscribing here and unsubscribing in OnDestroy keeps the settings object from calling
        /// into a destroyed component.
        /// </summary>
        private void Start()
        {
            DebuggerSettings.GoodCrabsAdd += DebuggerSettingsOnGoodCrabsAdd;
            DebuggerSettings.BadCrabsAdd += DebuggerSettingsOnBadCrabsAdd;
        }

        private void OnDestroy()
        {
            DebuggerSettings.GoodCrabsAdd -= DebuggerSettingsOnGoodCrabsAdd;
            DebuggerSettings.BadCrabsAdd -= DebuggerSettingsOnBadCrabsAdd;
        }

        private void DebuggerSettingsOnBadCrabsAdd(object sender, int value)
        {
            AddIncorrectCrabs(value);
        }

        private void DebuggerSettingsOnGoodCrabsAdd(object sender, int value)
        {
            AddCorrectCrabs(value);
        }

        #region CargoHolDebug

        [Button]
        private void AddCorrectCrab()
        {
            // A correct crab has all three flags true and a mass of 1 kg. AddIncorrectCrab builds
            // the same crab with all three flags false.
            var crab = ObjectFactory.Create<Crab>(typeof(Crab));

            crab.IsGenderCorrect = true;
            crab.IsMaturityCorrect = true;
            crab.IsAlive = true;
            crab.Mass = Mass.FromKilograms(1);

            CargoHold.Add(crab);
        }

        [Button]
        private void AddCorrectCrabs(int value)
        {
            // A count of zero or less adds nothing, and a count of 3 adds three separate 1 kg
            // crabs.
            for (int i = 0; i < value; i++)
            {
                AddCorrectCrab();
            }
        }

        [Button]
        private void AddIncorrectCrab()
        {
            var crab = ObjectFactory.Create<Crab>(typeof(Crab));

            crab.IsGenderCorrect = false;
            crab.IsMaturityCorrect = false;
            crab.IsAlive = false;
            crab.Mass = Mass.FromKilograms(1);

            CargoHold.Add(crab);
        }

        [Button]
        private void AddIncorrectCrabs(int value)
        {
            for (int i = 0; i < value; i++)
            {
                AddIncorrectCrab();
            }
        }

        #endregion
    }
}
