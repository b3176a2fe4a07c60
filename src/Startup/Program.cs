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
            AppGlobals.DbfSettings.aoy();
            AppGlobals.DbfSettings.apa();

            AppGlobals.DbfSettings.apd(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // When the aom flag is set, a run without the main window is tried first. If awx
            // fails, both flags are cleared and the normal form is shown.
            SettingsForm mainfrm = new SettingsForm();
            if (AppGlobals.DbfSettings.aom)
            {
                if (mainfrm.awx())
                {
                    // Runs the message loop with no main form, so it only ends when
                    // Application.Exit is called.
                    Application.Run();
                    return 0;
                }
                else
                {
                    AppGlobals.DbfSettings.aom = false;
                    AppGlobals.DbfSettings.aol = false;
                }
            }

            Application.Run(mainfrm);

            return 0;
        }
    }
}
