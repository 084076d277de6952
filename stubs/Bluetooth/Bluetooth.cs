/*
 * Stand-in for the Android Bluetooth multiplayer plugin: a device whose adapter is on (but see GAME_BLUETOOTH). In place of
 * Bluetooth sockets the host listens on a loopback port and each client links to it there, sending
 * its device name; the device list picks the one device at that port. Settings: GAME_DEVICE_NAME
 * (this device's name), GAME_BLUETOOTH_PORT (the link's port, 28001 by default) and GAME_BLUETOOTH
 * (on by default; off: the adapter starts off and the request to enable it succeeds; refused: it starts off and
 * the user refuses that request; absent: Init fails).
 * The manager's events are raised on the main thread (Host.Post).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// Background threads do the socket work: the host's listener thread accepts links and gives each
/// one its own thread, and a client's thread connects. Each side writes its device name as one
/// line, reads the other's, then reads until the link ends. Every state change and event from those
/// threads is queued through Post, so the links list is changed only in queued actions and in
/// Disconnect. A name exchanged gives a connected event, and a link that ends gives a disconnected
/// event. A client that gets no name back reports a failed connection instead.
/// </summary>
public enum BluetoothMultiplayerMode { None, Server, Client }

public class BluetoothDevice
{
    public BluetoothDevice(string name, string address)
    {
        this.name = name;
        this.address = address;
    }

    public string name { get; private set; }
    public string address { get; private set; }
}

public static class BluetoothMultiplayerAndroidManager
{
#pragma warning disable CS0067 // Listening canceled and the adapter turned off come from a real device only.
    public static event Action onBluetoothListeningStartedEvent;
    public static event Action onBluetoothListeningCanceledEvent;
    public static event Action onBluetoothAdapterEnabledEvent;
    public static event Action onBluetoothAdapterEnableFailedEvent;
    public static event Action onBluetoothAdapterDisabledEvent;
    public static event Action<BluetoothDevice> onBluetoothConnectedToServerEvent;
    public static event Action<BluetoothDevice> onBluetoothConnectToServerFailedEvent;
    public static event Action<BluetoothDevice> onBluetoothDisconnectedFromServerEvent;
    public static event Action<BluetoothDevice> onBluetoothClientConnectedEvent;
    public static event Action<BluetoothDevice> onBluetoothClientDisconnectedEvent;
    public static event Action<BluetoothDevice> onBluetoothDevicePickedEvent;
#pragma warning restore CS0067

    internal static void ListeningStarted() { if (onBluetoothListeningStartedEvent != null) onBluetoothListeningStartedEvent(); }
    internal static void AdapterEnabled() { if (onBluetoothAdapterEnabledEvent != null) onBluetoothAdapterEnabledEvent(); }
    internal static void AdapterEnableFailed() { if (onBluetoothAdapterEnableFailedEvent != null) onBluetoothAdapterEnableFailedEvent(); }
    internal static void ConnectedToServer(BluetoothDevice d) { if (onBluetoothConnectedToServerEvent != null) onBluetoothConnectedToServerEvent(d); }
    internal static void ConnectToServerFailed(BluetoothDevice d) { if (onBluetoothConnectToServerFailedEvent != null) onBluetoothConnectToServerFailedEvent(d); }
    internal static void DisconnectedFromServer(BluetoothDevice d) { if (onBluetoothDisconnectedFromServerEvent != null) onBluetoothDisconnectedFromServerEvent(d); }
    internal static void ClientConnected(BluetoothDevice d) { if (onBluetoothClientConnectedEvent != null) onBluetoothClientConnectedEvent(d); }
    internal static void ClientDisconnected(BluetoothDevice d) { if (onBluetoothClientDisconnectedEvent != null) onBluetoothClientDisconnectedEvent(d); }
    internal static void DevicePicked(BluetoothDevice d) { if (onBluetoothDevicePickedEvent != null) onBluetoothDevicePickedEvent(d); }
}

public static class BluetoothMultiplayerAndroid
{
    static BluetoothMultiplayerMode mode;
    static readonly string adapter = Environment.GetEnvironmentVariable("GAME_BLUETOOTH");
    static bool enabled = adapter != "off" && adapter != "refused";
    // Each Disconnect starts a new session: what an older link reports afterwards is dropped.
    static int session;
    static TcpListener listener;
    static readonly List<TcpClient> links = new List<TcpClient>();

    static string MyName
    {
        get { return Environment.GetEnvironmentVariable("GAME_DEVICE_NAME") ?? Environment.MachineName; }
    }

    static int LinkPort
    {
        get
        {
            string setting = Environment.GetEnvironmentVariable("GAME_BLUETOOTH_PORT");
            return string.IsNullOrEmpty(setting) ? 28001 : int.Parse(setting);
        }
    }

    public static bool Init(string uuid) { return adapter != "absent"; }
    /// <summary>
    /// This stub ignores the flag and logs nothing more, unlike the plugin, which turns on verbose
    /// logging.
    /// </summary>
    public static void SetVerboseLog(bool verbose) { }
    public static BluetoothMultiplayerMode CurrentMode() { return mode; }
    public static bool IsBluetoothEnabled() { return enabled; }
    public static bool StopDiscovery() { return true; }

    public static bool RequestBluetoothEnable()
    {
        if (adapter == "refused")
        {
            Host.Post(BluetoothMultiplayerAndroidManager.AdapterEnableFailed);
            return true;
        }
        enabled = true;
        Host.Post(BluetoothMultiplayerAndroidManager.AdapterEnabled);
        return true;
    }

    /// <summary>The host: listens for links; each client that links is reported by its device name.</summary>
    public static bool InitializeServer(ushort port)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, LinkPort);
        try { l.Start(); }
        catch (SocketException) { return false; }
        listener = l;
        mode = BluetoothMultiplayerMode.Server;
        int s = session;
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = l.AcceptTcpClient();
                    new Thread(() => Serve(tcp, s)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
        Post(s, BluetoothMultiplayerAndroidManager.ListeningStarted);
        return true;
    }

    static void Serve(TcpClient tcp, int s)
    {
        BluetoothDevice device = null;
        try
        {
            StreamReader reader = new StreamReader(tcp.GetStream());
            StreamWriter writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
            string name = reader.ReadLine();
            if (name == null) return;
            writer.WriteLine(MyName);
            device = new BluetoothDevice(name, tcp.Client.RemoteEndPoint.ToString());
            Post(s, () => { links.Add(tcp); BluetoothMultiplayerAndroidManager.ClientConnected(device); });
            while (reader.ReadLine() != null) { }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
        if (device != null) Post(s, () => { links.Remove(tcp); BluetoothMultiplayerAndroidManager.ClientDisconnected(device); });
    }

    /// <summary>The device list: it shows the one device at the link's port, and the user picks it.</summary>
    public static bool ShowDeviceList()
    {
        string address = "127.0.0.1:" + LinkPort;
        Host.Output("[bluetooth] device list: " + address);
        Host.Post(() => BluetoothMultiplayerAndroidManager.DevicePicked(new BluetoothDevice(address, address)));
        return true;
    }

    /// <summary>A client: links to the host's device at that address, then reports it up or failed, and its loss.</summary>
    public static bool Connect(string address, ushort port)
    {
        mode = BluetoothMultiplayerMode.Client;
        int s = session;
        string[] hostAndPort = address.Split(':');
        new Thread(() =>
        {
            TcpClient tcp = new TcpClient();
            BluetoothDevice device = null;
            try
            {
                tcp.Connect(hostAndPort[0], int.Parse(hostAndPort[1]));
                StreamReader reader = new StreamReader(tcp.GetStream());
                new StreamWriter(tcp.GetStream()) { AutoFlush = true }.WriteLine(MyName);
                string name = reader.ReadLine();
                if (name != null)
                {
                    device = new BluetoothDevice(name, address);
                    Post(s, () => { links.Add(tcp); BluetoothMultiplayerAndroidManager.ConnectedToServer(device); });
                    while (reader.ReadLine() != null) { }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            BluetoothDevice lost = device ?? new BluetoothDevice(address, address);
            Post(s, () =>
            {
                links.Remove(tcp);
                mode = BluetoothMultiplayerMode.None;
                if (device != null) BluetoothMultiplayerAndroidManager.DisconnectedFromServer(lost);
                else BluetoothMultiplayerAndroidManager.ConnectToServerFailed(lost);
            });
        }) { IsBackground = true }.Start();
        return true;
    }

    public static bool Disconnect()
    {
        session++;
        if (listener != null) listener.Stop();
        listener = null;
        foreach (TcpClient tcp in links) tcp.Close();
        links.Clear();
        mode = BluetoothMultiplayerMode.None;
        return true;
    }

    static void Post(int s, Action action)
    {
        Host.Post(() => { if (s == session) action(); });
    }
}
