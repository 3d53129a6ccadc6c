/*
 * Contract for types that must react to OnGet and OnRelease calls.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using JetBrains.Annotations;

namespace Sellaro.Core
{
    public interface IPoolable
    {
        void OnGet();
        void OnRelease();
    }
}
