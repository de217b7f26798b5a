using System;
using System.Runtime.InteropServices;

namespace TALRAREL.ProxySettings
{
    // here since the native code wants to be able to call it.
    [Guid("5E152DE5-FC2D-4B20-ACE1-DC7924250A70")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IProxySettingsUI
    {
        /// <summary>
        /// The port is passed as a string, not a number.
        /// </summary>
        void ShowProxySettings(ISession session, String proxyType, String address, String port, String authUsername, String authPassword, bool useAuth, IProxySettingsUICallback callback);
        void ForceClose();
        void Raise();
    }

    /// <summary>
    /// Implemented on the native side; the proxy dialog reports the saved settings and its close.
    /// </summary>
    [Guid("285C5531-C3EC-42AA-8F3F-73A827126073")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IProxySettingsUICallback
    {
        void SetProxySettings(String proxyType, String address, String port, String authUsername, String authPassword, bool useAuth);
        void OnClose(String reason);
    }
}
