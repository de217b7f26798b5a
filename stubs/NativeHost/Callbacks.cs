// Stand-in for the native sync client: the callbacks it hands to each window. Each prints what it
// receives; a window's last call (OnCancel, OnClose) ends the message loop.
using System;
using System.IO;
using System.Windows.Forms;
using TALRAREL;
using TALRAREL.ProxySettings;
using TALRAREL.WhatsNew;

namespace NativeHost
{
    public class HostCallbacks : ISelectiveSyncCallback, IProxySettingsUICallback, IWhatsNewUICallback
    {
        readonly TextWriter m_output;

        public HostCallbacks(TextWriter output) { m_output = output; }

        public void OnOK() { m_output.WriteLine("OnOK()"); }

        public void OnCancel()
        {
            m_output.WriteLine("OnCancel()");
            Application.ExitThread();
        }

        public void SetProxySettings(string proxyType, string address, string port, string authUsername, string authPassword, bool useAuth)
        {
            m_output.WriteLine("SetProxySettings({0}, {1}, {2}, {3}, {4}, {5})", proxyType, address, port, authUsername, new string('*', authPassword.Length), useAuth);
        }

        public void OnClose(string reason)
        {
            m_output.WriteLine("OnClose({0})", reason);
            Application.ExitThread();
        }

        public void OnDontShowWhatsNew(bool dontShow) { m_output.WriteLine("OnDontShowWhatsNew({0})", dontShow); }

        public void OnClose()
        {
            OnClose("");
        }
    }
}
