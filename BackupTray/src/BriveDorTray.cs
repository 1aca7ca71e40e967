/*
 * Starts the tray application. It sets up Windows Forms rendering, loads resources for `appId` and
 * hooks unhandled exceptions. A system font name must be found or startup stops. It then tries to
 * take a machine-wide named mutex. If another process already holds it, this process exits;
 * otherwise the mutex and the trimmed first argument go to the `Preferences` form, which runs
 * until closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace BackupTray
{
    /// <summary>
    /// Wraps a raw window handle so it can be passed wherever an `IWin32Window` owner is expected.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle) { _hwnd = handle; }
        public IntPtr Handle { get { return _hwnd; } }
        private IntPtr _hwnd;
    }

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                ResourceDictionary.Resources.LoadResources(appId);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                strFontName = Util.GetSysFont();
                // An empty or whitespace-only font name ends startup before any window is created.
                if (strFontName.Trim() == "")
                    return;

                string strExternalArgs = "";
                if (args.Length > 0)
                    strExternalArgs = args[0].Trim();

                // The `Global\` prefix makes the lock span all sessions, and appending `appId`
                // gives each id its own lock.
                using (mutex = new Mutex(false, "Global\\" + appGuid + appId))
                {
                    // A zero timeout makes this a non-blocking check, so a second instance returns
                    // at once.
                    if (!mutex.WaitOne(0, false))
                        return;
                    GC.Collect();
                    Application.Run(new Preferences(strExternalArgs,mutex));
                }
            }
            catch {;}
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.ExceptionObject.ToString());
        }
        public static Mutex mutex;
        private static string appGuid = "CB968D7D-1976-4e13-BEB9-2835D3C2C51C";
        public static int appId = 2;
        public static string strFontName = "Arial";
        public static bool bLoadResource = false;
    }
}
