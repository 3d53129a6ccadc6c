/*
 * Contract for a fines ledger. Callers issue tickets per violation type with an amount, or pay
 * everything at once. Overall, season and unpaid totals can be read back, along with violations
 * grouped by type. Events announce each registered fine and each payment.
 */
using System;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
    public interface IFinesService
    {
        public Currency TotalAmount { get; }
        public Currency TotalAmountInSeason { get; }

        public Currency TotalUnpaidAmount { get; }

        public ReadOnlyDictionary<ViolationType, ReadOnlyCollection<Violation>> Violations { get; }

        public event EventHandler<FinesOfficeArgs.FinesPaid> FinesPaid;
        public event EventHandler<FinesOfficeArgs.FineRegistered> FineRegistered;

        public void IssueTicket(ViolationType violationType, Currency fine);
        public void PayAllFines();
    }
}
