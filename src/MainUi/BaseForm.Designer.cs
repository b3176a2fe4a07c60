namespace MainUi
{
    partial class BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label sourceLabel;
        internal System.Windows.Forms.TextBox source;
        private System.Windows.Forms.Button browseSource;
        private System.Windows.Forms.Button viewSource;
        private System.Windows.Forms.Label outputLabel;
        internal System.Windows.Forms.TextBox output;
        private System.Windows.Forms.Button browseOutput;
        private System.Windows.Forms.Button viewOutput;
        private System.Windows.Forms.Label sheetExistsLabel;
        internal System.Windows.Forms.ComboBox sheetExists;
        protected System.Windows.Forms.Panel settingsContainer;
        internal System.Windows.Forms.ListView commandList;
        internal System.Windows.Forms.TextBox commandText;
        internal System.Windows.Forms.Button commandButton;
        private System.Windows.Forms.ProgressBar progressBar;
        internal System.Windows.Forms.Label status;
        internal System.Windows.Forms.Button convert;
        internal System.ComponentModel.BackgroundWorker worker;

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
            this.sourceLabel = new System.Windows.Forms.Label();
            this.source = new System.Windows.Forms.TextBox();
            this.browseSource = new System.Windows.Forms.Button();
            this.viewSource = new System.Windows.Forms.Button();
            this.outputLabel = new System.Windows.Forms.Label();
            this.output = new System.Windows.Forms.TextBox();
            this.browseOutput = new System.Windows.Forms.Button();
            this.viewOutput = new System.Windows.Forms.Button();
            this.sheetExistsLabel = new System.Windows.Forms.Label();
            this.sheetExists = new System.Windows.Forms.ComboBox();
            this.settingsContainer = new System.Windows.Forms.Panel();
            this.commandList = new System.Windows.Forms.ListView();
            this.commandText = new System.Windows.Forms.TextBox();
            this.commandButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.status = new System.Windows.Forms.Label();
            this.convert = new System.Windows.Forms.Button();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // sourceLabel
            // 
            this.sourceLabel.Location = new System.Drawing.Point(12, 12);
            this.sourceLabel.Size = new System.Drawing.Size(60, 20);
            this.sourceLabel.Text = "Source:";
            // 
            // source
            // 
            this.source.Location = new System.Drawing.Point(80, 12);
            this.source.Name = "source";
            this.source.Size = new System.Drawing.Size(300, 20);
            // 
            // browseSource
            // 
            this.browseSource.Location = new System.Drawing.Point(386, 10);
            this.browseSource.Size = new System.Drawing.Size(30, 23);
            this.browseSource.Text = "...";
            this.browseSource.Click += new System.EventHandler(this.browseSource_Click);
            // 
            // viewSource
            // 
            this.viewSource.Location = new System.Drawing.Point(422, 10);
            this.viewSource.Size = new System.Drawing.Size(90, 23);
            this.viewSource.Text = "View";
            this.viewSource.Click += new System.EventHandler(this.viewSource_Click);
            // 
            // outputLabel
            // 
            this.outputLabel.Location = new System.Drawing.Point(12, 42);
            this.outputLabel.Size = new System.Drawing.Size(60, 20);
            this.outputLabel.Text = "Output:";
            // 
            // output
            // 
            this.output.Location = new System.Drawing.Point(80, 42);
            this.output.Name = "output";
            this.output.Size = new System.Drawing.Size(300, 20);
            // 
            // browseOutput
            // 
            this.browseOutput.Location = new System.Drawing.Point(386, 40);
            this.browseOutput.Size = new System.Drawing.Size(30, 23);
            this.browseOutput.Text = "...";
            this.browseOutput.Click += new System.EventHandler(this.browseOutput_Click);
            // 
            // viewOutput
            // 
            this.viewOutput.Location = new System.Drawing.Point(422, 40);
            this.viewOutput.Size = new System.Drawing.Size(90, 23);
            this.viewOutput.Text = "View";
            this.viewOutput.Click += new System.EventHandler(this.viewOutput_Click);
            // 
            // sheetExistsLabel
            // 
            this.sheetExistsLabel.Location = new System.Drawing.Point(12, 72);
            this.sheetExistsLabel.Size = new System.Drawing.Size(120, 20);
            this.sheetExistsLabel.Text = "If the sheet exists:";
            // 
            // sheetExists
            // 
            this.sheetExists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sheetExists.Items.AddRange(new object[] {
            "Overwrite",
            "Append to it",
            "Skip",
            "Add with a new name",
            "Ask"});
            this.sheetExists.Location = new System.Drawing.Point(140, 70);
            this.sheetExists.Name = "sheetExists";
            this.sheetExists.Size = new System.Drawing.Size(200, 21);
            // 
            // settingsContainer
            // 
            this.settingsContainer.Location = new System.Drawing.Point(12, 98);
            this.settingsContainer.Name = "settingsContainer";
            this.settingsContainer.Size = new System.Drawing.Size(500, 160);
            // 
            // commandList
            // 
            this.commandList.CheckBoxes = true;
            this.commandList.Location = new System.Drawing.Point(12, 264);
            this.commandList.Size = new System.Drawing.Size(500, 70);
            this.commandList.View = System.Windows.Forms.View.List;
            this.commandList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.commandList_ItemChecked);
            // 
            // commandText
            // 
            this.commandText.Location = new System.Drawing.Point(12, 342);
            this.commandText.ReadOnly = true;
            this.commandText.Size = new System.Drawing.Size(390, 20);
            // 
            // commandButton
            // 
            this.commandButton.Location = new System.Drawing.Point(408, 340);
            this.commandButton.Size = new System.Drawing.Size(104, 23);
            this.commandButton.Text = "Command line";
            this.commandButton.Click += new System.EventHandler(this.commandButton_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 372);
            this.progressBar.Size = new System.Drawing.Size(500, 20);
            // 
            // status
            // 
            this.status.Location = new System.Drawing.Point(12, 402);
            this.status.Size = new System.Drawing.Size(390, 40);
            // 
            // convert
            // 
            this.convert.Location = new System.Drawing.Point(408, 400);
            this.convert.Size = new System.Drawing.Size(104, 23);
            this.convert.Text = "Convert";
            this.convert.Click += new System.EventHandler(this.convert_Click);
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // BaseForm
            // 
            this.ClientSize = new System.Drawing.Size(524, 462);
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.source);
            this.Controls.Add(this.browseSource);
            this.Controls.Add(this.viewSource);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.output);
            this.Controls.Add(this.browseOutput);
            this.Controls.Add(this.viewOutput);
            this.Controls.Add(this.sheetExistsLabel);
            this.Controls.Add(this.sheetExists);
            this.Controls.Add(this.settingsContainer);
            this.Controls.Add(this.commandList);
            this.Controls.Add(this.commandText);
            this.Controls.Add(this.commandButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.status);
            this.Controls.Add(this.convert);
            this.Name = "BaseForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
