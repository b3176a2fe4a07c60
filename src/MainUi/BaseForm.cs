/*
 * The main window keeps each setting in a control named after its settings key and copies values
 * between the controls and AppGlobals.DbfSettings with Exchange. It then runs
 * AppGlobals.XlsConverter.Run on a BackgroundWorker. The converter's ProgressInfo reports arrive
 * in worker_ProgressChanged on the UI thread, which moves the bar, shows errors and answers
 * overwrite questions through Answer and Answered. While the worker is busy, the Convert button
 * acts as Stop.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using AppContext;
using Converters;
using Converters.Properties;
using Options;

namespace MainUi
{
    /// <summary>
    /// The main window: source and output, the converter's settings in settingsContainer, the
    /// command-line builder and the conversion, which runs in a BackgroundWorker.
    /// </summary>
    public partial class BaseForm : Form
    {
        public BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false here, so viewOutput_Click reports that there is no preview unless a
        /// derived form overrides this.
        /// </summary>
        public virtual bool showXlsPreview(string filename)
        {
            return false;
        }

        /// <summary>
        /// Returns false here, so viewSource_Click reports that there is no preview unless a
        /// derived form overrides this.
        /// </summary>
        public virtual bool showDBFPreview(string filename)
        {
            return false;
        }

        /// <summary>
        /// Puts the settings into every named TextBox (not read-only), CheckBox and ComboBox,
        /// settingsContainer's included.
        /// </summary>
        public void ShowSettings()
        {
            Exchange(this, true);
        }

        /// <summary>
        /// Moves the settings between the controls and AppGlobals.DbfSettings, by control Name.
        /// </summary>
        void Exchange(Control parent, bool toControls)
        {
            // Walks only the direct children; any control that is not handled is searched
            // recursively, which is how settingsContainer's controls are reached.
            foreach (Control control in parent.Controls)
            {
                string value = AppGlobals.DbfSettings[control.Name];
                if (control is CheckBox box)
                {
                    // A check box is stored as bool.ToString text, which is why loading compares
                    // with "True".
                    if (toControls)
                        box.Checked = value == "True";
                    else
                        value = box.Checked.ToString();
                }
                else if (control is ComboBox combo)
                {
                    // A combo box is stored as its index: choosing "Skip" in sheetExists saves
                    // "2".
                    if (toControls)
                        combo.SelectedIndex = AppGlobals.DbfSettings.Number(control.Name);
                    else
                        value = combo.SelectedIndex.ToString();
                }
                else if (control is TextBox text && !text.ReadOnly)
                {
                    // Read-only text boxes such as commandText fall through to the recursion, so
                    // the generated command line is never stored as a setting.
                    if (toControls)
                        text.Text = value;
                    else
                        value = text.Text;
                }
                else
                {
                    // Skips the write-back below, so containers are never saved under their own
                    // names.
                    Exchange(control, toControls);
                    continue;
                }

                if (!toControls)
                    AppGlobals.DbfSettings[control.Name] = value;
            }
        }

        public void ShowTitle()
        {
            Text = AppGlobals.XlsConverter.GetDescription() + " " + AppGlobals.XlsConverter.GetVersion();
            Icon = Resources.DbfIcon();
        }

        /// <summary>
        /// Converts without showing the window when the source is an existing file of one of the
        /// input extensions; else false.
        /// </summary>
        public bool ConvertWithoutWindow()
        {
            string source = AppGlobals.DbfSettings["source"];
            // The extension is compared without its dot and in lower case: "DATA.DBF" is checked
            // as "dbf". Returning false leaves the caller to show the window.
            if (!File.Exists(source) || !AppGlobals.DbfSettings.InputExtensions.Contains(Path.GetExtension(source).TrimStart('.').ToLower()))
                return false;

            // Returns true as soon as the worker starts, not when the conversion ends.
            StartConversion();
            return true;
        }

        void StartConversion()
        {
            convert.Text = "Stop";
            worker.RunWorkerAsync();
        }

        void convert_Click(object sender, EventArgs e)
        {
            // While a conversion runs, a click only sets Stopped; worker_RunWorkerCompleted
            // restores the button label once Run returns.
            if (worker.IsBusy)
            {
                AppGlobals.XlsConverter.Stopped = true;
                return;
            }

            // DoWork reads the settings rather than the controls, so they are copied and saved
            // before the worker starts.
            Exchange(this, false);
            AppGlobals.DbfSettings.Save();
            StartConversion();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; Run's result becomes e.Result for
            // worker_RunWorkerCompleted.
            e.Result = AppGlobals.XlsConverter.Run(worker, AppGlobals.DbfSettings["source"], AppGlobals.DbfSettings["output"]);
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every progress report must carry a ProgressInfo as its user state.
            ProgressInfo info = (ProgressInfo)e.UserState;
            switch (info.Kind)
            {
                case MessageKind.StartReadBar:
                    // Later ChangeProgress values must lie between 0 and this maximum, because
                    // ProgressBar.Value throws outside that range.
                    progressBar.Maximum = info.Value;
                    progressBar.Value = 0;
                    break;

                case MessageKind.ChangeProgress:
                    progressBar.Value = info.Value;
                    break;

                case MessageKind.Error:
                    MessageBox.Show(info.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                case MessageKind.OpenSaveFile:
                    MessageBox.Show("Cannot open " + info.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                case MessageKind.Confirm:
                    // Cancel leaves askType, which stops the conversion.
                    DialogResult answer = MessageBox.Show("The sheet " + info.Sheet + " exists. Overwrite it?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    AppGlobals.XlsConverter.Answer = answer == DialogResult.Yes ? OverwriteMode.overwriteType : answer == DialogResult.No ? OverwriteMode.skipType : OverwriteMode.askType;
                    // Answer is written before the event is signalled, so the thread waiting on
                    // Answered reads the new choice.
                    AppGlobals.XlsConverter.Answered.Set();
                    break;

                default:
                    // OpenReadFile, SkipSheet and SuccessFinished end up here and show as, for
                    // example, "SkipSheet: " followed by the message text.
                    status.Text = info.Kind + ": " + info.Text;
                    break;
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            convert.Text = "Convert";
            // Error is checked first, because reading e.Result after a failure would throw again.
            if (e.Error != null)
                status.Text = e.Error.Message;
            else if ((bool)e.Result)
                status.Text = AppGlobals.XlsConverter.RecordsConverted + " records converted";
            else
                status.Text = "Cannot convert " + AppGlobals.DbfSettings["source"];

            // The program exits whether or not the conversion succeeded.
            if (AppGlobals.DbfSettings.QuitWhenDone)
                Application.Exit();
        }

        void browseSource_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = AppGlobals.DbfSettings.OpenFilter + "All files|*.*" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    source.Text = dialog.FileName;
        }

        void browseOutput_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = AppGlobals.DbfSettings.SaveFilter + "All files|*.*", DefaultExt = AppGlobals.DbfSettings.OutputExtension })
                if (dialog.ShowDialog() == DialogResult.OK)
                    output.Text = dialog.FileName;
        }

        void viewSource_Click(object sender, EventArgs e)
        {
            // The preview uses the text box as typed, not the saved setting.
            if (!showDBFPreview(source.Text))
                MessageBox.Show("There is no preview of " + source.Text, Text);
        }

        void viewOutput_Click(object sender, EventArgs e)
        {
            // Settings are copied from the controls first, so the output path is derived from the
            // current choices.
            Exchange(this, false);
            string path = AppGlobals.XlsConverter.GetOutputPath(output.Text);
            if (!showXlsPreview(path))
                MessageBox.Show("There is no preview of " + path, Text);
        }

        /// <summary>
        /// Lists the type (checked) and each switch that has a value, then shows the command line.
        /// </summary>
        void commandButton_Click(object sender, EventArgs e)
        {
            // Copies the controls into the settings so the list shows the values on screen.
            Exchange(this, false);
            commandList.Items.Clear();
            commandList.Items.Add(AppGlobals.DbfSettings.CreateListItem());
            // Each non-empty switch is listed as its name followed by its value, for example
            // "-records=10".
            foreach (string name in AppGlobals.DbfSettings.GetOptionNames().Where(name => AppGlobals.DbfSettings[name] != ""))
                commandList.Items.Add(name + AppGlobals.DbfSettings[name]);
            // The handler ignores its arguments; calling it here rebuilds commandText from the new
            // list.
            commandList_ItemChecked(null, null);
        }

        void commandList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // The texts of the checked items are joined with spaces, for example "-records=10
            // -fields=NAME", and passed to GetCommandLine.
            commandText.Text = AppGlobals.DbfSettings.GetCommandLine(string.Join(" ", commandList.CheckedItems.Cast<ListViewItem>().Select(item => item.Text)));
        }
    }
}
