/*
 * A cooking task with no subtasks; IsAvailable is always false, so Activate and Tick keep it
 * Blocked.
 */
using System.Collections.Generic;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    [MessagePackObject(true)]
    public sealed class Cooking : Assignment {
        public override Assignments Type => Assignments.Cooking;
        public override bool IsAvailable => false;
        public override IReadOnlyList<ISubtask> Subtasks => null;
    }
}
