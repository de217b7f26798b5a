/*
 * COM-visible, IUnknown-based interface through which native code describes one folder of a synced
 * hierarchy. ChildFolderCount and ChildFolder let a caller walk the tree from a single root, and
 * SetIsSynced is the only member that passes a value in.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRAREL
{
    [ComVisible(true),
    Guid("081F184B-1552-4C97-B8EE-FA911BF205D5"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderSyncInfo
    {
        int BytesThisFolder();
        int BytesThisAndChildFolders();
        bool IsSynced();
        bool SyncStatusChanged();
        void SetIsSynced(Boolean isSynced);
        string FolderName();
        string LocalPath();
        bool IsShared();
        bool IsReadOnly();
        bool IsLocal();
        bool HasLocalFileContent();
        bool HasLocalChildFolders();
        int ChildFolderCount();
        /// <summary>
        /// Returns the same interface, so every level of the hierarchy is reached by index starting
        /// from the root object.
        /// </summary>
        IFolderSyncInfo ChildFolder(int index);

    }
}
