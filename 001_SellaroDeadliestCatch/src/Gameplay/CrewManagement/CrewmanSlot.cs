/*
 * Links a slot's avatar Image to the Crewman it shows; CrewPanel fills both fields.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class CrewmanSlot : MonoBehaviour {
        [ShowInInspector] public Image Avatar;
        [ShowInInspector] public Crewman Crewman;
    }
}
