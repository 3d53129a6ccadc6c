/*
 * Record of one fine: the time and amount are fixed at construction, and the only change allowed
 * afterwards is marking it paid, which cannot be undone.
 */
using System;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Violations
{
    [Serializable]
    public sealed class Violation
    {
        [ShowInInspector] public DateTime DateTime { get; }
        [ShowInInspector] public Currency Amount { get; }

        public bool IsPaid { get; private set; }

        public Violation(DateTime dateTime, Currency amount)
        {
            DateTime = dateTime;
            Amount = amount;
        }

        public void Pay() => IsPaid = true;
    }
}
