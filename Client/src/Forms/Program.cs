using System;
using System.Threading;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace Client.Forms
{
    /// <summary>The start of the client: the main window Main_UI, one copy a machine, as the tray starts its own.</summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The resource values are read by UserDetails and GlobalOperation, so they load first.
                ResourceDictionary.Resources.LoadResources(appId);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                strFontName = Util.GetSysFont();
                if (strFontName.Trim() == "")
                    strFontName = "Arial";

                // Only the first argument counts: "1" marks the first start after installation.
                string strExternalArgs = "";
                if (args.Length > 0)
                    strExternalArgs = args[0].Trim();

                using (mutex = new Mutex(false, "Global\\" + appGuid + appId))
                {
                    if (!mutex.WaitOne(0, false) || Util.IsOtherInstanceRunning(Util.GetLocalPath() + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\", "Client"))
                        return;
                    Application.Run(new Main_UI(strExternalArgs, mutex));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.ExceptionObject.ToString());
        }

        public static Mutex mutex;
        private static string appGuid = "7E1F3C52-8D0A-4B6E-9A51-2C4D6F8B0E13";
        public static int appId = 2;
        public static string strFontName = "Arial";
    }
}
