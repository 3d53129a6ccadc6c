/*
 * Scope choice for scene searches; UuidSystem passes Loaded when gathering IUuid objects.
 */
using UnityEngine;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.Core
{
    public enum SceneSearch { Active, Loaded, All }
}
