namespace bb
{
    /// <summary>
    /// The spreadsheet library's registration name and key. They were hidden in the published
    /// program and stay empty here.
    /// </summary>
    internal static class Defaults
    {
        public static string bfe = "";
        public static string bff = "";
    }
}
