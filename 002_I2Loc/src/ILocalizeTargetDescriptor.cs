/*
 * Descriptors decide whether a given target kind can handle a Localize component and create that
 * target as a ScriptableObject instance. LocalizeTargetDesc_Type accepts a component when it
 * carries a T, and binds that T into a new G.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
    public abstract class ILocalizeTargetDescriptor
    {
        public string Name;
        public int Priority;

        public abstract bool CanLocalize(Localize cmp);

        public abstract ILocalizeTarget CreateTarget(Localize cmp);
        public abstract Type GetTargetType();
    }

    public abstract class LocalizeTargetDesc<T> : ILocalizeTargetDescriptor where T : ILocalizeTarget
    {
        public override ILocalizeTarget CreateTarget(Localize cmp)
        {
            // Returns an instance with nothing bound; the caller or IsValid has to supply the
            // target object.
            return ScriptableObject.CreateInstance<T>();
        }

        public override System.Type GetTargetType()
        {
            return typeof(T);
        }
    }

    public class LocalizeTargetDesc_Type<T, G> : LocalizeTargetDesc<G>
        where T : UnityEngine.Object
        where G : LocalizeTarget<T>
    {
        public override bool CanLocalize(Localize cmp)
        {
            return cmp.GetComponent<T>() != null;
        }

        public override ILocalizeTarget CreateTarget(Localize cmp)
        {
            var obj = cmp.GetComponent<T>();
            // Returns null instead of an unbound target when cmp has no T, so callers of
            // CreateTarget must check the result.
            if (obj == null) return null;

            var loc = ScriptableObject.CreateInstance<G>();
            loc.mTarget = obj;
            return loc;
        }
    }
}
