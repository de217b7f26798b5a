/*
 * COM-visible, IUnknown-based interfaces: an indexed folder list for ShowNewFolderSelectionForm,
 * and the callback to which SelectiveSyncUI forwards the selection form's OK and Cancel.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRAREL
{
    [ComVisible(true),
    Guid("67E2953F-403F-4A64-A979-F391A1C0C4E9"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderSyncInfoList
    {
        int Count();
        IFolderSyncInfo At(int index);
    }

    [ComVisible(true),
    Guid("B403AAB4-565A-4D49-AE84-14F1FE7AC44E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectiveSyncCallback
    {
        void OnOK();
        /// <summary>
        /// Sent on every close of the selection form, including the one that follows OnOK.
        /// </summary>
        void OnCancel();
    }
}
