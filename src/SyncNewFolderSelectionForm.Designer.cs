namespace TALRAREL
{
    partial class SyncNewFolderSelectionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncNewFolderSelectionForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.saveButton = new System.Windows.Forms.Button();
            this.pathLabel = new System.Windows.Forms.Label();
            this.descriptiveLabel = new System.Windows.Forms.Label();
            this.folderTreeViewList = new TALRAREL.SyncFolderTreeViewList();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.folderTreeViewList, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.saveButton, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pathLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.descriptiveLabel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 10, 15, 10);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(598, 385);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.AutoSize = true;
            this.saveButton.Location = new System.Drawing.Point(505, 341);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 27);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathLabel.Location = new System.Drawing.Point(15, 300);
            this.pathLabel.Margin = new System.Windows.Forms.Padding(0);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Padding = new System.Windows.Forms.Padding(10);
            this.pathLabel.Size = new System.Drawing.Size(568, 35);
            this.pathLabel.TabIndex = 5;
            this.pathLabel.Text = "Skyfold\\";
            this.pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // descriptiveLabel
            // 
            this.descriptiveLabel.AutoSize = true;
            this.descriptiveLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptiveLabel.Location = new System.Drawing.Point(18, 10);
            this.descriptiveLabel.Name = "descriptiveLabel";
            this.descriptiveLabel.Size = new System.Drawing.Size(562, 17);
            this.descriptiveLabel.TabIndex = 4;
            this.descriptiveLabel.Text = "5 folders were recently added in Skyfold. Select folders to sync to this computer.";
            // 
            // folderTreeViewList
            // 
            this.folderTreeViewList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.folderTreeViewList.Callback = null;
            this.folderTreeViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTreeViewList.Location = new System.Drawing.Point(18, 40);
            this.folderTreeViewList.Name = "folderTreeViewList";
            this.folderTreeViewList.Size = new System.Drawing.Size(562, 257);
            this.folderTreeViewList.TabIndex = 0;
            // 
            // SyncNewFolderSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 385);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SyncNewFolderSelectionForm";
            this.Text = "Skyfold Desktop App";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private SyncFolderTreeViewList folderTreeViewList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Label descriptiveLabel;
    }
}
