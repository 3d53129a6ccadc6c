/*
 * Closes the generic drag-and-drop slot over Crewman as a concrete component, requiring a
 * DragAndDropObject<Crewman> on the same object.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    [RequireComponent(typeof(DragAndDropObject<Crewman>))]
    public class DragAndDropCrewmanSlot : DragAndDropSlot<Crewman>
    { }
}
