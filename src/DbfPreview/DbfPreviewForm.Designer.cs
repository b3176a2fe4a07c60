namespace DbfPreview
{
    partial class DbfPreviewForm
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label fileInfo;
        internal System.Windows.Forms.DataGridView grid;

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

        private void InitializeComponent()
        {
            this.fileInfo = new System.Windows.Forms.Label();
            this.grid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // fileInfo
            // 
            this.fileInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fileInfo.Name = "fileInfo";
            this.fileInfo.Size = new System.Drawing.Size(624, 24);
            this.fileInfo.Text = "-";
            this.fileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.VirtualMode = true;
            this.grid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.gridValueNeeded);
            // 
            // DbfPreviewForm
            // 
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.fileInfo);
            this.Name = "DbfPreviewForm";
            this.Text = "No file";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
