using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using an;
using AppContext;

namespace ay
{
    public abstract class ConverterBase
    {
        public string bam;
        public string bas;
        public string bao;
        public int baq;
        public int bar;
        public AutoResetEvent bav = new AutoResetEvent(false);
        public OverwriteMode bax;
        public int bbb = int.MaxValue;
        public bool bbc;
        public List<int> bbd = new List<int>();
        public List<string> bbe = new List<string>();

        public abstract string GetVersion();
        public abstract string GetName();
        public abstract string GetDescription();
        public abstract List<string> GetFileNames(string fileName, bool firstSelect);
        public abstract bool OpenSource(BackgroundWorker worker);
        public abstract bool CloseSource();
        public abstract string GetOutputPath(string extName);
        public abstract bool Convert(BackgroundWorker worker);

        /// <summary>
        /// Chooses the field when "-fields=" names it.
        /// </summary>
        public void bcu(int index, string name)
        {
            if (AppGlobals.DbfSettings["-fields="].Split(',').Any(field => field.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                bbd.Add(index);
                bbe.Add(name);
            }
        }

        /// <summary>
        /// Converts one source; the output is the source's name when none is given. "-records=" N
        /// converts the first N records.
        /// </summary>
        public bool Run(BackgroundWorker worker, string source, string output)
        {
            bam = source;
            bas = GetOutputPath(string.IsNullOrEmpty(output) ? source : output);
            bbb = int.TryParse(AppGlobals.DbfSettings["-records="], out int records) && records > 0 ? records - 1 : int.MaxValue;
            bbc = false;
            bar = 0;

            if (!OpenSource(worker))
                return false;

            bool result = Convert(worker);
            CloseSource();
            return result;
        }
    }
}
