/*
 * Runs the Bluetooth lobby: Awake starts the Bluetooth plugin and subscribes to its events, and
 * OnGUI draws the name field and the spinning New and Join buttons while the plugin is idle. New
 * makes this device the host, so Bluetooth listening leads to a Unity server on Port. Join shows a
 * device list, and the picked device leads to a Bluetooth link and then a Unity connection to the
 * loopback address. If Bluetooth is off, the chosen mode is kept in _desiredMode until the adapter
 * is enabled. The Unity and Bluetooth callbacks then set up the GameBoard's Gui1 and GameControl
 * and keep its PlayerNOff flags up to date.
 */
using System;
using UnityEngine;

public class ConnectDevices : MonoBehaviour
{
		/// <summary>
		/// Clients connect Unity networking to this address only after the Bluetooth link to the
		/// host is up (see onBluetoothConnectedToServer).
		/// </summary>
		private const string LocalIp = "127.0.0.1";
		/// <summary>
		/// The same port is used for the Bluetooth server, Bluetooth connect,
		/// Network.InitializeServer and Network.Connect, so all four must agree.
		/// </summary>
		private const int Port = 28000;
		/// <summary>
		/// Loaded from PlayerPrefs in Start, edited in the lobby text field (at most 7 characters),
		/// and saved back on every lobby GUI pass.
		/// </summary>
		public string MyName = "X";
		/// <summary>
		/// On the host, these hold the Bluetooth device names of clients in connection order, so
		/// onBluetoothClientDisconnected can map a lost device back to a player slot.
		/// </summary>
		string Player2ID = string.Empty;
		string Player3ID = string.Empty;
		string Player4ID = string.Empty;
		/// <summary>
		/// Starts at 1 to count the host, so the first client to connect raises it to 2 and fills
		/// Player2ID. A fifth connection would reach 5 and fill no slot.
		/// </summary>
		int howmanyconnect = 1;
		/// <summary>
		/// Grows by 20 degrees per second of frame time, and both lobby buttons are rotated by this
		/// same angle.
		/// </summary>
		private float rotAngle;
		private Vector2 pivotPoint;
		private Vector2 pivotPoint2;
		public GUIStyle guistyle;
		public GUIStyle guistyleg;
		public GUIStyle guiLabel;
		/// <summary>
		/// True while the name and New/Join menu is shown. Pressing New or Join sets it false, and
		/// it also chooses the scene that Escape loads.
		/// </summary>
		bool guishow = true;

    void Start()
		{
			// GetString returns an empty string when the key was never saved, so a first run falls
			// back to "X".
			MyName = PlayerPrefs.GetString("My_Name");
			
			if (MyName == string.Empty) {

				MyName = "X";
			}
			
		}

    private void Awake()
    {
				// Keeps the screen awake while waiting for players, because the phone may sit idle
				// during that time.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // If init fails, OnGUI shows only the "Bluetooth not available" message and a Back button.
        _initResult = BluetoothMultiplayerAndroid.Init("8ce255c0-200a-11e0-ac64-0800200c9a00");
        BluetoothMultiplayerAndroid.SetVerboseLog(true);

        // The manager events are static, so each subscription here has a matching removal in
        // OnDestroy to stop callbacks from reaching a destroyed object.
        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent += onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent += onBluetoothListeningCanceled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent += onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent += onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent += onBluetoothAdapterDisabled;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent += onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent += onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent += onBluetoothDisconnectedFromServer;
        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent += onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent += onBluetoothClientDisconnected;
        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent += onBluetoothDevicePicked;
    }

    void OnDestroy()
    {
        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent -= onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent -= onBluetoothListeningCanceled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent -= onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent -= onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent -= onBluetoothAdapterDisabled;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent -= onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent -= onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent -= onBluetoothDisconnectedFromServer;
        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent -= onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent -= onBluetoothClientDisconnected;
        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent -= onBluetoothDevicePicked;
    }

    void Update()
		{
			
			// Escape works only while no Unity network session is active. It loads level 0 from
			// the menu, or level 3 after New or Join was pressed.
			if (Input.GetKeyDown("escape"))
			{
				
				if (Network.peerType != NetworkPeerType.Disconnected)
				{
				}else{
					
					if(guishow==false){
						Application.LoadLevel(3);
					}else{
						Application.LoadLevel(0);}
					
				}
				
			}
		}
    
		GUISkin HoldSkin;
		public GUISkin BarSkin;

