/*
 * Wraps one wireless interface, which wlanInit picks as the first one the client reports. connect
 * builds profile XML from the SSID, authentication, cipher and key, stores it for all users and
 * then connects using the SSID as the profile name. scanAvailableNetworks reads the visible
 * networks into WifiInfo entries, mapping the native algorithm values to the local auth and encr
 * enums, then fills in BSSIDs by one of two paths chosen by OS major version. Every member that
 * uses m_wint needs it set first, and only the WifiConnect(true) constructor does that; the
 * parameterless constructor leaves it null. Power and admin-state changes are passed on to static
 * helpers.
 */
using System;
using System.Text;
using MetaGeek.Net.NativeWifi;
using System.ComponentModel;

namespace AlviLin.Wifi
{
    public class WifiConnect
    {
        public enum PowerStatus
        {
            Enable,
            Disable
        }

        /// <summary>
        /// One scanned network: its name decoded from the SSID bytes, its BSSID bytes filled in by
        /// a second pass or left null, its signal quality as the interface reports it, and its
        /// default auth and cipher mapped to the local enums.
        /// </summary>
        public struct WifiInfo
        {
            public string ssid;
            public byte[] bssid;
            public uint sigStrength;
            public auth auth;
            public encr encr;
        }

        /// <summary>
        /// createXML writes the member names as they stand into the &lt;encryption&gt; element, so
        /// renaming a member changes the profile XML that is produced.
        /// </summary>
        public enum encr
        {
            none,
            WEP,
            TKIP,
            AES
        };

        /// <summary>
        /// createXML writes these member names as they stand into the &lt;authentication&gt;
        /// element, so renaming a member changes the profile XML.
        /// </summary>
        public enum auth
        {
            open,
            shared,
            WPA,
            WPAPSK,
            WPA2,
            WPA2PSK
        };

        /// <summary>
        /// Compared with the major number of Environment.OSVersion to decide how
        /// scanAvailableNetworks gathers BSSIDs.
        /// </summary>
        private const int WIN_VISTA = 6;

        /// <summary>
        /// The interface used by every network operation; it is assigned only by wlanInit.
        /// </summary>
        private WlanClient.WlanInterface m_wint;

        /// <summary>
        /// Passing true binds to the first interface at once and throws if there is none; passing
        /// false leaves m_wint unset, as the default constructor does.
        /// </summary>
        public WifiConnect(bool init)
        {
            if (init)
            {
                wlanInit();
            }
        }

        //デフォルトコンストラクタ
        public WifiConnect()
        {

        }

        /// <summary>
        /// Writes each char's numeric code as two lowercase hex digits with no separator, so "AB"
        /// gives "4142" and an empty string gives an empty result.
        /// </summary>
        private string ConvertToHex(string asciiString)
        {
            string hex = "";
            foreach (char c in asciiString)
            {
                hex += String.Format("{0:x2}", (uint)c);
            }
            return hex;
        }

