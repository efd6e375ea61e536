using System;
using System.Collections.Specialized;
using System.Configuration;

namespace AlviLin.WifiSamurai.Utilities
{
    /// <summary>
    /// The appSettings of the running program's own config file. The file is read anew each
    /// time, so a saved value is read back in the same run as at the next start.
    /// </summary>
    public class ConfigurationSettings
    {
        public static NameValueCollection AppSettings
        {
            get
            {
                NameValueCollection settings = new NameValueCollection();
                foreach (KeyValueConfigurationElement setting in OpenConfigFile().AppSettings.Settings)
                {
                    settings.Add(setting.Key, setting.Value);
                }
                return settings;
            }
        }

        public static void Save(string key, string value)
        {
            Configuration config = OpenConfigFile();
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
        }

        private static Configuration OpenConfigFile()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
