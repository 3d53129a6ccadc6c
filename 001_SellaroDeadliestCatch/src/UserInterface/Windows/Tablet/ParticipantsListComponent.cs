/*
 * Empty component that declares no fields or behaviour.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class ParticipantsListComponent : MonoBehaviour
    {
    }
}
