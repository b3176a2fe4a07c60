// Stand-in for the commercial spreadsheet library: a cell format, handed on to an NPOI cell style.
using NPOI.SS.UserModel;

using aj;

namespace g
{
    public class ExportSession
    {
        internal ICellStyle Style;

        internal ExportSession(IWorkbook book)
        {
            Style = book.CreateCellStyle();
        }

        /// <summary>
        /// DateFormat gives the style Excel's built-in date and time format "m/d/yy h:mm".
        /// </summary>
        public void md(ExportOption option)
        {
            Style.DataFormat = 22;
        }
    }
}
