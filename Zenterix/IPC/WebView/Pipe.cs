using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenterix.IPC.WebView.Enums;

namespace Zenterix.IPC.WebView.Pipe
{
    /// <summary>
    /// One message on the pipe. Its value travels as JSON; a message that needs a reply carries an
    /// id, and the reply comes back under the same id.
    /// </summary>
    public class EventMessage
    {
        public MessageType Type { get; set; }
        public long Id { get; set; }
        public bool NeedReply { get; set; }
        public bool IsReply { get; set; }
        public string Payload { get; set; }

        public static EventMessage OfSimpleMessage(MessageType type, object value) => OfMessage(type, value);

        public static EventMessage OfMessage(MessageType type, object value)
        {
            return new EventMessage { Type = type, Payload = value == null ? null : JsonConvert.SerializeObject(value) };
        }

        public T GetPayload<T>() => Payload == null ? default : JsonConvert.DeserializeObject<T>(Payload);
    }

    /// <summary>
    /// One end of a named pipe carrying EventMessages, each framed as a 4-byte length and its
    /// UTF-8 JSON.
    /// </summary>
    public abstract class PipeBase
    {
        private readonly object _writeLock = new object();
        private Stream _stream;

        public event EventHandler EventPipeClosed;
        internal event Action<EventMessage> MessageReceived;

        public bool IsConnected { get; private set; }

        protected void OnConnected(Stream stream)
        {
            _stream = stream;
            IsConnected = true;
            new Thread(ReadLoop) { IsBackground = true, Name = "PipeReader" }.Start();
        }

        protected void OnClosed()
        {
            IsConnected = false;
            EventPipeClosed?.Invoke(this, EventArgs.Empty);
        }

        private void ReadLoop()
        {
            try
            {
                var reader = new BinaryReader(_stream);
                while (true)
                {
                    int length = reader.ReadInt32();
                    var json = Encoding.UTF8.GetString(reader.ReadBytes(length));
                    MessageReceived?.Invoke(JsonConvert.DeserializeObject<EventMessage>(json));
                }
            }
            catch (Exception)
            {
            }
            OnClosed();
        }

        public bool Send(EventMessage message)
        {
            if (!IsConnected)
            {
                return false;
            }
            try
            {
                var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
                lock (_writeLock)
                {
                    _stream.Write(BitConverter.GetBytes(data.Length));
                    _stream.Write(data);
                    _stream.Flush();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The host's end: waits for the browser process to connect (without limit when
    /// connectTimeoutMs is 0).
    /// </summary>
    public class ServerPipe : PipeBase
    {
        public ServerPipe(string pipeName, int connectTimeoutMs)
        {
            var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var cancel = connectTimeoutMs > 0 ? new CancellationTokenSource(connectTimeoutMs).Token : CancellationToken.None;
            server.WaitForConnectionAsync(cancel).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully)
                {
                    OnConnected(server);
                }
                else
                {
                    server.Dispose();
                    OnClosed();
                }
            });
        }
    }

    /// <summary>
    /// Handlers by message type; a handler's (possibly changed) value is the reply when the sender
    /// asked for one.
    /// </summary>
    public class MessageHandler
    {
        private readonly Dictionary<MessageType, Func<EventMessage, object>> _handlers = new Dictionary<MessageType, Func<EventMessage, object>>();

        public MessageHandler OnHandleSimple<T>(MessageType type, Action<T> action) => OnHandle(type, action);

        public MessageHandler OnHandle(MessageType type, Action action)
        {
            _handlers[type] = message =>
            {
                action();
                return null;
            };
            return this;
        }

        public MessageHandler OnHandle<T>(MessageType type, Action<T> action)
        {
            _handlers[type] = message =>
            {
                var value = message.GetPayload<T>();
                action(value);
                return value;
            };
            return this;
        }

        internal object Handle(EventMessage message)
        {
            return _handlers.TryGetValue(message.Type, out var handler) ? handler(message) : null;
        }
    }

    /// <summary>
    /// Talks over a pipe: posts messages, sends one and waits for its reply, and runs the
    /// registered handlers for what arrives, in order, on its own thread (replies are matched on
    /// the pipe's reader, so a handler may wait for the UI while the UI waits for a reply).
    /// </summary>
    public class Messenger
    {
        private readonly ConcurrentDictionary<long, TaskCompletionSource<EventMessage>> _waiting = new ConcurrentDictionary<long, TaskCompletionSource<EventMessage>>();
        private readonly BlockingCollection<EventMessage> _incoming = new BlockingCollection<EventMessage>();
        private PipeBase _pipe;
        private long _nextId;

        public Messenger()
        {
            new Thread(HandleLoop) { IsBackground = true, Name = "MessengerHandler" }.Start();
        }

        public MessageHandler Handler { get; } = new MessageHandler();

        public int ReplyTimeoutMs { get; set; } = 5000;

        public PipeBase Pipe
        {
            get => _pipe;
            set
            {
                _pipe = value;
                _pipe.MessageReceived += OnReceived;
            }
        }

        public bool IsConnected => _pipe != null && _pipe.IsConnected;

        public void PostMessage(EventMessage message)
        {
            _pipe?.Send(message);
        }

        /// <summary>
        /// Sends value and waits for the peer's reply; callback runs with the reply before this
        /// returns, and does not run when there is no pipe or no reply in time.
        /// </summary>
        public void SendEvent<T>(MessageType type, T value, Action<T> callback)
        {
            var message = EventMessage.OfMessage(type, value);
            message.Id = Interlocked.Increment(ref _nextId);
            message.NeedReply = true;
            var reply = new TaskCompletionSource<EventMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            _waiting[message.Id] = reply;
            try
            {
                if (_pipe != null && _pipe.Send(message) && reply.Task.Wait(ReplyTimeoutMs))
                {
                    callback?.Invoke(reply.Task.Result.GetPayload<T>());
                }
            }
            finally
            {
                _waiting.TryRemove(message.Id, out _);
            }
        }

        private void OnReceived(EventMessage message)
        {
            if (!message.IsReply)
            {
                _incoming.Add(message);
            }
            else if (_waiting.TryGetValue(message.Id, out var reply))
            {
                reply.TrySetResult(message);
            }
        }

        private void HandleLoop()
        {
            foreach (var message in _incoming.GetConsumingEnumerable())
            {
                object result = null;
                try
                {
                    result = Handler.Handle(message);
                }
                catch (Exception)
                {
                }
                if (message.NeedReply)
                {
                    var reply = EventMessage.OfMessage(message.Type, result);
                    reply.Id = message.Id;
                    reply.IsReply = true;
                    _pipe?.Send(reply);
                }
            }
        }
    }
}
