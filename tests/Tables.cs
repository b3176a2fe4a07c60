/*
 * Shared helpers for every test class. They build FoxPro tables byte by byte with their .fpt memo
 * files, put a fresh settings object into AppGlobals, run the converter and turn sheets back into
 * text. The settings and the converter live in static AppGlobals state, so the assembly attribute
 * runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

using NPOI.SS.UserModel;
using Xunit;

using AppContext;
using DbfOptions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes FoxPro tables for the tests, resets the settings, converts and reads workbooks back.
/// </summary>
static class Tables
{
    /// <summary>
    /// A GUID folder under the temp path, created once when the class is first used, so runs do not
    /// share files.
    /// </summary>
    public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbf2xls-tests", Guid.NewGuid().ToString())).FullName;

    /// <summary>
    /// Each field is NAME:TYPE:LENGTH, separated by spaces; the types are C N F D L M T I B Y.
    /// </summary>
    public const string AllTypes = "NAME:C:12 PRICE:N:8 RATE:F:6 BORN:D:8 OK:L:1 NOTE:M:4 SEEN:T:8 QTY:I:4 WEIGHT:B:8 COST:Y:8";

    public static object[] Row(string name, string born, string ok, string note, int qty)
    {
        return new object[] { name, " 12.50", "1.250", born, ok, note, new DateTime(2021, 3, 5, 14, 30, 15), qty, 2.5, 12.34m };
    }

    /// <summary>
    /// Writes a table of fields "NAME:TYPE:LENGTH"; M text goes to the .fpt beside it.
    /// </summary>
    public static string Write(string name, string fields, IEnumerable<object[]> rows, params int[] deleted)
    {
        string path = Path.Combine(Folder, name);
        Encoding encoding = Encoding.GetEncoding(1251);
        string[][] specs = fields.Split(' ').Select(field => field.Split(':')).ToArray();
        List<byte> body = new List<byte>();
        // The memo file starts with a 512-byte header whose bytes 6 and 7 hold the block size 64,
        // big-endian. Every memo is then aligned to 64 bytes.
        List<byte> memo = new List<byte>(new byte[512]) { [7] = 64 };
        int count = 0;
        foreach (object[] row in rows)
        {
            // Each record begins with '*' when its zero-based index is in deleted, otherwise with
            // a space.
            body.Add((byte)(deleted.Contains(count++) ? '*' : ' '));
            for (int i = 0; i < specs.Length; i++)
                switch (row[i] == null ? "" : specs[i][1])
                {
                    // A null value writes LENGTH zero bytes whatever the field type.
                    case "": body.AddRange(new byte[int.Parse(specs[i][2])]); break;
                    case "I": body.AddRange(BitConverter.GetBytes((int)row[i])); break;
                    case "B": body.AddRange(BitConverter.GetBytes((double)row[i])); break;
                    // Currency is a 64-bit integer scaled by 10000, so 12.34 is written as 123400.
                    case "Y": body.AddRange(BitConverter.GetBytes((long)((decimal)row[i] * 10000))); break;
                    case "T":
                        DateTime time = (DateTime)row[i];
                        // Julian day number: 1970-01-01 is day 2440588, so 2021-03-05 (18691 days
                        // later) is written as 2459279.
                        body.AddRange(BitConverter.GetBytes((int)(time.Date - new DateTime(1970, 1, 1)).TotalDays + 2440588));
                        // Milliseconds since midnight: 14:30:15 gives 52215000.
                        body.AddRange(BitConverter.GetBytes((int)time.TimeOfDay.TotalMilliseconds));
                        break;
                    case "M":
                        // The record stores the memo's block number. The first memo starts at byte
                        // 512, which is block 8.
                        body.AddRange(BitConverter.GetBytes(memo.Count / 64));
                        byte[] text = encoding.GetBytes((string)row[i]);
                        // Reversing the two little-endian integers gives the block header in
                        // big-endian order: type 1 first, then the length, then the 1251 text.
                        memo.AddRange(BitConverter.GetBytes(text.Length).Concat(BitConverter.GetBytes(1)).Reverse().Concat(text));
                        // Pads to the next 64-byte boundary: "first" with its 8-byte header is 13
                        // bytes, so 51 zeros follow. The outer % 64 adds nothing when the memo
                        // already ends on a boundary.
                        memo.AddRange(new byte[(64 - memo.Count % 64) % 64]);
                        break;
                    // C, N, F, D and L values are written as 1251 text padded on the right to the
                    // field length. A longer value is not cut.
                    default: body.AddRange(encoding.GetBytes(((string)row[i]).PadRight(int.Parse(specs[i][2])))); break;
                }
        }

        List<byte> header = new List<byte> { 0x30, 126, 12, 13 };
        header.AddRange(BitConverter.GetBytes(count));
        // The header is 32 bytes, plus 32 for each field, plus the terminator byte. Ten fields
        // give 353.
        header.AddRange(BitConverter.GetBytes((ushort)(33 + 32 * specs.Length)));
        // The record length is 1 for the deletion byte plus the field lengths. AllTypes gives 1+67
        // = 68.
        header.AddRange(BitConverter.GetBytes((ushort)(1 + specs.Sum(spec => int.Parse(spec[2])))));
        header.AddRange(new byte[20]);
        foreach (string[] spec in specs)
        {
            // The name goes at offset 0 in ASCII, the type letter at 11 and the length at 16.
            // Everything else stays zero.
            byte[] descriptor = new byte[32];
            Encoding.ASCII.GetBytes(spec[0]).CopyTo(descriptor, 0);
            descriptor[11] = (byte)spec[1][0];
            descriptor[16] = byte.Parse(spec[2]);
            header.AddRange(descriptor);
        }
        header.Add(0x0D);
        File.WriteAllBytes(path, header.Concat(body).ToArray());
        // The .fpt is written even for tables without M fields, and then holds only the 512-byte
        // header.
        File.WriteAllBytes(Path.ChangeExtension(path, ".fpt"), memo.ToArray());
        return path;
    }

    /// <summary>
    /// Default settings with the command line's switches, kept in the test folder.
    /// </summary>
    public static DbfConverterOptions Settings(params string[] switches)
    {
        // A new object on each call drops any values left by earlier tests. Its file in the test
        // folder keeps Save and Load away from the user's settings.
        AppGlobals.DbfSettings = new DbfConverterOptions { SettingsFile = Path.Combine(Folder, "settings.txt") };
        // An argument that is not a switch becomes the source and sets WithoutWindow and
        // QuitWhenDone, just as on the real command line.
        AppGlobals.DbfSettings.ReadCommandLine(switches);
        return AppGlobals.DbfSettings;
    }

    public static bool Convert(string source, string output)
    {
        // Each run gets its own BackgroundWorker with progress reporting on. The result is the
        // converter's success flag.
        return AppGlobals.XlsConverter.Run(new BackgroundWorker { WorkerReportsProgress = true }, source, output);
    }

    public static IWorkbook Open(string path)
    {
        // WorkbookFactory works out .xls or .xlsx from the file's contents, not from its name.
        using (FileStream stream = File.OpenRead(path))
            return WorkbookFactory.Create(stream);
    }

    /// <summary>
    /// A sheet's cells as text, a row a line, cells joined by '|'.
    /// </summary>
    public static string Text(ISheet sheet)
    {
        // The invariant culture makes numbers and dates format the same on any machine.
        DataFormatter formatter = new DataFormatter(System.Globalization.CultureInfo.InvariantCulture);
        // Each row is read from cell 0 up to LastCellNum, so a row with fewer cells gives a
        // shorter line.
        return string.Join("\n", Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join("|", Enumerable.Range(0, sheet.GetRow(r).LastCellNum).Select(c => formatter.FormatCellValue(sheet.GetRow(r).GetCell(c))))));
    }
}
