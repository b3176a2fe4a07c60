// Stand-in for the commercial spreadsheet library: what every failure of the library throws.
using System;

namespace ai
{
    public class ReaderException : Exception
    {
        public ReaderException(string message) : base(message)
        {
        }
    }
}
