using System;

using System.Windows.Forms;

using AppContext;
using SettingsUi;

namespace Startup
{
    internal static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            AppGlobals.DbfSettings.Load();
            AppGlobals.DbfSettings.ReadWidths();

            AppGlobals.DbfSettings.ReadCommandLine(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // When the WithoutWindow flag is set, a run without the main window is tried first. If
            // ConvertWithoutWindow fails, both flags are cleared and the normal form is shown.
            SettingsForm mainfrm = new SettingsForm();
            if (AppGlobals.DbfSettings.WithoutWindow)
            {
                if (mainfrm.ConvertWithoutWindow())
                {
                    // Runs the message loop with no main form, so it only ends when
                    // Application.Exit is called.
                    Application.Run();
                    return 0;
                }
                else
                {
                    AppGlobals.DbfSettings.WithoutWindow = false;
                    AppGlobals.DbfSettings.QuitWhenDone = false;
                }
            }

            Application.Run(mainfrm);

            return 0;
        }
    }
}
