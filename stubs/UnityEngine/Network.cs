/*
 * Stand-in for Unity's legacy networking (Network, NetworkView, [RPC], BitStream...): a server and
 * its clients on loopback TCP between processes of this machine. A client calls RPCs on the server;
 * once per send tick (each frame) the server writes each NetworkView's observed script into a
 * BitStream and every client reads those same bytes once. All that is received runs on the main
 * thread (Host.Post). GAME_NETWORK_PORT, when set, replaces the port the code names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

    public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -4, ConnectionFailed = 15, TooManyConnectedPlayers = 18 }

    public enum RPCMode { Server }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPCAttribute : Attribute { }

    public struct NetworkPlayer
    {
        readonly int index;
        public NetworkPlayer(int index) { this.index = index; }
        public override string ToString() { return index.ToString(); }
    }

    /// <summary>
    /// Empty in this stub; Unity's carries the sender, timestamp and network view.
    /// </summary>
    public struct NetworkMessageInfo { }

    public class BitStream
    {
        readonly BinaryWriter writer;
        readonly BinaryReader reader;
        internal readonly MemoryStream data;

        internal BitStream(byte[] bytes)
        {
            data = bytes == null ? new MemoryStream() : new MemoryStream(bytes);
            if (bytes == null) writer = new BinaryWriter(data);
            else reader = new BinaryReader(data);
        }

        public bool isWriting { get { return writer != null; } }
        public bool isReading { get { return reader != null; } }
        public void Serialize(ref int value) { if (isWriting) writer.Write(value); else value = reader.ReadInt32(); }
        public void Serialize(ref char value) { if (isWriting) writer.Write((ushort)value); else value = (char)reader.ReadUInt16(); }
    }

    /// <summary>
    /// Views are matched across processes by gameObject.name instead of a NetworkViewID as in
    /// Unity, so each networked object needs a name that is unique on both sides.
    /// </summary>
    public class NetworkView : Behaviour
    {
        /// <summary>The script whose OnSerializeNetworkView is written and read.</summary>
        public Component observed;

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            if (Network.isServer) Network.Invoke(gameObject.name, name, args);
            else if (Network.isClient) Network.SendRpc(gameObject.name, name, args);
        }
    }

    public static class Network
    {
        const byte Welcome = 0, Refused = 1, State = 2, Rpc = 3;

        class Link
        {
            public TcpClient tcp;
            public BinaryWriter writer;
            public NetworkPlayer player;

            public Link(TcpClient tcp, bool connected)
            {
                this.tcp = tcp;
                if (connected) writer = new BinaryWriter(tcp.GetStream());
            }

            public void Send(Action<BinaryWriter> write)
            {
                try { write(writer); writer.Flush(); }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
            }
        }

        static TcpListener listener;
        static Link server;
        static readonly List<Link> clients = new List<Link>();
        static int lastPlayer;

        public static NetworkPeerType peerType { get; private set; }
        public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
        public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
        public static NetworkPlayer player { get; private set; }
        public static int maxConnections { get; set; }

        public static NetworkPlayer[] connections
        {
            get
            {
                if (isServer) return clients.Select(c => c.player).ToArray();
                return isClient ? new[] { new NetworkPlayer(0) } : new NetworkPlayer[0];
            }
        }

        static int Port(int port)
        {
            string setting = Environment.GetEnvironmentVariable("GAME_NETWORK_PORT");
            return string.IsNullOrEmpty(setting) ? port : int.Parse(setting);
        }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            // Unlike Unity, which listens on all interfaces and can use NAT, this stub binds
            // loopback only and ignores useNat.
            TcpListener l = new TcpListener(IPAddress.Loopback, Port(listenPort));
            try { l.Start(); }
            catch (SocketException) { return NetworkConnectionError.CreateSocketOrThreadFailure; }
            listener = l;
            peerType = NetworkPeerType.Server;
            player = new NetworkPlayer(0);
            maxConnections = connections;
            lastPlayer = 0;
            new Thread(() => Accept(l)) { IsBackground = true }.Start();
            Host.Post(() => { if (listener == l) Host.Broadcast("OnServerInitialized"); });
            Host.Post(() => SendTick(l));
            return NetworkConnectionError.NoError;
        }

        static void Accept(TcpListener l)
        {
            try
            {
                while (true)
                {
                    Link link = new Link(l.AcceptTcpClient(), true);
                    Host.Post(() => Admit(l, link));
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
        }

        static void Admit(TcpListener l, Link link)
        {
            if (listener != l || clients.Count >= maxConnections)
            {
                link.Send(w => w.Write(Refused));
                link.tcp.Close();
                return;
            }
            // Unity's server gets OnPlayerConnected when a client joins; this stub broadcasts
            // nothing on admission.
            link.player = new NetworkPlayer(++lastPlayer);
            clients.Add(link);
            link.Send(w => { w.Write(Welcome); w.Write(lastPlayer); });
            Read(link, r =>
            {
                r.ReadByte();
                string view = r.ReadString(), method = r.ReadString();
                object[] args = new object[r.ReadInt32()];
                for (int i = 0; i < args.Length; i++) args[i] = r.ReadByte() == 0 ? (object)r.ReadInt32() : r.ReadString();
                return () => Invoke(view, method, args);
            }, () =>
            {
                if (!clients.Remove(link)) return;
                Host.Broadcast("OnPlayerDisconnected", link.player);
            });
        }

        /// <summary>Reads messages on a thread of its own; each is handled on the main thread, then the end.</summary>
        static void Read(Link link, Func<BinaryReader, Action> message, Action end)
        {
            new Thread(() =>
            {
                BinaryReader reader = new BinaryReader(link.tcp.GetStream());
                try { while (true) Host.Post(message(reader)); }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
                Host.Post(end);
            }) { IsBackground = true }.Start();
        }

        /// <summary>The server's send tick, once a frame: each observed script is written once, the bytes go to every client.</summary>
        static void SendTick(TcpListener l)
        {
            // Writes every observed script in full each frame, unlike Unity, which sends at
            // Network.sendRate.
            if (listener != l) return;
            foreach (NetworkView view in Host.AllObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<NetworkView>()).Where(v => v != null && v.observed != null).ToList())
            {
                BitStream stream = new BitStream(null);
                Host.Call(view.observed, "OnSerializeNetworkView", stream, new NetworkMessageInfo());
                byte[] bytes = stream.data.ToArray();
                foreach (Link client in clients) client.Send(w => { w.Write(State); w.Write(view.gameObject.name); w.Write(bytes.Length); w.Write(bytes); });
            }
            Host.Post(() => SendTick(l));
        }

        public static NetworkConnectionError Connect(string IP, int remotePort)
        {
            peerType = NetworkPeerType.Connecting;
            TcpClient tcp = new TcpClient();
            Link link = new Link(tcp, false);
            server = link;
            new Thread(() =>
            {
                try { tcp.Connect(IP, Port(remotePort)); }
                catch (SocketException)
                {
                    Host.Post(() => Failed(link, NetworkConnectionError.ConnectionFailed));
                    return;
                }
                link.writer = new BinaryWriter(tcp.GetStream());
                Read(link, ClientMessage(link), () =>
                {
                    if (server != link) return;
                    bool connected = isClient;
                    Close();
                    if (connected) Host.Broadcast("OnDisconnectedFromServer");
                    else Host.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
                });
            }) { IsBackground = true }.Start();
            return NetworkConnectionError.NoError;
        }

        static Func<BinaryReader, Action> ClientMessage(Link link)
        {
            return r =>
            {
                byte kind = r.ReadByte();
                if (kind == Refused) return () => Failed(link, NetworkConnectionError.TooManyConnectedPlayers);
                if (kind == Welcome)
                {
                    int index = r.ReadInt32();
                    return () =>
                    {
                        if (server != link) return;
                        peerType = NetworkPeerType.Client;
                        player = new NetworkPlayer(index);
                        Host.Broadcast("OnConnectedToServer");
                    };
                }
                string view = r.ReadString();
                byte[] bytes = r.ReadBytes(r.ReadInt32());
                return () =>
                {
                    if (server != link || !isClient) return;
                    GameObject go = GameObject.Find(view);
                    NetworkView nv = go != null ? go.GetComponent<NetworkView>() : null;
                    if (nv != null && nv.observed != null)
                        Host.Call(nv.observed, "OnSerializeNetworkView", new BitStream(bytes), new NetworkMessageInfo());
                };
            };
        }

        static void Failed(Link link, NetworkConnectionError error)
        {
            if (server != link) return;
            Close();
            Host.Broadcast("OnFailedToConnect", error);
        }

        internal static void SendRpc(string view, string method, object[] args)
        {
            server.Send(w =>
            {
                w.Write(Rpc); w.Write(view); w.Write(method); w.Write(args.Length);
                foreach (object arg in args)
                {
                    // Only ints keep their type; any other argument goes as its ToString text and
                    // arrives as a string, unlike Unity, which also sends floats, vectors and
                    // other types.
                    if (arg is int i) { w.Write((byte)0); w.Write(i); }
                    else { w.Write((byte)1); w.Write(arg.ToString()); }
                }
            });
        }

        /// <summary>Runs the [RPC] method of that name on each script of the view's object, in order.</summary>
        internal static void Invoke(string view, string method, object[] args)
        {
            GameObject go = GameObject.Find(view);
            if (go == null) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null && m.GetCustomAttribute<RPCAttribute>() != null) m.Invoke(mb, args);
            }
        }

        static void Close()
        {
            if (listener != null) listener.Stop();
            foreach (Link c in clients) c.tcp.Close();
            if (server != null) server.tcp.Close();
            listener = null;
            server = null;
            clients.Clear();
            peerType = NetworkPeerType.Disconnected;
        }

        public static void Disconnect()
        {
            if (peerType == NetworkPeerType.Disconnected) return;
            bool connected = peerType != NetworkPeerType.Connecting;
            Close();
            if (connected) Host.Post(() => Host.Broadcast("OnDisconnectedFromServer"));
        }

        /// <summary>Nothing is buffered here: RPCs run when they arrive.</summary>
        public static void RemoveRPCs(NetworkPlayer player) { }

        /// <summary>No object is instantiated over the network here.</summary>
        public static void DestroyPlayerObjects(NetworkPlayer player) { }
    }
}
