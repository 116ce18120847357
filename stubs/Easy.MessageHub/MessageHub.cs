// Stand-in for the Easy.MessageHub package: delivers each published message at once, on the
// publishing thread, to every subscriber of its type and to the global handler.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Easy.MessageHub
{
    public interface IMessageHub
    {
        void Subscribe<T>(Action<T> action);

        void Publish<T>(T message);
    }

    public class MessageHub : IMessageHub
    {
        private readonly object _lock = new object();
        private readonly List<(Type Type, Action<object> Action)> _subscriptions = new List<(Type, Action<object>)>();
        private Action<Type, object> _globalHandler;

        public void Subscribe<T>(Action<T> action)
        {
            lock (_lock)
            {
                _subscriptions.Add((typeof(T), message => action((T)message)));
            }
        }

        /// <summary>
        /// A subscriber of a base type gets the messages of derived types too.
        /// </summary>
        public void Publish<T>(T message)
        {
            List<Action<object>> receivers;
            lock (_lock)
            {
                receivers = _subscriptions.Where(x => x.Type.IsAssignableFrom(typeof(T))).Select(x => x.Action).ToList();
            }

            _globalHandler?.Invoke(typeof(T), message);
            foreach (var receive in receivers)
            {
                receive(message);
            }
        }

        public void RegisterGlobalHandler(Action<Type, object> onMessage)
        {
            _globalHandler = onMessage;
        }
    }
}
