/*
 * Turns the wireless adapter on or off by one of two routes chosen by OS major version. For
 * version 5 it finds the wireless connection in the shell's network connections folder and invokes
 * its Enable or Disable context verb. For version 6 it looks up each wireless connection in the
 * WMI Win32_NetworkAdapter class and calls Enable or Disable on a NetworkAdapter wrapper. Both
 * routes recognise wireless connections by names read from the registry where MediaSubType is 2,
 * and the shell route matches folders and verbs by English or Japanese display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;
using Microsoft.Win32;
using Shell32;

namespace AlviLin.Wifi
{
    class WifiPower
    {

        //Wi-fiアダプタの有効・無効を切り替えるメソッド
        public static void SetStatus(WifiConnect.PowerStatus mode)
        {
            //OSバージョン情報の取得
            OperatingSystem osInfo = Environment.OSVersion;

            //XP
            if (osInfo.Version.Major == 5)
            {
                SetStatusXP(mode);
                return;
            }
            else if (osInfo.Version.Major == 6)
            {
                // Any major version other than 5 or 6 falls through and changes nothing.
                SetStatusVista(mode);
            }

        }


        //Windows XPの場合
        private static void SetStatusXP(WifiConnect.PowerStatus mode)
        {
            //[ネットワーク接続]フォルダを取得する
            Folder networkConnectionsFolder = GetNetworkConnectionsFolder();
            // Each lookup failure throws its own exception before any verb is run.
            if (networkConnectionsFolder == null)
                throw new Exception("Network connections folder not found.");

            //Wi-Fiアダプタを取得する
            FolderItem2 networkConnection = GetNetworkConnection(networkConnectionsFolder);
            if (networkConnection == null)
                throw new Exception("Network connection not found.");


            //Wi-Fi接続の有効・無効を切り替える
            try
            {
                // The verb found shows the current state: an Enable verb means the connection is
                // disabled and a Disable verb means it is enabled, and that same verb is the one
                // invoked to switch it.
                FolderItemVerb enableDisableVerb;
                //有効か無効かを取得
                if (IsNetworkConnectionEnabled(networkConnection, out enableDisableVerb))
                {
                    //既に有効であり、（有効化の指示なので）何もしない
                    if (mode == WifiConnect.PowerStatus.Enable)
                    {
                        // The connection is already in the requested state, so nothing is invoked.
                        return;
                    }
                    //有効なものに対し無効化の指示なので、無効化する
                    enableDisableVerb.DoIt();
                    // DoIt returns nothing to wait on, so a fixed two-second pause gives the shell
                    // time to apply the change before returning.
                    Thread.Sleep(2000);
                }
                else
                {
                    //既に無効であり、無効化の指示なので何もしない
                    if (mode == WifiConnect.PowerStatus.Disable)
                    {
                        return;
                    }
                    //無効なものに対し有効化の指示なので、有効化する
                    enableDisableVerb.DoIt();
                    Thread.Sleep(2000);
                }
            }
            catch (Exception ex1)
            {
                throw new Exception(ex1.Message);
            }
        }

        //Windows Vistaの場合
        private static void SetStatusVista(WifiConnect.PowerStatus mode)
        {
            try
            {
                //無線LANの接続名を取得
                List<String> strList = WifiPower.GetWirelessConnectionStrings();
                foreach (string str in strList)
                {
                    //クエリ文字列を生成
                    string strQuery = "NetConnectionID ='" + str.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                    SelectQuery query = new SelectQuery("Win32_NetworkAdapter", strQuery);

                    //Queryを検索
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);


                    // Every adapter with this connection ID is switched; an empty result changes
                    // nothing and raises no error.
                    foreach (System.Management.ManagementObject adapter in searcher.Get())
                    {
                        //ネットワークアダプタを取得
                        NetworkAdapter netAdp = new NetworkAdapter(adapter);

                        //アダプタの有効化
                        if (mode == WifiConnect.PowerStatus.Enable)
                        {
                            netAdp.Enable();
                        }
                        else
                        {//アダプタの無効化
                            netAdp.Disable();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in this method, including one from Enable or Disable, is reported as
                // the adapter not being found.
                throw new Exception("Windows Vista Network Adapter not found.");
            }

        }


        //ネットネットワークフォルダを開く
        private static Shell32.Folder GetNetworkConnectionsFolder()
        {
            //Shellクラスのインスタンスを作成
            Shell32.Shell shell = new Shell32.Shell();

            //[ネットワーク接続]のシェル名前空間を取得する
            Shell32.Folder controlPanelFolder = shell.NameSpace(3);


            // Opens the first Control Panel item (shell namespace 3) whose name contains "network"
            // in any letter case or matches the Japanese name through CompareJapaneseStrings; if
            // no item matches, null is returned.
            Shell32.FolderItems folderItems = controlPanelFolder.Items();
            string japaneseName = "ネットワーク接続";
            foreach (Shell32.FolderItem fi in folderItems)
            {
                if (fi.Name.ToLower().Contains("network"))
                    return (Folder)fi.GetFolder;

                //ネットネットワークが英語名でInterfaceが日本語名の場合
                if (CompareJapaneseStrings(fi.Name, japaneseName))
                    return (Folder)fi.GetFolder;
            }
            return null;
        }

        //名前からWi-Fiアダプタを取得する
        private static FolderItem2 GetNetworkConnection(Shell32.Folder networkConnectionsFolder)
        {
            //Wi-Fi接続の可能性ある名前をリストに格納
            List<String> strList = WifiPower.GetWirelessConnectionStrings();

            //リストの各要素に合致するものをWi-Fi接続として返す
            Shell32.FolderItems folderItems = networkConnectionsFolder.Items();
            foreach (Shell32.FolderItem2 fi in folderItems)
            {
                foreach (String str in strList)
                {
                    // The comparison is exact and case-sensitive, and the first folder item that
                    // equals any registry name is returned.
                    if (fi.Name.Equals(str)) return fi;
                }
            }
            return null;
        }

        private static List<String> GetWirelessConnectionStrings()
        {
            List<string> strList = new List<string>();
            try
            {
                //レジストリの内容を取得する
                RegistryKey regKeyClass = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}");
                // A missing key yields an empty list.
                if (regKeyClass != null)
                {
                    foreach (string regSubKeyClass in regKeyClass.GetSubKeyNames())
                    {
                        RegistryKey regKeyClassSubKey = regKeyClass.OpenSubKey(regSubKeyClass);

                        foreach (string regSubKeyClassSubKey in regKeyClassSubKey.GetSubKeyNames())
                        {
                            RegistryKey regKeyClassSubKeySubKey = regKeyClassSubKey.OpenSubKey(regSubKeyClassSubKey);
                            foreach (string regValueClassSubKeySubKey in regKeyClassSubKeySubKey.GetValueNames())
                            {
                                if (regValueClassSubKeySubKey == "MediaSubType" &&
                                    regKeyClassSubKeySubKey.GetValue(regValueClassSubKeySubKey).ToString().Equals("2"))
                                {
                                    strList.Add(regKeyClassSubKeySubKey.GetValue("Name").ToString());
                                }
                            }
                        }
                    }
                }
                return strList;
            }
            catch (Exception)
            {
                // Any registry error yields null instead of a partial list.
                return null;
            }

        }

        //ネットワーク接続が有効か無効
        private static bool IsNetworkConnectionEnabled(FolderItem2 networkConnection, out FolderItemVerb enableDisableVerb)
        {
            //ネットワークの有効 or 無効を判別
            FolderItemVerbs verbs = networkConnection.Verbs();
            foreach (FolderItemVerb fid in verbs)
            {
                // Verbs are matched by their menu text including the access-key ampersand, exactly
                // in English or by prefix comparison in Japanese; the first verb that matches
                // either kind decides the state.
                if (fid.Name == "En&able" || CompareJapaneseStrings(fid.Name, "有効にする(&A)"))
                {
                    //ネットワークが無効
                    enableDisableVerb = fid;
                    return false;
                }
                else if (fid.Name == "Disa&ble" || CompareJapaneseStrings(fid.Name, "無効にする(&B)"))
                {
                    //ネットワークが有効 
                    enableDisableVerb = fid;
                    return true;
                }
            }
            // With neither verb present the state cannot be told; SetStatusXP turns this exception
            // into a plain Exception.
            throw new ArgumentException("No enable or disable verb found.");
        }

        /// <summary>
        /// Compares only up to the shorter length, so a prefix counts as equal: "ab" against "abc"
        /// gives true, and an empty string matches anything.
        /// </summary>
        private static bool CompareJapaneseStrings(string ja1, string ja2)
        {
            int iCount = 0;
            try
            {
                //短いほうの長さまで比較する
                if (ja1.Length >= ja2.Length)
                {
                    iCount = ja2.Length;
                }
                else
                {
                    iCount = ja1.Length;
                }


                for (int i = 0; i < iCount; i++)
                {

                    if (ja1[i] != ja2[i])
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
                // A null argument throws inside the try and comes back as false.
                return false;
            }
        }

    }
}
