using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sellaro.Messages;
using JetBrains.Annotations;

namespace Sellaro.Messages
{
    /// <summary>
    /// Thin extension wrappers that forward to the static MessageDispatcher. The receiver or sender
    /// argument is often ignored, so these only give call-site syntax on implementing types;
    /// callbacks, bindings and consumption are all global rather than tied to the object.
    /// </summary>
    public static class Extentions
    {
        // Callback
        /// <summary>Adds a <see cref="MessageDispatcher.Callback"/> for to be called when <see cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/> is called.</summary>
        [PublicAPI]
        public static void AddCallback(this IMessageCallback obj, MessageDispatcher.Callback callback) =>
            MessageDispatcher.Callbacks += callback;

        /// <summary>Adds a <see cref="MessageDispatcher.ConsumptionCallback"/> for to be called when <see cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/> is called.</summary>
        [PublicAPI]
        public static void AddCallback(this IMessageCallback obj, MessageDispatcher.ConsumptionCallback callback) =>
            MessageDispatcher.ConsumptionCallbacks += callback;

        /// <summary>Removes a <see cref="MessageDispatcher.Callback"/> so that it is no longer called when <see cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/> is called.</summary>
        [PublicAPI]
        public static void RemoveCallback(this IMessageCallback obj, MessageDispatcher.Callback callback) =>
            MessageDispatcher.Callbacks -= callback;

        /// <summary>Removes a <see cref="MessageDispatcher.ConsumptionCallback"/> so that it is no longer called when <see cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/> is called.</summary>
        [PublicAPI]
        public static void RemoveCallback(this IMessageCallback obj, MessageDispatcher.ConsumptionCallback callback) =>
            MessageDispatcher.ConsumptionCallbacks -= callback;

        // Registration
        /// <summary>Registers the object, allowing it to send and receive Messages.</summary>
        [PublicAPI]
        public static void Register(this IMessageReceiver rec) =>
            MessageDispatcher.Register<IMessageReceiver>(rec);

        /// <summary>Unregisters the object, preventing it from sending and receiving Messages.</summary>
        public static void Unregister(this IMessageReceiver rec) =>
            MessageDispatcher.Unregister<IMessageReceiver>(rec);

        // Coroutines and Binding
        /// <inheritdoc cref="MessageDispatcher.Bind{T}" />
        /// <returns>The MessageDispatcher.Binding object created by the method.</returns>
        [PublicAPI]
        public static MessageDispatcher.Binding Bind<T>(this IMessageReceiver rec, Action<T> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0) where T : class =>
            MessageDispatcher.Bind<T>(method, dispatch, priority);

        /// <inheritdoc cref="MessageDispatcher.Unbind{T}" />
        [PublicAPI]
        public static void Unbind<T>(this IMessageReceiver rec, Action<T> method) where T : class =>
            MessageDispatcher.Unbind(method);

        /// <inheritdoc cref="MessageDispatcher.BindCoroutine{T}" />
        /// <returns>The MessageDispatcher.Binding object created by the method.</returns>
        [PublicAPI]
        public static MessageDispatcher.Binding BindCoroutine<T>(this IMessageReceiver rec, Func<T, IEnumerator> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0, DispatchCoroutine coroutine = DispatchCoroutine.Single) where T : class =>
            MessageDispatcher.BindCoroutine<T>(method, dispatch, priority, coroutine);

        /// <inheritdoc cref="MessageDispatcher.UnbindCoroutine{T}" />
        [PublicAPI]
        public static void UnbindCoroutine<T>(this IMessageReceiver rec, Func<T, IEnumerator> method) where T : class =>
            MessageDispatcher.UnbindCoroutine(method);

        /// <inheritdoc cref="MessageDispatcher.ListenOnce{T}" />
        /// <returns>The MessageDispatcher.Binding object created by the method.</returns>
        [PublicAPI]
        public static MessageDispatcher.Binding ListenOnce<T>(this IMessageReceiver rec, Action<T> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0) where T : class =>
            MessageDispatcher.ListenOnce<T>(method, dispatch, priority);

        /// <inheritdoc cref="MessageDispatcher.ListenOnceCoroutine{T}" />
        /// <returns>The MessageDispatcher.Binding object created by the method.</returns>
        [PublicAPI]
        public static MessageDispatcher.Binding ListenOnceCoroutine<T>(this IMessageReceiver rec, Func<T, IEnumerator> method, DispatchMethod dispatch = DispatchMethod.Subscriber, int priority = 0) where T : class =>
            MessageDispatcher.ListenOnceCoroutine<T>(method, dispatch, priority);

        /// <inheritdoc cref="MessageDispatcher.Bind{T}(MessageDispatcher.Binding)" />
        [PublicAPI]
        public static void Bind(MessageDispatcher.Binding binding) =>
            MessageDispatcher.Bind(ref binding);

        /// <inheritdoc cref="MessageDispatcher.Unbind{T}(MessageDispatcher.Binding)" />
        [PublicAPI]
        public static void Unbind(MessageDispatcher.Binding binding) =>
            MessageDispatcher.Unbind(ref binding);

        // Observations
        /// <inheritdoc cref="MessageDispatcher.Observe"/>
        [PublicAPI]
        public static void AddObserved(this IMessageReceiver receiver, object observed) =>
            MessageDispatcher.Observe(receiver, observed);

        /// <inheritdoc cref="MessageDispatcher.Unobserve"/>
        [PublicAPI]
        public static void RemoveObserved(this IMessageReceiver receiver, object observed) =>
            MessageDispatcher.Unobserve(receiver, observed);

        // Consumption
        /// <summary>Cancels a messages dispatch to further subscribers while also disallowing <see cref="DispatchMethod.AlwaysReceive"/> observers from receiving it. Can only be called while a message is being dispatched.</summary>
        [PublicAPI]
        public static void Consume(this IMessageReceiver obj) =>
            MessageDispatcher.Consume();

        // Sending
        /// <inheritdoc cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/>
        /// <returns>The T object created by the method.</returns>
        [PublicAPI]
        public static T Signal<T>(this IMessageSender obj, float delay = 0) where T : class, new()
        {
            // The message comes from the dispatcher's allocator, so it may be a reused instance
            // rather than a fresh one; callers should not assume default field values beyond what
            // Allocate provides.
            var message = MessageDispatcher.Allocate<T>();
            // Argument order here is message then sender, the reverse of the documented
            // Signal(sender, message, delay) overload. Keep it matched to the dispatcher's actual
            // parameter list when changing either.
            MessageDispatcher.Signal(message, obj, delay);
            return message;
        }

        /// <inheritdoc cref="MessageDispatcher.Signal{T}(IMessageSender, T, float)"/>
        /// <returns>The T object provided by the method.</returns>
        [PublicAPI]
        public static T Signal<T>(this IMessageSender obj, T message, float delay = 0) where T : class, new()
        {
            // The caller-provided message is dispatched as is and handed back, so with a nonzero
            // delay the caller still holds a reference that will be delivered later; mutating it
            // before then changes what receivers see.
            MessageDispatcher.Signal(message, obj, delay);
            return message;
        }

        // Allocation
        /// <inheritdoc cref="MessageDispatcher.Allocate{T}"/>
        [PublicAPI]
        public static new T Allocate<T>(this IMessageSender obj) where T : class, new() =>
            MessageDispatcher.Allocate<T>();

        /// <inheritdoc cref="MessageDispatcher.Deallocate{T}"/>
        [PublicAPI]
        public static new void Deallocate<T>(this IMessageSender obj, T message) where T : class, new() =>
            MessageDispatcher.Deallocate<T>(message);
    }
}
