/*
 * Exposes a COM-visible dialog for editing proxy settings. ShowProxySettings takes the caller's
 * current values, packs them into a ProxyData and opens a non-modal ProxySettingsForm. The form
 * later reports back through SaveProxySettings and OnClose, which forward to the callback stored
 * at show time. That callback and the form are set only by ShowProxySettings, so the other methods
 * must be called after it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TALRAREL.ProxySettings
{
    /// <summary>
    /// Carries one set of proxy values between the COM caller, the form and the WPF panel. The port
    /// stays a string and is range-checked by the panel only when the proxy is on.
    /// </summary>
    public class ProxyData
    {
        public string ProxyType { get; set; }
        public string Address { get; set; }
        public string Port { get; set; }
        public string AuthUsername { get; set; }
        public string AuthPassword { get; set; }
        public bool UseAuth { get; set; }
    }

    [Guid("FFD0BC0A-C649-4D64-B7C8-D809D1031CE1")]
    [ProgId("TALRAREL.ProxySettingsUI")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ProxySettingsUI : IProxySettingsUI 
    {
        private ProxySettingsForm m_proxySettingsForm;
        /// <summary>
        /// Receives the saved values and the close reason.
        /// </summary>
        private IProxySettingsUICallback m_callback;

        #region IProxySettingsUI
        /// <summary>
        /// Hands the session to Session before building the form, then replaces any callback and
        /// form kept from an earlier call.
        /// </summary>
        public void ShowProxySettings(ISession session, string proxyType, string address, string port, string authUsername, string authPassword, bool useAuth, IProxySettingsUICallback callback )
        {
            Session.SetSession(session);

            ProxyData currentData = new ProxyData();
            currentData.ProxyType = proxyType;
            currentData.Address = address;
            currentData.Port = port;
            currentData.AuthUsername = authUsername;
            currentData.AuthPassword = authPassword;
            currentData.UseAuth = useAuth;

            m_callback = callback;
            m_proxySettingsForm = new ProxySettingsForm(this, currentData);
            // Show is non-modal and returns at once, so results reach the caller only through the
            // callback.
            m_proxySettingsForm.Show();
        }
        #endregion

        public void SaveProxySettings(ProxyData data)
        {
            m_callback.SetProxySettings(data.ProxyType, data.Address, data.Port, data.AuthUsername, data.AuthPassword, data.UseAuth);
        }

        public void OnClose(string reason)
        {
            m_callback.OnClose(reason);
        }

        public void ForceClose()
        {
            // Closing the form runs its OnFormClosing, which reports the close to the callback
            // through OnClose.
            m_proxySettingsForm.Close();
        }

        // This interface is too generic to support this operation.
        public void Raise()
        {
            throw new System.NotSupportedException();
        }
    }
}
