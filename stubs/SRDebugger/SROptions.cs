// Stand-in for SRDebugger's SROptions attributes (DisplayName, Sort, Increment) that mark option members.
using System;

public partial class SROptions
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string displayName) => DisplayName = displayName;

        public string DisplayName { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field)]
    public sealed class SortAttribute : Attribute
    {
        public SortAttribute(int priority) => SortPriority = priority;

        public int SortPriority { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IncrementAttribute : Attribute
    {
        public IncrementAttribute(double increment) => Increment = increment;

        public double Increment { get; }
    }
}
