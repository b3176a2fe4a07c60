namespace XlsPreview
{
    partial class XlsPreviewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel ctrlContainer;
        private System.Windows.Forms.Label fileInfo;
        private System.Windows.Forms.ComboBox sheetsList;
        private System.Windows.Forms.DataGridView grid;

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
            this.ctrlContainer = new System.Windows.Forms.Panel();
            this.fileInfo = new System.Windows.Forms.Label();
            this.sheetsList = new System.Windows.Forms.ComboBox();
            this.grid = new System.Windows.Forms.DataGridView();
            this.ctrlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlContainer
            // 
            this.ctrlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlContainer.Controls.Add(this.fileInfo);
            this.ctrlContainer.Controls.Add(this.sheetsList);
            this.ctrlContainer.Location = new System.Drawing.Point(0, 417);
            this.ctrlContainer.Name = "ctrlContainer";
            this.ctrlContainer.Size = new System.Drawing.Size(624, 26);
            this.ctrlContainer.TabIndex = 1;
            // 
            // fileInfo
            // 
            this.fileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileInfo.Location = new System.Drawing.Point(242, 3);
            this.fileInfo.Name = "fileInfo";
            this.fileInfo.Size = new System.Drawing.Size(377, 21);
            this.fileInfo.TabIndex = 1;
            this.fileInfo.Text = "-";
            this.fileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sheetsList
            // 
            this.sheetsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sheetsList.FormattingEnabled = true;
            this.sheetsList.Location = new System.Drawing.Point(3, 2);
            this.sheetsList.Name = "sheetsList";
            this.sheetsList.Size = new System.Drawing.Size(233, 21);
            this.sheetsList.TabIndex = 0;
            this.sheetsList.SelectedIndexChanged += new System.EventHandler(this.sheetsList_SelectedIndexChanged);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.Size = new System.Drawing.Size(624, 416);
            this.grid.TabIndex = 2;
            this.grid.VirtualMode = true;
            this.grid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.gridValueNeeded);
            this.grid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridRowPostPaint);
            // 
            // xlsPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.ctrlContainer);
            this.Name = "xlsPreview";
            this.Text = "xlsPreview";
            this.ctrlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
