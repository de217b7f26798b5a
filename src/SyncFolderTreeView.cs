using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.IO;


namespace TALRAREL
{
	/// <summary>
	/// Tree view with tri-state checkboxes showing the sync folder hierarchy.
	/// </summary>
	public class SyncFolderTreeView : System.Windows.Forms.TreeView
	{
		#region Fields

        /// <summary>
        /// When true, the control's height follows the visible rows. The designer sets it to false
        /// for the selection form.
        /// </summary>
        bool m_resizeToFitTree;
        /// <summary>
        /// Makes the fit-to-tree resize in Refresh happen once.
        /// </summary>
        bool m_sized;
		string m_rootPath;
		private ImageList m_stateImages;
        private bool m_useTriState;
        private bool m_checkBoxesVisible;
		
        // total size of all selected folders
        int m_totalSize;

        // root folder info
        IFolderSyncInfo m_rootFolderSyncInfo;

        // root tree folder
        SyncSelectionFolder m_rootTreeFolder;


        ISyncFolderTreeCallback m_treeCallback;

        #endregion Fields
        
        #region Constructor
		
		/// <summary>
		/// Creates a new TreeView based control with the ability to tri-state and the new explorer layout.
		/// </summary>
		public SyncFolderTreeView() : base()
		{
            m_resizeToFitTree = false;
            m_sized = false;

            // create the image list to hold our new check boxes and setup the images
            m_stateImages = new ImageList();

            // The loop order fixes the state-image indices: 0 unchecked, 1 checked, 2 mixed. Node
            // state indices must follow this order.
            CheckBoxState state = CheckBoxState.UncheckedNormal;
            
            // create the three images we need (unchecked, checked, tri-state)
            for (int i = 0; i <= 2; ++ i) 
            {
                // create the image
                Bitmap chkImage = new Bitmap(16,16);
                Graphics g = Graphics.FromImage(chkImage);

                // get the vs state
                switch (i)
                {
                    case 0:
                        state = CheckBoxState.UncheckedNormal;
                        break;
                    case 1:
                        state = CheckBoxState.CheckedNormal;
                        break;
                    case 2:
                        state = CheckBoxState.MixedNormal;
                        break;
                }

                // draw the check box
                CheckBoxRenderer.DrawCheckBox(g, new Point(2, 2), state);

                // release and save the check box
                g.Save();
                g.Dispose();

                // add the image to the image list
                m_stateImages.Images.Add(chkImage);

                // set tri-state to true by default
                m_useTriState = true;
            }

            // These keys are the ImageKey values nodes can use. "localcontent" reuses the
            // read-only error icon.
            ImageList folderImages = new ImageList();
            AddImage( folderImages, "private", "TALRAREL.Resources.i_windows_slctvsync_private.png" );
            AddImage( folderImages, "readonly", "TALRAREL.Resources.i_windows_slctvsync_readonly.png" );
            AddImage( folderImages, "shared", "TALRAREL.Resources.i_windows_slctvsync_shared.png" );
            AddImage( folderImages, "localcontent", "TALRAREL.Resources.i_windows_ss_readonly_error.png" );
            // With an ImageList assigned, OnNodeMouseClick reserves 18 pixels for the folder icon
            // when hit-testing the checkbox.
            ImageList = folderImages;

            // enable check boxes by default
            CheckBoxes = true;

            // enable tri state by default
            CheckBoxesTriState = true;

            // Enables treeview to sort nodes alphabetically
            TreeViewNodeSorter = new AlphabeticNodeSorter();
        }



        private void AddImage( ImageList folderImages, string key, string resourceName )
        {
            // GetManifestResourceStream returns null for an unknown name, and the Bitmap
            // constructor then throws, failing the whole control.
            Stream s = this.GetType().Assembly.GetManifestResourceStream( resourceName );
            Bitmap b = new Bitmap( s );
            s.Close();
            folderImages.Images.Add( key, b );
        }

