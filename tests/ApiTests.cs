/*
 * Checks the public conversion call end to end: it writes a two-record table, converts it to .xlsx
 * keeping only PRICE, and reads the workbook back. A source that does not exist is expected to
 * give false.
 */
using System.IO;

using Xunit;

using Converters;

public class ApiTests
{
    [Fact]
    public void TheApiConvertsATableAndFailsOnAMissingOne()
    {
        string source = Tables.Write("api.dbf", "NAME:C:10 PRICE:N:8", new[] { new object[] { "Ann", "1.5" }, new object[] { "Bob", "2" } });
        string output = Path.Combine(Tables.Folder, "api.xlsx");

        Assert.True(new dbf2xlsAPI().Convert(source, output, "-type=1", "-fields=PRICE"));
        Assert.Equal("PRICE\n1.5\n2", Tables.Text(Tables.Open(output).GetSheetAt(0)));
        Assert.False(new dbf2xlsAPI().Convert(Path.Combine(Tables.Folder, "missing.dbf"), output));
    }
}
