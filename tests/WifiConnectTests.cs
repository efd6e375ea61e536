/*
 * Checks WifiConnect against the NativeWifi, Shell32 and System.Management classes: profiles it
 * writes are read back as XML from WlanClient's one shared interface, scans list the lines of
 * networks.txt, and power switches show up in NetworkConnections. Admin status is read back
 * through GetIfEntry. xUnit builds the class afresh for each test, but stored profiles stay from
 * test to test, so each test picks out its own profiles by name. OnOsMajor swaps the cached OS
 * version so that WifiConnect's branches for major versions 5 and 6 can both be reached.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AlviLin.Wifi;
using MetaGeek.Net.NativeWifi;
using Stubs;
using Xunit;

// The stand-ins keep their state for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlviLin.Tests
{
    public class WifiConnectTests
    {
        private readonly WifiConnect wifi = new WifiConnect(true);

        [Fact]
        public void ConnectStoresTheProfileAndConnectsToIt()
        {
            wifi.connect("HomeNet", WifiConnect.auth.WPA2PSK, WifiConnect.encr.AES, "secret123", 0, false);

            // A fresh WlanClient sees the connection because every client shares one interface.
            Assert.Equal("HomeNet", new WlanClient().Interfaces[0].CurrentConnection.profileName);
            string xml = wifi.getProfiles().Single(p => p.Contains("<name>HomeNet</name>"));
            Assert.Contains("<authentication>WPA2PSK</authentication><encryption>AES</encryption>", xml);
            // A WPA2PSK key is expected as an unprotected passPhrase in clear text.
            Assert.Contains("<keyType>passPhrase</keyType><protected>false</protected><keyMaterial>secret123</keyMaterial>", xml);
        }

        [Fact]
        public void ConnectWritesWepKeysAsHexLeavesOpenNetworksWithoutKeyAndMarksHiddenOnes()
        {
            // Key index 1 is expected as keyIndex 0, and the five-character key abcde as the ten
            // hex digits 6162636465 of a networkKey.
            wifi.connect("OldRouter", WifiConnect.auth.shared, WifiConnect.encr.WEP, "abcde", 1, false);
            wifi.connect("Hidden Cafe", WifiConnect.auth.open, WifiConnect.encr.none, "", 0, true);

            string wep = wifi.getProfiles().Single(p => p.Contains("<name>OldRouter</name>"));
            Assert.Contains("<keyType>networkKey</keyType><protected>false</protected><keyMaterial>6162636465</keyMaterial></sharedKey><keyIndex>0</keyIndex>", wep);
            string open = wifi.getProfiles().Single(p => p.Contains("<name>Hidden Cafe</name>"));
            Assert.DoesNotContain("sharedKey", open);
            Assert.Contains("</SSID><nonBroadcast>true</nonBroadcast></SSIDConfig>", open);
        }

        [Fact]
        public void ConnectRefusesAWepKeyOfAnotherLength()
        {
            // Assert.Throws needs the exact type, so WifiConnect must throw a plain Exception; six
            // characters is not an allowed length, and no profile may be stored.
            Exception e = Assert.Throws<Exception>(() => wifi.connect("BadWep", WifiConnect.auth.open, WifiConnect.encr.WEP, "abcdef", 1, false));

            Assert.Equal("WEP Key length should be 5, 10, 13 or 26 characters", e.Message);
            Assert.DoesNotContain(wifi.getProfiles(), p => p.Contains("<name>BadWep</name>"));
        }

        [Fact]
        public void GetProfilesGivesTheXmlOfEachStoredProfile()
        {
            // A null key is accepted for an open network.
            wifi.connect("ProfileOne", WifiConnect.auth.open, WifiConnect.encr.none, null, 0, false);
            wifi.connect("ProfileTwo", WifiConnect.auth.WPAPSK, WifiConnect.encr.TKIP, "passphrase", 0, false);

            string[] profiles = wifi.getProfiles();

            Assert.Contains(profiles, p => p.StartsWith("<?xml") && p.Contains("<name>ProfileOne</name>"));
            Assert.Contains(profiles, p => p.StartsWith("<?xml") && p.Contains("<name>ProfileTwo</name>"));
        }

        [Fact]
        public void ScanGivesEachVisibleNetworkWithItsSecurityAndAccessPoint()
        {
            // Outside major version 6 only the connected network gets its BSSID, so connect first.
            wifi.connect("OfficeNet", WifiConnect.auth.WPAPSK, WifiConnect.encr.TKIP, "passphrase", 0, false);

            WifiConnect.WifiInfo[] networks = wifi.scanAvailableNetworks();

            // An SSID's bytes are read a character each, so the UTF-8 name Café reads as CafÃ©.
            Assert.Equal(new[] { "HomeNet", "OfficeNet", "OldRouter", "CafeFree", "Caf\u00c3\u00a9" }, networks.Select(n => n.ssid).ToArray());
            WifiConnect.WifiInfo office = networks[1];
            // OfficeNet comes second, in the order of the lines of networks.txt; its quality and
            // BSSID are expected to be the fourth field and the colon-separated hex fifth field of
            // its line.
            Assert.Equal(70u, office.sigStrength);
            Assert.Equal(new byte[] { 0x00, 0x1a, 0x2b, 0x3c, 0x4d, 0x02 }, office.bssid);
            // Security is reported in WifiConnect's own auth and encr names, not in the WLAN
            // algorithm names.
            Assert.Equal(new[] { WifiConnect.auth.WPA2PSK, WifiConnect.auth.WPAPSK, WifiConnect.auth.shared, WifiConnect.auth.open, WifiConnect.auth.open }, networks.Select(n => n.auth).ToArray());
            Assert.Equal(new[] { WifiConnect.encr.AES, WifiConnect.encr.TKIP, WifiConnect.encr.WEP, WifiConnect.encr.none, WifiConnect.encr.none }, networks.Select(n => n.encr).ToArray());

            // Connecting with a scanned name stores a profile for that network's SSID bytes.
            wifi.connect(networks[4].ssid, networks[4].auth, networks[4].encr, "", 0, false);
            // Each character of CafÃ© stands for one byte, so the SSID bytes are 43 61 66 c3 a9,
            // the UTF-8 of Café.
            Assert.Contains(wifi.getProfiles(), p => p.Contains("<hex> 436166c3a9</hex>"));

            // With no connection, a scan outside major version 6 gives the networks with no BSSID.
            wifi.deletePrefNetwork(networks[4].ssid);
            // Deleting the connected profile leaves no current connection, which WlanInterface
            // reports by throwing; the scan must still list all five networks, each without a
            // BSSID.
            OnOsMajor(5, () => networks = wifi.scanAvailableNetworks());
            Assert.Equal(5, networks.Length);
            Assert.All(networks, n => Assert.Null(n.bssid));
        }

        [Fact]
        public void DeletePrefNetworkRemovesTheProfile()
        {
            wifi.connect("Temporary", WifiConnect.auth.open, WifiConnect.encr.none, "", 0, false);

            wifi.deletePrefNetwork("Temporary");

            Assert.DoesNotContain(wifi.getProfiles(), p => p.Contains("<name>Temporary</name>"));
        }

        [Theory]
        [InlineData(5)]
        [InlineData(6)]
        public void SetAdapterPowerSwitchesTheWirelessConnectionOnlyOnXpAndVista(int osMajor)
        {
            // WifiPower goes through the shell on major version 5 and through WMI on 6.
            OnOsMajor(osMajor, () =>
            {
                wifi.setAdapterPower(WifiConnect.PowerStatus.Disable);
                // On either major version only the wireless connection may be switched; the wired
                // one stays enabled.
                Assert.False(NetworkConnections.IsEnabled("Wireless Network Connection"));
                Assert.True(NetworkConnections.IsEnabled("Local Area Connection"));

                wifi.setAdapterPower(WifiConnect.PowerStatus.Enable);
                Assert.True(NetworkConnections.IsEnabled("Wireless Network Connection"));
            });
        }

        /// <summary>Runs the action while Mono's cached Environment.OSVersion has this major version.</summary>
        private static void OnOsMajor(int osMajor, Action action)
        {
            // Mono caches the version in the private static field os; it is restored in finally so
            // that later tests see the machine's own version again.
            FieldInfo os = typeof(Environment).GetField("os", BindingFlags.NonPublic | BindingFlags.Static);
            object machineOs = os.GetValue(null);
            os.SetValue(null, new OperatingSystem(PlatformID.Win32NT, new Version(osMajor, 1)));
            try
            {
                action();
            }
            finally
            {
                os.SetValue(null, machineOs);
            }
        }

        [DllImport("iphlpapi.dll")]
        private static extern int GetIfEntry(byte[] mibIfRow);

        /// <summary>dwAdminStatus of the stand-in's interface with this index, read off a raw MIB_IFROW.</summary>
        private static int AdminStatus(int index)
        {
            // MIB_IFROW starts with 256 wide characters of name, 512 bytes, so dwIndex goes at
            // 512; dwType, dwMtu, dwSpeed, dwPhysAddrLen and the 8-byte bPhysAddr bring
            // dwAdminStatus to 540, and the buffer covers the whole 860-byte row.
            byte[] row = new byte[864];
            BitConverter.GetBytes(index).CopyTo(row, 512);
            // GetIfEntry returns 0 on success.
            Assert.Equal(0, GetIfEntry(row));
            return BitConverter.ToInt32(row, 540);
        }

        [Fact]
        public void SetAdapterAdminStatusSetsTheWirelessInterfaceDownThenUp()
        {
            // The iphlpapi stand-in's interfaces: 2 is the wired one, 3 the wireless one.
            wifi.setAdapterAdminStatus(WifiConnect.PowerStatus.Disable);
            // Admin status 2 is down and 1 is up, so only interface 3 goes down.
            Assert.Equal(2, AdminStatus(3));
            Assert.Equal(1, AdminStatus(2));

            wifi.setAdapterAdminStatus(WifiConnect.PowerStatus.Enable);
            Assert.Equal(1, AdminStatus(3));
        }
    }
}
