// Stand-in for deVoid Signals' SignalHub (compiled into Game: it uses the game's ASignal).
using System;
using System.Collections.Generic;

namespace deVoid.Utils
{
    public class SignalHub
    {
        private readonly Dictionary<Type, ISignal> _Signals = new Dictionary<Type, ISignal>();

        /// <summary>The hub's one signal of this type, made on first request.</summary>
        public SType Get<SType>() where SType : ISignal, new()
        {
            if (_Signals.TryGetValue(typeof(SType), out ISignal signal)) return (SType)signal;
            SType created = new SType();
            _Signals.Add(typeof(SType), created);
            return created;
        }

        /// <summary>Adds the handler to the parameterless signal with this hash, if the hub has made one.</summary>
        public void AddListenerToHash(string signalHash, Action handler)
        {
            if (FindByHash(signalHash) is ASignal signal) signal.AddListener(handler);
        }

        public void RemoveListenerFromHash(string signalHash, Action handler)
        {
            if (FindByHash(signalHash) is ASignal signal) signal.RemoveListener(handler);
        }

        private ISignal FindByHash(string signalHash)
        {
            foreach (ISignal signal in _Signals.Values)
                if (signal.Hash == signalHash) return signal;
            return null;
        }
    }
}
