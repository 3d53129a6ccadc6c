using System;
using JetBrains.Annotations;

namespace Sellaro.Core
{
    /// <summary>
    /// Marks a member that is called or read from the inspector (UnityEvents, Odin buttons), so it
    /// counts as used though no code calls it.
    /// </summary>
    [MeansImplicitUse]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class UsedInInspectorAttribute : Attribute
    {
        public string Comment { get; }

        public UsedInInspectorAttribute(string comment = null)
        {
            Comment = comment;
        }
    }
}
