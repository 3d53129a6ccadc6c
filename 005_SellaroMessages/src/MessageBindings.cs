/*
 * Keeps a registry that maps each message type to its receivers in ascending priority order,
 * shared by every instance through a static dictionary. Add rejects a second binding of the same
 * target and method under one type and inserts the rest in order. The lookup and remove methods
 * first ask IsMessageBound and then fetch the exact-type list, which can still be null because
 * IsMessageBound also answers true whenever any generic key exists. GetGenericMessageBindings
 * separately gathers receivers registered under open generic types whose definitions match a
 * closed message type. Receivers are matched by their delegate's Target, compared by reference,
 * and by its MethodInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.Messages
{
    public class MessageBindings
    {
        //Key = message type, Value = set of receivers
        private static readonly Dictionary<Type, List<MessageDispatcher.ReceiverData>> _Bindings = new Dictionary<Type, List<MessageDispatcher.ReceiverData>>();
        /// <summary>
        /// Hands out the live dictionary, so changes made through it affect every instance.
        /// </summary>
        public Dictionary<Type, List<MessageDispatcher.ReceiverData>> Bindings => _Bindings;
        
        [PublicAPI]
        public void Clear()
        {
            _Bindings.Clear();
        }

        [PublicAPI]
        public void Add(Type messageType, MessageDispatcher.ReceiverData data)
        {
            // The duplicate check only looks in the list for this exact type, so the same method
            // may still be bound under other types.
            if (IsBound(messageType, data.Method.Target, data.Method.GetMethodInfo()))
                throw new InvalidOperationException("MessageDispatcher.Bind : trying to bind already bound method");

            if (!_Bindings.ContainsKey(messageType))
            {
                _Bindings.Add(messageType, new List<MessageDispatcher.ReceiverData>
                {
                    data
                });

                return;
            }

            List<MessageDispatcher.ReceiverData> receivers = _Bindings[messageType];
            
            // Finds the first receiver whose priority is equal or higher and inserts the new one
            // before it, keeping the list ascending with newer entries ahead of older equal ones.
            // Example: with priorities [-5, 0, 10], a new 0 gets index 1 and gives [-5, new 0, 0,
            // 10]; a new 20 matches nothing, gets -1 and is appended.
            int index = receivers.FindIndex(x => data.Priority <= x.Priority);

            if (index == -1 || index >= receivers.Count)
                receivers.Add(data);
            else receivers.Insert(index, data);
        }
        
        [PublicAPI]
        public void Remove(Type messageType, object target, MethodInfo methodInfo)
        {
            if (!IsMessageBound(messageType))
                return;
            
            List<MessageDispatcher.ReceiverData> messageBindings = GetSimpleMessageBindings(messageType);
            if (messageBindings == null)
                return;

            // Only Dynamic and ListenOnce registrations are removed here, so other registration
            // types of the same method stay bound; the target-only overload below drops every
            // registration of the target.
            messageBindings.RemoveAll(x => x.Method.Method == methodInfo && x.Method.Target == target && (x.RegisterType == MessageDispatcher.RegistrationType.Dynamic ||
                                                                                  x.RegisterType == MessageDispatcher.RegistrationType.ListenOnce));
        }
        
        [PublicAPI]
        public void Remove(Type messageType, object target)
        {
            if (!IsMessageBound(messageType))
                return;
            
            List<MessageDispatcher.ReceiverData> messageBindings = GetSimpleMessageBindings(messageType);
            if (messageBindings == null)
                return;

            messageBindings.RemoveAll(x => x.Method.Target == target);
        }
        
        [PublicAPI]
        public bool IsMessageBound(Type messageType)
        {
            if (_Bindings.ContainsKey(messageType))
                return true;

            // This answer does not depend on messageType: one generic key anywhere makes every
            // type count as bound, which is why callers still null-check the exact-type list.
            bool hasGenericBindings = _Bindings.Keys.Any(x => x.IsGenericType);

            return hasGenericBindings;
        }

        [PublicAPI]
        public MessageDispatcher.ReceiverData? GetTargetData(Type messageType, MethodInfo methodInfo, object target)
        {
            if (!IsMessageBound(messageType))
                return null;
            
            List<MessageDispatcher.ReceiverData> receivers = GetSimpleMessageBindings(messageType);
            if (receivers == null)
                return null;

            // The list is in priority order, so the match with the lowest priority value is the
            // one returned.
            for (int i = 0; i < receivers.Count; i++)
            {
                MessageDispatcher.ReceiverData receiver = receivers[i];
                if (receiver.Method.Target != target || receiver.Method.Method != methodInfo) 
                    continue;
                
                return receiver;
            }

            return null;
        }
        
        [PublicAPI]
        public List<MessageDispatcher.ReceiverData> GetTargetData(Type messageType, object target)
        {
            if (!IsMessageBound(messageType))
                return null;

            // Stays null until a match is found, so callers get null rather than an empty list
            // when the target has no receivers for this type.
            List<MessageDispatcher.ReceiverData> bindings = null;
            List<MessageDispatcher.ReceiverData> messageBindings = GetSimpleMessageBindings(messageType);
            if (messageBindings == null)
                return null;

            for (int i = 0; i < messageBindings.Count; i++)
                if (messageBindings[i].Method.Target == target)
                {
                    if (bindings == null)
                        bindings = new List<MessageDispatcher.ReceiverData>();
                    bindings.Add(messageBindings[i]);
                }

            return bindings;
        }

        [PublicAPI]
        public List<MessageDispatcher.ReceiverData> GetSimpleMessageBindings(Type messageType)
        {
            // Exact key lookup only: it returns null for unbound types and never consults generic
            // keys.
            _Bindings.TryGetValue(messageType, out var messageBindings);
            
            return messageBindings;
        }

        [PublicAPI]
        public List<MessageDispatcher.ReceiverData> GetGenericMessageBindings(Type messageType)
        {
            List<MessageDispatcher.ReceiverData> messageBindings = new List<MessageDispatcher.ReceiverData>();
            
            // Keys with generic parameters are open forms such as Msg<>; ToList takes a snapshot
            // of them before the loop.
            foreach (var obj in _Bindings.Where(x => x.Key.ContainsGenericParameters).ToList())
            {
                bool genericMatch = true;
                
                Type genericSide = obj.Key;
                Type[] genericArgs = genericSide.GetGenericArguments();
                
                Type constrictedSide = messageType;
                Type[] constrictedArgs = constrictedSide.GetGenericArguments();

                // Walks down the first generic argument of both sides in step and compares their
                // definitions at each level, until the open side reaches a bare parameter that has
                // no arguments. Example: key Msg<> against Msg<int> compares Msg<> with Msg<>,
                // then moves on to T and int; T has no arguments, so it matches. Against plain
                // int, constrictedArgs is empty on the first pass and the key fails. Only the
                // first argument is compared at each level.
                while (genericArgs.Length > 0)
                {
                    if (constrictedArgs.Length == 0)
                    {
                        genericMatch = false;
                        break;
                    }

                    Type genericDefinition = genericSide.GetGenericTypeDefinition();
                    Type constrictedDefinition = constrictedSide.GetGenericTypeDefinition();
                    
                    if (genericDefinition != constrictedDefinition)
                    {
                        genericMatch = false;
                        break;
                    }

                    genericSide = genericArgs[0];
                    genericArgs = genericSide.GetGenericArguments();

                    constrictedSide = constrictedArgs[0];
                    constrictedArgs = constrictedSide.GetGenericArguments();
                }

                if (!genericMatch)
                    continue;
                
                // Receivers from every matching key are concatenated in dictionary order, so
                // priorities are not merged across keys.
                messageBindings.AddRange(obj.Value);
            }

            return messageBindings;
        }
        
        [PublicAPI]
        public bool IsTargetBound(object target)
        {
            // Scans every message type's list and returns true on the first receiver whose
            // delegate target is this object.
            foreach (KeyValuePair<Type,List<MessageDispatcher.ReceiverData>> pair in _Bindings)
            {
                List<MessageDispatcher.ReceiverData> bindings = pair.Value;

                for (int i = 0; i < bindings.Count; i++)
                    if (bindings[i].Method.Target == target)
                        return true;
            }

            return false;
        }
        
        public bool IsBound(Type messageType, object target, MethodInfo methodInfo)
        {
            List<MessageDispatcher.ReceiverData> bindings = GetSimpleMessageBindings(messageType);

            if (bindings == null || bindings.Count == 0)
                return false;

            for (int i = 0; i < bindings.Count; i++)
            {
                MessageDispatcher.ReceiverData receiver = bindings[i];
                // Static-method delegates have a null Target, so passing a null target matches
                // them.
                if (receiver.Method.Target == target && receiver.Method.Method == methodInfo)
                    return true;
            }

            return false;
        }
        
        [PublicAPI]
        public List<MessageDispatcher.Binding> GetTargetBindings(object target)
        {
            // Adds one Binding per matching receiver, so a target bound to several types or
            // methods yields several entries.
            List<MessageDispatcher.Binding> messages = new List<MessageDispatcher.Binding>();

            foreach (var obj in _Bindings)
            {
                Type messageType = obj.Key;
                List<MessageDispatcher.ReceiverData> bindings = obj.Value;

                for (int i = 0; i < bindings.Count; i++)
                {
                    Delegate binding = bindings[i].Method;
                    
                    if (binding.Target == target)
                        messages.Add(new MessageDispatcher.Binding(messageType, binding));
                }
            }

            return messages;
        }
    }
}
