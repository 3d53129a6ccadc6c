/*
 * Serializable field that links a scene component to its UuidStorage asset. The owning component
 * is found by asking UuidSystem which loaded IUuid returns this exact Uuid instance. The nearest
 * UuidContainer up that component's hierarchy is then cached and used as a lookup table keyed by
 * the component.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.Core
{
    [Serializable]
	public class Uuid
	{
        [SerializeField, HideLabel, HorizontalGroup, LabelWidth(40), PropertyOrder(1)]
        UuidContainer _Container;
        public UuidContainer Container
        {
            get
            {
                // Cached after the first successful search; while the owner is not found in a
                // loaded scene this returns null and searches again on the next read.
                if(_Container == null)
                {
                    var component = UuidSystem.GetIUuid(this) as Component;
                    if(component == null)
                    {
                        return null;
                    }
                    _Container = component.GetComponentInParent<UuidContainer>();
                }
                return _Container;
            }
        }

        [ShowInInspector, HideLabel, HorizontalGroup]
        public UuidStorage Storage
        {
            get
            {
                var component = UuidSystem.GetIUuid(this) as Component;
                if(component == null)
                {
                    return null;
                }
                if(_Container == null)
                {
                    _Container = component.GetComponentInParent<UuidContainer>();
                }
                if(_Container == null)
                {
                    return null;
                }
                // Null when the container holds no mapping for this component.
                return _Container[component];
            }
            set
            {
                var component = UuidSystem.GetIUuid(this) as Component;
                if(component == null)
                {
                    return;
                }
                if(_Container == null)
                {
                    _Container = component.GetComponentInParent<UuidContainer>();
                }
                if(_Container == null)
                {
                    return;
                }
                // Adds a mapping or replaces the existing one for this component.
                _Container[component] = value;
            }
        }
	}

}