        /// <summary>
        /// Get/Set the view interface
        /// </summary>
        public ISyncFolderTreeCallback Callback
        {
            get
            {
                return m_treeCallback;
            }
            set
            {
                m_treeCallback = value;
            }
        }

        public bool ResizeToFitTree
        {
            get
            {
                return m_resizeToFitTree;
            }
            set
            {
                m_resizeToFitTree = value;
            }
        }

        /// <summary>
        /// Get total size of all selected folders.
        /// </summary>
        public int TotalSize
        {
            get
            {
                return m_totalSize;
            }
        }

        
        #endregion Constructor
        #region Methods

        public void ExpandRoot()
        {
            // Precondition: SetFolderHierarchy has added the root node. On an empty tree, Nodes[0]
            // throws.
            Nodes[0].Expand();
        }

        /**
         * Adds a set of TreeNodes representing the folder hierarchy specified by the given IFolderSyncInfo to the current tree.
         */
        public void SetFolderHierarchy(IFolderSyncInfo info)
        {
            m_rootFolderSyncInfo = info;

            // build the TreeNode hierarchy

            try
            {
                // The exception is logged and rethrown so SyncSelectionForm.SetFolderHierarchy can
                // close the form.
                m_rootTreeFolder = new SyncSelectionFolder(m_rootFolderSyncInfo);
            }
            catch
            {
                Log.Write("CATCH: SyncFolderTreeView::SetFolderHierarchy: exception");
                throw;
            }

            // The root must be added before Refresh and CalculateTotalSize, which both read
            // Nodes[0].
            Nodes.Add(m_rootTreeFolder.Node);

            // save path to root folder
            m_rootPath = info.LocalPath();

            Refresh();

            // The callback hears the first total only if it differs from the starting value of 0,
            // so an empty selection raises no event.
            CalculateTotalSize();
        }

        public string RootPath
        {
            get
            {
                return m_rootPath;
            }
        }
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);

