/*
 * Holds fixed data for DescriptionPanel; the chained constructors add a description and then a
 * durability delegate.
 */
using System;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public sealed class DescriptionPanelProperties : PanelProperties
    {
        public readonly string EquipmentName;
        /// <summary>
        /// With the name-only constructor the description stays empty and durability stays null, so
        /// the panel hides both blocks.
        /// </summary>
        public readonly string EquipmentDescription = string.Empty;
        /// <summary>
        /// Called on every durability tick, so the panel shows the current value, not a snapshot.
        /// </summary>
        public readonly Func<float> EquipmentDurability;

        public DescriptionPanelProperties(string name)
        {
            EquipmentName = name;
        }

        public DescriptionPanelProperties(string name, string description) : this(name)
        {
            EquipmentDescription = description;
        }

        public DescriptionPanelProperties(string name, string description, Func<float> durability) : this(name,
            description)
        {
            EquipmentDurability = durability;
        }
    }
}
