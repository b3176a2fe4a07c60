/*
 * Main settings window built on BaseForm. Its two overrides open a non-modal preview for a file
 * chosen by extension and return whether they did.
 */
using System;
using System.IO;

using System.Windows.Forms;

using DbfPreview;
using MainUi;
using XlsPreview;

namespace SettingsUi
{
    public partial class SettingsForm : BaseForm
    {
        public SettingsForm()
        {
            InitializeComponent();
            ShowSettings();
            ShowTitle();
        }

        public override bool showXlsPreview(string filename)
        {
            // The extension is lower-cased, so ".XLS" or ".Xlsx" also match, and .xlsm opens in
            // the same preview.
            switch (Path.GetExtension(filename).ToLower())
            {
                case ".xls": case ".xlsx": case ".xlsm":
                    XlsPreviewForm form = new XlsPreviewForm();
                    form.OpenFile(filename);
                    form.Show();
                    return true;
            }

            return false;
        }

        public override bool showDBFPreview(string filename)
        {
            // Only .dbf, in any letter case, opens a preview; false tells the caller that nothing
            // was shown.
            if (Path.GetExtension(filename).ToLower() == ".dbf")
            {
                DbfPreviewForm form = new DbfPreviewForm();
                form.OpenFile(filename);
                form.Show();
                return true;
            }

            return false;

        }
    }
}
