/*
 * Stand-in for the Play Games real-time multiplayer service (PlayGamesPlatform.RealTime): a room of
 * processes on this machine, over loopback. The first process to need the service binds the port
 * of the setting PLAYGAMES_ROOM_PORT and serves the rooms for every process; each process connects
 * to it. A room connects when it holds PLAYGAMES_ROOM_SIZE players (1: alone); then each member
 * gets the same ordered participant list and OnRoomConnected(true), and each message of one member
 * reaches the others, in order. Invite sends an invitation to every other process connected to the
 * service; Inbox accepts the last one that arrived. Listener callbacks run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public Participant(string id, string name) { ParticipantId = id; DisplayName = name; }
        public string ParticipantId { get; }
        public string DisplayName { get; }
    }

    public class Invitation
    {
        public Invitation(string id, Participant inviter) { InvitationId = id; Inviter = inviter; }
        public string InvitationId { get; }
        public Participant Inviter { get; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public interface IRealTimeMultiplayerClient
    {
        void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void AcceptFromInbox(RealTimeMultiplayerListener listener);
        void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener);
        Participant GetSelf();
        List<Participant> GetConnectedParticipants();
        Participant GetParticipant(string participantId);
        void LeaveRoom();
        void SendMessageToAll(bool reliable, byte[] data);
    }
}

namespace GooglePlayGames
{
    public partial class PlayGamesPlatform
    {
        RoomClient realTime;
        public IRealTimeMultiplayerClient RealTime { get { return realTime ?? (realTime = new RoomClient()); } }

        /// <summary>An invitation that arrives from another process is handed to this delegate, on the main thread.</summary>
        public void RegisterInvitationDelegate(Action<Invitation, bool> invitationDelegate)
        {
            if (realTime == null) realTime = new RoomClient();
            realTime.Listen(invitationDelegate);
        }
    }

    /// <summary>This process's side of the room service: one connection, lines of text.</summary>
    class RoomClient : IRealTimeMultiplayerClient
    {
        Action<Invitation, bool> invitationDelegate;
        StreamWriter output;
        RealTimeMultiplayerListener listener;
        List<Participant> participants = new List<Participant>();
        bool connected;
        string selfId = string.Empty;
        Invitation lastInvitation;

        internal void Listen(Action<Invitation, bool> invitations)
        {
            invitationDelegate = invitations;
            Connect();
        }

        static string Setting(string name, string fallback) { return Environment.GetEnvironmentVariable(name) ?? fallback; }
        static int Port { get { return int.Parse(Setting("PLAYGAMES_ROOM_PORT", "47129")); } }
        static string Size { get { return Setting("PLAYGAMES_ROOM_SIZE", "2"); } }

        bool Connect()
        {
            if (output != null) return true;
            RoomService.TryStart(Port);
            TcpClient tcp = new TcpClient();
            try { tcp.Connect(IPAddress.Loopback, Port); }
            catch (SocketException) { return false; }
            output = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
            StreamReader input = new StreamReader(tcp.GetStream());
            StreamWriter mine = output;
            new Thread(() =>
            {
                try { for (string line; (line = input.ReadLine()) != null;) { string l = line; Host.Post(() => Receive(l)); } }
                catch (IOException) { }
                Host.Post(() => Lost(mine));
            }) { IsBackground = true }.Start();
            Send("hello " + Setting("PLAYGAMES_PLAYER", ""));
            return true;
        }

        void Send(string line)
        {
            try { output?.WriteLine(line); }
            catch (IOException) { }
        }

        void Open(string command, RealTimeMultiplayerListener roomListener)
        {
            listener = roomListener;
            participants = new List<Participant>();
            connected = false;
            if (Connect()) Send(command);
            else Host.Post(() => roomListener.OnRoomConnected(false));
        }

        void Receive(string line)
        {
            string[] w = line.Split(' ', 2);
            string arg = w.Length > 1 ? w[1] : string.Empty;
            if (w[0] == "you") selfId = arg;
            else if (w[0] == "progress") listener?.OnRoomSetupProgress(float.Parse(arg));
            else if (w[0] == "failed") listener?.OnRoomConnected(false);
            else if (w[0] == "connected")
            {
                string[] f = arg.Split('\t');
                participants = new List<Participant>();
                for (int i = 0; i + 1 < f.Length; i += 2) participants.Add(new Participant(f[i], f[i + 1]));
                connected = true;
                listener?.OnRoomConnected(true);
            }
            else if (w[0] == "msg" && connected)
            {
                string[] f = arg.Split(' ');
                listener?.OnRealTimeMessageReceived(true, f[0], Convert.FromBase64String(f[1]));
            }
            else if (w[0] == "left" && connected)
            {
                participants.RemoveAll(p => p.ParticipantId == arg);
                listener?.OnPeersDisconnected(new[] { arg });
            }
            else if (w[0] == "invitation")
            {
                string[] f = arg.Split(' ', 3);
                lastInvitation = new Invitation(f[0], new Participant(f[1], f[2]));
                invitationDelegate?.Invoke(lastInvitation, false);
            }
        }

        // The process that served the rooms is gone: the others of the room leave with it.
        void Lost(StreamWriter connection)
        {
            if (connection != output) return;
            output = null;
            if (listener == null) return;
            if (!connected)
            {
                listener.OnRoomConnected(false);
                return;
            }
            string[] gone = participants.Where(p => p.ParticipantId != selfId).Select(p => p.ParticipantId).ToArray();
            participants.RemoveAll(p => p.ParticipantId != selfId);
            if (gone.Length > 0) listener.OnPeersDisconnected(gone);
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener roomListener)
        {
            Open("quick " + Size, roomListener);
        }

        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener roomListener)
        {
            Open("invite " + Size, roomListener);
        }

        public void AcceptFromInbox(RealTimeMultiplayerListener roomListener)
        {
            if (lastInvitation != null) AcceptInvitation(lastInvitation.InvitationId, roomListener);
            else
            {
                Host.Output("[play games] inbox: no invitations");
                Host.Post(() => roomListener.OnRoomConnected(false));
            }
        }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener roomListener)
        {
            lastInvitation = null;
            Open("accept " + invitationId, roomListener);
        }

        public Participant GetSelf()
        {
            return participants.FirstOrDefault(p => p.ParticipantId == selfId) ?? new Participant(selfId, Setting("PLAYGAMES_PLAYER", "Player"));
        }

        public List<Participant> GetConnectedParticipants() { return new List<Participant>(participants); }

        public Participant GetParticipant(string participantId) { return participants.FirstOrDefault(p => p.ParticipantId == participantId); }

        public void LeaveRoom()
        {
            Send("leave");
            RealTimeMultiplayerListener left = listener;
            listener = null;
            connected = false;
            participants = new List<Participant>();
            if (left != null) Host.Post(left.OnLeftRoom);
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            if (connected) Send("msg " + Convert.ToBase64String(data));
        }
    }

    /// <summary>The rooms, served by the first process that binds the port, for every process of this machine.</summary>
    static class RoomService
    {
        class Member
        {
            public int No;
            public string Name = string.Empty;
            public StreamWriter Out;
            public Room Room;
            public string Id { get { return "p" + No; } }
        }

        class Room
        {
            public int No, Size;
            public bool Quick, Connected;
            public readonly List<Member> Members = new List<Member>();
        }

        static readonly object gate = new object();
        static readonly List<Member> members = new List<Member>();
        static readonly List<Room> rooms = new List<Room>();
        static TcpListener server;
        static int lastMember, lastRoom;

        public static void TryStart(int port)
        {
            if (server != null) return;
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                server = listener;
            }
            catch (SocketException) { return; }
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = server.AcceptTcpClient();
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Serve(TcpClient c)
        {
            StreamReader reader = new StreamReader(c.GetStream());
            Member m = new Member { Out = new StreamWriter(c.GetStream()) { AutoFlush = true } };
            lock (gate)
            {
                m.No = ++lastMember;
                members.Add(m);
            }
            try { for (string line; (line = reader.ReadLine()) != null;) lock (gate) Handle(m, line); }
            catch (IOException) { }
            lock (gate)
            {
                Leave(m);
                members.Remove(m);
            }
        }

        static void Send(Member m, string line)
        {
            try { m.Out.WriteLine(line); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        static void Handle(Member m, string line)
        {
            string[] w = line.Split(' ', 2);
            string arg = w.Length > 1 ? w[1] : string.Empty;
            if (w[0] == "hello")
            {
                m.Name = arg.Length > 0 ? arg : "Player " + m.No;
                Send(m, "you " + m.Id);
            }
            else if (w[0] == "quick")
            {
                Leave(m);
                int size = int.Parse(arg);
                Join(m, rooms.FirstOrDefault(r => r.Quick && !r.Connected && r.Size == size) ?? NewRoom(size, true));
            }
            else if (w[0] == "invite")
            {
                Leave(m);
                Room room = NewRoom(int.Parse(arg), false);
                foreach (Member other in members) if (other != m) Send(other, "invitation " + room.No + " " + m.Id + " " + m.Name);
                Join(m, room);
            }
            else if (w[0] == "accept")
            {
                Leave(m);
                Room room = rooms.FirstOrDefault(r => !r.Quick && !r.Connected && r.No.ToString() == arg);
                if (room == null) Send(m, "failed");
                else Join(m, room);
            }
            else if (w[0] == "leave") Leave(m);
            else if (w[0] == "msg" && m.Room != null && m.Room.Connected)
            {
                foreach (Member other in m.Room.Members) if (other != m) Send(other, "msg " + m.Id + " " + arg);
            }
        }

        static Room NewRoom(int size, bool quick)
        {
            Room room = new Room { No = ++lastRoom, Size = size, Quick = quick };
            rooms.Add(room);
            return room;
        }

        static void Join(Member m, Room room)
        {
            room.Members.Add(m);
            m.Room = room;
            foreach (Member other in room.Members) Send(other, "progress " + 100 * room.Members.Count / room.Size);
            if (room.Members.Count < room.Size) return;
            room.Connected = true;
            string list = string.Join("\t", room.Members.Select(p => p.Id + "\t" + p.Name));
            foreach (Member other in room.Members) Send(other, "connected " + list);
        }

        static void Leave(Member m)
        {
            Room room = m.Room;
            if (room == null) return;
            room.Members.Remove(m);
            m.Room = null;
            foreach (Member other in room.Members) Send(other, room.Connected ? "left " + m.Id : "progress " + 100 * room.Members.Count / room.Size);
            if (room.Members.Count == 0) rooms.Remove(room);
        }
    }
}
