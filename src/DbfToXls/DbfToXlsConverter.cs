/*
 * Converts one open DBF table into an .xls or .xlsx workbook on a BackgroundWorker thread, sending
 * progress, prompts and errors through ReportProgress. The expected order is OpenSource, then
 * Convert, then CloseSource. Convert calls CreateFS to build the workbook, CreateSheet whenever
 * the current sheet is missing or full, writes a header row and one row per record, and finishes
 * with SaveXLS. The fields workbook, sheet, processed and maxRows carry state between these steps,
 * and SaveXLS clears workbook and sheet. Settings are read from AppGlobals.DbfSettings at each
 * use.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.ComponentModel;
using System.Linq;

using ae;
using ai;
using aj;
using bb;
using c;
using d;
using e;
using g;
using AppContext;
using Converters;
using Dbf;
using Options;

namespace DbfToXls
{
    public class DbfToXlsConverter : ConverterBase
    {
        /// <summary>
        /// Created by CreateFS and set to null by SaveXLS, so each Convert call works on a new
        /// instance.
        /// </summary>
        IWorkbook workbook = null;
        /// <summary>
        /// The sheet now receiving rows; while it is null, Convert's loop calls CreateSheet.
        /// </summary>
        Sheet sheet = null;
        /// <summary>
        /// True while CreateSheet has added the $$$temp$$$ placeholder that it must pass to fv
        /// again.
        /// </summary>
        bool sheetWasAdded = false;

        /// <summary>
        /// Row index for the next write into sheet. The header goes at row 0, so after the header
        /// it is 1, and each kept record adds one.
        /// </summary>
        int processed;
        /// <summary>
        /// Set by CreateFS from the output type. When processed reaches it, Convert starts another
        /// sheet: for .xls, 65535 rows means the header plus 65534 records per sheet.
        /// </summary>
        int maxRows;

        /// <summary>
        /// Set by OpenSource and cleared by CloseSource; Convert assumes it is open.
        /// </summary>
        DbfReader dbf = null;

        public override string GetVersion()
        {
            return "3.46";
        }

        public override string GetName()
        {
            return "dbf2xls";
        }

        public override string GetDescription()
        {
            return "DBF to XLS Converter";
        }

        /// <summary>
        /// Returns an empty list whatever the arguments.
        /// </summary>
        public override List<string> GetFileNames(string fileName, bool firstSelect)
        {
            List<string> extList = new List<string>();

            return extList;
        }

        /// <summary>
        /// Opens the .dbf named by SourcePath. Any exception or failed open leaves dbf null and returns
        /// false, so later steps must not run.
        /// </summary>
        public override bool OpenSource(BackgroundWorker worker)
        {
            bool res = false;
            try
            {
                worker.ReportProgress(0, new ProgressInfo(MessageKind.OpenReadFile, 0, SourcePath, ""));


                // A new reader is made for each open. Open is tried only when Reset returns true,
                // and Open's result becomes the method's result.
                dbf = new DbfReader();

                if (dbf.Reset())
                {
                    // The date mode is set only after a successful open. Convert's 'D' and 'T'
                    // branches accept only all-digit text of 8 or 14 characters.
                    if (res = dbf.Open(SourcePath))
                        dbf.SetDateMode("asis");
                }
            }
            catch (Exception)
            {
            }

            if (!res)
                dbf = null;

            return res;
        }

        /// <summary>
        /// Works whether or not OpenSource succeeded, and always returns true.
        /// </summary>
        public override bool CloseSource()
        {
            if (dbf != null)
                dbf.Close();

            dbf = null;

            return true;
        }

        /// <summary>
        /// Returns false without a usable workbook. Convert then reports OpenSaveFile, and nothing
        /// is saved because no sheet exists yet.
        /// </summary>
        bool CreateFS(BackgroundWorker worker)
        {
            try
            {
                // OutputType 0 gives an XlsWorkbook, and every other value gives an XlsxWorkbook.
                // GetOutputPath differs: it keeps the extension for values other than 0 and 1.
                switch (AppGlobals.DbfSettings.OutputType)
                {
                    case 0:
                        workbook = new XlsWorkbook();
                        maxRows = 65535;
                        break;
                    default:
                        workbook = new XlsxWorkbook();
                        maxRows = 1048576 - 4;
                        break;
                }

                workbook.gy(Defaults.bfe, Defaults.bff);

                // An existing output file is passed to the workbook before CreateSheet compares
                // sheet names, which the overwrite modes act on.
                if (File.Exists(OutputPath))
                {
                    worker.ReportProgress(0, new ProgressInfo(MessageKind.OpenReadFile, 0, OutputPath, ""));

                    try
                    {
                        // IntPtr.Size is 4 in a 32-bit process; only that branch also passes a
                        // temporary file path from Path.GetTempFileName.
                        if (IntPtr.Size == 4)
                            workbook.fd(OutputPath, Path.GetTempFileName());
                        else
                            workbook.fc(OutputPath);
                    }
                    catch (ReaderException)
                    {
                        // A ReaderException drops the workbook; any other exception returns false
                        // with workbook still set.
                        workbook = null;

                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Treats a trailing ".N" as a counter and raises it until the name is unused. For example,
        /// "orders" becomes "orders.1", and if that exists the next pass gives "orders.2".
        /// </summary>
        string createSheetName(string sheetName)
        {
            while (true)
            {
                bool exists = false;
                string n = Path.GetFileNameWithoutExtension(sheetName);
                string e = Path.GetExtension(sheetName);

                // Path.GetExtension keeps the leading dot, so it is removed before parsing.
                if (e.StartsWith("."))
                    e = e.Substring(1);

                int n1 = 0;
                // A missing or non-numeric suffix parses as 0, so counting starts at 1. A
                // non-numeric suffix is dropped: "a.b" becomes "a.1".
                int.TryParse(e, out n1);
                n1++;

                e = n1.ToString();

                sheetName = n + "." + e;

                // The candidate is compared with every sheet's wd(); a match sends the outer loop
                // round again with the next number.
                for (int i = 0; i < workbook.fw(); i++)
                {
                    Sheet s1 = workbook.fs(i);
                    if (s1.wd() == sheetName)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                    break;
            }

            return sheetName;
        }

        // return 1 = OK
        // return 0 = skip
        // return -1 = ask
        int CreateSheet(int k, BackgroundWorker worker)
        {
            // Sheet name is SheetName if set, else the source file name. Split parts after the first get
            // k appended: "orders", "orders1", "orders2".
            string sheetName = SheetName != null ? SheetName : Path.GetFileNameWithoutExtension(SourcePath);

            // For example, with k = 2, "orders" becomes "orders2".
            if (k > 0)
                sheetName += k.ToString();

            // These are reset first so every return path starts from a clean per-sheet state;
            // useType later raises processed to the reused sheet's to().
            sheet = null;
            sheetWasAdded = false;
            processed = 0;

            if (workbook.fw() > 0)
            {
                int n;
                Sheet s = null;
                // n ends as the index of the first sheet whose wd() equals the name, or -1 when
                // none does; s keeps the last sheet examined.
                for (n = 0; n < workbook.fw(); ++n)
                {
                    s = workbook.fs(n);
                    if (s.wd() == sheetName) //NAME EQUAL
                        break;
                }

                if (n >= workbook.fw())
                    n = -1;

                // A sheet with this name already exists; what happens depends on the overwrite
                // mode. In ask mode the worker blocks until the UI thread signals Answered with the
                // user's answer in Answer.
                if (n != -1)
                {
                    Answer = AppGlobals.DbfSettings.SheetExists;
                    if (Answer == OverwriteMode.askType)
                    {
                        worker.ReportProgress(0, new ProgressInfo(MessageKind.Confirm, 0, SourcePath, sheetName));
                        Answered.WaitOne(); // wait for user response
                    }

                    // default is listed first but catches only modes not named below, such as
                    // overwriteType; C# does not depend on case order.
                    switch (Answer)
                    {
                        default:
                            // When the workbook holds a single sheet, the $$$temp$$$ placeholder
                            // is added through fo before fv(n) and flagged, so the loop after
                            // sheet creation passes it to fv.
                            if (workbook.fw() == 1)
                            {

                                workbook.fo("$$$temp$$$");
                                sheetWasAdded = true;
                            }

                            workbook.fv(n);

                            break;

                        // Rows continue after the existing ones: processed takes the sheet's to(),
                        // and Convert writes a header only when that is 0.
                        case OverwriteMode.useType:
                            sheet = s;
                            processed = sheet.to();
                            break;

                        case OverwriteMode.skipType:
                            return 0;

                        // The clashing name gets a numeric suffix, for example "orders" becomes
                        // "orders.1", and a new sheet is made below under that name.
                        case OverwriteMode.uniqueType:
                            sheetName = createSheetName(sheetName);
                            break;

                        // Answer can still be askType after the wait; Convert treats -1 as a stop.
                        case OverwriteMode.askType:
                            return -1;
                    }
                }
            }

            // Every path except useType arrives with sheet null, so a sheet with the possibly
            // renamed name is made through fo.
            if (sheet == null)
                sheet = workbook.fo(sheetName);

            // remove the temporary sheet
            if (sheetWasAdded)
            {
                for (int n = 0; n < workbook.fw(); ++n)
                {
                    Sheet s = workbook.fs(n);
                    if (s.wd() == "$$$temp$$$")
                    {
                        workbook.fv(n);
                        break;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Returns false when the file cannot be written; the error is reported to the UI.
        /// References are dropped so the next conversion starts fresh.
        /// </summary>
        bool SaveXLS(BackgroundWorker worker)
        {
            // Only ReaderException from fj is caught; any other exception leaves this method.
            // workbook and sheet are cleared whether or not saving worked.
            bool saved = true;
            try
            {
                workbook.fj(OutputPath, true);
            }
            catch (ReaderException)
            {
                saved = false;
                worker.ReportProgress(0, new ProgressInfo(MessageKind.Error, 0, workbook.hj(), ""));
            }

            sheet = null;
            workbook = null;

            return saved;
        }

        /// <summary>
        /// OutputType 0 forces .xls and 1 forces .xlsx; any other value returns extName unchanged.
        /// For example, "data.dbf" with type 1 gives "data.xlsx".
        /// </summary>
        public override string GetOutputPath(string extName)
        {
            switch (AppGlobals.DbfSettings.OutputType)
            {
                default:
                    return extName;

                case 0:
                    return Path.ChangeExtension(extName, "xls");

                case 1:
                    return Path.ChangeExtension(extName, "xlsx");
            }
        }

        /// <summary>
        /// Slices fixed positions: characters 0-3 are the year, 4-5 the month and 6-7 the day. A
        /// 14-character value also has hours at 8-9, minutes at 10-11 and seconds at 12-13, while
        /// an 8-character value keeps the time at 0. Callers check length and digits first, because
        /// Substring(6, 2) needs at least 8 characters. The parts go to workbook.gj with 0 as the
        /// last argument, and its double is returned.
        /// </summary>
        double convertDate(string val)
        {
            double f = 0.0;

            string day, mon, year;

            string hh = "0";
            string mm = "0";
            string ss = "0";

            day = val.Substring(6, 2);
            mon = val.Substring(4, 2);
            year = val.Substring(0, 4);

            if (val.Length == 14)
            {
                hh = val.Substring(8, 2);
                mm = val.Substring(10, 2);
                ss = val.Substring(12, 2);
            }

            int d;
            int.TryParse(day, out d);
            int m;
            int.TryParse(mon, out m);
            int y;
            int.TryParse(year, out y);
            int hours;
            int.TryParse(hh, out hours);
            int minutes;
            int.TryParse(mm, out minutes);
            int seconds;
            int.TryParse(ss, out seconds);

            f = workbook.gj(y, m, d,
                hours, minutes, seconds, 0);

            return f;
        }


        /// <summary>
        /// Expects OpenSource to have succeeded. Returns false when the workbook cannot be built,
        /// when the overwrite question ends unsettled, or when saving fails. It returns true
        /// otherwise, including after a ReaderException stop.
        /// </summary>
        public override bool Convert(BackgroundWorker worker)
        {
            // get details file
            FileInfo info = new FileInfo(SourcePath);

            long sz = info.Length;
            // Progress is reported as a whole percentage of records read, from 0 upward.
            ProgressMaximum = 100;

            worker.ReportProgress(0, new ProgressInfo(MessageKind.StartReadBar, ProgressMaximum, "", ""));

            // filefilter
            System.Text.Encoding e = AppGlobals.DbfSettings.GetEncoding(AppGlobals.DbfSettings.CodePage);

            // The encoding is set before any field name or value is read, so the header names are
            // decoded with it too.
            dbf.SetEncoding(e);

            // Field selection is rebuilt for each file: FieldIndexes holds the chosen source field indexes,
            // FieldNames their output names at the same positions.
            FieldIndexes.Clear();
            FieldNames.Clear();
            // ChooseField sees each field index and name in source order. If FieldIndexes stays
            // empty, the loops below write every field under its source name.
            for (int n = 0; n < dbf.FieldCount(); n++)
                ChooseField(n, dbf.FieldName(n));

            if (!CreateFS(worker))
            {
                worker.ReportProgress(0, new ProgressInfo(MessageKind.OpenSaveFile, 0, OutputPath, ""));
                return false;
            }

            // sc is obtained once and passed to every date write (qm) in this conversion.
            ExportSession sc = workbook.fx();
            sc.md(ExportOption.DateFormat);

            // k counts split sheets and becomes the sheet-name suffix. perc is the last percentage
            // sent, starting at -1 so the first record always reports.
            int k = 0;
            int perc = -1;
            int i = 0;

            int xy = 0;
            // Collects every sheet used in this run, so column widths can be set on each split
            // part at the end.
            List<Sheet> sheets = new List<Sheet>();

            try
            {
                // The i == 0 clause makes a table with no records still pass once through sheet
                // creation.
                for (i = 0; i < dbf.RecordCount() || i == 0; ++i)
                {
                    // Entered on the first pass, when sheet is null, and whenever the current
                    // sheet has maxRows rows. k grows only for later sheets, so the first keeps
                    // the plain name.
                    if (processed >= maxRows || sheet == null)
                    {
                        if (sheet != null) // not a first iteration 
                        {
                            ++k;
                            processed = 0;
                        }

                        xy = CreateSheet(k, worker);
                        // -1 means the overwrite question was not settled. The run is marked
                        // stopped, the rows already written are saved, and false is returned.
                        if (xy == -1)
                        {
                            Stopped = true;
                            SaveXLS(worker);
                            return false;
                        }
                        else if (xy == 0) // skip
                        {
                            // Skipping ends the whole conversion, not just this sheet, after
                            // saving.
                            worker.ReportProgress(0, new ProgressInfo(MessageKind.SkipSheet, 0, SheetName, ""));
                            return SaveXLS(worker);
                        }

                        sheets.Add(sheet);

                        // Only a new or empty sheet gets a header; a reused sheet that already has
                        // rows does not.
                        if (processed == 0)
                        {
                            // j is the output column. Fields absent from FieldIndexes are skipped,
                            // and the rest are titled with the name at the same position in
                            // FieldNames.
                            int j = 0;
                            for (int i1 = 0; i1 < dbf.FieldCount(); i1++)
                            {
                                string val = dbf.FieldName(i1);

                                if (FieldIndexes.Count > 0)
                                {
                                    int i2 = FieldIndexes.IndexOf(i1);
                                    if (i2 == -1)
                                        continue;
                                    else
                                        val = FieldNames[i2];
                                }

                                sheet.qh(processed, j, HandleValue(val));
                                j++;
                            }

                            // The header takes row 0, so records start at row 1.
                            ++processed;
                        }
                    }

                    // Checked after sheet creation so an empty table still gets its header; LastRecord
                    // caps the record count and Stopped is the stop flag.
                    if (i >= dbf.RecordCount() || i > LastRecord || Stopped)
                        break;

                    // update progress 
                    int newp = (int)((100.0 * i) / dbf.RecordCount());
                    // For example, record 250 of 1000 gives 25. A report goes out only when the
                    // whole percentage changes.
                    if (perc != newp)
                    {
                        worker.ReportProgress(newp, new ProgressInfo(MessageKind.ChangeProgress, newp, "", ""));
                        perc = newp;
                    }

                    // seek to required pos in file
                    dbf.ReadRecord(i);

                    // write row to xls/x
                    if (AppGlobals.DbfSettings.SkipDeleted && dbf.IsDeleted())
                        continue;

                    // k1 is the output column and advances for every selected field, null ones
                    // included, so cells stay under their header. A deleted record skipped above
                    // leaves no blank row and is not counted in RecordsConverted, because continue
                    // bypasses both increments.
                    int k1 = 0;
                    for (int k2 = 0; k2 < dbf.FieldCount(); k2++)
                    {
                        if (FieldIndexes.Count > 0)
                        {
                            int i3 = FieldIndexes.IndexOf(k2);
                            if (i3 == -1)
                                continue;
                        }

                        string val = dbf.GetText(k2);

                        if (val == null) //nothing to do
                        {
                            k1++;
                            continue;
                        }

                        int leng = val.Length;

                        // AllAsText forces every field to be written as text, bypassing type handling.
                        if (AppGlobals.DbfSettings.AllAsText)
                        {
                            sheet.qh(processed, k1, HandleValue(val));
                        }

                        else
                            switch (dbf.FieldType(k2))
                            {
                                // Timestamps that are not 14 digits, or whose converted value is
                                // not positive, leave the cell empty and are not written as text.
                                case 'T':
                                    if (leng == 14 && val.All(char.IsDigit)) // YearMonDayHourMinSec
                                    {
                                        double f = convertDate(val);
                                        if (f > 0.0)
                                        {
                                            sheet.qm(processed, k1, f, sc);
                                        }
                                    }
                                    break;

                                case 'L':
                                    // Only 'T', 'Y' or '1' as the first character counts as true.
                                    // With LogicalAs > 0 the value is written as mapped text, otherwise
                                    // as a boolean cell.
                                    bool flag = "TY1".IndexOf(val[0]) != -1;

                                    // For example, "F" gives false; with LogicalAs at 0 it goes to
                                    // qp as false.
                                    if (AppGlobals.DbfSettings.LogicalAs > 0)
                                    {
                                        val = AppGlobals.DbfSettings.LogicalText(flag);
                                        sheet.qh(processed, k1, HandleValue(val));
                                    }
                                    else
                                    sheet.qp(processed, k1, flag);

                                    break;

                                case 'D':
                                    // Works like 'T' with 8 digits and no time part; any other
                                    // value leaves the cell empty.
                                    if (leng == 8 && val.All(char.IsDigit)) //YearMonDay
                                    {
                                        // only date
                                        double f = convertDate(val);
                                        if (f > 0.0)
                                            sheet.qm(processed, k1, f, sc);
                                    }
                                    break;

                                default:
                                    // Fields reported numeric by IsNumeric are written as numbers;
                                    // everything else is text after HandleValue.
                                    if (dbf.IsNumeric(k2))
                                        sheet.ql(processed, k1, dbf.GetNumber(k2));
                                    else
                                        sheet.qh(processed, k1, HandleValue(val));
                                    break;
                            }

                        k1++; //number cols actually recorded
                    }

                    // processed advances only for kept records, after all the row's cells are
                    // written.
                    ++processed;
                    ++RecordsConverted;
                }

                // For example, widths "10", "x" and "20" set column 0 to 10, leave column 1 alone,
                // and set column 2 to 20 when the sheet has at least three columns.
                if (AppGlobals.DbfSettings.ColumnWidths != null)
                {
                    // Widths from the settings are applied per column in order, up to each sheet's
                    // column count; unparsable or non-positive entries leave the width unchanged.
                    foreach (Sheet s in sheets)
                    for (int col = 0; col < Math.Min(AppGlobals.DbfSettings.ColumnWidths.Count(), s.tq()); col++)
                    {
                        double width = 0.0;
                        double.TryParse(AppGlobals.DbfSettings.ColumnWidths[col], out width);
                        if (width > 0.0)
                            s.rm(col, width);
                    }
                }
            }
            catch (ReaderException)
            {
                // A ReaderException ends the loop. The message carries the record index i and the
                // workbook's hj() text, and the rows written so far are still saved below.
                Stopped = true;
                worker.ReportProgress(0, new ProgressInfo(MessageKind.Error, 0, i.ToString() + " __ " + workbook.hj(), ""));
            }

            // A failed save returns false. Otherwise the result is true even after a stop, but the
            // success message is sent only when the run was not stopped.
            if (!SaveXLS(worker))
                return false;

            if (!Stopped)
                worker.ReportProgress(0, new ProgressInfo(MessageKind.SuccessFinished, 0, OutputPath, ""));

            return true;
        }

        /// <summary>
        /// Passes the value through TrimSpaces, then CutToCell, in that order.
        /// </summary>
        string HandleValue(string val)
        {
            val = AppGlobals.DbfSettings.TrimSpaces(val);
            val = AppGlobals.DbfSettings.CutToCell(val);

            return val;
        }

    }
}
