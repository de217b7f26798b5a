using System;
using System.Runtime.InteropServices;

namespace TALRAREL.WhatsNew
{
    public interface IWhatsNewControl
    {
        void OnShow();
    }

    /// <summary>
    /// A COM interface for native callers; keep the Guid and member order unchanged.
    /// </summary>
    [Guid("6F9C98C5-B3BA-4435-9E7C-687B3213FE87")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWhatsNewUI
    {
        void ShowWhatsNew(IWhatsNewUICallback callback);
    }

    /// <summary>
    /// Implemented on the native side; receives each toggle of "Don't show this again" and the close.
    /// </summary>
    [Guid("5C0C99FB-E73F-4FD6-B30A-E5CCC64C0866")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWhatsNewUICallback
    {
        void OnDontShowWhatsNew(bool dontShow);
        void OnClose();
    }
}
