/*
 * Tests the static message dispatcher through calls made on empty IMessageSender and
 * IMessageReceiver implementations. It covers binding with a dispatch method and priority,
 * consuming, observing chosen senders, one-shot listening, binding during a signal, registering
 * attribute-marked slots and reusing pooled messages. Receivers share one log list, so each test
 * can assert the order of deliveries. The constructor clears the dispatcher because bindings left
 * by one test would otherwise reach the next.
 */
using System.Collections.Generic;
using Sellaro.Messages;
using Xunit;

namespace Tests.Messages
{
    public class MessageDispatcherTests
    {
        public class Ping
        {
            public int Value;
        }

        class Sender : IMessageSender
        {
        }

        class Receiver : IMessageReceiver
        {
            public readonly List<string> Log;
            readonly string _Name;

            public Receiver(string name, List<string> log)
            {
                _Name = name;
                Log = log;
            }

            /// <summary>
            /// Logs the name followed by the value, so the receiver named high given a Ping of
            /// value 1 adds "high1".
            /// </summary>
            public void OnPing(Ping message) => Log.Add(_Name + message.Value);
        }

        class SlotReceiver : IMessageReceiver
        {
            public readonly List<int> Received = new List<int>();

            /// <summary>
            /// Never bound by hand; the Register test expects this private slot to receive as a
            /// subscriber with priority 5.
            /// </summary>
            [MessageSlot(DispatchMethod.Subscriber, 5)]
            void OnPing(Ping message) => Received.Add(message.Value);
        }

        public MessageDispatcherTests()
        {
            MessageDispatcher.Clear();
        }

        [Fact]
        public void SignalReachesBoundReceiversInPriorityOrder()
        {
            var log = new List<string>();
            var low = new Receiver("low", log);
            var high = new Receiver("high", log);
            var mid = new Receiver("mid", log);
            // Binding in Low, High, then default order shows that delivery follows priority, not
            // bind order; mid, bound with defaults, is expected between the two.
            low.Bind<Ping>(low.OnPing, DispatchMethod.Subscriber, (int)DispatchPriority.Low);
            high.Bind<Ping>(high.OnPing, DispatchMethod.Subscriber, (int)DispatchPriority.High);
            mid.Bind<Ping>(mid.OnPing);

            new Sender().Signal(new Ping { Value = 1 });

            Assert.Equal(new[] { "high1", "mid1", "low1" }, log);
        }

        [Fact]
        public void ConsumeStopsLaterReceivers()
        {
            var log = new List<string>();
            var first = new Receiver("first", log);
            var second = new Receiver("second", log);
            // The -1 priority puts this handler ahead of second's default binding, and Consume
            // inside it is expected to stop the dispatch, so second never logs.
            first.Bind<Ping>(m => { log.Add("first"); first.Consume(); }, DispatchMethod.Subscriber, -1);
            second.Bind<Ping>(second.OnPing);

            new Sender().Signal(new Ping());

            Assert.Equal(new[] { "first" }, log);
        }

        [Fact]
        public void ObserverGetsOnlyMessagesOfObservedSenders()
        {
            var log = new List<string>();
            var observer = new Receiver("o", log);
            var watched = new Sender();
            observer.Bind<Ping>(observer.OnPing, DispatchMethod.Observer);
            // Binding with Observer is not enough on its own: only senders added here are heard,
            // so the value 1 Ping from an unrelated sender is dropped.
            observer.AddObserved(watched);

            new Sender().Signal(new Ping { Value = 1 });
            watched.Signal(new Ping { Value = 2 });

            Assert.Equal(new[] { "o2" }, log);
        }

        [Fact]
        public void ListenOnceFiresOnceAndSurvivesUnbindOfAnother()
        {
            var log = new List<string>();
            var once = new Receiver("once", log);
            var other = new Receiver("other", log);
            once.ListenOnce<Ping>(once.OnPing);
            other.Bind<Ping>(other.OnPing);

            // Unbinding another receiver for the same message type must leave the one-shot binding
            // in place; it fires for value 1 and is gone for value 2.
            other.Unbind<Ping>(other.OnPing);
            new Sender().Signal(new Ping { Value = 1 });
            new Sender().Signal(new Ping { Value = 2 });

            Assert.Equal(new[] { "once1" }, log);
        }

        [Fact]
        public void BindingFromInsideASignalAppliesAfterIt()
        {
            var log = new List<string>();
            var late = new Receiver("late", log);
            var binder = new Receiver("binder", log);
            // A binding made while the first signal is being dispatched is expected to take effect
            // only from the next signal, so the first Ping reaches nobody.
            binder.ListenOnce<Ping>(m => late.Bind<Ping>(late.OnPing));

            new Sender().Signal(new Ping { Value = 1 });
            Assert.Empty(log);

            new Sender().Signal(new Ping { Value = 2 });
            Assert.Equal(new[] { "late2" }, log);
        }

        [Fact]
        public void BindingTheSameMethodTwiceIsRefused()
        {
            var receiver = new Receiver("r", new List<string>());
            receiver.Bind<Ping>(receiver.OnPing);

            Assert.Throws<System.InvalidOperationException>(() => receiver.Bind<Ping>(receiver.OnPing));
        }

        [Fact]
        public void RegisterBindsMessageSlotsUntilUnregistered()
        {
            var receiver = new SlotReceiver();
            receiver.Register();
            // A second Register must not bind the slot twice; the single 7 in the result rules out
            // a duplicate delivery.
            receiver.Register();

            new Sender().Signal(new Ping { Value = 7 });
            receiver.Unregister();
            new Sender().Signal(new Ping { Value = 8 });

            Assert.Equal(new[] { 7 }, receiver.Received);
        }

        [Fact]
        public void PooledMessagesAreReusedAfterDispatch()
        {
            var sender = new Sender();
            // Signal with no argument allocates a Ping, dispatches it and returns it. After
            // dispatch the instance goes back to the pool, so the next Allocate gets that same
            // object, while a further Allocate, made while it is still out, gets a new one.
            var first = sender.Signal<Ping>();
            var second = sender.Allocate<Ping>();

            Assert.Same(first, second);
            Assert.NotSame(second, sender.Allocate<Ping>());
        }
    }
}
