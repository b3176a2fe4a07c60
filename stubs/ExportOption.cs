// Stand-in for the commercial spreadsheet library: the options of an ExportSession.
namespace aj
{
    public enum ExportOption
    {
        DateFormat
    }
}
