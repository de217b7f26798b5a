/*
 * Stacks one checkbox SyncFolderTreeView per entry of an IFolderSyncInfoList, each in its own row
 * of a single-column table. The control registers itself as the callback of every tree. It turns
 * mouse enter and leave into path-change notices for its own callback: the hovered tree's root
 * path on enter, and an empty string on leave. Size-change notices from the trees are accepted but
 * not passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TALRAREL
{
    public class SyncFolderTreeViewList : System.Windows.Forms.UserControl, ISyncFolderTreeCallback
    {
        /// <summary>
        /// Null until a host assigns it. The notice handlers check for null before each call.
        /// </summary>
        private ISyncFolderTreeListCallback m_callback;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel layoutTable;

        public SyncFolderTreeViewList()
        {
            m_callback = null;
            this.InitializeComponent();
        }

        public void SetFolderHierarchyList(IFolderSyncInfoList infoList)
        {
            // Entry i goes into table row i. Count() is read again on every pass of the loop.
            for (int i = 0; i < infoList.Count(); i++)
            {
                IFolderSyncInfo syncInfo = infoList.At(i);

                SyncFolderTreeView treeView = new SyncFolderTreeView();
                
                this.layoutTable.Controls.Add(treeView, 0, i);

                treeView.CheckBoxes = true;
                treeView.ResizeToFitTree = true;

                // The hierarchy is loaded before the height is measured, so the preferred height
                // reflects the tree's content.
                treeView.SetFolderHierarchy(syncInfo);

                treeView.Width = 500;
                treeView.BorderStyle = BorderStyle.None;
                treeView.Margin = new Padding( 0, 0, 0, 1 );
                // Size.Empty asks for the unconstrained preferred size, and only its height is
                // used.
                treeView.Height = treeView.GetPreferredSize(Size.Empty).Height;
                
                treeView.Dock = DockStyle.Fill;

                // Set last, so hover notices start only after the tree is fully set up.
                treeView.Callback = this;
            }

        }

        #region properties
        public ISyncFolderTreeListCallback Callback
        {
            get
            {
                return m_callback;
            }
            set
            {
                m_callback = value;
            }
        }
        #endregion

        #region ISyncFolderTreeCallback
        public void OnMouseEnterTreeView(SyncFolderTreeView treeview)
        {
            if (m_callback != null)
            {
                m_callback.OnPathChanged(treeview.RootPath);
            }
        }

        public void OnMouseLeaveTreeView(SyncFolderTreeView treeview)
        {
            if (m_callback != null)
            {
                // An empty path tells the host that no tree is hovered.
                m_callback.OnPathChanged("");
            }
        }

        public void OnTotalSizeChanged(int size)
        {
            return;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.layoutTable = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // layoutTable
            // 
            this.layoutTable.AutoScroll = true;
            this.layoutTable.AutoSize = true;
            this.layoutTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutTable.BackColor = System.Drawing.Color.Silver;
            this.layoutTable.ColumnCount = 1;
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutTable.Location = new System.Drawing.Point(0, 0);
            this.layoutTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 1;
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutTable.Size = new System.Drawing.Size(517, 389);
            this.layoutTable.TabIndex = 0;
            // 
            // SyncFolderTreeViewList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutTable);
            this.Name = "SyncFolderTreeViewList";
            this.Size = new System.Drawing.Size(517, 389);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
