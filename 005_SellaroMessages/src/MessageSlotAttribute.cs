/*
 * Marks a method as a message slot and carries its dispatch method, priority, coroutine mode and
 * cache setting; the defaults are Subscriber at priority 0.
 */
using System;

namespace Sellaro.Messages
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class MessageSlotAttribute : Attribute
    {
        public DispatchMethod Type { get; }
        public int Priority { get; }

        public DispatchCoroutine Coroutine { get; set; }
        public int Cache { get; set; }

        public MessageSlotAttribute(DispatchMethod type = DispatchMethod.Subscriber, int priority = 0)
        {
            Type = type;
            Priority = priority;
        }
    }
}
