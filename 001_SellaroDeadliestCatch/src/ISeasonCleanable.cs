/*
 * Declares a settable list of entities exposed under the property name Vessel.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems.Entities;

public interface ISeasonCleanable
{
    List<IEntity> Vessel { get; set; }
}
