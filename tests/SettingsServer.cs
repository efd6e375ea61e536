using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace AlviLin.Tests
{
    /// <summary>
    /// Runs the settings server stand-in for a test class and makes it this process's HTTP proxy,
    /// as http_proxy does for the program.
    /// </summary>
    public sealed class SettingsServer : IDisposable
    {
        private readonly Process server;

        public SettingsServer()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings_server.py");
            server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }
}
