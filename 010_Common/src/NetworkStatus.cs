/*
 * Tracks whether the machine has a usable network connection and raises AvailabilityChanged only
 * when that state flips. The static constructor computes the first value. The first subscriber
 * hooks the framework's NetworkChange availability and address events, and removing the last
 * subscriber unhooks them. Each framework event re-runs the interface check and notifies
 * subscribers only when the result differs from the cached value.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace Common
{
    public static class NetworkStatus
    {
        /// <summary>
        /// Cached result of the last check, written only by the static constructor and
        /// UpdateStatus. While nobody is subscribed the NetworkChange events are unhooked, so
        /// IsAvailable can lag behind the real state.
        /// </summary>
        private static bool isAvailable;
        private static NetworkStatusChangedHandler availabilityChanged;

        public static bool IsAvailable {get {return NetworkStatus.isAvailable;}}

        public static event NetworkStatusChangedHandler AvailabilityChanged 
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add 
            {
                // The system events are hooked only when the first handler arrives. The
                // Synchronized attribute locks the type, so this check-then-subscribe cannot
                // interleave with a concurrent add or remove.
                if (NetworkStatus.availabilityChanged == null)
                {
                    NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkStatus.OnNetworkAvailabilityChanged);
                    NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkStatus.OnNetworkAddressChanged);
                }
                
                NetworkStatus.availabilityChanged += value;
            } 
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            {
                NetworkStatus.availabilityChanged -= value;
                
                // Once the last handler is gone, the system events are unhooked; the new delegate
                // instances compare equal to the ones added because they wrap the same static
                // methods.
                if (NetworkStatus.availabilityChanged == null)
                {
                    NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkStatus.OnNetworkAvailabilityChanged);
                    NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(NetworkStatus.OnNetworkAddressChanged);
                }
            }
        }

        static NetworkStatus() 
        {
            NetworkStatus.isAvailable = NetworkStatus.CheckIsAvailable();
        }

        private static bool CheckIsAvailable() 
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        NetworkInterfaceType networkInterfaceType = networkInterface.NetworkInterfaceType;
                        // Tunnel and loopback adapters are skipped. An interface counts only if it
                        // has both received and sent at least one IPv4 byte, so an adapter that is
                        // up but shows 0 bytes received still leaves the result false.
                        if ((networkInterfaceType != NetworkInterfaceType.Tunnel) && (networkInterfaceType != NetworkInterfaceType.Loopback))
                        {
                            IPv4InterfaceStatistics statistics = networkInterface.GetIPv4Statistics();
                            if (statistics.BytesReceived > 0 && statistics.BytesSent > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private static void OnNetworkAddressChanged(object sender, EventArgs e) 
        {
            NetworkStatus.UpdateStatus(sender);
        }

        private static void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e) 
        {
            NetworkStatus.UpdateStatus(sender);
        }

        private static void UpdateStatus(object sender) 
        {
            bool available = NetworkStatus.CheckIsAvailable();
            // Both system events funnel here, so an address change that leaves availability
            // unchanged raises nothing.
            if (available != NetworkStatus.isAvailable)
            {
                NetworkStatus.isAvailable = available;
                
                // Copying to a local keeps a concurrent remove between the null check and the call
                // from nulling the delegate being invoked.
                var handler = NetworkStatus.availabilityChanged;
                if (handler != null)
                {
                    handler(sender, new NetworkStatusChangedArgs(NetworkStatus.isAvailable));
                }
            }
        }
    }
}
