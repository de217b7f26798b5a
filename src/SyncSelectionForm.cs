/*
 * Window that shows the selectable folder tree and reports the user's choice back through
 * SelectiveSyncUI, which shows it before calling SetFolderHierarchy. That call makes this form the
 * tree's callback, builds the tree and expands the root, and a failed build closes the window. The
 * tree then calls OnTotalSizeChanged whenever the selected total changes. The sync button sends
 * OnOK and closes, and every close, that one included, sends OnCancel.
 */
using System;
using System.Windows.Forms;

namespace TALRAREL
{
    public partial class SyncSelectionForm : Form, ISyncFolderTreeCallback
    {
        public SyncSelectionForm(SelectiveSyncUI syncUI)
        {
            m_syncUI = syncUI;
            InitializeComponent();
            // The CheckBoxes setter also installs the tree's drawn checkbox images as its
            // StateImageList.
            folderTreeView.CheckBoxes = true;
            folderTreeView.CheckBoxesTriState = true;
            
        }

        /**
         * Build the form to display the folder hierarchy specified by the given IFolderSyncInfo.
         */ 
        public void SetFolderHierarchy(IFolderSyncInfo info)
        {
            // setup the tree view
            folderTreeView.Callback = this;

            try
            {
                // The callback is set first so the tree's initial size calculation, which compares
                // against zero, can report a nonzero total through OnTotalSizeChanged.
                folderTreeView.SetFolderHierarchy(info);

                folderTreeView.ExpandRoot();
            }
            catch
            {
                Log.Write("CATCH: SyncSelectionForm::SetFolderHierarchy: closing");
                // Closing runs OnFormClosing, so the native callback still receives OnCancel after
                // a failed build.
                Close();
            }
        }

        private void SyncSelectionForm_Load(object sender, EventArgs e)
        {
        }

        public void OnMouseEnterTreeView( SyncFolderTreeView treeview )
        {
        }
        public void OnMouseLeaveTreeView( SyncFolderTreeView treeview )
        {
        }

        public void OnTotalSizeChanged(int totalSize)
        {
            // Session.Instance is the session that ShowSelectionForm stored before creating this
            // form.
            string humanReadableSize = Session.Instance.HumanReadableFileSize((ulong)totalSize);
            sizeLabel.Text = string.Format("Total selected folder size: {0}", humanReadableSize);
        }
        
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Runs for every close, so a confirmed selection delivers OnOK followed by OnCancel.
            m_syncUI.OnCancel();
        }

        private void syncFolders_Click(object sender, EventArgs e)
        {
            // OnOK is sent before the pause prompt, whatever the user answers to it.
            m_syncUI.OnOK();

            if ( Session.Instance.SyncIsPaused() )
            {
                DialogResult result = MessageBox.Show(this, "You have made changes to sync selected folders and these changes won't take effect when syncing is paused. Do you want to resume the sync to make the changes take effect?", "Driftbox Desktop App", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // Passes true to mark the resume as user-initiated.
                    Session.Instance.ResumeSync(true);
                }
            }
            Close();
        }

        private SelectiveSyncUI m_syncUI;
    }
}
