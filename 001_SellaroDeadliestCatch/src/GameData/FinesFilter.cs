/*
 * Gives the generic filter a closed, non-generic type over violation types, so it can be created
 * from the tablet fines asset menu.
 */
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.GameData.Tablet;
using UnityEngine;
using System;

namespace Sellaro.DeadliestCatch.GameData
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/User Interface/Tablet/Fines/Filter")]
    public class FinesFilter : FilterGeneric<ViolationType> { }
}
