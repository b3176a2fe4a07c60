/*
 * Reads a table with every field type through DbfReader. The table has a record in Cyrillic text
 * from code page 1251, a record of blanks and a deleted record. The checks cover names and type
 * letters, the text of each field in "asis" mode, which fields count as numeric, and dates shaped
 * by a pattern.
 */
using System;
using System.Linq;
using System.Text;

using Xunit;

using Dbf;

public class ReaderTests
{
    [Fact]
    public void ReadsEveryTypeBlanksAndTheDeletedMark()
    {
        string path = Tables.Write("types.dbf", Tables.AllTypes, new[]
        {
            Tables.Row("Иван", "20210305", "T", "Первая заметка", 7),
            new object[] { "", "", "", "", "", null, null, null, null, null },
            Tables.Row("Gone", "19991231", "F", "memo", 3)
        }, 2);

        DbfReader dbf = new DbfReader();
        Assert.True(dbf.Reset() && dbf.Open(path));
        dbf.SetEncoding(Encoding.GetEncoding(1251));
        dbf.SetDateMode("asis");
        Assert.Equal(3, dbf.RecordCount());
        Assert.Equal("NAME PRICE RATE BORN OK NOTE SEEN QTY WEIGHT COST", string.Join(" ", Enumerable.Range(0, dbf.FieldCount()).Select(dbf.FieldName)));
        Assert.Equal("CNFDLMTIBY", new string(Enumerable.Range(0, dbf.FieldCount()).Select(dbf.FieldType).ToArray()));

        dbf.ReadRecord(0);
        Assert.False(dbf.IsDeleted());
        // In "asis" mode a D field reads as yyyyMMdd and a T field as yyyyMMddHHmmss. C keeps its
        // padding to the field length of 12.
        Assert.Equal(new[] { "Иван        ", "12.50", "1.250", "20210305", "T", "Первая заметка", "20210305143015", "7", "2.5", "12.34" }, Enumerable.Range(0, 10).Select(dbf.GetText));
        // N, F, I, B and Y count as numeric, while C, D, L, M and T do not.
        Assert.Equal("NFIBY", new string(Enumerable.Range(0, 10).Where(dbf.IsNumeric).Select(dbf.FieldType).ToArray()));
        Assert.Equal(12.5, dbf.GetNumber(1));

        dbf.ReadRecord(1);
        Assert.Equal(new[] { "            ", null, null, null, null, null, null, "0" }, Enumerable.Range(0, 8).Select(dbf.GetText));

        dbf.ReadRecord(2);
        // A deleted record is still read, and the '*' in its first byte sets IsDeleted.
        Assert.True(dbf.IsDeleted());
        Assert.Equal("memo", dbf.GetText(5));

        // Any mode but "asis" is the pattern of D and T values.
        dbf.SetDateMode("yyyy-MM-dd HH:mm");
        Assert.Equal("1999-12-31 00:00", dbf.GetText(3));
        Assert.Equal("2021-03-05 14:30", dbf.GetText(6));
        dbf.Close();
    }
}
