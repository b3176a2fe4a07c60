/*
 * Holds the process-wide DBF option set and converter in static fields, created once by the static
 * constructor.
 */
using System;

using DbfOptions;
using DbfToXls;

namespace AppContext
{
    internal class AppGlobals
    {
        public static DbfConverterOptions DbfSettings;
        public static DbfToXlsConverter XlsConverter;

        static AppGlobals()
        {
            DbfSettings = new DbfConverterOptions();
            XlsConverter = new DbfToXlsConverter();
        }
    }
}
