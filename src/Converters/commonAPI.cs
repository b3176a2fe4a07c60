using System.ComponentModel;
using System.Linq;

using AppContext;
using DbfOptions;

namespace Converters
{
    /// <summary>
    /// Converts for other programs, as the command line does.
    /// </summary>
    public class commonAPI
    {
        /// <summary>
        /// Converts source to output with the switches of the command line ("-type=1",
        /// "-records=10", "-fields=NAME,PRICE"), starting from the default settings. True when the
        /// conversion succeeded.
        /// </summary>
        public bool Convert(string source, string output, params string[] switches)
        {
            AppGlobals.DbfSettings = new DbfConverterOptions();
            AppGlobals.DbfSettings.ReadCommandLine(new[] { source, output }.Concat(switches).ToArray());
            return AppGlobals.XlsConverter.Run(new BackgroundWorker { WorkerReportsProgress = true }, source, output);
        }
    }
}
