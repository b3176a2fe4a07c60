using System;
using System.Linq;
using System.Text;

using Xunit;

using ah;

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
        Assert.True(dbf.act() && dbf.acv(path));
        dbf.afj(Encoding.GetEncoding(1251));
        dbf.afk("asis");
        Assert.Equal(3, dbf.acx());
        Assert.Equal("NAME PRICE RATE BORN OK NOTE SEEN QTY WEIGHT COST", string.Join(" ", Enumerable.Range(0, dbf.acy()).Select(dbf.aew)));
        Assert.Equal("CNFDLMTIBY", new string(Enumerable.Range(0, dbf.acy()).Select(dbf.aey).ToArray()));

        dbf.ada(0);
        Assert.False(dbf.adq());
        Assert.Equal(new[] { "Иван        ", "12.50", "1.250", "20210305", "T", "Первая заметка", "20210305143015", "7", "2.5", "12.34" }, Enumerable.Range(0, 10).Select(dbf.adh));
        Assert.Equal("NFIBY", new string(Enumerable.Range(0, 10).Where(dbf.ado).Select(dbf.aey).ToArray()));
        Assert.Equal(12.5, dbf.adj(1));

        dbf.ada(1);
        Assert.Equal(new[] { "            ", null, null, null, null, null, null, "0" }, Enumerable.Range(0, 8).Select(dbf.adh));

        dbf.ada(2);
        Assert.True(dbf.adq());
        Assert.Equal("memo", dbf.adh(5));

        // Any mode but "asis" is the pattern of D and T values.
        dbf.afk("yyyy-MM-dd HH:mm");
        Assert.Equal("1999-12-31 00:00", dbf.adh(3));
        Assert.Equal("2021-03-05 14:30", dbf.adh(6));
        dbf.acw();
    }
}
