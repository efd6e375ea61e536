/*
 * Drives the program's main window as a user would: each test opens a MainForm, types into its
 * text boxes, clicks its buttons and reads the lines of its access point list. The SettingsServer
 * fixture is made once for the class and routes web requests to the settings server script, so a
 * Sync gets its answers from there. Adapter switches land in NetworkConnections, and installed
 * profiles land in WlanClient's one shared interface, where a fresh WifiConnect reads them back.
 * Saved account settings go to the program's config file, where the next window finds them.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AlviLin.Wifi;
using AlviLin.WifiSamurai;
using AlviLin.WifiSamurai.Utilities;
using Stubs;
using Xunit;

namespace AlviLin.Tests
{
    public class MainFormTests : IClassFixture<SettingsServer>
    {
        /// <summary>The window as Program.Main makes it, shown so that its Load handler runs.</summary>
        private static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, such as those on tab pages; Single fails the test if
            // the name matches no control or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Types the account and syncpin on the Sync Settings tab and presses Sync.</summary>
        private static string[] Sync(MainForm form, string account, string syncpin)
        {
            Find<TextBox>(form, "tbUsername").Text = account;
            Find<TextBox>(form, "tbSyncpin").Text = syncpin;
            Find<Button>(form, "btnSync").PerformClick();
            return Find<ListBox>(form, "lbxAccessPointList").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void StartShowsTheThreeTabsAndTheSavedAccount()
        {
            // Saved through the config file so that the window's Load finds them and fills the
            // boxes.
            ConfigurationSettings.Save("AcctName", "samurai");
            ConfigurationSettings.Save("Syncpin", "4321");

            using (MainForm form = Open())
            {
                TabControl tabs = Find<TabControl>(form, "tabControl1");
                Assert.Equal(new[] { "Sync Settings", "WiFi", "Info" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.Equal("samurai", Find<TextBox>(form, "tbUsername").Text);
                Assert.Equal("4321", Find<TextBox>(form, "tbSyncpin").Text);
            }
        }

        [Fact]
        public void WifiOffAndWifiOnSwitchTheWirelessConnection()
        {
            using (MainForm form = Open())
            {
                // The WiFi tab must be shown first: PerformClick raises Click only on a button
                // that can be selected, and a button on a hidden tab page cannot be.
                Find<TabControl>(form, "tabControl1").SelectedIndex = 1;

                Find<Button>(form, "btnWifiOff").PerformClick();
                Assert.False(NetworkConnections.IsEnabled("Wireless Network Connection"));
                Assert.True(NetworkConnections.IsEnabled("Local Area Connection"));

                Find<Button>(form, "btnWifiOn").PerformClick();
                Assert.True(NetworkConnections.IsEnabled("Wireless Network Connection"));
            }
        }
    
        [Fact]
        public void SyncShowsInstallsAndSavesTheAccountsAccessPoints()
        {
            using (MainForm form = Open())
            {
                string[] lines = Sync(form, "Samurai@gmail.com", "1234");

                // A successful sync leaves the WiFi tab selected, and each access point is listed
                // as its SSID, two colons and its GetAUTHENCR text, as in HomeNet::WPA2PSK/AES.
                Assert.Equal(1, Find<TabControl>(form, "tabControl1").SelectedIndex);
                Assert.Equal(new[] { "Sync Successful.", "Access Point count = 4", "HomeNet::WPA2PSK/AES",
                    "OfficeNet::WPAPSK/TKIP", "OldRouter::shared/WEP", "CafeFree::open/none" }, lines);
            }

            string[] profiles = new WifiConnect(true).getProfiles();
            Assert.Contains(profiles, p => p.Contains("<name>HomeNet</name>") && p.Contains("<keyMaterial>secret123</keyMaterial>"));
            // The key office,pass keeps its comma because AccessPoint splits its text into at most
            // four fields.
            Assert.Contains(profiles, p => p.Contains("<name>OfficeNet</name>") && p.Contains("<keyMaterial>office,pass</keyMaterial>"));
            Assert.Contains(profiles, p => p.Contains("<name>OldRouter</name>") && p.Contains("<keyMaterial>6162636465</keyMaterial>"));
            Assert.Contains(profiles, p => p.Contains("<name>CafeFree</name>") && !p.Contains("sharedKey"));
            using (MainForm next = Open())
            {
                Assert.Equal("samurai", Find<TextBox>(next, "tbUsername").Text);
                Assert.Equal("1234", Find<TextBox>(next, "tbSyncpin").Text);
            }
        }

        [Theory]
        [InlineData("samurai", "9999", new[] { "Sync Failed.", "Please check your settings.", "Could not load WiFi Settings" })]
        [InlineData("malformed", "0000", new[] { "XML Error.", "Could not load WiFi Settings" })]
        public void SyncReportsAWrongSyncpinAndAnAnswerItCannotRead(string account, string syncpin, string[] expected)
        {
            using (MainForm form = Open())
            {
                Assert.Equal(expected, Sync(form, account, syncpin));
            }
        }

        [Fact]
        public void PostAfterAFetchSendsARequestOfItsOwn()
        {
            NetworkManager manager = new NetworkManager("nobody");
            string fetched = manager.getServerResponse();

            Assert.Equal(fetched, manager.Post("validate=nobody"));
        }

        [Fact]
        public void SyncWithoutTheServerCannotConnect()
        {
            // Binding port 0 gets a free port from the system; once the listener is stopped
            // nothing listens there, so a proxy on that port refuses every connection.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            IWebProxy server = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                using (MainForm form = Open())
                {
                    Assert.Equal(new[] { "Syncing with Google Cloud...", "Could not establish network connection.",
                        "Could not load WiFi Settings" }, Sync(form, "samurai", "1234"));
                }
            }
            finally
            {
                // Puts back the fixture's proxy so the class's other tests reach the settings
                // server again.
                WebRequest.DefaultWebProxy = server;
            }
        }
    }
}
