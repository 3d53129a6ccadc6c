/*
 * Provides an inspector button that issues a fine through the injected fines service for a chosen
 * violation and amount.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class Debug_FinesService : MonoBehaviour
    {
        [Inject, UsedImplicitly]
        private IFinesService _FinesService;

        [Button]
        private void IssueTicket(ViolationType violationType, float fineAmount)
        {
            // The plain float amount is turned into a Currency value in US dollars before the
            // ticket is issued.
            _FinesService.IssueTicket(violationType, Currency.FromUnitedStatesDollars(fineAmount));
        }
    }
}
