/*
 * Declares an empty MonoBehaviour that has no fields and no behaviour of its own.
 */
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class CrewScreen : MonoBehaviour
    {
    }
}
