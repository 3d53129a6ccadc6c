/*
 * A static message bus that routes message objects to bound delegates. Receivers are bound
 * directly with Bind, ListenOnce or BindCoroutine, or by Register, which finds [MessageSlot]
 * methods through reflection. Signal<T> then reads the shared MessageBindings store and calls each
 * receiver in list order. Every binding change goes through QueueBind or QueueUnbind. These apply
 * the change at once while idle, but during a receiver call they defer it to _DelayedQueue, which
 * ProcessQueued applies at the end of Signal. Messages come from a per-type pool. Lock counts keep
 * a message out of the pool while coroutines still use it, and Clear resets the static binding,
 * observer and callback state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.Messages
{
    /// <summary>
    /// Dispatcher is purely static class which processes messages and passes them into subscribed methods.
    /// Each messages must be an instance of class object and must consists of data only, without any business logic.
    /// Such decoupled messages are being send through messages bus, which are being processed by bindings 
    /// registered inside MessageDispatcher. Because the messages are classes, MessageDispatcher is equipped with 
    /// usefull object pooling mechanism - each message which was signal are returned into messages pool and can be
    /// obtained again from the dispatcher instead of allocating new memory.
    ///
    /// Remember that you must call MessageDispatcher.Clear() if you go back to the menu or reload scene,
    /// since the class is static, all data inside are persistent between scene changes.
    /// </summary>
    public static class MessageDispatcher
    {
        #region Types
        /// <summary>
        /// Receiver data holds information about delegate which is registered inside message dispatcher
        /// </summary>
        public struct ReceiverData
        {
            /// <summary>
            /// The delegate is the identity of the binding: its Target is the receiver object and
            /// its MethodInfo is used with the message type to find and remove the entry in
            /// MessageBindings.
            /// </summary>
            public Delegate Method;
            public DispatchMethod DispatchType;
            public int Priority;
            public RegistrationType RegisterType;
            /// <summary>
            /// Non-null only when the delegate returns IEnumerator, as set by CreateReceiverData;
            /// Signal, SendSignal and DirectSignal all use this null test to choose coroutine
            /// dispatch.
            /// </summary>
            public CoroutineData CoroutineData;

            /// <summary>
            /// Reads through Method, so on a default ReceiverData with no delegate this throws a
            /// NullReferenceException.
            /// </summary>
            public Type ReturnType { get { return Method.Method.ReturnType; } }
        }
        
        /// <summary>
        /// One [MessageSlot] method found by CreateClassMethodCache: its MethodInfo, its single
        /// parameter type as the message type, and the attribute's dispatch, priority and coroutine
        /// mode; Register turns each one into a ReceiverData per receiver instance.
        /// </summary>
        public struct MethodData
        {
            public MethodInfo Info;
            public Type MessageType;
            public DispatchMethod DispatchType;
            public int Priority;
            public DispatchCoroutine Coroutine;
        }

        /// <summary>
        /// A class rather than a struct, so every copy of a ReceiverData, including the copies in
        /// Signal's local list, shares one list of running coroutines; SendSignal reads it to apply
        /// the Single and Reset modes.
        /// </summary>
        public class CoroutineData
        {
            public DispatchCoroutine Type;
            /// <summary>
            /// The MonoBehaviour that starts and stops this binding's coroutines;
            /// CreateReceiverData sets it to the delegate's own target.
            /// </summary>
            public MonoBehaviour Target;

            public bool AnyRunning { get { return _Coroutines.Count != 0; } }
            
            [PublicAPI]
            public void Add(Coroutine routine)
            {
                _Coroutines.Add(routine);
            }

            [PublicAPI]
            public void Remove(Coroutine routine)
            {
                _Coroutines.Remove(routine);
            }

            [PublicAPI]
            public void StopAll()
            {
                // Stops every tracked coroutine on Target, then empties the list; InvokeCoroutine
                // removes entries itself when a coroutine finishes normally.
                foreach (var routine in _Coroutines) { Target.StopCoroutine(routine); }
                _Coroutines.Clear();
            }
            
            private readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        }

        /// <summary>
        /// A handle that pairs a message type with a delegate. Its bound state is read live from
        /// MessageBindings on each call, while Dispatch, MethodInfo and Receiver read a cached copy
        /// that only IsBound, SaveReceiverData or the Priority setter refresh.
        /// </summary>
        public struct Binding
        {
            [PublicAPI]
            public Binding(Type messageType, Delegate method)
            {
                _MessageType   = messageType;
                // Starts empty, so MethodInfo would throw and Dispatch and Receiver give default
                // values until the cache is filled from the store.
                _ReceiverDataCache    = default(ReceiverData);
                _Delegate      = method;
            }

            public RegistrationType RegistrationType 
            { 
                get
                {
                    var data = GetReceiverData();
                    // Unbound when the store holds no entry for this message type, method and
                    // target.
                    return data == null ? RegistrationType.Unbound : data.Value.RegisterType;
                }
            }

            public int Priority
            {
                get
                {
                    var data = GetReceiverData();
                    if (data == null) { throw new InvalidOperationException("MessageDispatcher.Bind : trying to access non existing binding"); }
                    return data.Value.Priority;
                }
                set
                {
                    var data = GetReceiverData();
                    // Only Dynamic bindings may change priority; Attribute and ListenOnce entries,
                    // or a missing entry, throw.
                    if (data == null || data.Value.RegisterType != RegistrationType.Dynamic) { throw new InvalidOperationException("MessageDispatcher.Bind : trying to access non existing binding"); }

                    // Copies the live entry so every field other than Priority is kept when it is
                    // re-added.
                    _ReceiverDataCache = data.Value;
                    _ReceiverDataCache.Priority = value;
                    // Priority changes by removing and re-adding the entry; during a signal both
                    // steps are queued and ProcessQueued applies them in this same order, so the
                    // entry ends up bound with the new priority.
                    QueueUnbind(_MessageType, _ReceiverDataCache);
                    QueueBind(_MessageType, _ReceiverDataCache);
                }
            }

            public DispatchMethod Dispatch { get { return _ReceiverDataCache.DispatchType;  } }
            public Type MessageType { get { return _MessageType; } }
            public MethodInfo MethodInfo { get { return _ReceiverDataCache.Method.Method; } }
            /// <summary>
            /// Comes from the cached copy, so it is null until the cache has been filled.
            /// </summary>
            public object Receiver { get { return _ReceiverData.Method.Target; } }

            [PublicAPI]
            public bool IsBound()
            {
                var data = GetReceiverData();
                if (data == null) { return false; }

                // Besides answering, this refreshes the cache as a side effect, which Bind and
                // Unbind depend on.
                _ReceiverDataCache = data.Value;
                return true;
            }
            
            [PublicAPI]
            public void Bind()
            {
                // Passes this by ref so the static method can refresh the cache of this struct;
                // calling it on a copy of a Binding updates only that copy.
                MessageDispatcher.Bind(ref this);
            }

            [PublicAPI]
            public void Unbind()
            {
                MessageDispatcher.Unbind(ref this);
            }

            internal ReceiverData _ReceiverData { get { return _ReceiverDataCache; } }
            
            internal void SaveReceiverData()
            {
                var data = GetReceiverData();
                if (data != null) { _ReceiverDataCache = data.Value;  }
            }

            private ReceiverData? GetReceiverData()
            {
                // The lookup key is the message type, the MethodInfo and the delegate's target,
                // which is null for static methods.
                return MessageDispatcher.MessageBindings.GetTargetData(_MessageType, _Delegate.Method, _Delegate.Target);
            }

            private readonly Type            _MessageType;
            private          ReceiverData    _ReceiverDataCache;
            private readonly Delegate        _Delegate;
        }

        /// <summary>
        ///  Registration type defines binding behaviour.
        /// </summary>
        public enum RegistrationType
        {
            /// <summary>
            /// Binding was not registered into the dispatcher.
            /// Signals will be ignored.
            /// </summary>
            Unbound,
            /// <summary>
            /// Listening is registered through Bind method.
            /// Signals will be dispatched until Unbind method is called.
            /// </summary>
            Dynamic,
            /// <summary>
            /// Listening is registered through ListenOnce method.
            /// Signal will be dispatched only once.
            /// </summary>
            ListenOnce,
            /// <summary>
            /// Listening is registered through Register method.
            /// Signals will be dispatched until Unregister method is called.
            /// </summary>
            Attribute
        }
        
        /// <summary>
        /// Signal sets Signaling only around each single receiver call; QueueBind, QueueUnbind and
        /// Unregister read it to decide between acting now and deferring.
        /// </summary>
        enum State
        {
            Idle,
            Signaling
        }

        /// <summary>
        /// Handler types for the Callbacks and ConsumptionCallbacks events declared at the end of
        /// the class.
        /// </summary>
        public delegate void Callback(MessageCallback data);
        public delegate void ConsumptionCallback(MessageConsumptionCallback data);
        #endregion

        #region Public API
        /// <summary>
        /// The shared store of all bindings; Binding reads it to look up its live entry.
        /// </summary>
        public static MessageBindings MessageBindings
        { 
            get { return _MessageBindings; }
        }
        
        [PublicAPI]
        public static Binding GetBinding<T>(Action<T> method) where T : class
        {
            // Only builds a handle; nothing is registered, and its cache stays empty until
            // refreshed.
            return new Binding(typeof(T), method);
        }

        [PublicAPI]
        public static Binding GetCoroutineBinding<T>(Func<T, IEnumerator> method) where T : class
        {
            return new Binding(typeof(T), method);
        }

        [PublicAPI]
        public static void Bind(ref Binding binding)
        {
            // IsBound also refreshes the cached ReceiverData; when the binding is not bound yet,
            // the cache is what gets queued. For a Binding made by GetBinding the cache is still
            // default here, without a method, so nothing is queued.
            if (binding.IsBound() || binding._ReceiverData.Method == null)
            {
                return;
            }

            QueueBind(binding.MessageType, binding._ReceiverData);
        }

        public static void Unbind(ref Binding binding)
        {
            // Fills the cache from the store so that the delegate passed to QueueUnbind is the
            // registered one; IsBound then refreshes it again.
            binding.SaveReceiverData();

            if (!binding.IsBound())
            {
                return;
            }

            QueueUnbind(binding.MessageType, binding._ReceiverData);
        }

        [PublicAPI]
        public static T Allocate<T>() where T : class, new()
        {
            // Returns the most recently freed instance if any, otherwise a new one; pooled
            // instances are handed out without being reset, so fields keep values from earlier
            // use.
            return MessagePool<T>.Get();
        }

        [PublicAPI]
        public static void Deallocate<T>(T message) where T : class, new()
        {
            // Releases one lock on the message, and returns it to the free list once no locks
            // remain; returning an instance already in the pool has no effect.
            MessagePool<T>.Unlock(message);
        }

        /// <summary>
        /// Dispatches a message to all subscribers of the message type.
        /// Signaling is inted to be persistent for scene changes.
        /// Therefore if any of your message receivers would be going to be destroyed during
        /// message signal processing make protect it by using ListenOnce methods or protecting
        /// destroyed object just by ignoring signal inside destroyed message receiver.
        /// If you can ensure scene persistence you can use Dynamic methods just like Once methods.
        /// Receivers may be added or removed while the signal loop is active. To avoid this situation,
        /// receiver modifications are queued while a signal is being processed and
        /// operations from the queue are executed once the signal call stack is empty.
        /// </summary>
        /// <typeparam name="T">type of the message</typeparam>
        [PublicAPI]
        public static void Signal<T>(T message, object sender, float delay = 0f) where T : class, new()
        {
            // Any nonzero delay, negative included, defers the whole signal; pool return and queue
            // processing then happen in the later call, not here.
            if (delay != 0.0f)
            {
                var monoSender = sender as MonoBehaviour;
                // Unity's == also treats a destroyed MonoBehaviour as null, so a destroyed sender
                // throws here too.
                if (monoSender == null)
                {
                    throw new ArgumentException("Signal delayed : trying to delay signal on non-monobehaviour object");
                }

                // The coroutine runs on the sender, so it stops if the sender is disabled or
                // destroyed before the delay ends.
                monoSender.StartCoroutine(SignalDelayed(message, sender, delay));
                return;
            }

            var type = typeof(T);
            // Even with no bindings, the message goes back to the pool and any queued changes are
            // applied.
            if (!_MessageBindings.IsMessageBound(type))
            {
                MessagePool<T>.Unlock(message);
                OnSignalExit<T>();
                return;
            }

            // Receivers are copied into a new list, exact-type bindings first and then generic
            // ones, so changes made to the store during the loop do not alter this pass; the order
            // within each group comes from MessageBindings.
            var data = new List<ReceiverData>();
            var simple = _MessageBindings.GetSimpleMessageBindings(type);
            var generic = _MessageBindings.GetGenericMessageBindings(type);
            if (simple != null && simple.Count > 0)
            {
                data.AddRange(simple);
            }
            if (generic != null && generic.Count > 0)
            {
                data.AddRange(generic);
            }

            if (data.Count == 0)
            {
                MessagePool<T>.Unlock(message);
                OnSignalExit<T>();
                return;
            }
            
            var isCoroutine = false;
            // The loop checks _Consumed before each receiver, so a Consume call stops delivery
            // after the current receiver. A flag left set before Signal stops delivery before the
            // first receiver.
            for (var i = 0; i < data.Count && !_Consumed; i++)
            {
                var receiverData = data[i];
                var receiver = receiverData.Method.Target;

                // filter by observing
                if (receiverData.DispatchType == DispatchMethod.Observer)
                {
                    // Observer receivers get the message only from senders they have added with
                    // Observe; a receiver that observes nothing, or not this sender, is skipped,
                    // and it does not count toward isCoroutine.
                    var observed = GetObserved(receiver);
                    if (observed == null || !observed.Contains(sender))
                    {
                        continue;
                    }
                }
                
                // listen once
                if (receiverData.RegisterType == RegistrationType.ListenOnce)
                {
                    // The entry is removed before the call. Because _State is still Idle at this
                    // point, the removal happens in the store at once, and the local copy keeps
                    // the current pass intact.
                    QueueUnbind(type, receiverData);
                }

                // cache coroutine signalling
                isCoroutine |= receiverData.CoroutineData != null;

                // Signaling covers the message callback and the receiver call, so binds and
                // unbinds made by a receiver are queued. The consumption callback runs back in
                // Idle.
                _State = State.Signaling;
                InvokeMessageCallbacks(message, sender, receiver);
                SendSignal(message, receiverData);
                _State = State.Idle;
                // Gets the receiver's index i in the combined list and whether the receiver just
                // consumed the message.
                InvokeConsumeCallbacks(sender, receiver, type, i);
            }

            // Any coroutine receiver reached sets isCoroutine, even one that SendSignal skips
            // under Single. The message is then not returned here; InvokeCoroutine's Lock and
            // Unlock return it after the last coroutine ends.
            if (!isCoroutine)
            {
                MessagePool<T>.Unlock(message);
            }
            // Reset so the next signal starts unconsumed.
            _Consumed = false;

            // Applies every bind and unbind that receivers queued during this signal.
            OnSignalExit<T>();
        }

        /// <returns>Binding of the bound method</returns>
        [PublicAPI]
        public static Binding Bind<T>(Action<T> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0) where T : class
        {
            // Unlike BindCoroutineInternal, no already-bound check is made before queueing.
            return BindInternal(method, dispatch, priority, RegistrationType.Dynamic);
        }

        [PublicAPI]
        public static void Unbind<T>(Action<T> method) where T : class
        {
            var type = typeof(T);
            // Only the delegate is needed, because removal matches by MethodInfo and target, not
            // by delegate instance; a fresh delegate to the same method on the same object
            // therefore removes the binding.
            var data = new ReceiverData { Method = method };

            QueueUnbind(type, data);
        }

        [PublicAPI]
        public static Binding BindCoroutine<T>(Func<T, IEnumerator> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0, DispatchCoroutine coroutine = DispatchCoroutine.Single)
        {
            // The default mode is Single, so a new signal is ignored while a coroutine from this
            // binding is still running.
            return BindCoroutineInternal(method, dispatch, priority, coroutine, RegistrationType.Dynamic);
        }
        
        [PublicAPI]
        public static void UnbindCoroutine<T>(Func<T, IEnumerator> method) where T : class
        {
            var type = typeof(T);
            var data = new ReceiverData { Method = method };

            QueueUnbind(type, data);
        }

        [PublicAPI]
        public static Binding ListenOnce<T>(Action<T> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0) where T : class
        {
            // The binding is removed when its first message is delivered, before the method runs.
            return BindInternal(method, dispatch, priority, RegistrationType.ListenOnce);
        }

        [PublicAPI]
        public static Binding ListenOnceCoroutine<T>(Func<T, IEnumerator> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0)
        {
            // Always uses Single coroutine mode.
            return BindCoroutineInternal(method, dispatch, priority, DispatchCoroutine.Single, RegistrationType.ListenOnce);
        }

        [PublicAPI]
        public static bool Check<T>(T component) where T : class
        {
            var type = component.GetType();
            // Builds the reflection cache each call without storing it in _MethodCache.
            var count = CreateClassMethodCache(type).Count;

            return count > 0;
        }

        [PublicAPI]
        public static void Register<T>(T receiver) where T : class
        {
            var classType = receiver.GetType();
            // Reflection runs once per concrete class; later Register and Unregister calls for any
            // instance of the class reuse the cached list.
            if (!IsClassCached(classType))
            {
                var methodCache = CreateClassMethodCache(classType);
                _MethodCache.Add(classType, methodCache);
            }

            if (_MethodCache[classType].Count == 0)
            {
                Debug.LogWarning("MessageDispatcher: trying to register class without [MessageSlot]-annotated methods");
                return;
            }

            for (var i = 0; i < _MethodCache[classType].Count; i++)
            {
                var method = _MethodCache[classType][i];
                // Slots already in the store for this receiver are skipped, so registering twice
                // adds no duplicate from the store's view.
                if (_MessageBindings.IsBound(method.MessageType, receiver, method.Info))
                {
                    continue;
                }

                // A delegate is built per receiver instance; coroutine slots require the receiver
                // to be a MonoBehaviour and throw otherwise.
                var data = CreateReceiverData(CreateDelegate(method.Info, receiver), method.Priority, method.DispatchType, RegistrationType.Attribute, method.Coroutine);

                QueueBind(method.MessageType, data);
            }
        }

        /// <summary>
        /// Unregister all receiver methods which are marked with MessageSlot attribute inside
        /// </summary>
        /// <param name="receiver"></param>
        /// <typeparam name="T"></typeparam>
        [PublicAPI]
        public static void Unregister<T>(T receiver) where T : class
        {
            var type = receiver.GetType();
            // Only Register fills _MethodCache, so a class whose instances were never registered
            // is rejected with a warning.
            if (!_MethodCache.ContainsKey(type))
            {
                Debug.LogWarning("MessageDispatcher: trying to unregister not registered class");
                return;
            }

            var methodCache = _MethodCache[type];
            switch (_State)
            {
                case State.Idle:
                    // Calls the two-argument Remove for each slot's message type with the
                    // receiver.
                    for (var i = 0; i < methodCache.Count; i++)
                    {
                        var messageType = methodCache[i].MessageType;
                        _MessageBindings.Remove(messageType, receiver);
                    }
                    break;

                case State.Signaling:
                    // While signaling, the whole method list is queued as one Unregister entry,
                    // and ProcessQueued repeats the same removals later.
                    var item = new DelayedQueueEntry
                    {
                        MethodInfo = null,
                        MessageType = null,
                        Data = default(ReceiverData),
                        Entry = DelayedQueueEntry.EntryType.Unregister,
                        MethodCache = methodCache,
                        Target = receiver
                    };

                    _DelayedQueue.Add(item);
                    break;


                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        [PublicAPI]
        public static void Observe(object receiver, object observed)
        {
            if (!_Observers.ContainsKey(receiver))
            {
                // Created on first use; the list keeps duplicates, so observing the same object
                // twice adds it twice.
                _Observers[receiver] = new List<object>();
            }

            _Observers[receiver].Add(observed);
        }

        [PublicAPI]
        public static void Unobserve(object receiver, object observed)
        {
            if (!_Observers.ContainsKey(receiver)) { return; }
        
            // List.Remove drops only the first occurrence of a duplicate.
            _Observers[receiver].Remove(observed);
        }

        [PublicAPI]
        public static void UnobserveAll(object receiver)
        {
            if (!_Observers.ContainsKey(receiver)) { return; }

            // Empties the list but keeps the key, so GetObserved then returns an empty list
            // instead of null; Signal skips the receiver either way.
            _Observers[receiver].Clear();
        }

        [PublicAPI]
        public static void Consume()
        {
            // Read by the Signal loop once the current receiver returns, and reset at the end of
            // Signal.
            _Consumed = true;
        }
        
        [PublicAPI]
        public static void Clear()
        {
            // Pooled message instances in MessagePool are not touched by Clear.
            _MessageBindings.Clear();
            _MethodCache.Clear();
            _Observers.Clear();
            _DelayedQueue.Clear();
            
            // Removes every handler of both events.
            Callbacks = null;
            ConsumptionCallbacks = null;
        
            _Consumed = false;
            _State = State.Idle;
        }

        #endregion
        [PublicAPI]
        /// <summary>
        /// Allows to bypass message dispatcher and to call signal on explicit object
        /// </summary>
        public static void DirectSignal(object message, object receiver)
        {
            // Matches the runtime type of the message and this receiver only. Observer filtering,
            // consumption, callbacks, queueing, pool return and coroutine modes are all bypassed,
            // and each method is called through DynamicInvoke.
            var receiverData = MessageBindings.GetTargetData(message.GetType(), receiver);
            if (receiverData == null || receiverData.Count == 0)
            {
                return;
            }

            for (var i = 0; i < receiverData.Count; i++)
            {
                var data = receiverData[i];
                if (data.CoroutineData == null)
                {
                    data.Method.DynamicInvoke(new object[] {message});
                }
                else
                {
                    // Started directly on the target, so it is not tracked in CoroutineData and
                    // Single or Reset modes do not see it.
                    data.CoroutineData.Target.StartCoroutine((IEnumerator) data.Method.DynamicInvoke(new object[] { message }));
                }
            }
        }

        [PublicAPI]
        /// <summary>
        /// Allows to bypass message dispatcher and to call signal on gameObject
        /// </summary>
        public static void DirectSignal(object message, GameObject receiver)
        {
            // Every component is tried; components without a matching binding return early in the
            // other overload.
            var components = receiver.GetComponents<Component>();
            foreach (var c in components)
            {
                DirectSignal(message, c);
            }
        }
        
        #region Implementation
        private static IEnumerator SignalDelayed<T>(T message, object sender, float delay) where T : class, new()
        {
            // WaitForSeconds uses scaled time, so a time scale of zero holds the signal.
            yield return new WaitForSeconds(delay);
            Signal(message, sender);
        }

        private static void SendSignal<T>(T message, ReceiverData receiverData) where T : class, new()
        {
            if (receiverData.CoroutineData == null)
            {
                // For a generic receiver, type arguments are unwrapped in step while both types
                // are generic. For example, method On<U>(Box<U>) and message Box<Ping>: the loop
                // moves to Ping and U, stops because U is not a generic type, and invokes
                // On<Ping>. A non-generic method is cast to Action<T> and called directly.
                if (receiverData.Method.Method.IsGenericMethod)
                {
                    var method = receiverData.Method.Method;
                    var targetType = typeof(T);
                    var sourceType = targetType;

                    var methodSourceType = method.GetParameters()[0].ParameterType;
                    while (sourceType.IsGenericType && methodSourceType.IsGenericType)
                    {
                        sourceType = sourceType.GetGenericArguments()[0];
                        methodSourceType = methodSourceType.GetGenericArguments()[0];
                        targetType = targetType.GetGenericArguments()[0];
                    }
                    
                    method.MakeGenericMethod(targetType)
                          .Invoke(receiverData.Method.Target, new object[] { message });
                }
                else
                {
                    (receiverData.Method as Action<T>).Invoke(message);
                }
            }
            else
            {
                var corData = receiverData.CoroutineData;
                // Single drops this signal while any coroutine from the binding runs, and Reset
                // stops them first. Any other mode falls through and starts another coroutine
                // alongside.
                if (corData.AnyRunning)
                {
                    switch (corData.Type)
                    {
                        case DispatchCoroutine.Single:
                            return;

                        case DispatchCoroutine.Reset:
                            corData.StopAll();
                            break;
                    }
                }

                var runner = corData.Target;
                // The wrapper runs on the same MonoBehaviour, so it locks the message when the
                // wrapper's first step runs and unlocks it when the receiver's coroutine ends.
                runner.StartCoroutine(InvokeCoroutine(receiverData, runner, message));
            }
        }

        private static void OnSignalExit<T>() where T : class, new()
        {
            // Applies the delayed queue; every exit path of a non-delayed Signal ends here.
            ProcessQueued();
        }

        private static Binding BindInternal<T>(Action<T> method, DispatchMethod dispatch, int priority, RegistrationType registrationType) where T : class
        {
            var type = typeof(T);
            var data = CreateReceiverData(method, priority, dispatch, registrationType);

            QueueBind(type, data);

            // The returned handle has an empty cache until it is refreshed by IsBound or
            // SaveReceiverData.
            return new Binding(type, data.Method);
        }

        private static Binding BindCoroutineInternal<T>(Func<T, IEnumerator> method, DispatchMethod dispatch, int priority, DispatchCoroutine coroutine, RegistrationType registrationType)
        {
            var type = typeof(T);
            var mInfo = method.Method;
            var target = method.Target;
            // Already-bound coroutine methods are refused with a warning, and a handle to the
            // existing binding is returned.
            if (_MessageBindings.IsBound(type, target, mInfo))
            {
                Debug.LogWarning("MessageDispatcher.Bind : trying to bind already bound coroutine method");
                return new Binding(type, method);
            }

            var data = CreateReceiverData(method, priority, dispatch, registrationType, coroutine);
            QueueBind(type, data);

            return new Binding(type, data.Method);
        }

        private static bool IsClassCached(Type classType)
        {
            return _MethodCache.ContainsKey(classType);
        }

        private static void InvokeMessageCallbacks<T>(T message, object sender, object target)
        {
            if (Callbacks == null) { return; }
            
            var callbackData = new MessageCallback { Message = message, Sender = sender, Receiver = target };
            Callbacks(callbackData);
        }

        private static void InvokeConsumeCallbacks(object sender, object target, Type messageType, int callIndex)
        {
            if (ConsumptionCallbacks == null) { return; }

            var callbackData = new MessageConsumptionCallback {MessageType = messageType,Current = callIndex, Consuming = _Consumed, Sender = sender, Receiver = target};
            ConsumptionCallbacks(callbackData);
        }
        
        private struct DelayedQueueEntry
        {
            public enum EntryType { Unregister, Unbind, RegisterOrBind }

            public EntryType Entry;
            public Type MessageType;
            public object Target;
            public MethodInfo MethodInfo;
            public List<MethodData> MethodCache;
            public ReceiverData Data;
        }


        private static void ProcessQueued()
        {
            // Entries are applied in the order they were queued, so a bind followed by an unbind
            // of the same method leaves it unbound.
            for (var i = 0; i < _DelayedQueue.Count; i++)
            {
                switch (_DelayedQueue[i].Entry)
                {
                    case DelayedQueueEntry.EntryType.RegisterOrBind:
                        _MessageBindings.Add(_DelayedQueue[i].MessageType, _DelayedQueue[i].Data);
                        break;

                    case DelayedQueueEntry.EntryType.Unregister:
                    {
                        for (var j = 0; j < _DelayedQueue[i].MethodCache.Count; j++)
                        {
                            var messageType = _DelayedQueue[i].MethodCache[j].MessageType;
                            _MessageBindings.Remove(messageType, _DelayedQueue[i].Target);
                        }
                        break;
                    }
                    case DelayedQueueEntry.EntryType.Unbind:
                        _MessageBindings.Remove(_DelayedQueue[i].MessageType,
                                                _DelayedQueue[i].Target,
                                                _DelayedQueue[i].MethodInfo);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Emptied only after every entry is applied; _State is Idle here, so the Add and
            // Remove calls above do not queue new entries.
            _DelayedQueue.Clear();
        }

        private static void QueueBind(Type messageType, ReceiverData data)
        {
            switch (_State)
            {
                case State.Idle:
                    _MessageBindings.Add(messageType, data);
                    break;

                case State.Signaling:
                    var item = new DelayedQueueEntry
                    {
                        MethodCache = null,
                        MethodInfo = null,
                        Target = null,
                        Entry = DelayedQueueEntry.EntryType.RegisterOrBind,
                        MessageType = messageType,
                        Data = data
                    };

                    _DelayedQueue.Add(item);
                    break;
            }
        }

        private static void QueueUnbind(Type messageType, ReceiverData data)
        {
            // Needs a non-null delegate, because the method and target read here are the removal
            // key.
            var method = data.Method.Method;
            var receiver = data.Method.Target;
            
            switch (_State)
            {
                case State.Idle:
                    _MessageBindings.Remove(messageType, receiver, method);
                    break;

                case State.Signaling:
                    var item = new DelayedQueueEntry
                    {
                        MethodCache = null,
                        Data = default(ReceiverData),
                        Entry = DelayedQueueEntry.EntryType.Unbind,
                        MessageType = messageType,
                        MethodInfo = method,
                        Target = receiver
                    };

                    _DelayedQueue.Add(item);
                    break;
            }
        }
        
        private static List<MethodData> CreateClassMethodCache(Type classType)
        {
            var methodCache = new List<MethodData>();
            // Non-public instance methods are included, so private slot methods declared on the
            // class itself are found.
            var methods = classType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            foreach (var mInfo in methods)
            {
                if (mInfo.IsAbstract || mInfo.IsConstructor)
                {
                    continue;
                }

                var parameters = mInfo.GetParameters();
                // Slot methods take exactly one parameter, and its declared type becomes the
                // message type.
                if (parameters.Length != 1)
                {
                    continue;
                }

                var messageType = parameters[0].ParameterType;
                var att = mInfo.GetCustomAttributes(typeof (MessageSlotAttribute), true) as MessageSlotAttribute[];
                // Only methods carrying exactly one MessageSlotAttribute, inherited ones included,
                // are cached.
                if (att != null && att.Length == 1)
                {
                    var methodData = new MethodData { Info = mInfo, MessageType = messageType, DispatchType = att[0].Type, Priority = att[0].Priority, Coroutine = att[0].Coroutine };
                    methodCache.Add(methodData);
                }
            }

            return methodCache;
        }

        private static ReceiverData CreateReceiverData(Delegate method, int priority, DispatchMethod dispatch, RegistrationType registration, DispatchCoroutine coroutine = DispatchCoroutine.Single)
        {
            var data = new ReceiverData
            {
                Priority = priority,
                DispatchType = dispatch,
                RegisterType = registration,
                Method = method,
            };

            // Returning IEnumerator marks a coroutine receiver; its target must be a
            // MonoBehaviour, so static coroutine methods with a null target also throw.
            if (method.Method.ReturnType == typeof(IEnumerator))
            {
                var target = data.Method.Target as MonoBehaviour;
                if (target == null)
                {
                    throw new ArgumentException("MessageDispatcher.Bind : trying to bind coroutine on non-monobehaviour object");
                }

                data.CoroutineData = new CoroutineData
                {
                    Type = coroutine,
                    Target = target,
                };
            }
            else
            {
                data.CoroutineData = null;
            }

            return data;
        }

        private static IEnumerator InvokeCoroutine<T>(ReceiverData receiverData, MonoBehaviour runner, T message) where T : class, new()
        {
            var coroutine = (Func<T, IEnumerator>) receiverData.Method;
            // The receiver's coroutine runs as a nested coroutine, and the wrapper waits on it
            // below.
            var routine = runner.StartCoroutine(coroutine(message));

            // Each running coroutine holds one lock. For example, two coroutine receivers raise
            // the count to 2; the first to finish lowers it to 1, and the second removes the lock
            // and returns the message to the free list.
            MessagePool<T>.Lock(message);
            receiverData.CoroutineData.Add(routine);
            
            yield return routine;
            
            // Removing the entry here clears AnyRunning once the last one ends, so a Single
            // binding accepts the next signal.
            receiverData.CoroutineData.Remove(routine);
            MessagePool<T>.Unlock(message);
        }

        private static Delegate CreateDelegate(MethodInfo methodInfo, object receiver)
        {
            Delegate d;

            if (methodInfo.ReturnType == typeof(IEnumerator))
            {
                var monoRec = receiver as MonoBehaviour;
                if (monoRec == null)
                {
                    throw new ArgumentException("MessageDispatcher.Bind : trying to bind coroutine on non-monobehaviour object");
                }

                d = CreateCoroutine(methodInfo, receiver);
            }
            else
            {
                d = CreateAction(methodInfo, receiver);
            }
            
            return d;
        }

        private static Delegate CreateAction(MethodInfo methodInfo, object target)
        {
            var parameters = methodInfo.GetParameters();

            if (methodInfo.ContainsGenericParameters)
            {
                var genericArguments = methodInfo.GetGenericArguments();
                methodInfo = methodInfo.MakeGenericMethod(genericArguments);
            }

            if (parameters.Length != 1)
            {
                throw new InvalidOperationException("MessageDispatcher: Trying to bind method with more than one parameter");
            }

            var delegateType = Expression.GetActionType(parameters[0].ParameterType);
            if (!delegateType.IsClass)
            {
                throw new InvalidOperationException("MessageDispatcher: Trying to bind method with parameter which is not a class");
            }

			// A null target makes an open delegate over a static method.
			if (target == null) { return Delegate.CreateDelegate(delegateType, methodInfo);  }
            return Delegate.CreateDelegate(delegateType, target, methodInfo);
        }

        private static Delegate CreateCoroutine(MethodInfo methodInfo, object target)
        {
            var parameters = methodInfo.GetParameters();

            if (parameters.Length != 1)
            {
                throw new InvalidOperationException("MessageDispatcher: Trying to bind method with more than one parameter");
            }

            if (methodInfo.ReturnType != typeof(IEnumerator))
            {
                throw new InvalidOperationException("MessageDispatcher: Trying to bind coroutine with return type different than IEnumerator");
            }

            _CreateDelegateFuncParams[0] = parameters[0].ParameterType;
            _CreateDelegateFuncParams[1] = methodInfo.ReturnType;
            
            var delegateType = Expression.GetFuncType(_CreateDelegateFuncParams);
            return Delegate.CreateDelegate(delegateType, target, methodInfo);
        }

        public static List<object> GetObserved<T>(T receiver)
        {
            // Null for a receiver that never called Observe.
            if (!_Observers.ContainsKey(receiver))
            {
                return null;
            }

            return _Observers[receiver];
        }
        
        /// <summary>
        /// The shared store read by every Signal and Binding; its contents live until Clear.
        /// </summary>
        private static readonly MessageBindings _MessageBindings        = new MessageBindings();
        private static readonly Dictionary<object, List<object>>
                                _Observers                              = new Dictionary<object, List<object>>();
        private static readonly Dictionary<Type, List<MethodData>>
                                _MethodCache                            = new Dictionary<Type, List<MethodData>>();
        private static readonly List<DelayedQueueEntry>
                                _DelayedQueue                           = new List<DelayedQueueEntry>();

        /// <summary>
        /// Only Signal changes this value outside Clear.
        /// </summary>
        private static State _State = State.Idle;
        private static          bool
                                _Consumed;
        private static readonly Type[]
                                _CreateDelegateFuncParams = new Type[2];

    #endregion

        #region MessagePool
        /// <summary>
        /// Each closed message type gets its own free list and lock table, because static fields in
        /// a generic class are separate for each T.
        /// </summary>
        private static class MessagePool<T> where T : class, new()
        {
            public static T Get()
            {
                if (_Free.Any())
                {
                    // The free list is used last in, first out, so the most recently returned
                    // message is reused first.
                    var last = _Free.Count - 1;
                    var message = _Free[last];
                    _Free.RemoveAt(last);
                    return message;
                }
            
                return new T();
            }

            public static void Lock(T message)
            {
                int count;
                // TryGetValue leaves count at 0 when the message has no locks yet, so the first
                // lock stores 1.
                _Locks.TryGetValue(message, out count);
                _Locks[message] = count + 1;

                // A locked message is taken off the free list so that Allocate cannot hand it out
                // while a coroutine uses it.
                if (!_Free.Contains(message))
                {
                    return;
                }

                _Free.Remove(message);
            }

            public static void Unlock(T message)
            {
                int count;
                if (_Locks.TryGetValue(message, out count))
                {
                    // With count 2 the count drops to 1 and the message stays out of the pool;
                    // with count 1 the lock entry is removed and the message goes on to the free
                    // list.
                    if (count > 1) { _Locks[message] = count - 1; return; }
                    _Locks.Remove(message);
                }

                // Returning a message that is already free adds no second copy; Contains is a
                // linear scan of the list.
                if (_Free.Contains(message))
                {
                    return;
                }

                _Free.Add(message);
            }
        
            private static readonly List<T> _Free = new List<T>();
            private static readonly Dictionary<T, int> _Locks = new Dictionary<T, int>();
        }
        #endregion
        #region ConsumptionData

        /// <summary>
        /// Data send to option signal callbacks
        /// </summary>
        public struct MessageCallback
        {
            /// <summary>
            /// Filled by InvokeMessageCallbacks just before a receiver is called.
            /// </summary>
            public object Message;
            public object Sender;
            public object Receiver;
        }

        /// <summary>
        /// Data send to option signal consumption callbacks
        /// </summary>
        public struct MessageConsumptionCallback
        {
            public object Sender;
            public object Receiver;
            public Type MessageType;
            /// <summary>
            /// True when the receiver that just ran called Consume, which ends delivery for this
            /// signal.
            /// </summary>
            public bool Consuming;
            /// <summary>
            /// The receiver's index in Signal's combined list of exact-type and generic bindings.
            /// </summary>
            public int Current;
        }
        
        /// <summary>
        /// Event triggered before each signal receiver call
        /// </summary>
        public static event Callback Callbacks;

        /// <summary>
        /// Event triggered after each signal receiver call
        /// </summary>
        public static event ConsumptionCallback ConsumptionCallbacks;

        #endregion
    }
}
