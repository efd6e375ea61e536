using System;
using AlviLin.Wifi;

namespace AlviLin.WifiSamurai.WifiTools
{
    /// <summary>
    /// One access point of the settings server's answer, parsed from the text SSID,AUTH,ENCR,KEY:
    /// AUTH and ENCR are names of WifiConnect.auth and WifiConnect.encr, and KEY, empty for an open
    /// network, is the rest of the text.
    /// </summary>
    public class AccessPoint
    {
        private string ssid;
        private WifiConnect.auth auth;
        private WifiConnect.encr encr;
        private string key;

        public AccessPoint(string accessPointInfo)
        {
            string[] fields = accessPointInfo.Split(new char[] { ',' }, 4);
            ssid = fields[0];
            auth = (WifiConnect.auth)Enum.Parse(typeof(WifiConnect.auth), fields[1]);
            encr = (WifiConnect.encr)Enum.Parse(typeof(WifiConnect.encr), fields[2]);
            key = fields[3];
        }

        public string GetSSID()
        {
            return ssid;
        }

        public WifiConnect.auth GetAUTH()
        {
            return auth;
        }

        public WifiConnect.encr GetENCR()
        {
            return encr;
        }

        public string GetKEY()
        {
            return key;
        }

        public string GetAUTHENCR()
        {
            return auth + "/" + encr;
        }
    }
}