            AdjustHeight();
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);

            AdjustHeight();
        }


        /// <summary>
        /// Returns the lowest pixel bottom among displayed nodes. The root is scrolled into view
        /// first so the Bounds are taken with it showing.
        /// </summary>
        public int GetRealPreferredHeight()
        {
            int bottom = 0;

            // tree should have only one root node
            Nodes[0].EnsureVisible();
            foreach (TreeNode root in this.Nodes)
            {
                bottom = Math.Max(bottom, GetBottom(root));
            }
            return bottom;
        }

        private int GetBottom(TreeNode n)
        {
            // A node under a collapsed parent returns -1 and its subtree is skipped, so only rows
            // on screen count.
            if (n.Parent == null || n.Parent.IsExpanded)
            {
                int maxBottom = n.Bounds.Bottom;
                foreach (TreeNode child in n.Nodes)
                {
                    maxBottom = Math.Max(maxBottom, GetBottom(child));
                }
                return maxBottom;
            }
            else
            {
                return -1;
            }
        }

        #region Settings

        #region CheckBox Options
        /// <summary>
        /// Hides or shows checkboxes on the treeview.
        /// </summary>
        [Category("Appearance")]
        [Description("Sets tree view to display checkboxes or not.")]
        [DefaultValue(true)]
        public bool CheckBoxes
        {
            get
            {
                return m_checkBoxesVisible;
            }
            set
            {
                m_checkBoxesVisible = value;

                // need to set to false for the additonal state images to work
                base.CheckBoxes = m_checkBoxesVisible;

                // When checkboxes are hidden, the state images are detached, so no checkbox is
                // drawn.
                StateImageList = (m_checkBoxesVisible ? m_stateImages : null);
            }
        }

        /// <summary>
        /// Hidden from the designer because the CheckBoxes setter manages this list.
        /// </summary>
        [Browsable(false)]
        public new ImageList StateImageList
        {
            get { return base.StateImageList; }
            set { base.StateImageList = value; }
        }

        /// <summary>
        /// Changes the checkbox behavior to tri-state when CheckBoxes is set to true.
        /// </summary>
        [DefaultValue(true)]
        [Description("Sets tree view to use tri-state checkboxes or not.")]
        [Category("Appearance")]
        public bool CheckBoxesTriState
        {
            get
            {
                return m_useTriState;
            }
            set
            {
                m_useTriState = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Override the base methodto ensure our CheckBox trick does not get refreshed.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            // need to set to false for the additonal state images to work
            base.CheckBoxes = false;

            // m_sized is set before the nested Refresh so that call does not resize again. An
            // empty tree waits for SetFolderHierarchy to add the root.
            if (!m_sized && m_resizeToFitTree && Nodes.Count > 0)
            {
                m_sized = true;
                this.AdjustHeight();
                this.Refresh();
            }


        }

        private void AdjustHeight()
        {
            if (m_resizeToFitTree)
            {
                // Two pixels are added below the last displayed row: a bottom of 180 gives Height
                // 182.
                this.Height = GetRealPreferredHeight() + 2;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Each layout pass re-runs Refresh, which switches the native checkboxes off again.
            this.Refresh();
        }
        

        /// <summary>
        /// Intercept the on node check event.
        /// </summary>
        /// <param name="eventArgs"></param>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs eventArgs)
        {
            base.OnNodeMouseClick(eventArgs);


            // Get the image indent
            int imgIndent = ((ImageList == null) ? 0 : 18);

            // If the x coordinate is less than the first node icon...
            if (eventArgs.X <= eventArgs.Node.Bounds.Left - imgIndent
                && eventArgs.X >= eventArgs.Node.Bounds.Left - (imgIndent + 16) //within state image
                || eventArgs.Button == MouseButtons.None) //or if no mouse button is reported
            {
                // Every node's Tag must hold its SyncSelectionFolder, or this cast throws.
                SyncSelectionFolder folder = (SyncSelectionFolder) eventArgs.Node.Tag;

                // Folders holding local, unsynced content cannot be toggled. The user is told why,
                // and nothing changes.
                if (folder.IsLocal
                    || folder.HasLocalFiles
                    || folder.ChildPathsThatAreLocal.Count > 0)
                {
                    string message = String.Format(
                        "You cannot unselect {0} folder because it contains files or folders you created which are not synced to Driftbox.",
                        folder.Name);
                    MessageBox.Show(this, message, "Driftbox", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    folder.OnCheckboxClicked();
                    // AfterCheck is raised by hand because the native checkboxes are off and the
                    // base control never raises it.
                    OnAfterCheck(new TreeViewEventArgs(eventArgs.Node, TreeViewAction.ByMouse));

                    Refresh();

                    // The total is recomputed after each toggle, but the callback fires only when
                    // the number changes.
                    CalculateTotalSize();
                }
            }
        }

        private void CalculateTotalSize()
        {
            int previousSize = m_totalSize;

            // The total always comes from the root folder, so it covers the whole tree.
            SyncSelectionFolder rootFolder = (SyncSelectionFolder)this.Nodes[0].Tag;
            m_totalSize = rootFolder.GetTotalSize();

            if ((m_totalSize != previousSize) && (m_treeCallback != null))
            {
                m_treeCallback.OnTotalSizeChanged(m_totalSize);
            }
        }
        
        /// <summary>
        /// Enter and Leave are focus events, so these callbacks follow keyboard focus as well as
        /// the mouse.
        /// </summary>
        protected override void OnEnter( System.EventArgs e )
        {
            base.OnEnter(e);
            if (m_treeCallback != null)
            {
                m_treeCallback.OnMouseEnterTreeView( this );
            }
        }
        protected override void OnLeave( System.EventArgs e )
        {
            base.OnLeave(e);
            if (m_treeCallback != null)
            {
                m_treeCallback.OnMouseLeaveTreeView( this );
            }
        }

        #endregion Methods
	}

    /// <summary>
    /// Sorts nodes by their text, ignoring case: "apple" sorts before "Banana".
    /// </summary>
    public class AlphabeticNodeSorter : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            // A node without text throws here.
            return string.Compare(tx.Text.ToLower(), ty.Text.ToLower());
        }
    }
}
