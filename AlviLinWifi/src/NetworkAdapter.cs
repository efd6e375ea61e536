using System.Management;

namespace AlviLin.Wifi
{
    /// <summary>
    /// Wraps one WMI Win32_NetworkAdapter instance and calls its Enable and Disable methods.
    /// </summary>
    class NetworkAdapter
    {
        private ManagementObject m_adapter;

        public NetworkAdapter(ManagementObject adapter)
        {
            m_adapter = adapter;
        }

        public void Enable()
        {
            m_adapter.InvokeMethod("Enable", null);
        }

        public void Disable()
        {
            m_adapter.InvokeMethod("Disable", null);
        }
    }
}
