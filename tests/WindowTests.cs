/*
 * Drives the WinForms window and the built program. It clicks Convert and waits for the status
 * text, and checks the command line that grows as switches are checked. It runs dbf2xls.exe under
 * mono with a source and output so that it converts without a window. It also opens the table and
 * workbook previews, including on a file that is not a table.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

using AppContext;
using DbfPreview;
using SettingsUi;
using XlsPreview;

public class WindowTests
{
    static string Table(string name)
    {
        return Tables.Write(name, "NAME:C:10 QTY:N:5", new[] { new object[] { "Ann", "3" }, new object[] { "Bob", "4" } });
    }

    [Fact]
    public void TheConvertButtonSavesTheSettingsAndConverts()
    {
        Tables.Settings();
        string output = Path.Combine(Tables.Folder, "window.xlsx");
        // The form works on the AppGlobals settings that Tables.Settings just replaced.
        using (SettingsForm form = new SettingsForm())
        {
            form.Show();
            form.source.Text = Table("window.dbf");
            form.output.Text = output;
            ((ComboBox)form.Controls.Find("typeOfFile", true)[0]).SelectedIndex = 1;
            form.convert.PerformClick();

            // The conversion runs on a background worker, so this loop pumps the message queue
            // with DoEvents until the status reports the end, for 30 seconds at most.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!form.status.Text.EndsWith("records converted") && DateTime.Now < end)
                Application.DoEvents();
            Assert.Equal("2 records converted", form.status.Text);
        }

        Assert.Equal("NAME|QTY\nAnn|3\nBob|4", Tables.Text(Tables.Open(output).GetSheetAt(0)));
        Assert.Contains("typeOfFile\t1", File.ReadAllLines(AppGlobals.DbfSettings.SettingsFile));
    }

    [Fact]
    public void TheCommandLineButtonShowsTheCheckedSwitches()
    {
        Tables.Settings("-records=5");
        using (SettingsForm form = new SettingsForm())
        {
            form.Show();
            form.source.Text = "in.dbf";
            form.output.Text = "out.xls";
            // Switches start unchecked, so only -type=0 shows at first. Checking item 1 adds the
            // -records=5 value that was read into the settings.
            form.commandButton.PerformClick();
            Assert.Equal("DBF2XLS \"in.dbf\" \"out.xls\" -type=0", form.commandText.Text);

            form.commandList.Items[1].Checked = true;
            Assert.Equal("DBF2XLS \"in.dbf\" \"out.xls\" -type=0 -records=5", form.commandText.Text);
        }
    }

    [Fact]
    public void TheProgramConvertsFromTheCommandLineWithoutTheWindow()
    {
        string output = Path.Combine(Tables.Folder, "cli.xlsx");
        // -records=1 limits the output to Ann. The working directory is the test binaries' folder,
        // where dbf2xls.exe is expected to be.
        ProcessStartInfo start = new ProcessStartInfo("mono", "dbf2xls.exe \"" + Table("cli.dbf") + "\" \"" + output + "\" -type=1 -records=1")
        {
            UseShellExecute = false,
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        };
        // Under mono, ApplicationData follows XDG_CONFIG_HOME, so the program's settings file goes
        // into the test folder.
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Tables.Folder;
        using (Process process = Process.Start(start))
            Assert.True(process.WaitForExit(60000));

        Assert.Equal("NAME|QTY\nAnn|3", Tables.Text(Tables.Open(output).GetSheetAt(0)));
    }

    [Fact]
    public void TheViewButtonsPreviewTheTableAndTheWorkbook()
    {
        Tables.Settings();
        string source = Table("view.dbf");
        string text = Path.Combine(Tables.Folder, "text.dbf");
        File.WriteAllText(text, "just some text, not a table");
        // Makes view.xls next to the table for the workbook preview further on.
        Tables.Convert(source, source);

        using (SettingsForm form = new SettingsForm())
        {
            Assert.True(form.showDBFPreview(source));
            // Last() picks the preview window that was opened most recently.
            DbfPreviewForm dbf = Application.OpenForms.OfType<DbfPreviewForm>().Last();
            Assert.Equal(source, dbf.Text);
            Assert.Equal("2 Records | 2 Fields", dbf.fileInfo.Text);
            Assert.Equal("QTY", dbf.grid.Columns[1].HeaderText);
            Assert.Equal("4", dbf.grid.Rows[1].Cells[1].Value);
            dbf.Close();

            form.showDBFPreview(text);
            dbf = Application.OpenForms.OfType<DbfPreviewForm>().Last();
            // A file that is not a table is expected to leave the preview without a title file and
            // with a "Cannot load file" message.
            Assert.Equal("No file", dbf.Text);
            Assert.Equal("Cannot load file " + text, dbf.fileInfo.Text);
            dbf.Close();

            Assert.True(form.showXlsPreview(Path.ChangeExtension(source, ".xls")));
            XlsPreviewForm xls = Application.OpenForms.OfType<XlsPreviewForm>().Last();
            // fileInfo is private, so reflection reads it. The 3 rows are the header plus 2
            // records.
            Assert.Equal("3 Rows | 2 Columns", ((Label)typeof(XlsPreviewForm).GetField("fileInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xls)).Text);
            xls.Close();
            // A .dbf given to the workbook preview is expected to give false.
            Assert.False(form.showXlsPreview(source));
        }
    }
}
