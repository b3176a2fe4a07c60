namespace SettingsUi
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox toLogical;
        private System.Windows.Forms.CheckBox allCharacter;


        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ComboBox typeOfFile;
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
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.allCharacter = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.toLogical = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.typeOfFile = new System.Windows.Forms.ComboBox();
            this.settingsContainer.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsContainer
            // 
            this.settingsContainer.Controls.Add(this.groupBox1);
            this.settingsContainer.Controls.Add(this.groupBox3);
            this.settingsContainer.Controls.SetChildIndex(this.groupBox3, 0);
            this.settingsContainer.Controls.SetChildIndex(this.groupBox1, 0);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.allCharacter);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.toLogical);
            this.groupBox3.Location = new System.Drawing.Point(10, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 89);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // allCharacter
            // 
            this.allCharacter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.allCharacter.AutoSize = true;
            this.allCharacter.Location = new System.Drawing.Point(22, 23);
            this.allCharacter.Name = "allCharacter";
            this.allCharacter.Size = new System.Drawing.Size(131, 17);
            this.allCharacter.TabIndex = 6;
            this.allCharacter.Text = "All fields are Character";
            this.allCharacter.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "Logical:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toLogical
            // 
            this.toLogical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toLogical.FormattingEnabled = true;
            this.toLogical.Items.AddRange(new object[] {
            "As Is",
            "1/0",
            "True/False",
            "Yes/No"});
            this.toLogical.Location = new System.Drawing.Point(90, 50);
            this.toLogical.Name = "logical";
            this.toLogical.Size = new System.Drawing.Size(121, 21);
            this.toLogical.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.typeOfFile);
            this.groupBox1.Location = new System.Drawing.Point(10, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 55);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "Spaces:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typeOfFile
            // 
            this.typeOfFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typeOfFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeOfFile.FormattingEnabled = true;
            this.typeOfFile.Items.AddRange(new object[] {
            "Excel 97-2003 & 5.0/95 (*.xls)",
            "Excel 2007 and later (*.xlsx)"});
            this.typeOfFile.Location = new System.Drawing.Point(130, 20);
            this.typeOfFile.Name = "typeOfFile";
            this.typeOfFile.Size = new System.Drawing.Size(323, 21);
            this.typeOfFile.TabIndex = 0;
            // 
            // dbf2xlsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(524, 462);
            this.Name = "dbf2xlsForm";
            this.Text = "Form1";
            this.settingsContainer.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
