/*
 * Collects message types by scanning the executing assembly for instance methods that carry
 * MessageSlotAttribute directly and taking the type of their single parameter. Types runs the
 * whole scan again on every read and keeps duplicates, adding one entry for each qualifying method
 * it finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Sellaro.Messages
{
    public class MessageSignal : MonoBehaviour, IMessageSender
    {
        public static List<Type> Types => GetMessageTypes().ToList();
        
        private static IEnumerable<Type> GetMessageTypes()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            
            foreach (Type type in assembly.GetTypes())
            {
                MethodInfo[] methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                
                foreach (MethodInfo method in methods)
                {
                    // Because inherit is false, the attribute must be declared on the method
                    // itself; the check below skips methods with any other parameter count.
                    bool hasAttribute = method.GetCustomAttributes(typeof(MessageSlotAttribute), false).Length == 1;

                    if (!hasAttribute) 
                        continue;
                    
                    ParameterInfo[] parameterInfo = method.GetParameters();

                    if (parameterInfo.Length == 1)
                    {
                        yield return parameterInfo[0].ParameterType;
                    }
                }
            }
        }
    }
}
