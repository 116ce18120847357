// Stand-in for the maker's AbMessages library: text messages on named channels, handed to every
// receiver listening on the channel. The library carries them between processes; here they reach
// the receivers of the same process.
using System;
using System.Collections.Generic;
using AbMessages.Service;

namespace AbMessages
{
    public static class MessageSender
    {
        public static void Send(string channel, string message)
        {
            foreach (var receiver in MessageReceiver.ListeningOn(channel))
            {
                receiver.Receive(message);
            }
        }
    }
}

namespace AbMessages.Service
{
    public class MessageReceiver
    {
        private static readonly List<MessageReceiver> _listening = new List<MessageReceiver>();
        private readonly string _channel;
        private Action<string> _handler;

        public MessageReceiver(string channel)
        {
            _channel = channel;
        }

        public void StartListening(Action<string> handler)
        {
            _handler = handler;
            lock (_listening)
            {
                _listening.Add(this);
            }
        }

        internal static List<MessageReceiver> ListeningOn(string channel)
        {
            lock (_listening)
            {
                return _listening.FindAll(x => x._channel == channel);
            }
        }

        internal void Receive(string message) => _handler?.Invoke(message);
    }
}
