using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Options
{
    /// <summary>
    /// The settings as named text values: the main window's controls by their Name, the
    /// command-line switches by their text ("-records="). The typed members read and write them.
    /// </summary>
    internal abstract class OptionsBase
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// One value a line: name, tab, value.
        /// </summary>
        public string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dbf2xls", "settings.txt");

        public OverwriteMode amd;
        public List<string> InputExtensions = new List<string>();
        public string OutputExtension;
        public string OpenFilter;
        public string SaveFilter;
        public bool WithoutWindow;
        public bool QuitWhenDone;
        public string[] ColumnWidths;

        /// <summary>
        /// A value by name; "" when it was never set.
        /// </summary>
        public string this[string name]
        {
            get { return Values.TryGetValue(name, out string value) ? value : ""; }
            set { Values[name] = value; }
        }

        public int Number(string name)
        {
            int.TryParse(this[name], out int number);
            return number;
        }

        public int OutputType { get { return Number("typeOfFile"); } set { this["typeOfFile"] = value.ToString(); } }
        public bool AllAsText { get { return this["allCharacter"] == "True"; } set { this["allCharacter"] = value.ToString(); } }
        public int LogicalAs { get { return Number("logical"); } set { this["logical"] = value.ToString(); } }
        public OverwriteMode SheetExists { get { return (OverwriteMode)Number("sheetExists"); } set { this["sheetExists"] = ((int)value).ToString(); } }
        public int CodePage { get { return Number("codepage"); } set { this["codepage"] = value.ToString(); } }
        public int Spacing { get { return Number("-spacing="); } set { this["-spacing="] = value.ToString(); } }

        /// <summary>
        /// Deleted records are skipped unless -recall=1.
        /// </summary>
        public bool SkipDeleted { get { return this["-recall="] != "1"; } }

        public void Load()
        {
            if (File.Exists(SettingsFile))
                foreach (string line in File.ReadAllLines(SettingsFile))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                        this[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllLines(SettingsFile, Values.Select(value => value.Key + "\t" + value.Value));
        }

        /// <summary>
        /// Column widths from the saved "widths" value, split at commas; null when there is none.
        /// </summary>
        public void ReadWidths()
        {
            ColumnWidths = this["widths"] == "" ? null : this["widths"].Split(',');
        }

        /// <summary>
        /// Reads the command line: -type=N, the switches of GetOptionNames(), then the source and
        /// the output. A source means a run without the main window that quits when it ends.
        /// </summary>
        public void ReadCommandLine(string[] args)
        {
            int paths = 0;
            List<string> options = GetOptionNames();
            foreach (string arg in args)
            {
                string option = options.FirstOrDefault(name => arg.StartsWith(name, StringComparison.OrdinalIgnoreCase));
                if (arg.StartsWith("-type=", StringComparison.OrdinalIgnoreCase))
                    this["typeOfFile"] = arg.Substring(6);
                else if (option != null)
                    this[option] = arg.Substring(option.Length);
                else if (paths < 2)
                    this[paths++ == 0 ? "source" : "output"] = arg;
            }

            if (paths > 0)
            {
                WithoutWindow = QuitWhenDone = true;
                if (paths == 1)
                    this["output"] = "";
            }
        }

        /// <summary>
        /// The tool name, the quoted source and output, then args. The four numbers are taken and
        /// not used.
        /// </summary>
        public string FormatCommandLine(string args, string toolName, int a, int b, int c, int d)
        {
            return (toolName + " \"" + this["source"] + "\" \"" + this["output"] + "\" " + args).Trim();
        }

        /// <summary>
        /// A logical as text by LogicalAs: 1 "1"/"0", 2 "True"/"False", 3 "Yes"/"No".
        /// </summary>
        public string LogicalText(bool flag)
        {
            return new[] { "0", "1", "False", "True", "No", "Yes" }[(LogicalAs - 1) * 2 + (flag ? 1 : 0)];
        }

        public Encoding GetEncoding(int codePage)
        {
            return Encoding.GetEncoding(codePage);
        }

        public string TrimSpaces(string value)
        {
            return Spacing == 0 ? value.TrimEnd(' ') : value;
        }

        /// <summary>
        /// A cell holds 32767 characters at most.
        /// </summary>
        public string CutToCell(string value)
        {
            return value.Length > 32767 ? value.Substring(0, 32767) : value;
        }

        public string OutputTypeText()
        {
            return OutputType.ToString();
        }

        public abstract string GetCommandLine(string args);
        public abstract List<string> GetOptionNames();
        public abstract ListViewItem CreateListItem();
    }
}
