using AlviLin.Wifi;

namespace AlviLin.WifiSamurai.WifiTools
{
    public class WLANAgent
    {
        // The adapter setters need no WLAN interface, so this one is made without it.
        private WifiConnect myAdapter = new WifiConnect();

        /// <summary>
        /// Installs each access point as a profile through a WLAN interface made here, when it is
        /// first needed, so that the agent can be created on a machine without WiFi.
        /// </summary>
        public void LoadWifiNetworks(AccessPoint[] accessPoints)
        {
            WifiConnect wifi = new WifiConnect(true);
            foreach (AccessPoint ap in accessPoints)
            {
                wifi.connect(ap.GetSSID(), ap.GetAUTH(), ap.GetENCR(), ap.GetKEY(), 0, false);
            }
        }

        public void TurnWifiOn()
        {
            myAdapter.setAdapterPower(WifiConnect.PowerStatus.Enable);
        }

        public void TurnWifiOff()
        {
            myAdapter.setAdapterPower(WifiConnect.PowerStatus.Disable);
        }
    }
}
