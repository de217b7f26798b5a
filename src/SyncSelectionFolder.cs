/*
 * Mirrors an IFolderSyncInfo hierarchy as a tree of tri-state selection nodes. Each node owns a
 * WinForms TreeNode that it attaches under its parent's node. State images are 0 for unselected, 1
 * for all selected and 2 for partly selected. A checkbox click flips the clicked node, pushes the
 * new state down to every descendant and then bubbles a summary up through the ancestors. Every
 * state change writes the synced flag back through SetIsSynced. Each node also gathers its
 * shallowest descendants with local content and can total the bytes it would sync.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TALRAREL
{
    class SyncSelectionFolder
    {
        #region typedefs
        public enum SelectionState
        {
            Unselected,
            SomeChildrenSelected,
            AllChildrenSelected
        }
        #endregion

        #region member data
        private string m_folderName;
        /// <summary>
        /// Keyed by folder name, so two children of one parent cannot share a name.
        /// </summary>
        private SortedDictionary<string,SyncSelectionFolder> m_children;
        private SelectionState m_state;
        private IFolderSyncInfo m_syncInfo;
        private SyncSelectionFolder m_parent;
        /// <summary>
        /// Its Tag points back to this object, so tree events can reach the selection node.
        /// </summary>
        private TreeNode m_treeNode;
        /// <summary>
        /// Holds the shallowest folders in this subtree that are local or hold local files.
        /// </summary>
        List<SyncSelectionFolder> m_childPathsThatAreLocal;
        #endregion

        #region methods

        #region constructor
        /// <summary>
        /// Builds the whole subtree recursively: each child is fully constructed, with its own
        /// state and local list, before it is added here.
        /// </summary>
        public SyncSelectionFolder(IFolderSyncInfo syncInfo)
        {
            try
            {
                m_folderName = syncInfo.FolderName();
                m_syncInfo = syncInfo;
                // A synced folder starts fully selected. Its children can lower that to partial
                // below.
                m_state = m_syncInfo.IsSynced() ? SelectionState.AllChildrenSelected : SelectionState.Unselected;
                m_children = new SortedDictionary<string, SyncSelectionFolder>();

                m_treeNode = new TreeNode(m_folderName);
                m_treeNode.Tag = this;
               
                m_childPathsThatAreLocal = new List<SyncSelectionFolder>();

                for (int i = 0; i < m_syncInfo.ChildFolderCount(); i++)
                {
                    IFolderSyncInfo childInfo = m_syncInfo.ChildFolder(i);
                    // Null means the child was skipped, either because its name is empty or
                    // because adding it failed.
                    SyncSelectionFolder child = AddChild(new SyncSelectionFolder(childInfo));
                    if ( child != null )
                    {
                        // if fully selected, this selection state will no longer be valid
                        if ((m_state == SelectionState.AllChildrenSelected &&
                            child.State == SelectionState.Unselected) ||
                            (child.State == SelectionState.SomeChildrenSelected))
                        {
                            m_state = SelectionState.SomeChildrenSelected;
                        }
                    }
                }

                // Sets the starting checkbox image. SetNodeState is not used here, so building the
                // tree writes nothing back through SetIsSynced.
                switch (m_state)
                {
                    case SelectionState.AllChildrenSelected:
                        m_treeNode.StateImageIndex = 1;
                        break;
                    case SelectionState.SomeChildrenSelected:
                        m_treeNode.StateImageIndex = 2;
                        break;
                    case SelectionState.Unselected:
                        m_treeNode.StateImageIndex = 0;
                        break;
                }

                // set the icon
                if (m_syncInfo.IsReadOnly())
                {
                    // The read-only test comes first, so a read-only shared folder gets the
                    // "localcontent" or "readonly" icon rather than "shared".
                    if (m_syncInfo.IsLocal() || m_syncInfo.HasLocalFileContent() || m_syncInfo.HasLocalChildFolders())
                    {
                        m_treeNode.ImageKey = "localcontent";
                    }
                    else
                    {
                        m_treeNode.ImageKey = "readonly";
                    }
                }
                else if (m_syncInfo.IsShared())
                {
                    m_treeNode.ImageKey = "shared";
                }
                else
                {
                    m_treeNode.ImageKey = "private";
                }
                // Using the same key keeps the icon unchanged when the node is selected.
                m_treeNode.SelectedImageKey = m_treeNode.ImageKey;
            }
            catch
            {
                // m_folderName is still null if FolderName() threw. The exception is rethrown
                // after logging.
                Log.Write(string.Format("CATCH: SyncSelectionFolder::SyncSelectionFolder: while adding folder {0}",
                                        m_folderName == null ? "unknown" : m_folderName ));
                throw;
            }
        }
        #endregion

        #region add
        /// <summary>
        /// Returns the added child, or null if the child was skipped or failed. A duplicate name
        /// makes Add throw, and that ends in the catch.
        /// </summary>
        private SyncSelectionFolder AddChild(SyncSelectionFolder child)
        {
            try
            {
                // If the child name has an empty folder name, stop here and don't add it
                if (child.Name == "")
                {
                    return null;
                }

                m_children.Add(child.Name, child);
                // Attaches the child's TreeNode under this node's TreeNode, so the node order
                // follows the order of adding.
                child.SetParent(this);

                // Add the paths to all the child paths that are local
                if (child.IsLocal || child.HasLocalFiles)
                {
                    m_childPathsThatAreLocal.Add(child);
                }
                else
                {
                    foreach (SyncSelectionFolder localChild in child.ChildPathsThatAreLocal)
                    {
                        m_childPathsThatAreLocal.Add(localChild);
                    }
                }
                return child;
            }
            catch
            {
                // Unlike the constructor, this logs the failure without rethrowing, and the child
                // is dropped.
                Log.Write(string.Format("CATCH: SyncSelectionFolder::AddChild: parent is {0}",
                                        m_folderName == null ? "unknown" : m_folderName));
            }
            return null;
        }
        #endregion

        #region misc
        /// <summary>
        /// Must run only once per node, because each call appends this node's TreeNode again.
        /// </summary>
        private void SetParent(SyncSelectionFolder parent)
        {
            m_parent = parent;
            m_parent.Node.Nodes.Add(m_treeNode);
        }

        /// <summary>
        /// An unselected or local folder adds 0 and its whole subtree is skipped. Example: a
        /// selected, non-local folder of 100 bytes with an unselected child of 50 bytes totals 100.
        /// </summary>
        public int GetTotalSize()
        {
            int size = 0;

            if (m_state != SelectionState.Unselected &&
                !IsLocal)
            {
                size += m_syncInfo.BytesThisFolder();

                foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
                {
                    size += child.Value.GetTotalSize();
                }
            }
            return size;
        }
        #endregion
        #endregion

        #region properties
        public string Name
        {
            get
            {
                return m_folderName;
            }
        }
        public SelectionState State
        {
            get
            {
                return m_state;
            }
        }

        public bool IsShared
        {
            get
            {
                return m_syncInfo.IsShared();
            }
        }

        public bool IsLocal
        {
            get
            {
                return m_syncInfo.IsLocal();
            }
        }

        public bool HasLocalFiles
        {
            get
            {
                return m_syncInfo.HasLocalFileContent();
            }
        }

        public string LocalPath
        {
            get
            {
                return m_syncInfo.LocalPath();
            }
        }

        public TreeNode Node
        {
            get
            {
                return m_treeNode;
            }
        }

        // List of child folders whose content is already local.
        public List<SyncSelectionFolder> ChildPathsThatAreLocal
        {
            get
            {
                return m_childPathsThatAreLocal;
            }
        }
        #endregion

        #region Checkbox State Change code
        /// <summary>
        /// Both the all-selected and the partly selected state are cleared by a click. Only an
        /// unselected node becomes selected.
        /// </summary>
        public void OnCheckboxClicked()
        {
            if (m_state == SelectionState.Unselected)
            {
                OnSelected();
            }
            else
            {
                OnDeselected();
            }
        }

        /// <summary>
        /// Descendants are updated first, so the parent's recount sees this subtree already fully
        /// selected.
        /// </summary>
        private void OnSelected()
        {
            m_state = SelectionState.AllChildrenSelected;
            SetNodeState();

            foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
            {
                child.Value.OnParentSelected();
            }

            if (m_parent != null)
            {
                m_parent.OnChildFullySelected();
            }
        }

        /// <summary>
        /// Sets the state downward only and never notifies the parent, so the change does not
        /// bounce back up.
        /// </summary>
        private void OnParentSelected()
        {
            m_state = SelectionState.AllChildrenSelected;
            SetNodeState();

            foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
            {
                child.Value.OnParentSelected();
            }
        }

        /// <summary>
        /// Starts at All and drops to Some if any child is Some or Unselected. The parent is told
        /// only when the state changed. Example: an unselected parent with two children, one of
        /// them just selected, becomes Some and sends OnChildPartlySelected upward.
        /// </summary>
        private void OnChildFullySelected()
        {
            SelectionState prevState = m_state;

            m_state = SelectionState.AllChildrenSelected;

            // if all children are in the fully selected state, than parent is too
            // Otherwise, parent is in the partially selected state
            foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
            {
                if ((child.Value.State == SelectionState.SomeChildrenSelected) ||
                    (child.Value.State == SelectionState.Unselected))
                {
                    m_state = SelectionState.SomeChildrenSelected;
                    break;
                }
            }

            SetNodeState();

            // notify our parent that one of the children has changed its state
            if (m_state != prevState)
            {
                if (m_parent != null)
                {
                    if (m_state == SelectionState.AllChildrenSelected)
                    {
                        // bubble up
                        m_parent.OnChildFullySelected();
                    }
                    else
                    {
                        // bubble up as partly selected
                        m_parent.OnChildPartlySelected();
                    }
                }
            }
        }

        /// <summary>
        /// Stops climbing at the first ancestor that is already partly selected.
        /// </summary>
        private void OnChildPartlySelected()
        {
            if (m_state != SelectionState.SomeChildrenSelected)
            {
                m_state = SelectionState.SomeChildrenSelected;

                SetNodeState();

                if (m_parent != null)
                {
                    m_parent.OnChildPartlySelected();
                }
            }
        }

        /// <summary>
        /// Mirrors OnSelected: descendants are cleared first, then the parent is told.
        /// </summary>
        private void OnDeselected()
        {
            m_state = SelectionState.Unselected;
            SetNodeState();

            foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
            {
                child.Value.OnParentDeselected();
            }

            if (m_parent != null)
            {
                m_parent.OnChildDeselected();
            }
        }

        private void OnParentDeselected()
        {
            m_state = SelectionState.Unselected;
            SetNodeState();

            foreach (KeyValuePair<string, SyncSelectionFolder> child in m_children)
            {
                child.Value.OnParentDeselected();
            }
        }

        /// <summary>
        /// Only a fully selected parent drops to Some. A parent already Some keeps that state even
        /// when all its children are now unselected.
        /// </summary>
        private void OnChildDeselected()
        {
            if (m_state == SelectionState.AllChildrenSelected)
            {
                m_state = SelectionState.SomeChildrenSelected;
                SetNodeState();

                if (m_parent != null)
                {
                    m_parent.OnSomeChildrenDeselected();
                }
            }
        }

        /// <summary>
        /// Keeps lowering fully selected ancestors to Some until one is not fully selected.
        /// </summary>
        private void OnSomeChildrenDeselected()
        {
            if (m_state == SelectionState.AllChildrenSelected)
            {
                m_state = SelectionState.SomeChildrenSelected;
                SetNodeState();

                if (m_parent != null)
                {
                    m_parent.OnSomeChildrenDeselected();
                }
            }
        }

        /// <summary>
        /// A partly selected folder is still written as synced; only Unselected writes false.
        /// </summary>
        private void SetNodeState()
        {
            switch (m_state)
            {
                case SelectionState.AllChildrenSelected:
                    m_treeNode.StateImageIndex = 1;
                    m_syncInfo.SetIsSynced(true);
                    break;
                case SelectionState.SomeChildrenSelected:
                    m_treeNode.StateImageIndex = 2;
                    m_syncInfo.SetIsSynced(true);
                    break;
                case SelectionState.Unselected:
                    m_treeNode.StateImageIndex = 0;
                    m_syncInfo.SetIsSynced(false);
                    break;
            }
            return;
        }
        #endregion
    }
}
