using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>
    /// Inner messages between the servers: the registry of every AInnerCommand and AInnerMessage
    /// by MsgID, the TCP listener that dispatches them, and the client side (Send awaits a reply,
    /// Post does not).
    /// </summary>
    public static class InnerCommand
    {
        public const string UnknownMessage = "Server_UnknownMessage";
        public const string HandlerError = "Server_HandlerError";
        public const string Unreachable = "Server_Unreachable";

        private static Dictionary<ushort, object> handlers = new Dictionary<ushort, object>();
        private static TcpListener listener;
        private static int rpcId;

        public static TimeSpan ReplyTimeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>The address this process listens on, once Listen has bound it.</summary>
        public static IPEndPoint LocalEndPoint { get; private set; }

        public static void Register(Assembly assembly)
        {
            handlers = BuildRegistry(assembly.GetTypes());
        }

        /// <summary>One handler instance per MsgID; a MsgID claimed twice fails with both class names.</summary>
        public static Dictionary<ushort, object> BuildRegistry(IEnumerable<Type> types)
        {
            var registry = new Dictionary<ushort, object>();
            foreach (var type in types.Where(t => !t.IsAbstract && (typeof(AInnerCommand).IsAssignableFrom(t) || typeof(AInnerMessage).IsAssignableFrom(t))))
            {
                var handler = Activator.CreateInstance(type);
                ushort msgId = handler is AInnerCommand command ? command.MsgID : ((AInnerMessage)handler).MsgID;
                if (registry.TryGetValue(msgId, out var other))
                {
                    throw new InvalidOperationException($"Duplicate MsgID {msgId}: {other.GetType().FullName} and {type.FullName}");
                }
                registry.Add(msgId, handler);
            }
            return registry;
        }

        /// <summary>
        /// Runs the handler of msgId: a command's reply, or null for a message. An unknown msgId or a
        /// failing command answers an error reply; a failing message is logged.
        /// </summary>
        public static async ETTask<DData> Dispatch(ushort msgId, DData args)
        {
            if (!handlers.TryGetValue(msgId, out var handler))
            {
                Log.Warning($"inner message {msgId} has no handler");
                return ResponseUtil.CommonError(UnknownMessage);
            }
            try
            {
                if (handler is AInnerCommand command)
                {
                    return await command.Handle(args) ?? new DData();
                }
                await ((AInnerMessage)handler).Run(args);
                return null;
            }
            catch (Exception e)
            {
                Log.Error($"inner message {msgId} ({handler.GetType().Name}) failed");
                Log.Error(e);
                return handler is AInnerCommand ? ResponseUtil.CommonError(HandlerError) : null;
            }
        }

        public static void Listen(IPEndPoint address)
        {
            listener = new TcpListener(address);
            listener.Start();
            LocalEndPoint = (IPEndPoint)listener.LocalEndpoint;
            AcceptLoop(listener);
        }

        public static void Stop()
        {
            listener?.Stop();
            listener = null;
            LocalEndPoint = null;
        }

        private static async void AcceptLoop(TcpListener server)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await server.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Serve(client);
            }
        }

        private static async void Serve(TcpClient client)
        {
            using (client)
            using (var writeLock = new SemaphoreSlim(1))
            {
                var stream = client.GetStream();
                var running = new List<Task>();
                try
                {
                    while (await InnerFrame.ReadAsync(stream) is InnerFrame frame)
                    {
                        running.Add(Answer(stream, writeLock, frame));
                    }
                }
                catch (Exception e)
                {
                    Log.Warning($"inner connection {client.Client.RemoteEndPoint} closed: {e.Message}");
                }
                await Task.WhenAll(running);
            }
        }

        private static async Task Answer(NetworkStream stream, SemaphoreSlim writeLock, InnerFrame frame)
        {
            var reply = await Dispatch(frame.MsgId, frame.Data);
            if (reply == null)
            {
                return;
            }
            await writeLock.WaitAsync();
            try
            {
                await stream.WriteAsync(new InnerFrame(frame.MsgId, frame.RpcId, reply).Encode());
            }
            catch (Exception e)
            {
                Log.Warning($"inner reply {frame.MsgId} not sent: {e.Message}");
            }
            finally
            {
                writeLock.Release();
            }
        }

        /// <summary>The inner address of a server of the app type: this process when it runs that type, else the settings' servers.</summary>
        public static IPEndPoint Resolve(AppType app)
        {
            if ((App.AppType & app) != 0 && LocalEndPoint != null)
            {
                return LocalEndPoint;
            }
            var server = App.Config.Servers.FirstOrDefault(s => (s.AppType & app) != 0);
            return server?.InnerIPPort;
        }

        /// <summary>The inner address of the app: this process when it is this app, else the given host:port.</summary>
        public static IPEndPoint Resolve(int appId, string address)
        {
            return appId == App.AppId && LocalEndPoint != null ? LocalEndPoint : IPEndPoint.Parse(address);
        }

        public static ETTask<DData> Send(AppType app, ushort msgId, DData data)
        {
            return Send(Resolve(app), msgId, data);
        }

        /// <summary>Sends a command and awaits its reply; an unreachable or silent peer gives an error reply.</summary>
        public static async ETTask<DData> Send(IPEndPoint address, ushort msgId, DData data)
        {
            if (address == null)
            {
                Log.Warning($"inner message {msgId}: no address");
                return ResponseUtil.CommonError(Unreachable);
            }
            uint id = (uint)Interlocked.Increment(ref rpcId);
            try
            {
                using var timeout = new CancellationTokenSource(ReplyTimeout);
                using var client = new TcpClient();
                await client.ConnectAsync(address, timeout.Token);
                var stream = client.GetStream();
                await stream.WriteAsync(new InnerFrame(msgId, id, data).Encode(), timeout.Token);
                var reply = await InnerFrame.ReadAsync(stream).WaitAsync(timeout.Token);
                if (reply is InnerFrame frame && frame.RpcId == id)
                {
                    return frame.Data;
                }
                throw new ProtocolViolationException("no reply");
            }
            catch (Exception e)
            {
                Log.Warning($"inner message {msgId} to {address}: {e.Message}");
                return ResponseUtil.CommonError(Unreachable);
            }
        }

        /// <summary>Sends a message without waiting for anything.</summary>
        public static void Post(AppType app, ushort msgId, DData data)
        {
            PostAsync(Resolve(app), msgId, data).Coroutine();
        }

        /// <summary>Sends a message; done once it is written, or once an unreachable peer is logged.</summary>
        public static async ETTask PostAsync(IPEndPoint address, ushort msgId, DData data)
        {
            if (address == null)
            {
                Log.Warning($"inner message {msgId}: no address");
                return;
            }
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(address);
                await client.GetStream().WriteAsync(new InnerFrame(msgId, (uint)Interlocked.Increment(ref rpcId), data).Encode());
            }
            catch (Exception e)
            {
                Log.Warning($"inner message {msgId} to {address}: {e.Message}");
            }
        }
    }
}
