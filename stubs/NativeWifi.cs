// Stand-in for the Native Wifi API wrapper (MetaGeek.Net.NativeWifi) over the Windows WLAN
// service: one interface whose profiles and connection last as long as the process, and whose
// visible networks are read from networks.txt beside this assembly.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace MetaGeek.Net.NativeWifi
{
    public static class Wlan
    {
        public enum WlanProfileFlags { AllUser }

        public enum WlanReasonCode { Success, InvalidProfileXml }

        public enum WlanConnectionMode { Profile }

        public enum Dot11BssType { Infrastructure }

        public enum WlanGetAvailableNetworkFlags { IncludeAllManualHiddenProfiles }

        public enum Dot11AuthAlgorithm { IEEE80211_Open, IEEE80211_SharedKey, WPA, WPA_PSK, RSNA, RSNA_PSK }

        public enum Dot11CipherAlgorithm { None, WEP40, TKIP, CCMP, WEP104, WEP }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanProfileInfo
        {
            public string profileName;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
            public uint wlanSignalQuality;
            public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
            public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
        }

        public struct WlanAssociationAttributes
        {
            public byte[] dot11Bssid;
        }

        public struct WlanConnectionAttributes
        {
            public string profileName;
            public WlanAssociationAttributes wlanAssociationAttributes;
        }
    }

    public class WlanClient
    {
        /// <summary>
        /// Every WlanClient here hands out this one static interface, so profiles and the
        /// connection outlive any client; the real client lists the machine's own WLAN interfaces,
        /// and none where it has no wireless adapter.
        /// </summary>
        private static readonly WlanInterface only = new WlanInterface();

        public WlanInterface[] Interfaces
        {
            get { return new WlanInterface[] { only }; }
        }

        public class WlanInterface
        {
            private const int ERROR_NOT_FOUND = 1168;
            private const int ERROR_INVALID_STATE = 5023;

            private readonly Dictionary<string, string> profiles = new Dictionary<string, string>();
            private string current;

            internal WlanInterface()
            {
            }

            /// <summary>Stores the XML under the profile's name, replacing one of that name.</summary>
            public Wlan.WlanReasonCode SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                string name;
                try
                {
                    name = Profile(profileXml)["name"].InnerText;
                }
                catch (Exception)
                {
                    return Wlan.WlanReasonCode.InvalidProfileXml;
                }
                if (name == "")
                {
                    return Wlan.WlanReasonCode.InvalidProfileXml;
                }
                // The flags and overwrite arguments are ignored here, so a profile of the same
                // name is always replaced; the WLAN service's WlanSetProfile returns an error
                // instead when overwrite is false and the profile exists.
                profiles[name] = profileXml;
                Console.WriteLine("WLAN: profile '{0}' stored", name);
                return Wlan.WlanReasonCode.Success;
            }

            public Wlan.WlanProfileInfo[] GetProfiles()
            {
                List<Wlan.WlanProfileInfo> infos = new List<Wlan.WlanProfileInfo>();
                foreach (string name in profiles.Keys)
                {
                    Wlan.WlanProfileInfo info;
                    info.profileName = name;
                    infos.Add(info);
                }
                return infos.ToArray();
            }

            public string GetProfileXml(string profileName)
            {
                string xml;
                if (!profiles.TryGetValue(profileName, out xml))
                {
                    throw new Win32Exception(ERROR_NOT_FOUND);
                }
                return xml;
            }

            public void DeleteProfile(string profileName)
            {
                GetProfileXml(profileName);
                profiles.Remove(profileName);
                if (current == profileName)
                {
                    current = null;
                }
                Console.WriteLine("WLAN: profile '{0}' deleted", profileName);
            }

            public void Connect(Wlan.WlanConnectionMode connectionMode, Wlan.Dot11BssType bssType, string profile)
            {
                GetProfileXml(profile);
                // Here the connection is made at once, whether or not the network is visible; the
                // WLAN service's WlanConnect only starts an attempt, which finishes
                // asynchronously.
                current = profile;
                Console.WriteLine("WLAN: connected with profile '{0}'", profile);
            }

            /// <summary>The current profile, and the BSSID of the visible network with its SSID bytes.</summary>
            public Wlan.WlanConnectionAttributes CurrentConnection
            {
                get
                {
                    if (current == null)
                    {
                        throw new Win32Exception(ERROR_INVALID_STATE);
                    }
                    string ssid = Profile(profiles[current])["SSIDConfig"]["SSID"]["hex"].InnerText.Trim().ToUpperInvariant();
                    Wlan.WlanConnectionAttributes attributes = new Wlan.WlanConnectionAttributes();
                    attributes.profileName = current;
                    attributes.wlanAssociationAttributes.dot11Bssid = new byte[0];
                    foreach (Wlan.WlanBssEntry entry in GetNetworkBssList())
                    {
                        if (BitConverter.ToString(entry.dot11Ssid.SSID).Replace("-", "") == ssid)
                        {
                            attributes.wlanAssociationAttributes.dot11Bssid = entry.dot11Bssid;
                        }
                    }
                    return attributes;
                }
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                // The flags argument is ignored here, so hidden networks of manual profiles are
                // not added, as the WLAN service adds them for IncludeAllManualHiddenProfiles.
                List<Wlan.WlanAvailableNetwork> networks = new List<Wlan.WlanAvailableNetwork>();
                foreach (string[] fields in VisibleNetworks())
                {
                    Wlan.WlanAvailableNetwork network = new Wlan.WlanAvailableNetwork();
                    network.dot11Ssid = Ssid(fields[0]);
                    network.dot11DefaultAuthAlgorithm = (Wlan.Dot11AuthAlgorithm)Enum.Parse(typeof(Wlan.Dot11AuthAlgorithm), fields[1]);
                    network.dot11DefaultCipherAlgorithm = (Wlan.Dot11CipherAlgorithm)Enum.Parse(typeof(Wlan.Dot11CipherAlgorithm), fields[2]);
                    network.wlanSignalQuality = uint.Parse(fields[3]);
                    networks.Add(network);
                }
                return networks.ToArray();
            }

            public Wlan.WlanBssEntry[] GetNetworkBssList()
            {
                List<Wlan.WlanBssEntry> entries = new List<Wlan.WlanBssEntry>();
                foreach (string[] fields in VisibleNetworks())
                {
                    Wlan.WlanBssEntry entry = new Wlan.WlanBssEntry();
                    entry.dot11Ssid = Ssid(fields[0]);
                    string[] octets = fields[4].Split(':');
                    entry.dot11Bssid = new byte[octets.Length];
                    for (int i = 0; i < octets.Length; i++)
                    {
                        entry.dot11Bssid[i] = byte.Parse(octets[i], NumberStyles.HexNumber);
                    }
                    entries.Add(entry);
                }
                return entries.ToArray();
            }

            private static XmlElement Profile(string profileXml)
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(profileXml);
                return document.DocumentElement;
            }

            private static Wlan.Dot11Ssid Ssid(string name)
            {
                Wlan.Dot11Ssid ssid;
                ssid.SSID = Encoding.UTF8.GetBytes(name);
                ssid.SSIDLength = (uint)ssid.SSID.Length;
                return ssid;
            }

            /// <summary>
            /// The fields of each line of networks.txt: SSID, auth, cipher, quality, BSSID. The file
            /// is looked for where the assembly was built to, not where a test runner copied it.
            /// </summary>
            private static List<string[]> VisibleNetworks()
            {
                string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(WlanClient).Assembly.CodeBase).LocalPath), "networks.txt");
                List<string[]> networks = new List<string[]>();
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim() != "" && !line.StartsWith("#"))
                    {
                        networks.Add(line.Split(','));
                    }
                }
                return networks;
            }
        }
    }
}
