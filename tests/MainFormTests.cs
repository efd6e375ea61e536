using System.Linq;
using System.Windows.Forms;
using AlviLin.WifiSamurai;
using AlviLin.WifiSamurai.Utilities;
using Stubs;
using Xunit;

namespace AlviLin.Tests
{
    public class MainFormTests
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
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void StartShowsTheThreeTabsAndTheSavedAccount()
        {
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
                Find<TabControl>(form, "tabControl1").SelectedIndex = 1;

                Find<Button>(form, "btnWifiOff").PerformClick();
                Assert.False(NetworkConnections.IsEnabled("Wireless Network Connection"));
                Assert.True(NetworkConnections.IsEnabled("Local Area Connection"));

                Find<Button>(form, "btnWifiOn").PerformClick();
                Assert.True(NetworkConnections.IsEnabled("Wireless Network Connection"));
            }
        }
    }
}
