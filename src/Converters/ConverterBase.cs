/*
 * Abstract base for a converter that turns one source file into an output file. Run fills the
 * paths and the record limit, then calls OpenSource, Convert and CloseSource in that order.
 * Stopped, Answer and Answered are shared with the form while the conversion runs on its
 * BackgroundWorker. ChooseField fills FieldIndexes and FieldNames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using AppContext;
using Options;

namespace Converters
{
    public abstract class ConverterBase
    {
        public string SourcePath;
        public string OutputPath;
        public string SheetName;
        public int ProgressMaximum;
        public int RecordsConverted;
        /// <summary>
        /// Starts unsignalled and resets itself after one wait. The form's Confirm handler stores
        /// Answer before it sets this event.
        /// </summary>
        public AutoResetEvent Answered = new AutoResetEvent(false);
        public OverwriteMode Answer;
        /// <summary>
        /// Zero-based index of the last record to convert; int.MaxValue means no limit.
        /// </summary>
        public int LastRecord = int.MaxValue;
        public bool Stopped;
        /// <summary>
        /// Filled in parallel with FieldNames by ChooseField, so the same position in both lists
        /// describes one field.
        /// </summary>
        public List<int> FieldIndexes = new List<int>();
        public List<string> FieldNames = new List<string>();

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
        public void ChooseField(int index, string name)
        {
            // Each listed name is trimmed and compared without case, so "-fields=NAME, price"
            // picks the fields NAME and PRICE.
            if (AppGlobals.DbfSettings["-fields="].Split(',').Any(field => field.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                FieldIndexes.Add(index);
                FieldNames.Add(name);
            }
        }

        /// <summary>
        /// Converts one source; the output is the source's name when none is given. "-records=" N
        /// converts the first N records.
        /// </summary>
        public bool Run(BackgroundWorker worker, string source, string output)
        {
            SourcePath = source;
            // An empty output falls back to the source path, and GetOutputPath derives the real
            // output path from it.
            OutputPath = GetOutputPath(string.IsNullOrEmpty(output) ? source : output);
            // "-records=10" gives 9, the index of the tenth record. A missing, non-numeric, zero
            // or negative value gives int.MaxValue.
            LastRecord = int.TryParse(AppGlobals.DbfSettings["-records="], out int records) && records > 0 ? records - 1 : int.MaxValue;
            // Resets the stop flag and the record count so that a previous run's values do not
            // carry over into this one.
            Stopped = false;
            RecordsConverted = 0;

            // When the source cannot be opened, neither Convert nor CloseSource is called.
            if (!OpenSource(worker))
                return false;

            bool result = Convert(worker);
            // CloseSource's own result is ignored; Run returns Convert's result.
            CloseSource();
            return result;
        }
    }
}
