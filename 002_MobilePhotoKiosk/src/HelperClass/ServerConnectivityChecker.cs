/*
 * Pings the server about once a second on a background thread that the Current instance starts
 * when it is first read. Each ping is timed into LastPing, and OnConnectionStatusChange is raised
 * only when the connected state flips. Demo mode, Pause, a blank NetProtocol or a missing SSID
 * skip the ping. Unless Pause is set, these conditions also force the state to disconnected.
 */
using MobilePhotoKiosk.Models;
using Platform.Service;
using System;
using System.Threading;

namespace MobilePhotoKiosk.HelperClass
{
	public class ServerConnectivityChecker
    {
		public delegate void ConnectionStatusChanged(bool isConnected);
		public event ConnectionStatusChanged OnConnectionStatusChange;

		public bool? IsConnected { get; set; }
		public int LastPing { get; private set; }
		public bool Pause { get; set; }
		private Thread serverConnectionChecker;

		private static ServerConnectivityChecker instance;
		public static ServerConnectivityChecker Current
		{
			get
			{
				if (instance != null)
					return instance;
				instance = new ServerConnectivityChecker();
				instance.Initalize();
				return instance;
			}
		}

		public void Initalize()
		{
			if (serverConnectionChecker != null) return;
			LastPing = 0;
			serverConnectionChecker = new Thread(serverConnectionCheck);
			// When reached through Current, this runs before anyone can subscribe, so the first
			// false reaches no handler.
			OnConnectionStatusChange?.Invoke(false);
			serverConnectionChecker.Start();
		}

		private async void serverConnectionCheck()
		{
			bool isConnected;
			bool isConnectingFlag = false;
			long connectingTicks;
			while (true)
			{
				try
				{
               				if (!RunMode.RunInDemoMode && !Pause && !isConnectingFlag && !String.IsNullOrWhiteSpace(ServerManager.Instance.NetProtocol) &&  NetworkHelper.IsConnectedToNetwork())
					{
						connectingTicks = System.Environment.TickCount;
						isConnectingFlag = true;
						// The device id is sent along with its hash from Crypto.CalculateHash, and
						// any non-blank reply counts as connected.
						var result = await CommandServiceManager.Ping(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId()),Factory.DeviceInstance.DeviceId());
						isConnected = !string.IsNullOrWhiteSpace(result);
						// Elapsed milliseconds from Environment.TickCount; for example, ticks 5000
						// then 5120 give 120.
						LastPing = System.Environment.TickCount - (int)connectingTicks;

						if (!IsConnected.HasValue || IsConnected.Value != isConnected)
						{
							IsConnected = isConnected;
							OnConnectionStatusChange?.Invoke(isConnected);
						}
						isConnectingFlag = false;
					}
					else
					{
						if (IsConnected.HasValue && IsConnected.Value == true && !Pause)
						{
							IsConnected = false;
							OnConnectionStatusChange?.Invoke(false);
						}
					}
				}
				catch (Exception)
				{
					// A failed ping clears the in-progress flag so the next pass can try again. It
					// reports disconnection only if the state was connected before.
					isConnectingFlag = false;
					if (IsConnected.HasValue && IsConnected.Value == true)
					{
						IsConnected = false;
						OnConnectionStatusChange?.Invoke(false);
					}
				}
				Thread.Sleep(1000);
			}
		}
	}
}
