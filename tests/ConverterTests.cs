/*
 * Runs the converter on FoxPro tables and reads the workbooks back with NPOI. Each step first
 * replaces the shared settings with Tables.Settings, then writes a table, converts it and compares
 * the sheet text cell by cell. The tests cover every field type, the switches that pick records,
 * fields and text forms, an output workbook that already exists, a long table split over sheets,
 * and settings saved and loaded again.
 */
using System;
using System.IO;
using System.Linq;

using NPOI.SS.UserModel;
using Xunit;

using AppContext;
using Options;

public class ConverterTests
{
    /// <summary>
    /// Three records, and the one at index 1 ("Gone") is marked deleted. Bob's date is "", which
    /// Write pads with spaces, so it is a blank date rather than zero bytes.
    /// </summary>
    static string Table(string name)
    {
        return Tables.Write(name, Tables.AllTypes, new[]
        {
            Tables.Row("Ann  ", "20210305", "T", "first", 7),
            Tables.Row("Gone", "19991231", "T", "deleted", 2),
            Tables.Row("Bob", "", "F", "second", 3)
        }, 1);
    }

    [Theory]
    [InlineData(0, ".xls")]
    [InlineData(1, ".xlsx")]
    public void ConvertsATableToAWorkbook(int type, string extension)
    {
        // Type 0 is expected to give .xls and type 1 .xlsx. The output is named ".out" on purpose,
        // so the converter must put the extension of the chosen type in its place.
        Tables.Settings("-type=" + type);
        string source = Table("types" + type + ".dbf");
        Assert.True(Tables.Convert(source, Path.Combine(Tables.Folder, "types" + type + ".out")));

        // The sheet takes the source's file name without its extension. "Gone" is missing from the
        // text because deleted records are skipped unless -recall=1.
        ISheet sheet = Tables.Open(Path.ChangeExtension(Path.Combine(Tables.Folder, "types" + type + ".out"), extension)).GetSheet("types" + type);
        // Dates show in "m/d/yy h:mm", so BORN ends in 0:00 and SEEN loses its 15 seconds. Bob's
        // blank BORN becomes an empty cell.
        Assert.Equal("NAME|PRICE|RATE|BORN|OK|NOTE|SEEN|QTY|WEIGHT|COST\n"
            + "Ann|12.5|1.25|3/5/21 0:00|TRUE|first|3/5/21 14:30|7|2.5|12.34\n"
            + "Bob|12.5|1.25||FALSE|second|3/5/21 14:30|3|2.5|12.34", Tables.Text(sheet));
        // PRICE is stored as text in the table but must become a numeric cell.
        Assert.Equal(CellType.Numeric, sheet.GetRow(1).GetCell(1).CellType);
        Assert.True(DateUtil.IsCellDateFormatted(sheet.GetRow(1).GetCell(6)));
    }

    [Fact]
    public void SwitchesAndSettingsShapeTheValues()
    {
        string source = Table("shape.dbf");
        string output = Path.Combine(Tables.Folder, "shape.xls");

        // -recall=1 keeps the deleted "Gone", and -records=2 then counts it, so Bob is left out.
        // "name" is expected to match NAME whatever the case. LogicalAs 3 picks index (3-1)*2+1 =
        // 5 in LogicalText, which is "Yes".
        Tables.Settings("-records=2", "-fields=name,OK", "-recall=1").LogicalAs = 3;
        Tables.Convert(source, output);
        Assert.Equal("NAME|OK\nAnn|Yes\nGone|Yes", Tables.Text(Tables.Open(output).GetSheetAt(0)));

        // -spacing=1 makes TrimSpaces keep Ann's padding to 12 characters. AllAsText writes PRICE
        // and BORN as their table text. Bob's blank date writes no cell, so his row is only two
        // cells long.
        Tables.Settings("-spacing=1", "-fields=NAME,PRICE,BORN").AllAsText = true;
        Tables.Convert(source, output);
        Assert.Equal("NAME|PRICE|BORN\nAnn         |12.50|20210305\nBob         |12.50", Tables.Text(Tables.Open(output).GetSheetAt(0)));
        Assert.Equal(CellType.String, Tables.Open(output).GetSheetAt(0).GetRow(1).GetCell(1).CellType);
    }

