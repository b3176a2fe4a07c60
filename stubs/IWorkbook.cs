// Stand-in for the commercial spreadsheet library, which no registry serves: the workbook
// interface that the converter and the workbook preview call. XlsWorkbook hands the work on to NPOI.
using ae;
using g;

namespace c
{
    public interface IWorkbook
    {
        void gy(string name, string key);
        void fc(string path);
        void fd(string path, string tempPath);
        int fw();
        Sheet fs(int index);
        Sheet fo(string name);
        void fv(int index);
        void fj(string path, bool useTemp);
        double gj(int year, int month, int day, int hour, int minute, int second, int millisecond);
        void gm(double value, ref int day, ref int month, ref int year, ref int hour, ref int minute, ref int second, ref int millisecond);
        string hj();
        ExportSession fx();
    }
}
