/*
 * Hosts a SyncFolderTreeViewList and acts as its callback. Hovering a tree shows that tree's root
 * path under the list, and Save only closes the form.
 */
using System.Windows.Forms;

namespace TALRAREL
{
    public partial class SyncNewFolderSelectionForm : Form, ISyncFolderTreeListCallback
    {
        public SyncNewFolderSelectionForm()
        {
            InitializeComponent();
            this.folderTreeViewList.Callback = this;
        }

        public void SetFolderHierarchyList(IFolderSyncInfoList infoList)
        {
            this.folderTreeViewList.SetFolderHierarchyList(infoList);
        }

        public void OnPathChanged(string newPath)
        {
            // An empty path from a mouse leave leaves just the prefix.
            this.pathLabel.Text = "Folder location: " + newPath;
        }

        private void saveButton_Click(object sender, System.EventArgs e)
        {
            // Each box click has already written its choice through SetIsSynced.
            Close();
        }
    }
}
