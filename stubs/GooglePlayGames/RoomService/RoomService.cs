/*
 * Stand-in for the Play Games real-time room service: the rooms of every process of this machine
 * on the loopback port given as the argument, in a process of its own. The first game process
 * that needs the service starts it (RealTime.cs); a second one that finds the port taken ends at
 * once. It ends by itself once its last connection has closed, so any player may leave a room.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GooglePlayGames
{
    /// <summary>The rooms, served by the process that binds the port, for every process of this machine.</summary>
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

        public static void Main(string[] args)
        {
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
                listener.Start();
                server = listener;
            }
            catch (SocketException) { return; }
            // the process that started it may be gone before it connects
            new Thread(() =>
            {
                Thread.Sleep(20000);
                lock (gate) if (lastMember == 0) Environment.Exit(0);
            }) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient c = server.AcceptTcpClient();
                Member m = new Member { Out = new StreamWriter(c.GetStream()) { AutoFlush = true } };
                lock (gate)
                {
                    m.No = ++lastMember;
                    members.Add(m);
                }
                new Thread(() => Serve(c, m)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient c, Member m)
        {
            StreamReader reader = new StreamReader(c.GetStream());
            try { for (string line; (line = reader.ReadLine()) != null;) lock (gate) Handle(m, line); }
            catch (IOException) { }
            lock (gate)
            {
                Leave(m);
                members.Remove(m);
                if (members.Count == 0) Environment.Exit(0);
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
                // Any waiting quick room of the same size is joined, oldest first, with no regard
                // to the game variant, unlike Play Games matchmaking, which matches only players
                // of the same variant.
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
