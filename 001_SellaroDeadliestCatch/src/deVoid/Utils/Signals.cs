/*
 * Provides a process-wide signal registry. Get returns the hub's instance of a signal type, and
 * listeners can be added or removed either on that instance or by a string hash. Each signal class
 * keeps a multicast delegate of handlers taking zero to three typed arguments, and Dispatch calls
 * them in the order they were added.
 */
using System;

namespace deVoid.Utils
{
    public static class Signals
    {
        /// <summary>
        /// A single static hub is shared by all callers, so registrations last as long as the
        /// static itself.
        /// </summary>
        private static readonly SignalHub hub = new SignalHub();

        public static SType Get<SType>() where SType : ISignal, new()
        {
            return hub.Get<SType>();
        }

        public static void AddListenerToHash(string signalHash, Action handler)
        {
            hub.AddListenerToHash(signalHash, handler);
        }

        public static void RemoveListenerFromHash(string signalHash, Action handler)
        {
            hub.RemoveListenerFromHash(signalHash, handler);
        }
    }

    public abstract class ABaseSignal : ISignal
    {
        protected string _hash;

        public string Hash
        {
            get
            {
                // When no hash was set, the type's full name is used, computed once and cached; a
                // subclass can assign _hash to override it.
                if (String.IsNullOrEmpty(_hash)) _hash = this.GetType().ToString();
                return _hash;
            }
        }
    }

    public abstract class ASignal : ABaseSignal
    {
        private Action callback = null;

        public void AddListener(Action handler)
        {
            // Adding the same handler twice makes it run twice per dispatch, and each
            // RemoveListener call removes one occurrence.
            this.callback += handler;
        }

        public void RemoveListener(Action handler)
        {
            this.callback -= handler;
        }

        public void Dispatch()
        {
            // With no listeners the callback is null, so Dispatch does nothing.
            if (this.callback != null) this.callback();
        }
    }

    public abstract class ASignal<T> : ABaseSignal
    {
        private Action<T> callback = null;

        public void AddListener(Action<T> handler)
        {
            this.callback += handler;
        }

        public void RemoveListener(Action<T> handler)
        {
            this.callback -= handler;
        }

        public void Dispatch(T arg1)
        {
            if (this.callback != null) this.callback(arg1);
        }
    }

    public abstract class ASignal<T, U> : ABaseSignal
    {
        private Action<T, U> callback = null;

        public void AddListener(Action<T, U> handler)
        {
            this.callback += handler;
        }

        public void RemoveListener(Action<T, U> handler)
        {
            this.callback -= handler;
        }

        public void Dispatch(T arg1, U arg2)
        {
            if (this.callback != null) this.callback(arg1, arg2);
        }
    }

    public abstract class ASignal<T, U, V> : ABaseSignal
    {
        private Action<T, U, V> callback = null;

        public void AddListener(Action<T, U, V> handler)
        {
            this.callback += handler;
        }

        public void RemoveListener(Action<T, U, V> handler)
        {
            this.callback -= handler;
        }

        public void Dispatch(T arg1, U arg2, V arg3)
        {
            if (this.callback != null) this.callback(arg1, arg2, arg3);
        }
    }
}
