// Stand-in state shared by the Shell32 and System.Management stand-ins: the network connections
// named in the registry, each enabled until one of them switches it. It lasts as long as the process.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Stubs
{
    public static class NetworkConnections
    {
        private const string ClassKey = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}";
        private static readonly Dictionary<string, bool> enabled = new Dictionary<string, bool>();

        /// <summary>The Name under each {guid}\Connection key of the network class.</summary>
        public static List<string> Names()
        {
            List<string> names = new List<string>();
            RegistryKey classKey = Registry.LocalMachine.OpenSubKey(ClassKey);
            foreach (string guid in classKey == null ? new string[0] : classKey.GetSubKeyNames())
            {
                RegistryKey connection = classKey.OpenSubKey(guid + @"\Connection");
                if (connection != null && connection.GetValue("Name") != null)
                {
                    names.Add(connection.GetValue("Name").ToString());
                }
            }
            return names;
        }

        public static bool IsEnabled(string name)
        {
            bool on;
            return !enabled.TryGetValue(name, out on) || on;
        }

        public static void SetEnabled(string name, bool on)
        {
            enabled[name] = on;
            Console.WriteLine("network connection '{0}' {1}", name, on ? "enabled" : "disabled");
        }
    }
}
