/*
 * Finds a network interface whose description contains "Wireless" and turns its administrative
 * status on or off through the IP Helper functions GetIfEntry and SetIfEntry.
 * GetWirelessAdapterIndex probes interface indexes from zero upward, reading a MIB_IFROW for each
 * one and searching its description text. SetStatus takes the first matching index, picks the
 * admin status from the requested power state and passes a new row to SetIfEntry. An exception is
 * raised when no adapter matches or when SetIfEntry reports an error.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace AlviLin.Wifi
{
    class WifiAdminStatus
    {
        #region API

        #region reference the api <DLL-Import>
        const int MAX_INTERFACE_NAME_LEN = 256;
        const int MAXLEN_PHYSADDR = 8;
        const int MAXLEN_IFDESCR = 256;

        /// <summary>
        /// Sequential layout with fixed-size arrays lets the marshaller copy the row to and from
        /// native memory. Array lengths come from the constants above; for example, the name field
        /// is MAX_INTERFACE_NAME_LEN * 2 = 512 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_IFROW
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_INTERFACE_NAME_LEN * 2)]
            public byte[] wszName;
            public Int32 dwIndex;
            public Int32 dwType;
            public Int32 dwMtu;
            public Int32 dwSpeed;
            public Int32 dwPhysAddrLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLEN_PHYSADDR)]
            public byte[] bPhysAddr;
            /// <summary>
            /// Holds MIB_IF_ADMIN_STATUS_UP or MIB_IF_ADMIN_STATUS_DOWN, and is the only field
            /// besides dwIndex that SetStatus fills.
            /// </summary>
            public Int32 dwAdminStatus;
            public Int32 dwOperStatus;
            public Int32 dwLastChange;
            public Int32 dwInOctets;
            public Int32 dwInUcastPkts;
            public Int32 dwInNUcastPkts;
            public Int32 dwInDiscards;
            public Int32 dwInErrors;
            public Int32 dwInUnknownProtos;
            public Int32 dwOutOctets;
            public Int32 dwOutUcastPkts;
            public Int32 dwOutNUcastPkts;
            public Int32 dwOutDiscards;
            public Int32 dwOutErrors;
            public Int32 dwOutQLen;
            public Int32 dwDescrLen;
            /// <summary>
            /// GetWirelessAdapterIndex builds a string from this array and searches it for the
            /// adapter match.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLEN_IFDESCR)]
            public char[] bDescr;
        }

        
        public struct MIB_TABLE
        {
            public UInt32 dwNumEntries;
            [MarshalAs(UnmanagedType.ByValArray,
            SizeConst = 10, ArraySubType = UnmanagedType.LPStruct)]
            public MIB_IFROW[] table;
        }

        [DllImport("iphlpapi.dll")]
        static extern int GetIfEntry(ref MIB_IFROW mib_ifrow);

        [DllImport("iphlpapi.dll")]
        static extern Int32 SetIfEntry(ref MIB_IFROW mib_ifrow);
        #endregion

        #region declare constant variables for interface types

        //You can point to http://msdn.microsoft.com/en-us/library/aa921705.aspx for more interface types definitions.
        const int IF_TYPE_OTHER = 1;
        const int IF_TYPE_ETHERNET_CSMACD = 6;
        const int IF_TYPE_ISO88025_TOKENRING = 9;
        const int IF_TYPE_PPP = 23;
        const int IF_TYPE_SOFTWARE_LOOPBACK = 24;
        const int IF_TYPE_ATM = 37;
        const int IF_TYPE_IEEE80211 = 71;   /* Wireless LAN type */
        const int IF_TYPE_TUNNEL = 131;
        const int IF_TYPE_IEEE1394 = 144;

        #endregion

        #region declare adapter admin statuses
        const int MIB_IF_ADMIN_STATUS_DOWN = 2;
        const int MIB_IF_ADMIN_STATUS_UP = 1;
        #endregion

        #region declare wireless operating states
        const int MIB_IF_OPER_STATUS_NON_OPERATIONAL = 0;
        const int MIB_IF_OPER_STATUS_UNREACHABLE = 1;
        const int MIB_IF_OPER_STATUS_DISCONNECTED = 2;
        const int MIB_IF_OPER_STATUS_CONNECTING = 3;
        const int MIB_IF_OPER_STATUS_CONNECTED = 4;
        const int MIB_IF_OPER_STATUS_OPERATIONAL = 5;    
        #endregion

        #endregion

        #region Get the wireless network interface index
        /// <summary>
        /// Returns the first index in 0 to 99999 whose description contains "Wireless", compared
        /// case-sensitively, or -1 when no index matches. The same row is reused across iterations,
        /// and only dwIndex is reset before each GetIfEntry call.
        /// </summary>
        static int GetWirelessAdapterIndex()
        {
            int wirelessIndex = 0;
            bool found = false; 
            MIB_IFROW mib_ifrow = new MIB_IFROW();
            for (int i = 0; i < 100000; i++)
            {
                mib_ifrow.dwIndex = i;
                GetIfEntry(ref mib_ifrow);
                string descr  = new string(mib_ifrow.bDescr);
                // Strips the NUL padding left in the fixed-length array, along with spaces.
                string trimed = descr.Trim(new char[] {(char) 0, ' ' });
                if (trimed.Contains("Wireless"))
                {
                    wirelessIndex = i;
                    found = true;
                    break;
                }
            }

            // -1 is the sentinel that SetStatus checks for.
            if (!found) { return -1; };

            return wirelessIndex;
        }
        #endregion

        #region Set the wireless network adapter admin status
        /// <summary>
        /// Maps PowerStatus.Disable to admin status down and any other value to up, then applies
        /// the result to the adapter chosen by GetWirelessAdapterIndex.
        /// </summary>
        public static void SetStatus(WifiConnect.PowerStatus power)
        {
            MIB_IFROW mib_ifrow = new MIB_IFROW();

            mib_ifrow.dwIndex = GetWirelessAdapterIndex();
            if (mib_ifrow.dwIndex == -1) { throw new Exception("Wireless adapter not found"); }

            if (power == WifiConnect.PowerStatus.Disable)
            { mib_ifrow.dwAdminStatus = MIB_IF_ADMIN_STATUS_DOWN; }
            else
            { mib_ifrow.dwAdminStatus = MIB_IF_ADMIN_STATUS_UP; }

            // Only dwIndex and dwAdminStatus are set, so every other field keeps its default
            // value. A nonzero return is treated as failure, and its code is included in the
            // exception message.
            int error = SetIfEntry(ref mib_ifrow);
            if (error != 0) { throw new Exception("Wireless adapter status not set, error " + error); }
        } 
        #endregion
    
    //end wirelessadminstaus class
    }
}
