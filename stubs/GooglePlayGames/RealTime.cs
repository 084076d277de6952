/*
 * Stand-in for the Play Games real-time multiplayer service (PlayGamesPlatform.RealTime): a room of
 * processes on this machine, over loopback. A process of its own (RoomService/) serves the rooms
 * on the port of the setting PLAYGAMES_ROOM_PORT: the first process to need it starts it, and it
 * ends once its last connection has closed; each process connects to it. A room connects when it
 * holds PLAYGAMES_ROOM_SIZE players (1: alone); then each member gets the same ordered participant
 * list and OnRoomConnected(true), and each message of one member reaches the others, in order.
 * Invite sends an invitation to every other process connected to the service; Inbox accepts the
 * last one that arrived. Listener callbacks run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
            TcpClient tcp = Dial();
            if (tcp == null) StartService();
            for (int i = 0; tcp == null && i < 100; i++)
            {
                Thread.Sleep(100);
                tcp = Dial();
            }
            if (tcp == null) return false;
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

        static TcpClient Dial()
        {
            TcpClient tcp = new TcpClient();
            try { tcp.Connect(IPAddress.Loopback, Port); }
            catch (SocketException) { tcp.Dispose(); return null; }
            return tcp;
        }

        // The service outlives this process: setsid in a shell's background job leaves it no parent here and no terminal.
        static void StartService()
        {
            ProcessStartInfo info = new ProcessStartInfo("/bin/sh") { UseShellExecute = false };
            foreach (string a in new[] { "-c", "setsid dotnet \"$0\" $1 </dev/null >/dev/null 2>&1 &", Path.Combine(AppContext.BaseDirectory, "RoomService.dll"), Port.ToString() })
                info.ArgumentList.Add(a);
            Process.Start(info).WaitForExit();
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
                // The second argument, which Play Games sets when the player has already accepted
                // the invitation from a notification, is always false here.
                invitationDelegate?.Invoke(lastInvitation, false);
            }
        }

        // The room service is gone: the others of the room leave with it.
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

        /// <summary>
        /// The opponent counts and the variant are ignored here, and the room size comes only from
        /// PLAYGAMES_ROOM_SIZE, whereas Play Games matches players by these arguments.
        /// </summary>
        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener roomListener)
        {
            Open("quick " + Size, roomListener);
        }

        /// <summary>
        /// No screen for picking whom to invite is shown here, unlike Play Games. As in
        /// CreateQuickGame, the opponent counts and the variant go unused.
        /// </summary>
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener roomListener)
        {
            Open("invite " + Size, roomListener);
        }

        /// <summary>
        /// No inbox screen is shown here, unlike Play Games, where the player picks an invitation
        /// from a list.
        /// </summary>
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

        /// <summary>
        /// The reliable flag is ignored here. Every message goes over the one TCP connection, so
        /// none is lost or reordered, and the receiver is always told it was reliable, unlike Play
        /// Games, where unreliable messages can be dropped.
        /// </summary>
        public void SendMessageToAll(bool reliable, byte[] data)
        {
            if (connected) Send("msg " + Convert.ToBase64String(data));
        }
    }
}
