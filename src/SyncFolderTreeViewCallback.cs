/*
 * Declares callbacks for a sync folder tree's mouse enter and leave, total size changes, and path
 * changes.
 */
using System;

namespace TALRAREL
{
    public interface ISyncFolderTreeCallback
    {
        void OnMouseEnterTreeView(SyncFolderTreeView treeview);

        void OnMouseLeaveTreeView(SyncFolderTreeView treeview);

        void OnTotalSizeChanged(Int32 totalSize);
    }

    public interface ISyncFolderTreeListCallback
    {
        void OnPathChanged(String path);
    }
}
