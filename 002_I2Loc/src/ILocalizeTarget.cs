/*
 * Defines the abstract operations a Localize component calls on a localization target stored as a
 * ScriptableObject. It also adds a generic base that keeps a reference of type T and rebinds it to
 * the GameObject of the Localize component.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
    public abstract class ILocalizeTarget: ScriptableObject
    {
        public abstract bool IsValid(Localize cmp);
        public abstract void GetFinalTerms(Localize cmp, string Main, string Secondary, out string primaryTerm, out string secondaryTerm);
        public abstract void DoLocalize(Localize cmp, string mainTranslation, string secondaryTranslation);
        public abstract bool CanUseSecondaryTerm();
        public abstract bool AllowMainTermToBeRTL();
        public abstract bool AllowSecondTermToBeRTL();
        public abstract eTermType GetPrimaryTermType(Localize cmp);
        public abstract eTermType GetSecondaryTermType(Localize cmp);
    }


    public abstract class LocalizeTarget<T> : ILocalizeTarget where T : UnityEngine.Object
    {
        public T mTarget;

        public override bool IsValid(Localize cmp)
        {
            if (mTarget != null)
            {
                var tgt = mTarget as Component;
                // A target Component on a different GameObject than cmp is dropped, so the lookup
                // below rebinds to T on cmp's own object; a T that is not a Component fails the
                // cast and keeps its reference.
                if (tgt != null && tgt.gameObject != cmp.gameObject)
                    mTarget = null;
            }

            if (mTarget==null)
                mTarget = cmp.GetComponent<T>();
            // Returns false only when no T was kept and cmp's object has none either.
            return mTarget != null;
        }
    }
}
