/*
 * An assignment that always reports itself unavailable, so it exposes only its type and the base
 * serialization behaviour.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sirenix.OdinInspector;
using UnityEngine;
using MessagePack;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [MessagePackObject(true)]
    public sealed class EquipmentRepairing : Assignment
    {
        public override Assignments Type => Assignments.EquipmentRepairing;
        public override bool IsAvailable => false;
        public override IReadOnlyList<ISubtask> Subtasks { get; }
    }
}
