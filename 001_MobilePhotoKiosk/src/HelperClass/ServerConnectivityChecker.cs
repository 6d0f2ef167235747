/*
 * Polls the server about once a second on a dedicated thread and reports connection changes
 * through OnConnectionStatusChange. Current creates the single instance and starts polling.
 * Deinitialize stops the running loop, and a later Initalize starts a fresh one. A pass pings only
 * when demo mode is off, Pause is false, no ping is pending, ServerManager has a protocol and the
 * network is up, and it stores the round trip in LastPing.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using MobilePhotoKiosk.Models;
using Xamarin.Forms;

namespace MobilePhotoKiosk.HelperClass
{
    public class ServerConnectivityChecker
    {
        public delegate void ConnectionStatusChanged(bool isConnected);

        private Thread serverConnectionChecker;
        private CancellationTokenSource checkerCancellation;

        private static ServerConnectivityChecker instance;
        /// <summary>
        /// Stays null until the first result, so the first ping result raises the event whether it
        /// is true or false.
        /// </summary>
        public bool? IsConnected { get; set; }
        public int LastPing { get; private set; }
        public bool Pause { get; set; }

        public event ConnectionStatusChanged OnConnectionStatusChange;

        public static ServerConnectivityChecker Current
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServerConnectivityChecker();
                    instance.Initalize();
                }

                return instance;
            }
        }

        public void Initalize()
        {
            // A non-null thread field means a loop is already running, so repeat calls do nothing
            // until Deinitialize clears it.
            if (serverConnectionChecker != null)
                return;

            LastPing = 0;
            checkerCancellation = new CancellationTokenSource();
            serverConnectionChecker = new Thread(serverConnectionCheck);

            // Runs on the caller's thread before polling starts. When reached through Current, no
            // handler can be attached yet.
            OnConnectionStatusChange?.Invoke(false);
            serverConnectionChecker.Start();
        }

        public void Deinitialize()
        {
            checkerCancellation?.Cancel();
            serverConnectionChecker = null;
        }

        private async void serverConnectionCheck()
        {
            bool cacheRequestInProgress = false;
            // Held in a local so that a later Initalize, which replaces checkerCancellation,
            // leaves this loop bound to its own cancelled token.
            var cancellation = checkerCancellation;

            while (!cancellation.IsCancellationRequested)
            {
                try
                {
                    if (!RunMode.RunInDemoMode &&
                        !Pause &&
                        !cacheRequestInProgress &&
                        !String.IsNullOrWhiteSpace(ServerManager.Instance.NetProtocol) &&
                        NetworkHelper.IsConnectedToNetwork())
                    {
                        long startTS = Environment.TickCount;
                        cacheRequestInProgress = true;
                        string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId());
                        string response = await Platform.Service.CommandServiceManager.Ping(hash, Factory.DeviceInstance.DeviceId());
                        // Any non-blank reply counts as connected, and an empty or blank reply
                        // counts as disconnected.
                        var connectionState = !String.IsNullOrWhiteSpace(response);

                        // Milliseconds taken from Environment.TickCount. For example, a start of
                        // 5000 and an end of 5120 give 120.
                        LastPing = (int)(Environment.TickCount - startTS);
                        if (!IsConnected.HasValue || IsConnected.Value != connectionState)
                        {
                            IsConnected = connectionState;
                            OnConnectionStatusChange?.Invoke(connectionState);
                        }
                        cacheRequestInProgress = false;
                    }
                    else
                    {
                        // When polling is skipped, a known connection is reported lost, except
                        // while Pause is set, which keeps the last state.
                        if ((IsConnected.HasValue && IsConnected.Value) && !Pause)
                        {
                            IsConnected = false;
                            OnConnectionStatusChange?.Invoke(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the pass counts as a lost connection, and Pause is not
                    // checked here.
                    cacheRequestInProgress = false;
                    if (IsConnected.HasValue && IsConnected.Value)
                    {
                        IsConnected = false;
                        OnConnectionStatusChange?.Invoke(false);
                    }
                }

                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
