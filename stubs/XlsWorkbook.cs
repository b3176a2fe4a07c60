// Stand-in for the commercial spreadsheet library: an .xls workbook, handed on to NPOI's HSSF.
using System;
using System.IO;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using ae;
using ai;
using g;

namespace d
{
    public class XlsWorkbook : c.IWorkbook
    {
        NPOI.SS.UserModel.IWorkbook book;
        string lastError = "";

        public XlsWorkbook()
        {
            book = Create(null);
        }

        /// <summary>
        /// Makes an empty workbook, or reads one from the stream.
        /// </summary>
        protected virtual NPOI.SS.UserModel.IWorkbook Create(Stream stream)
        {
            return stream == null ? new HSSFWorkbook() : new HSSFWorkbook(stream);
        }

        /// <summary>
        /// Runs an NPOI call; its failure is kept for hj() and thrown as a ReaderException.
        /// </summary>
        internal void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                throw new ReaderException(ex.Message);
            }
        }

        // NPOI needs no registration.
        public void gy(string name, string key)
        {
        }

        public void fc(string path)
        {
            Try(() => { using (FileStream stream = File.OpenRead(path)) book = Create(stream); });
        }

        public void fd(string path, string tempPath)
        {
            fc(path);
        }

        public int fw()
        {
            return book.NumberOfSheets;
        }

        public Sheet fs(int index)
        {
            return new Sheet(book.GetSheetAt(index), this);
        }

        public Sheet fo(string name)
        {
            Sheet sheet = null;
            Try(() => sheet = new Sheet(book.CreateSheet(name), this));
            return sheet;
        }

        public void fv(int index)
        {
            book.RemoveSheetAt(index);
        }

        public void fj(string path, bool useTemp)
        {
            Try(() => { using (FileStream stream = File.Create(path)) book.Write(stream); });
        }

        /// <summary>
        /// The workbook's date number; -1 when the parts make no date.
        /// </summary>
        public double gj(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            try
            {
                return DateUtil.GetExcelDate(new DateTime(year, month, day, hour, minute, second, millisecond));
            }
            catch (ArgumentOutOfRangeException)
            {
                return -1;
            }
        }

        public void gm(double value, ref int day, ref int month, ref int year, ref int hour, ref int minute, ref int second, ref int millisecond)
        {
            DateTime date = DateUtil.GetJavaDate(value);
            day = date.Day;
            month = date.Month;
            year = date.Year;
            hour = date.Hour;
            minute = date.Minute;
            second = date.Second;
            millisecond = date.Millisecond;
        }

        public string hj()
        {
            return lastError;
        }

        public ExportSession fx()
        {
            return new ExportSession(book);
        }
    }
}
