// Stand-in for the commercial spreadsheet library: the type of a cell.
namespace r
{
    public enum CellType
    {
        CELLTYPE_NUMERIC,
        CELLTYPE_STRING,
        CELLTYPE_BOOLEAN,
        CELLTYPE_BLANK,
        CELLTYPE_ERROR,
        CELLTYPE_FORMULA
    }
}
