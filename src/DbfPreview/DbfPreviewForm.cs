using System;
using System.Windows.Forms;

using ah;
using AppContext;

namespace ar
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
                if (dbf.act() && dbf.acv(fileName))
                {
                    dbf.afj(AppGlobals.DbfSettings.GetEncoding(AppGlobals.DbfSettings.CodePage));
                    for (int i = 0; i < dbf.acy(); i++)
                        grid.Columns.Add("col" + i, dbf.aew(i));

                    grid.RowCount = dbf.acx();
                    fileInfo.Text = dbf.acx() + " Records | " + dbf.acy() + " Fields";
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

            dbf.ada(e.RowIndex);
            e.Value = dbf.adh(e.ColumnIndex);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            dbf?.acw();
            base.OnFormClosed(e);
        }
    }
}
