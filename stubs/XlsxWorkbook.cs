// Stand-in for the commercial spreadsheet library: an .xlsx workbook, handed on to NPOI's XSSF.
using System.IO;

using NPOI.XSSF.UserModel;

namespace e
{
    public class XlsxWorkbook : d.XlsWorkbook
    {
        protected override NPOI.SS.UserModel.IWorkbook Create(Stream stream)
        {
            return stream == null ? new XSSFWorkbook() : new XSSFWorkbook(stream);
        }
    }
}
