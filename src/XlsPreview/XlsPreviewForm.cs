/*
 * Shows an .xls or .xlsx file read-only in a virtual-mode DataGridView. OpenFile stores the path,
 * and LoadXls builds the workbook, fills the sheet list and selects the first sheet. That
 * selection raises sheetsList_SelectedIndexChanged, which sets currentSheet and sizes the grid.
 * The grid then asks gridValueNeeded for each cell it shows, and gridRowPostPaint draws the row
 * numbers. A failed load leaves workbook and currentSheet null, so the grid shows nothing.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

using ae;
using ai;
using bb;
using c;
using d;
using e;
using r;

namespace XlsPreview
{
    public partial class XlsPreviewForm : Form
    {
        string fileName;
        IWorkbook workbook;
        /// <summary>
        /// Set only when a sheet is selected; gridValueNeeded returns without a value while it is
        /// null.
        /// </summary>
        Sheet currentSheet;

        public XlsPreviewForm()
        {
            InitializeComponent();
        }

        public void OpenFile(string path)
        {
            fileName = path;
            LoadXls();
        }

        void LoadXls()
        {
            try
            {
                // Only a .xls extension, in any case, picks XlsWorkbook; every other extension,
                // .xlsm included, goes to XlsxWorkbook.
                if (System.IO.Path.GetExtension(fileName).ToLower() == ".xls")
                {
                    workbook = new XlsWorkbook();
                }
                else
                {
                    workbook = new XlsxWorkbook();
                }

                workbook.gy(Defaults.bfe, Defaults.bff);

                // IntPtr.Size is 4 in a 32-bit process; only that branch also passes a temporary
                // file path.
                if (IntPtr.Size == 4)
                    workbook.fd(fileName, System.IO.Path.GetTempFileName());
                else
                    workbook.fc(fileName);

                for (int i = 0; i < workbook.fw(); ++i)
                {
                    Sheet sheet = workbook.fs(i);
                    sheetsList.Items.Add(sheet.wd());
                }

                // Setting SelectedIndex raises SelectedIndexChanged, which fills the grid. With no
                // sheets it throws, and the catch path reports the file as not loadable.
                sheetsList.SelectedIndex = 0;

                this.Text = fileName;
            }
            catch (Exception)
            {
                // Any exception clears the grid, the list and both references, leaving an empty
                // window titled "No file".
                grid.RowCount = 0;
                grid.Columns.Clear();

                fileInfo.Text = "Cannot load file " + fileName;
                this.Text = "No file";

                sheetsList.Items.Clear();

                workbook = null;
                currentSheet = null;

                grid.Refresh();
            }
        }

        void gridValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (currentSheet == null) // nothing to show
                return;

            try
            {
                // The CellType decides how the cell becomes display text; blank, error and formula
                // cells get no value and show empty.
                CellType type = currentSheet.qb(e.RowIndex, e.ColumnIndex);
                switch (type)
                {
                    case CellType.CELLTYPE_NUMERIC:
                        // When rg(...) is true, the number is split through workbook.gm into date
                        // and time parts. The time is shown only when hr + min + sec is above 0,
                        // and no part is zero-padded.
                        if (currentSheet.rg(e.RowIndex, e.ColumnIndex))
                        {
                            int day = 0;
                            int mon = 0;
                            int yr = 0;
                            int hr = 0;
                            int min = 0;
                            int sec = 0;
                            int ms = 0;
                            workbook.gm(currentSheet.qj(e.RowIndex, e.ColumnIndex), ref day, ref mon, ref yr, ref hr, ref min, ref sec, ref ms);
                            if ((hr + min + sec) > 0)
                                e.Value = string.Format("{0}.{1}.{2} {3}:{4}:{5}", day, mon, yr, hr, min, sec);
                            else
                                e.Value = string.Format("{0}.{1}.{2}", day, mon, yr);
                        }
                        else
                        {
                            // Other numbers use double.ToString, which follows the current
                            // culture.
                            double val = currentSheet.qj(e.RowIndex, e.ColumnIndex);
                            e.Value = val.ToString();
                        }
                        break;

                    case CellType.CELLTYPE_STRING:
                        string text = currentSheet.qf(e.RowIndex, e.ColumnIndex);
                        e.Value = text;
                        break;

                    case CellType.CELLTYPE_BOOLEAN:
                        bool flag = currentSheet.qn(e.RowIndex, e.ColumnIndex);
                        e.Value = flag ? "True" : "False";
                        break;

                    case CellType.CELLTYPE_BLANK:
                    case CellType.CELLTYPE_ERROR:
                        break;

                    case CellType.CELLTYPE_FORMULA:
                        break;
                }
            }
            catch (ReaderException)
            {
                // Shows the workbook's last error text in the status label: this runs per cell
                // while the grid paints, so a message box would open again on every repaint.
                fileInfo.Text = workbook.hj();
            }

        }

        void sheetsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Columns are rebuilt from tq(): each is named "col" plus its index and headed by its
            // zero-based index.
            currentSheet = workbook.fs(sheetsList.SelectedIndex);

            grid.Columns.Clear();

            // An exception while adding columns is ignored, and the columns already added stay.
            // RowCount is set only after the columns.
            try
            {
                for (int col = 0; col < currentSheet.tq(); ++col)
                    grid.Columns.Add("col" + col.ToString(), col.ToString());
            }
            catch (Exception)
            {
            }

            grid.RowCount = currentSheet.to();

            fileInfo.Text = currentSheet.to().ToString() + " Rows | " + currentSheet.tq().ToString() + " Columns";
            grid.Refresh();

        }


        /// <summary>
        /// Draws the 1-based row number centred in the row header. The header is widened to the
        /// text width plus 40 when needed and never narrowed; for example, a number 30 pixels wide
        /// makes it at least 70.
        /// </summary>
        void gridRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            string rowIdx = (e.RowIndex + 1).ToString();

            StringFormat centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;
            centerFormat.LineAlignment = StringAlignment.Center;

            Size size = TextRenderer.MeasureText(rowIdx, this.Font);

            if (grid.RowHeadersWidth < size.Width + 40)
                grid.RowHeadersWidth = size.Width + 40;

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
            centerFormat.Dispose();
        }


    }
}
