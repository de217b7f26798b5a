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
}
