namespace Options
{
    /// <summary>
    /// What happens when the output workbook already holds a sheet of the same name.
    /// </summary>
    public enum OverwriteMode
    {
        overwriteType,
        useType,
        skipType,
        uniqueType,
        askType
    }
}
