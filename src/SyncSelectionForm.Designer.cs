namespace TALRAREL
{
    partial class SyncSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncSelectionForm));
            this.folderImageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.syncFolders = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.folderTreeView = new TALRAREL.SyncFolderTreeView();
            this.SuspendLayout();
            // 
            // folderImageList
            // 
            this.folderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("folderImageList.ImageStream")));
            this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.folderImageList.Images.SetKeyName(0, "folder.png");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(278, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select folders to sync to this computer";
            // 
            // syncFolders
            // 
            this.syncFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.syncFolders.AutoSize = true;
            this.syncFolders.Location = new System.Drawing.Point(332, 284);
            this.syncFolders.Margin = new System.Windows.Forms.Padding(2);
            this.syncFolders.Name = "syncFolders";
            this.syncFolders.Size = new System.Drawing.Size(123, 23);
            this.syncFolders.TabIndex = 3;
            this.syncFolders.Text = "Sync Selected Folders";
            this.syncFolders.UseVisualStyleBackColor = true;
            this.syncFolders.Click += new System.EventHandler(this.syncFolders_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(10, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(445, 32);
            this.label2.TabIndex = 5;
            this.label2.Text = "Only selected folders will be synced on this computer. Unselected folders will no" +
                "t be available on this computer.";
            // 
            // sizeLabel
            // 
            this.sizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.sizeLabel.Location = new System.Drawing.Point(9, 289);
            this.sizeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(155, 13);
            this.sizeLabel.TabIndex = 6;
            this.sizeLabel.Text = "Total selected folder size: 0 MB";
            // 
            // folderTreeView
            // 
            this.folderTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderTreeView.Callback = null;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.Location = new System.Drawing.Point(13, 62);
            this.folderTreeView.Margin = new System.Windows.Forms.Padding(2);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.ResizeToFitTree = false;
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(444, 213);
            this.folderTreeView.TabIndex = 4;
            // 
            // SyncSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(464, 317);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.syncFolders);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(416, 292);
            this.Name = "SyncSelectionForm";
            this.Text = "Driftbox";
            this.Load += new System.EventHandler(this.SyncSelectionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList folderImageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button syncFolders;
        private TALRAREL.SyncFolderTreeView folderTreeView;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label sizeLabel;
    }
}
