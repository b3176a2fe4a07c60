using System;
using System.Windows.Forms;

using AppContext;
using Dbf;

namespace DbfPreview
{
    /// <summary>
    /// Shows a table as XlsPreviewForm shows a workbook: a virtual grid with the field names as
    /// column headers, reading each record when the grid asks for it.
    /// </summary>
    public partial class DbfPreviewForm : Form
    {
        DbfReader dbf;

        public DbfPreviewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the table with the settings' code page; a file that cannot be read leaves
        /// "No file" and "Cannot load file …".
        /// </summary>
        public void OpenFile(string fileName)
        {
            dbf = new DbfReader();
            try
            {
                if (dbf.Reset() && dbf.Open(fileName))
                {
                    dbf.SetEncoding(AppGlobals.DbfSettings.GetEncoding(AppGlobals.DbfSettings.CodePage));
                    for (int i = 0; i < dbf.FieldCount(); i++)
                        grid.Columns.Add("col" + i, dbf.FieldName(i));

                    grid.RowCount = dbf.RecordCount();
                    fileInfo.Text = dbf.RecordCount() + " Records | " + dbf.FieldCount() + " Fields";
                    Text = fileName;
                    return;
                }
            }
            catch (Exception)
            {
            }

            dbf = null;
            fileInfo.Text = "Cannot load file " + fileName;
        }

        void gridValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (dbf == null) // nothing to show
                return;

            dbf.ReadRecord(e.RowIndex);
            e.Value = dbf.GetText(e.ColumnIndex);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            dbf?.Close();
            base.OnFormClosed(e);
        }
    }
}
