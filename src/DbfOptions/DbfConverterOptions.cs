/*
 * Supplies the DBF-to-Excel defaults on top of OptionsBase. The constructor sets both overwrite
 * modes, adds dbf to the input extensions, and sets the open and save dialog filters, the xls
 * output extension, zero spacing and code page 1251. GetCommandLine tags the command line DBF2XLS
 * through FormatCommandLine. GetOptionNames lists the switch prefixes, each ending in '=', and
 * CreateListItem builds the checked output-type entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Options;

namespace DbfOptions
{
    internal class DbfConverterOptions : OptionsBase
    {
        public DbfConverterOptions()
        {
            amd = OverwriteMode.useType;
            SheetExists = OverwriteMode.overwriteType;
            // InputExtensions is appended to, not replaced.
            InputExtensions.Add("dbf");
            OpenFilter = "DBF (dBase, FoxPro) files|*.dbf|";
            OutputExtension = "xls";
            SaveFilter = "Excel files|*.xls;*.xlsx|";
            Spacing = 0;
            CodePage = 1251;
        }

        public override string GetCommandLine(string args)
        {
            return FormatCommandLine(args, "DBF2XLS", 1, 1, 2, 1);
        }

        /// <summary>
        /// A new list is built on every call, so a caller can change the one it gets without
        /// affecting later calls.
        /// </summary>
        public override List<string> GetOptionNames()
        {
            return new List<string>()
            {
                "-outcharset=",
                "-header=",
                "-body=",
                "-types=",
                "-records=",
                "-fields=",
                "-quotes=",
                "-allinquotes=",
                "-beforeslash=",
                "-beforequotes=",
                "-date=",
                "-nulldate=",
                "-blocksize=",
                "-driver=",
                "-recall=",
                "-recno=",
                "-delmark=",
                "-cdata=",
                "-brackets=",
                "-backticks=",
                "-names=",
                "-addgo=",
                "-drop=",
                "-fieldnames=",
                "-uppercase=",
                "-memochar=",
                "-precision=",
                "-spacing=",
                "-skipzero=",
                "-maxfilesize=",
                "-password="
            };
        }

        /// <summary>
        /// The entry's text is "-type=" followed by OutputTypeText(), and it starts checked.
        /// </summary>
        public override ListViewItem CreateListItem()
        {
            ListViewItem item = new ListViewItem("-type=" + OutputTypeText());
            item.Checked = true;
            return item;
        }
    }
}