    private void OnGUI()
    {
			// Draws four thin border bars with BarSkin (top and bottom strips 1% of the height,
			// left and right strips 0.6% of the width), then restores the previous skin so the
			// lobby controls keep their own look.
			HoldSkin = GUI.skin;
			
			GUI.skin = BarSkin;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height * 0.01f), string.Empty);
			GUI.Label(new Rect(0, Screen.height * 0.99f, Screen.width, Screen.height * 0.01f), string.Empty);
			GUI.Label(new Rect(0, 0, Screen.width * 0.006f, Screen.height), string.Empty);
			GUI.Label(new Rect(Screen.width * 0.994f, 0, Screen.width * 0.006f, Screen.height), string.Empty);
			
			GUI.skin = HoldSkin;
			
			
			if (_initResult)
			{
				
				
				// The lobby is drawn only while the plugin is idle. Once server or client mode
				// starts, only the border is drawn.
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerMode.None)
				{
					
					if(guishow){
						
						guiLabel.fontSize = (int)(Screen.height*0.05f);            
						GUI.Label(new Rect(Screen.width*0.29f,Screen.height*0.05f,Screen.width*0.2f,Screen.height*0.1f),"Your  Name:",guiLabel);
						GUI.skin.textField.fontSize =(int)(Screen.height*0.07f);
						MyName = GUI.TextField(new Rect(Screen.width*0.51f, Screen.height*0.05f, Screen.width*0.2f, Screen.height*0.1f),MyName,7);
						// Saves on every frame, so the name persists even if the player leaves
						// without pressing anything.
						PlayerPrefs.SetString("My_Name", MyName);
						
						
						guiLabel.fontSize = (int)(Screen.height*0.05f);            
						GUI.Label(new Rect(Screen.height*0.75f,Screen.height*0.25f,Screen.height*0.6f,Screen.height*0.2f),"Start  a  New Game  &\ntell  your  friend  to  join",guiLabel);            
						GUI.Label(new Rect(Screen.height*0.75f,Screen.height*0.5f,Screen.height*0.6f,Screen.height*0.2f),"Join  a  game  already\ncreated  by  your  friend",guiLabel);


						rotAngle += (Time.deltaTime*20);
						pivotPoint=new Vector2(Screen.height*0.5f,Screen.height*0.35f);
						GUIUtility.RotateAroundPivot(rotAngle,pivotPoint);
						guistyle.fontSize =(int)(Screen.height*0.08f);
						if(GUI.Button( new Rect(Screen.height*0.4f, Screen.height*0.25f, Screen.height*0.2f, Screen.height*0.2f), "New",guistyle))
						{
							// Network.Disconnect first drops any earlier Unity session. If
							// Bluetooth is off, the Server choice is kept and the work resumes in
							// onBluetoothAdapterEnabled.
							if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
							{
								guishow=false;
								Network.Disconnect();
								BluetoothMultiplayerAndroid.InitializeServer(Port);
								
							}else{
								
								guishow=false;
								_desiredMode = BluetoothMultiplayerMode.Server;
								BluetoothMultiplayerAndroid.RequestBluetoothEnable();}}
						// Resets the rotation after each spinning button. Without it, Join's
						// rotation would stack on New's and the Back button would be drawn
						// rotated.
						GUI.matrix = Matrix4x4.identity;

						pivotPoint2=new Vector2(Screen.height*0.5f,Screen.height*0.6f);
						GUIUtility.RotateAroundPivot(rotAngle,pivotPoint2);
						guistyleg.fontSize =(int)(Screen.height*0.08f);
						if(GUI.Button( new Rect(Screen.height*0.4f, Screen.height*0.5f, Screen.height*0.2f, Screen.height*0.2f), "Join",guistyleg))
						{
							if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
							{
								guishow=false;
								Network.Disconnect();
								
								// The player's choice arrives in onBluetoothDevicePicked.
								BluetoothMultiplayerAndroid.ShowDeviceList();
							} else{guishow=false;
								
								_desiredMode = BluetoothMultiplayerMode.Client;
								BluetoothMultiplayerAndroid.RequestBluetoothEnable();}
						}
                         GUI.matrix = Matrix4x4.identity;
                         
						guistyle.fontSize =(int)(Screen.height*0.07f);
						if(GUI.Button( new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.15f), "Back",guistyle))
						{
							// Errors from stopping discovery or disconnecting are swallowed, so
							// Back always reaches level 0.
							try
							{
								
								BluetoothMultiplayerAndroid.StopDiscovery();
								BluetoothMultiplayerAndroid.Disconnect();
							}
							catch
							{
								
							}
							
							
							Application.LoadLevel(0);}}
					
					// Set by a failed Bluetooth or Unity connect. guishow is already false at that
					// point, so only this panel shows, and OK brings the menu back.
					if(guierrorshow){
						
						guiLabel.fontSize = (int)(Screen.width*0.03f);
						GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.05f,Screen.width*0.8f,Screen.height*0.7f),"You  can  not  join  the  game  at  this  moment\nPossible  Reasons:\n1. Game  has  already  started.  If  you  want  to\njoin  please  tell  your  friend  to  start  again\n2. Your  friend  has  not  create  a  new  game\nyet  or  disconnected  from  the  game\n3. Your  friend's  bluetooth  visibility  is\nswitched  off. Tell  him  to  switch  on",guiLabel);
						
						guistyle.fontSize=(int)(Screen.height*0.07f);
						if(GUI.Button( new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.15f), "OK",guistyle))
						{
							guierrorshow = false;
							guishow = true;
						}
					}
				}
			}
			else
			{
				GUI.Label(new Rect(10, 10, Screen.height, 100), "Bluetooth not available. Are you running this on Bluetooth-capable Android device?");
				guistyle.fontSize =(int)(Screen.height*0.07f);
				if(GUI.Button( new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.15f), "Back",guistyle))
				{
					Application.LoadLevel(0);
				}
			}
			
		}

		/// <summary>
		/// Unity host callback: removes the buffered RPCs and networked objects of a player who
		/// left, so later joiners don't receive them.
		/// </summary>
		void OnPlayerDisconnected(NetworkPlayer player){
			
			Network.RemoveRPCs(player);
			Network.DestroyPlayerObjects(player);
		}

	bool guierrorshow = false;

    /// <summary>
    /// The Bluetooth link may be up while the Unity connection failed, so the link is dropped as
    /// well to return the plugin to idle and show the panel.
    /// </summary>
    private void OnFailedToConnect(NetworkConnectionError error)
    {
			guierrorshow = true;
        BluetoothMultiplayerAndroid.Disconnect();
    }

    void OnDisconnectedFromServer()
		{
        BluetoothMultiplayerAndroid.Disconnect();
        // Reloads this scene, which resets all lobby fields, including howmanyconnect and the
        // player IDs.
        Application.LoadLevel("BluetoothGame");
		}

		void OnConnectedToServer(){
			
			
			GameObject.Find("GameBoard").MakeVisible(true);
			Gui1 gu=(Gui1)GameObject.Find("GameBoard").GetComponent(typeof(Gui1));
			// NetworkPlayer.ToString gives the player index, with the host at 0, so the first
			// client's "1" becomes PSN 2.
			gu.PSN =1+int.Parse(Network.player.ToString());
			gu.GameStart = true;
			if(gu.PSN==2){
				gu.Player2Name = MyName;
				
			}else if(gu.PSN ==3){
				gu.Player3Name = MyName;
				
			}else if(gu.PSN ==4){
				gu.Player4Name = MyName;
				
			}
				
			gu.asbo =true;
			gu.ExitClick= false;
			GameControl gc=(GameControl)GameObject.Find("GameBoard").GetComponent(typeof(GameControl));
			gc.PSN =1+int.Parse(Network.player.ToString());
			
			
			// Sets Player2Off up to this client's own number. For example, PSN 3 sets Player2Off
			// and Player3Off.
			if(gc.PSN==2){
				
				gc.Player2Off = true;
				
				
			}else if(gc.PSN==3){
				
			
				gc.Player2Off = true;
				gc.Player3Off = true;
			
			}else if(gc.PSN==4){
				
				gc.Player2Off = true;
				gc.Player3Off = true;
				gc.Player4Off = true;
				
				
			}
			
			
			
			
			
			
			
		}
		
		void OnServerInitialized(){
			if(Network.isServer==true){
				
				GameObject.Find("GameBoard").MakeVisible(true);
				Gui1 gu=(Gui1)GameObject.Find("GameBoard").GetComponent(typeof(Gui1));
				gu.PSN =1;
				gu.Player1Name = MyName;
				gu.asbo =true;
				gu.ExitClick= false;
				GameControl gc=(GameControl)GameObject.Find("GameBoard").GetComponent(typeof(GameControl));
				// On the server Network.player is index 0, so this also gives 1, matching gu.PSN.
				gc.PSN =1+int.Parse(Network.player.ToString());
				
				
				
				
			}
			
		}
		

		
		private void onBluetoothListeningStarted()
        {
            // Unity networking starts only after Bluetooth listening has begun, and accepts 4
            // incoming connections without NAT.
            Network.InitializeServer(4, Port, false);
        }

        private void onBluetoothListeningCanceled()
        {
            
            BluetoothMultiplayerAndroid.Disconnect();
        }



		
		private void onBluetoothDevicePicked(BluetoothDevice device)
		{
			

			
			// Success continues in onBluetoothConnectedToServer, and failure in
			// onBluetoothConnectToServerFailed.
			BluetoothMultiplayerAndroid.Connect(device.address, Port);
		}

		private void onBluetoothClientDisconnected(BluetoothDevice device)
		{
			
			GameControl gc=(GameControl)GameObject.Find("GameBoard").GetComponent(typeof(GameControl));

			// Matching is by device name and checks slot 4 first, so if two clients share a name,
			// only the higher slot is marked.
			if(Player4ID.Equals(device.name)){
				gc.Player4Off = true;
			}else if(Player3ID.Equals(device.name)){
				gc.Player3Off = true;
			}else if(Player2ID.Equals(device.name)){
				gc.Player2Off = true;
			}
			// Keeps the current state in temps before switching GameControl to "OffMessage".
			if (!gc.gameState.Equals("OffMessage"))
				gc.temps = gc.gameState;
			gc.gameState = "OffMessage";
			
			Gui1 gu=(Gui1)GameObject.Find("GameBoard").GetComponent(typeof(Gui1));
			
			// Ends the host's Unity session only when slots 2, 3 and 4 are all flagged off,
			// GameStartClick is set and a session is still active.
			if(gc.Player2Off==true&&gc.Player3Off==true&&gc.Player4Off==true&&gu.GameStartClick==true&&Network.peerType != NetworkPeerType.Disconnected){
				Network.Disconnect();
			}
			
			
		}

	     private void onBluetoothClientConnected(BluetoothDevice device)
        {
			
			
			GameControl gc=(GameControl)GameObject.Find("GameBoard").GetComponent(typeof(GameControl));
			// Example: with the host counted as 1, the second client makes this 3, so its name
			// goes to Player3ID and Player3Off is cleared.
			howmanyconnect+=1;
			if(howmanyconnect==2){
				
				Player2ID = device.name;
				gc.Player2Off = false;
				
			}else if(howmanyconnect==3){
				
				Player3ID = device.name;
				gc.Player3Off = false;
				
				
			}else if(howmanyconnect==4){
				
				Player4ID = device.name;
				gc.Player4Off = false;
				
			}
			
		}

        private void onBluetoothDisconnectedFromServer(BluetoothDevice device)
        {
			
			
			// Dropping the Unity session leads Unity to call OnDisconnectedFromServer, which
			// reloads the lobby.
			Network.Disconnect();
        }

        private void onBluetoothConnectToServerFailed(BluetoothDevice device)
        {
			
			guierrorshow=true;
        }

        private void onBluetoothConnectedToServer(BluetoothDevice device)
        {
			
			
            // The Unity connection is made only after the Bluetooth link exists.
            Network.Connect(LocalIp, Port);
        }

        private void onBluetoothAdapterDisabled()
        {
            
            
        }

        private void onBluetoothAdapterEnableFailed()
        {
            // The New or Join press that waited for Bluetooth is dropped and the menu shows again.
            _desiredMode = BluetoothMultiplayerMode.None;
            guishow = true;
        }

        private void onBluetoothAdapterEnabled()
        {
            // Finishes the New or Join press that had to wait for Bluetooth. It then resets the
            // mode to None, so a later enable by other means starts nothing.
            switch (_desiredMode)
            {
            
						case BluetoothMultiplayerMode.Server:
                
                    Network.Disconnect();
                    BluetoothMultiplayerAndroid.InitializeServer(Port);
                    break;
            
						case BluetoothMultiplayerMode.Client:
                
                    Network.Disconnect();
                    BluetoothMultiplayerAndroid.ShowDeviceList();
                    break;
            }
            _desiredMode = BluetoothMultiplayerMode.None;
        }
        
		/// <summary>
		/// Set once in Awake and read on every OnGUI pass to choose between the lobby and the
		/// unavailable message.
		/// </summary>
		private bool _initResult;
		/// <summary>
		/// Set only when New or Join needs Bluetooth enabled first, and read by
		/// onBluetoothAdapterEnabled.
		/// </summary>
		private BluetoothMultiplayerMode _desiredMode;


    

}
