/*
 * Non-generic base for the settings assets, letting components hold any stored value and listen
 * for changes without knowing its type. Every typed accessor throws InvalidOperationException
 * here; subclasses override the ones they support.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Value")]
    public class stored_value : ScriptableObject
    {
        /// <summary>
        /// A public delegate field, not an event, so any holder can invoke it or replace it with =;
        /// subscribers should use += and -=.
        /// </summary>
        public Action OnChanged;

        /// <summary>
        /// In this base class it is a plain object auto-property; stored_generic overrides it to
        /// read and write its typed field.
        /// </summary>
        public virtual object Data { get; set; }

        public virtual int AsBool
        {
            get => throw new InvalidOperationException();
            set => throw new InvalidOperationException();
        }

        public virtual int AsInt
        {
            get => throw new InvalidOperationException();
            set => throw new InvalidOperationException();
        }

        public virtual float AsFloat
        {
            get => throw new InvalidOperationException();
            set => throw new InvalidOperationException();
        }

        public virtual string AsString
        {
            get => throw new InvalidOperationException();
            set => throw new InvalidOperationException();
        }
    }
}
