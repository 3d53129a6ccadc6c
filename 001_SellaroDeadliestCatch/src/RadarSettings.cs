/*
 * Serializable radar settings whose scale modifier starts at 1 and tracks extra scale values.
 */
using System;
[Serializable]
public class RadarSettings
{
    public ModifiedValue<float> ScaleModifier = new ModifiedValue<float>(1f);
}