    [Fact]
    public void AnExistingWorkbookKeepsItsSheetsAndAnExistingSheetFollowsTheMode()
    {
        string other = Tables.Write("other.dbf", "A:C:1", new[] { new object[] { "x" } });
        string[] expected = { "t:2 other:2", "t:4 other:2", "t:3 other:2", "t:3 t.1:2 other:2" };
        // The expected strings are indexed by the enum value, so their order must follow
        // overwriteType, useType, skipType, uniqueType.
        foreach (OverwriteMode mode in new[] { OverwriteMode.overwriteType, OverwriteMode.useType, OverwriteMode.skipType, OverwriteMode.uniqueType })
        {
            string output = Path.Combine(Tables.Folder, "exists" + mode + ".xls");
            // Fresh settings leave sheetExists unset, and Number gives 0 for "", which is
            // overwriteType. The first run therefore always writes sheet "t" with a header and 2
            // records, which is 3 rows.
            Tables.Settings();
            Tables.Convert(Tables.Write("t.dbf", "NAME:C:5", new[] { new object[] { "old" }, new object[] { "old" } }), output);

            AppGlobals.DbfSettings.SheetExists = mode;
            // The outcomes of a 1-record "t": overwrite replaces the sheet (2 rows), use appends
            // without a new header (3+1 = 4), skip leaves it at 3, and unique adds "t.1". The
            // later "other" table must be added next to "t" and must not replace the workbook.
            Assert.True(Tables.Convert(Tables.Write("t.dbf", "NAME:C:5", new[] { new object[] { "new" } }), output));
            Tables.Convert(other, output);
            IWorkbook book = Tables.Open(output);
            Assert.Equal(expected[(int)mode], string.Join(" ", Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i) + ":" + (book.GetSheetAt(i).LastRowNum + 1))));
        }
    }

    [Fact]
    public void ALongTableGoesOnInASecondSheetAndGetsTheWidths()
    {
        // 65535 records plus a header make 65536 rows, the row limit of an .xls sheet. The
        // expected split is a header and 65534 records on "long", then a header and 1 record on
        // "long1".
        string source = Tables.Write("long.dbf", "N:C:1 M:C:1", Enumerable.Repeat(new object[] { "a", "b" }, 65535));
        DbfOptions.DbfConverterOptions settings = Tables.Settings();
        // "x" is not a number, so only the first column is expected to get 20 characters (20*256
        // in NPOI units). The second column must keep some other width.
        settings["widths"] = "20,x";
        settings.ReadWidths();

        // Passing the source path as the output is expected to write a workbook of the default
        // type next to the table, with its extension changed to .xls.
        Assert.True(Tables.Convert(source, source));
        IWorkbook book = Tables.Open(Path.ChangeExtension(source, ".xls"));
        Assert.Equal(new[] { "long", "long1" }, new[] { book.GetSheetName(0), book.GetSheetName(1) });
        Assert.Equal(new[] { 65535, 2 }, new[] { book.GetSheetAt(0).LastRowNum + 1, book.GetSheetAt(1).LastRowNum + 1 });
        Assert.Equal(20 * 256, book.GetSheetAt(1).GetColumnWidth(0));
        Assert.NotEqual(20 * 256, book.GetSheetAt(1).GetColumnWidth(1));
    }

    [Fact]
    public void SavedSettingsComeBackInANewRun()
    {
        // "in.dbf" is the first argument that is not a switch, so ReadCommandLine stores it under
        // "source".
        DbfOptions.DbfConverterOptions settings = Tables.Settings("in.dbf", "-type=1");
        settings.SheetExists = OverwriteMode.askType;
        settings["widths"] = "12,30";
        settings.Save();

        // A new object gets the same SettingsFile path from Tables.Settings, so Load reads the
        // file that Save just wrote, one tab-separated pair per line.
        DbfOptions.DbfConverterOptions next = Tables.Settings();
        next.Load();
        next.ReadWidths();
        Assert.Equal(1, next.OutputType);
        Assert.Equal(OverwriteMode.askType, next.SheetExists);
        Assert.Equal("in.dbf", next["source"]);
        Assert.Equal(new[] { "12", "30" }, next.ColumnWidths);
    }
}
