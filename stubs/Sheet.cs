// Stand-in for the commercial spreadsheet library: a worksheet, handed on to an NPOI sheet.
using System;

using NPOI.SS.UserModel;

using d;
using g;
using CellType = r.CellType;

namespace ae
{
    public class Sheet
    {
        readonly ISheet sheet;
        readonly XlsWorkbook owner;

        internal Sheet(ISheet sheet, XlsWorkbook owner)
        {
            this.sheet = sheet;
            this.owner = owner;
        }

        ICell Cell(int row, int col)
        {
            return sheet.GetRow(row)?.GetCell(col);
        }

        /// <summary>
        /// Writes through a new cell at (row, col); a failure becomes a ReaderException.
        /// </summary>
        void Write(int row, int col, Action<ICell> write)
        {
            owner.Try(() => write((sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(col)));
        }

        public string wd()
        {
            return sheet.SheetName;
        }

        public int to()
        {
            return sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
        }

        public int tq()
        {
            int columns = 0;
            foreach (IRow row in sheet)
                columns = Math.Max(columns, row.LastCellNum);
            return columns;
        }

        public CellType qb(int row, int col)
        {
            switch (Cell(row, col)?.CellType)
            {
                case NPOI.SS.UserModel.CellType.Numeric: return CellType.CELLTYPE_NUMERIC;
                case NPOI.SS.UserModel.CellType.String: return CellType.CELLTYPE_STRING;
                case NPOI.SS.UserModel.CellType.Boolean: return CellType.CELLTYPE_BOOLEAN;
                case NPOI.SS.UserModel.CellType.Error: return CellType.CELLTYPE_ERROR;
                case NPOI.SS.UserModel.CellType.Formula: return CellType.CELLTYPE_FORMULA;
                default: return CellType.CELLTYPE_BLANK;
            }
        }

        public bool rg(int row, int col)
        {
            return DateUtil.IsCellDateFormatted(Cell(row, col));
        }

        public double qj(int row, int col)
        {
            return Cell(row, col).NumericCellValue;
        }

        public string qf(int row, int col)
        {
            return Cell(row, col).StringCellValue;
        }

        public bool qn(int row, int col)
        {
            return Cell(row, col).BooleanCellValue;
        }

        public void qh(int row, int col, string text)
        {
            Write(row, col, cell => cell.SetCellValue(text));
        }

        public void ql(int row, int col, double number)
        {
            Write(row, col, cell => cell.SetCellValue(number));
        }

        public void qm(int row, int col, double number, ExportSession session)
        {
            Write(row, col, cell => { cell.SetCellValue(number); cell.CellStyle = session.Style; });
        }

        public void qp(int row, int col, bool flag)
        {
            Write(row, col, cell => cell.SetCellValue(flag));
        }

        /// <summary>
        /// Width in characters; NPOI counts 1/256 of a character.
        /// </summary>
        public void rm(int col, double width)
        {
            owner.Try(() => sheet.SetColumnWidth(col, (int)(width * 256)));
        }
    }
}