        //接続先情報にEncryptionを入力するため、Macより取得したEncryptionの判別処理
        private encr getEncr(Wlan.Dot11CipherAlgorithm dot11CipherAlgorithm)
        {
            // Starts at none, so any cipher other than None, the three WEP variants, TKIP and CCMP
            // maps to none.
            encr retEncr = encr.none;
            //Encryptionタグ
            if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.None ) {
                retEncr = encr.none;
            } else if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.WEP) {
                retEncr = encr.WEP;
            } else if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.WEP104) {
                retEncr = encr.WEP;
            } else if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.WEP40) {
                retEncr = encr.WEP;
            } else if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.TKIP) {
                retEncr = encr.TKIP;
            } else if (dot11CipherAlgorithm == Wlan.Dot11CipherAlgorithm.CCMP) {
                retEncr = encr.AES;
            }
            return retEncr;
        }

        //接続先情報にAuthenticationを入力するため、Macより取得したAuthenticationの判別処理
        private auth getAuth(Wlan.Dot11AuthAlgorithm dot11AuthAlgorithm)
        {
            // Starts at open, so any algorithm not matched below maps to open.
            auth retAuth = auth.open;
            //Authenticationタグ
            if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.IEEE80211_Open) {
                retAuth = auth.open;
            } else if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.IEEE80211_SharedKey) {
                retAuth = auth.shared;
            } else if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.WPA) {
                retAuth = auth.WPA;
            } else if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.WPA_PSK) {
                retAuth = auth.WPAPSK;
            } else if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.RSNA) {
                retAuth = auth.WPA2;
            } else if (dot11AuthAlgorithm == Wlan.Dot11AuthAlgorithm.RSNA_PSK) {
                retAuth = auth.WPA2PSK;
            }

            return retAuth;
        }

        //SetProfileに使うXMLを作成する。
        private string createXML(string ssid, auth a, encr e, string key, int keyIndex, bool hidden)
        {
            // The following are the key differences in autheticating to the difference networks.
            // WEP:
            //  <keyType>networkKey</keyType> : Hex key.
            // WPA2PSK, WPAPSK:
            //  <keyType>passPhrase</keyType>
            string tKeyType = string.Empty;

            // WEP keys are written as networkKey material in hex; every other cipher, including
            // none, is marked passPhrase.
            if (e == encr.WEP)
            {
                tKeyType = "networkKey";
            }
            else
            {
                tKeyType = "passPhrase";
            }

            string keyIndexStr = string.Empty;

            if (e == encr.WEP)
            {
                if ((keyIndex < 1) || (keyIndex > 4))
                {
                    keyIndex = 0;
                }
                // WEP profiles get an index element with 0 in it; non-WEP profiles get no index
                // element.
                keyIndexStr = "<keyIndex>" + "0" + "</keyIndex>";
            }

            if (e == encr.WEP)
            {
                // Lengths 10 and 26 are taken as hex (40- and 104-bit keys) and lengths 5 and 13
                // as characters that are converted below; any other length throws before any XML
                // is built.
                if ((key.Length != 10) && (key.Length != 26) && (key.Length != 5) && (key.Length != 13))
                {
                    throw new Exception("WEP Key length should be 5, 10, 13 or 26 characters");
                }

                // For example, the 5-character key "abcde" becomes the 10-digit hex "6162636465".
                if (key.Length == 5 || key.Length == 13)
                {
                    key = ConvertToHex(key);
                }
            }

            string mbHiddenSsid = string.Empty;

            // nonBroadcast goes inside SSIDConfig so that the profile can also reach networks that
            // do not broadcast their SSID.
            if (hidden == true)
            {
                mbHiddenSsid = "<nonBroadcast>true</nonBroadcast>";
            }

            string netXOne = string.Empty;


            // useOneX false is written for every non-WEP cipher, including none; WEP profiles
            // leave it out.
            if (e != encr.WEP)
            {
                netXOne = "<useOneX>false</useOneX>";
            }

            // Escaping is applied to the name elements only; the hex element is built from the
            // unescaped SSID, so it carries the raw character codes.
            string escapedSsid = System.Security.SecurityElement.Escape(ssid);

            // The profile name and the SSID name are the same string, which is what lets connect
            // pass ssid as the profile name.
            string xml =
            "<?xml version=\"1.0\"?>" +
            "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">" +
                    "<name>" + escapedSsid + "</name>" +
                    "<SSIDConfig>" +
                        "<SSID>" +
                            "<hex> " + ConvertToHex(ssid) + "</hex>" +
                            "<name>" + escapedSsid + "</name>" +
                        "</SSID>" + mbHiddenSsid + "</SSIDConfig>" +
                    "<connectionType>ESS</connectionType>" +
                    "<MSM>" +
                        "<security>" +
                            "<authEncryption>" +
                                "<authentication>" + a + "</authentication>" +
                                "<encryption>" + e + "</encryption>" +
                                 netXOne +
                            "</authEncryption>";

            // With a null or empty key the whole sharedKey block and the key index are left out,
            // giving a keyless profile; when a key is present, protected false stores it in plain
            // form.
            if (String.IsNullOrEmpty(key) == false)
            {

                xml +=
                                "<sharedKey>" +
                                    "<keyType>" + tKeyType + "</keyType>" +
                                    "<protected>false</protected>" +
                                    "<keyMaterial>" + System.Security.SecurityElement.Escape(key) + "</keyMaterial>"
                                    + "</sharedKey>" + keyIndexStr;
            }

            xml +=
                        "</security>" +
                   "</MSM>" +
               "</WLANProfile>";

            return xml;
        }

        //WlanClient.WlanInterfaceのインスタンスを取得。
        private void wlanInit()
        {
            WlanClient wc = new WlanClient();

            WlanClient.WlanInterface[] wis = wc.Interfaces;
            if (wis.Length == 0)
            {
                throw new Exception("Please turn on the WiFi interface and make sure that WZC is enabled.");
            }

            // Keeps the first element and stops, so when there are several adapters only the first
            // is used.
            foreach (WlanClient.WlanInterface wif in wis)
            {
                m_wint = wif;
                break;
            }
        }

        private string getStringForSSID(Wlan.Dot11Ssid ssid)
        {
            // Only SSIDLength bytes are decoded, one character a byte (Latin-1), so that
            // ConvertToHex gives the same bytes back when the name is connected to.
            return Encoding.GetEncoding(28591).GetString(ssid.SSID,0,(int)ssid.SSIDLength);
        }

        //ネットワーク関係の処理。
        public void connect(string ssid, auth a, encr e, string key, int keyIndex, bool hidden)
        {
            //接続先情報にSecurity情報を入力。
            string sProfileXml = createXML(ssid, a, e, key, keyIndex, hidden);
            try
            {
                // AllUser stores the profile for every user, and true overwrites any existing
                // profile with the same name; a reason code other than Success becomes an
                // exception carrying its name.
                Wlan.WlanReasonCode wlret = m_wint.SetProfile(Wlan.WlanProfileFlags.AllUser, sProfileXml, true);
                if (wlret != Wlan.WlanReasonCode.Success)
                {
                    throw new Exception(wlret.ToString());
                }

                // The SSID also serves as the profile name here because createXML wrote it into
                // the profile's <name>.
                m_wint.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Infrastructure, ssid);

            }
            catch (Win32Exception ex)
            {
                // Both handlers rethrow a plain Exception with only the message, so callers see a
                // single exception type.
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns each stored profile's full XML rather than its name, in the order the interface
        /// lists the profiles.
        /// </summary>
        public string[] getProfiles()
        {
            Wlan.WlanProfileInfo[] profiles = m_wint.GetProfiles();

            string[] strs = new string[profiles.Length];

            int k = 0;
            foreach (Wlan.WlanProfileInfo p in profiles)
            {
                strs[k++] = m_wint.GetProfileXml(p.profileName);
            }

            return strs;
        }

        //Availableなネットワークの検出
        public WifiInfo[] scanAvailableNetworks()
        {
            // This flag also lists hidden networks that have a manually saved profile.
            Wlan.WlanAvailableNetwork[] anets = m_wint.GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags.IncludeAllManualHiddenProfiles);

            // winfos is filled in step with anets, and the BSSID pass below depends on that shared
            // indexing.
            WifiInfo[] winfos = new WifiInfo[anets.Length];
            int i = 0;
            foreach (Wlan.WlanAvailableNetwork an in anets)
            {
                winfos[i].ssid = getStringForSSID(an.dot11Ssid);
                winfos[i].sigStrength = an.wlanSignalQuality;
                winfos[i].auth = getAuth(an.dot11DefaultAuthAlgorithm);
                winfos[i].encr = getEncr(an.dot11DefaultCipherAlgorithm);
                ++i;
            }

            //以下、BSSIDを取得する処理
            if (System.Environment.OSVersion.Version.Major == WIN_VISTA)
            {
                // Each BSS entry is matched to the first WifiInfo with an equal SSID; when several
                // access points share a name, later entries overwrite that match, so it ends up
                // with the last one's address, while entries that are never matched keep bssid
                // null.
                Wlan.WlanBssEntry[] bentries = m_wint.GetNetworkBssList();

                foreach (Wlan.WlanBssEntry bEntry in bentries)
                {
                    for (i = 0; i < anets.Length; ++i)
                    {
                        if (getStringForSSID(bEntry.dot11Ssid) == winfos[i].ssid)
                        {
                            // Copies into a new array so that the result does not share the
                            // entry's array.
                            winfos[i].bssid = new byte[bEntry.dot11Bssid.Length];
                            for (int j = 0; j < bEntry.dot11Bssid.Length; ++j)
                            {
                                winfos[i].bssid[j] = bEntry.dot11Bssid[j];
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                // Outside major version 6, every entry gets an array sized to the current
                // connection's BSSID. Only the entry whose SSID equals the current profile name
                // receives the bytes; the rest stay zero-filled. With no current connection,
                // reading it throws, and every entry keeps bssid null.
                try
                {
                    for (int l = 0; l < winfos.Length; ++l)
                    {
                        winfos[l].bssid = new byte[m_wint.CurrentConnection.wlanAssociationAttributes.dot11Bssid.Length];
                        if (winfos[l].ssid == m_wint.CurrentConnection.profileName)
                        {
                            for (int j = 0; j < m_wint.CurrentConnection.wlanAssociationAttributes.dot11Bssid.Length; ++j)
                            {
                                winfos[l].bssid[j] = m_wint.CurrentConnection.wlanAssociationAttributes.dot11Bssid[j];
                            }
                        }
                    }
                }
                catch (Win32Exception)
                {
                }

            }

            // Entries keep the order of the available-network list.
            return winfos;
        }


        //プロファイルの削除
        public void deletePrefNetwork( string ssid)
        {
            // The argument is used as a profile name, which matches the SSID-named profiles that
            // connect creates.
            m_wint.DeleteProfile(ssid);
        }

        public void setAdapterPower(PowerStatus power)
        {
            // Switches the adapter by one of the OS-version routes in WifiPower.
            WifiPower.SetStatus(power);
        }

        public void setAdapterAdminStatus(PowerStatus power)
        {
            WifiAdminStatus.SetStatus(power);
        }

    }
}
