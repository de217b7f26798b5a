/*
 * COM-visible, IUnknown-based interface that native code passes to ShowSelectionForm. Session
 * stores it in a static field so that forms can reach it through Session.Instance. For example,
 * the forms use it to format the selected total size, and to check and resume paused sync.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Runtime.InteropServices;

namespace TALRAREL
{
    [ComVisible(true),
    Guid("503B4A02-30DF-42A7-8E5C-3C202FC32F24"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISession
    {
        string GetInstallPath();
        string HumanReadableFileSize(ulong size);
        string GetUrlLink(LinkType linkId);
        void OpenFileExplorerToPath(string path);
        void OpenFileExplorerToRootFolder();
        bool SyncIsPaused();
        void ResumeSync(bool userInitiated);
        string UrlEncodeParameter(string param);
        string UrlDecodeParameter(string param);
        string GetStringSetting(string name, string defaultValue);
        bool GetBooleanSetting(string name, bool defaultValue);
        /// <summary>
        /// Reached through Log.Write, which drops the message while no session has been set.
        /// </summary>
        void Log( string msg );
    }
}
