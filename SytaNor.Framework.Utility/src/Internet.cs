/*
 * Reports and manages the machine's internet connection through WinINet calls. GetConnectionType
 * maps the flags from InternetGetConnectedState to a single connection kind. Connected combines
 * reachability checks against two fixed web hosts with that state, and falls back to the .NET
 * network-availability check when the native library cannot be loaded. Connect and Disconnect work
 * per instance: Connect stores the dialled connection handle in mlConnection, and Disconnect later
 * reads it, so Connect must be called first on the same object.
 */
using System;
using System.Runtime.InteropServices;
using System.Web;
using SytaNor.Framework.EntitiesAndCollections;

namespace SytaNor.Framework.Utility
{
    public class Internet 
    {
        #region Enum

        // Flags for the Flags parameter of the InternetDial method, controls how connections are made.
        enum InternetDialUpOptions
        {
            INTERNET_DIAL_UNATTENDED = 0x8000,
            INTERNET_DIAL_SHOW_OFFLINE = 0x4000,
            INTERNET_DIAL_FORCE_PROMPT = 0x2000
        }

        enum InternetStateFlags
        {
            INTERNET_CONNECTION_LAN = 0x02,
            INTERNET_CONNECTION_MODEM = 0x01,
            INTERNET_CONNECTION_PROXY = 0x04,
            INTERNET_RAS_INSTALLED = 0x10
        }

        public enum InternetConnection
        { 
            None,
            Lan, 
            Modem,
            Proxy
        }

        #endregion

        #region Private Field

        // Hosts and flag used to check whether there is a connection
        private const string gstrWebTestHost = "http://www.google.com";
        private const string gstrWebTestHost1 = "http://www.microsoft.com";
        private const int FLAG_ICC_FORCE_CONNECTION = 0x1;
        private const int ERROR_SUCCESS = 0x0;
        private const int ERROR_INVALID_PARAMETER = 0x87;
        /// <summary>
        /// InternetDial fills in this handle during Connect. Zero means no dial has stored one, and
        /// Disconnect skips the hang-up in that case.
        /// </summary>
        private int mlConnection;


        #endregion

        #region DLL Import

        //InternetCheckConnection function
        [DllImport("wininet.dll")]
        private extern static bool InternetCheckConnection(string Description, int Flags, int ReservedValue);

        //Return True if connectes, False if not (the coonection can be Dial up, Lan and Parameter of default can be chago with Flags pa- If mistake return False
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);

        //Dial Up
        [DllImport("Wininet.dll", EntryPoint = "InternetDial", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int InternetDial(IntPtr hwndParent, string lpszConnectoid, int dwFlags, ref int lpdwConnection, int dwReserved);

        //HangUp
        [DllImport("Wininet.dll", EntryPoint = "InternetHangUp", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int InternetHangUp(int lpdwConnection, int dwReserved);


        #endregion 

        #region Public Method

        /// <summary>
        /// Return the Type of the connection
        /// </summary>
        /// <returns></returns>
        public static InternetConnection GetConnectionType()
        {
            int flags = 0;

            // A false return means no connection, regardless of what the flags hold.
            if (InternetGetConnectedState(ref flags, 0))
            {
                // The flags are tested in the order LAN, modem, proxy, and the first match wins.
                // For example, flags 0x05 (modem and proxy) give Modem, while 0x10 alone (RAS
                // installed only) gives None.
                if ((flags & (int)InternetStateFlags.INTERNET_CONNECTION_LAN) != 0)
                    return InternetConnection.Lan;
                else 
                    if ((flags & (int)InternetStateFlags.INTERNET_CONNECTION_MODEM) != 0)
                        return InternetConnection.Modem;
                    else 
                        if ((flags & (int)InternetStateFlags.INTERNET_CONNECTION_PROXY) != 0)
                            return InternetConnection.Proxy;
                        else
                            return InternetConnection.None;
            }
            else
                return InternetConnection.None;
        }


        /// <summary>
        /// Open Connection with Default Parameter
        /// </summary>
        public void Connect() //Open Connection
        {
            int success = 0;

            // 32768 unattended mode
            // 16384 show offline
            // 8192 force prompt
            success = InternetDial(IntPtr.Zero, "My Connection", (int)global::SytaNor.Framework.Utility.Internet.InternetDialUpOptions.INTERNET_DIAL_UNATTENDED, ref mlConnection, 0);

            if (success == ERROR_SUCCESS)
                Console.WriteLine("Dial Up Successful");
            else
                Console.WriteLine("UnSuccessFull Error Code");

        }

        /// <summary>
        /// Close the connection Hook Up
        /// </summary>
        public void Disconnect() //Close Connection 
        {
            int success = 0;

            if (mlConnection != 0)
            {
                // The outcome is only printed to the console, so callers get no status.
                success = InternetHangUp(mlConnection, 0);
                if (success == ERROR_SUCCESS)
                    Console.WriteLine("Hang up successful");
                else
                    Console.WriteLine("Hang up NOT successful");
            }
            else
                Console.WriteLine("You must dial a connection first!");
        }

        public static bool Connected()
        {
            try
            {
                // The P/Invoke calls raise DllNotFoundException when wininet.dll cannot be loaded,
                // and the catch below relies on that.
                return ConnectedWinInet();
            }
            catch (DllNotFoundException)
            {
                // Without wininet (Mono on Linux) any network interface that is up counts.
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
        }

        private static bool ConnectedWinInet()
        {

            // The || chain short-circuits, stopping at the first success: a check against the
            // first host, then the second, then the connection-state flags.
            // FLAG_ICC_FORCE_CONNECTION asks WinINet to attempt a connection to each host, so this
            // call can take time when a host is unreachable.
            if (InternetCheckConnection(gstrWebTestHost, FLAG_ICC_FORCE_CONNECTION, 0) || InternetCheckConnection(gstrWebTestHost1, FLAG_ICC_FORCE_CONNECTION, 0) || GetConnectionType() != InternetConnection.None)
            {
                return true;
            }
            else
            {
                return false;

            }

        }

        #endregion 

    }


}
