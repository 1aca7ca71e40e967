/*
 * Runs as a Windows service that starts background backup workers. Main either installs or
 * uninstalls the service from the command line, or runs one service instance while holding a
 * global mutex. OnStart waits until the app data path is known and builds one shared scheduler. It
 * then starts, in order, the open-file worker, the CDP watcher, a CDP backup thread and a polling
 * loop for scheduled backups. Every helper builds its worker and its Util trace logger from the
 * localPath and ExePath fields, so those fields must be set before any helper runs.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using IDComponent.Utility;
using IDComponent;
using IDComponent.Scheduler;
using IDComponent.Utility.UtilityBackup;
using IDComponent.SystemChecks;

namespace BrimeRel
{
    class IDBgLauncher : ServiceBase
    {
        /// <summary>
        /// Set to "BrimeRel" in both Main and OnStart; it forms part of the mutex name, and
        /// StartBackup compares it case-insensitively before running scheduled backups.
        /// </summary>
        private static string guid = string.Empty;
        private static string APPLICATIONID = string.Empty;
        /// <summary>
        /// Created in OnStart and shared by the CDP thread and the backup loop; StartBackup returns
        /// at once while it is still null.
        /// </summary>
        private static SchBackup objScheduler = null;
        private static IDBgLauncher instance = null;

        /// <summary>
        /// ExePath and localPath are filled in OnStart from GetLocalandAppDataPath and passed to
        /// every worker and Util object below.
        /// </summary>
        private string ExePath;
        private string localPath;
        private ServiceUtil objSerUtil;
        /// <summary>
        /// Held for the whole service run inside Main's using block, so a second copy of the
        /// executable finds it taken and exits.
        /// </summary>
        private static Mutex mutex;

        /// <summary>
        /// Main calls this with command 0 (SW_HIDE) to hide the process's window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Loads the BRIMEREL resources before InitializeComponent so later GetResource calls find
        /// them; being private, objects are made only by Main and Instance.
        /// </summary>
        private IDBgLauncher()
        {
            IDComponent.AppResource.ResourceDictionary.Resources.LoadResources((int)IDComponent.AppResource.ResourceDictionary.AppName.BRIMEREL);
            InitializeComponent();
            objSerUtil = new ServiceUtil();
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                string APPPATH = string.Empty;
                string EXEPATH = string.Empty;

                guid = "BrimeRel";

                // Polls every 100 ms with no limit until APPPATH comes back non-empty, so OnStart
                // does not return before then; both outputs are cleared on each pass.
                do
                {
                    EXEPATH = string.Empty;
                    localPath = string.Empty;
                    objSerUtil.GetLocalandAppDataPath(ref APPPATH, ref EXEPATH);
                    Thread.Sleep(100);
                }
                while (String.IsNullOrEmpty(APPPATH));

                // The fields are set only after the loop, so they never hold the empty values of a
                // failed pass.
                ExePath = EXEPATH;
                localPath = APPPATH;



                // The one scheduler is passed to the CDP thread directly and reaches the backup
                // loop through the static field.
                objScheduler = new SchBackup(APPPATH, EXEPATH);

                /*Monitor Open File - Start*/
                StartOpenFileBackupThread();
                /*Monitor Open File - End*/

                StartCDPWatcherThread();

                // The open-file and CDP watcher workers above run on this thread; only the CDP
                // backup and the scheduled-backup loop get their own threads.
                StartCDPThread(guid, objScheduler);

                StartBackUpThread(guid);

            }
            catch (Exception ex)
            {
                // Exceptions are written to the event log and swallowed, so OnStart still returns
                // normally.
                objSerUtil.WriteEntryToEventLog(ex.ToString());
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Creates the instance lazily with no locking; Main builds its own object instead of using
        /// this property.
        /// </summary>
        public static IDBgLauncher Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new IDBgLauncher();
                }
                return instance;
            }
        }


        ///<summary>
        /// Start BackUp Thread
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        public void StartBackUpThread(string guid)
        {
            try
            {
                // A background thread, so it does not keep the process alive once the foreground
                // threads end.
                System.Threading.Thread Thread = new System.Threading.Thread(() => { StartBackup(guid); });
                Thread.IsBackground = true;
                Thread.Start();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartBackUpThread->" + ex.ToString());
            }
        }


        /// <summary>
        /// Start Auto Sync Thread
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        public void StartAutoSyncThread(string guid)
        {
            try
            {
                // IsBackground is not set, so this foreground thread keeps the process alive while
                // it runs AutoSync.StartAutoCleanup.
                System.Threading.Thread Thread = new System.Threading.Thread(() => { StartAutoCleanup(guid); });
                Thread.Start();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartAutoSyncThread->" + ex.ToString());
            }
        }

        /// <summary>
        /// Start LDBMerge Thread
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        public void StartLDBMergeThread(string guid)
        {
            try
            {
                // Also a foreground thread; it runs MonitorLDB.MonitorForLDBMerge with the given
                // guid.
                System.Threading.Thread Thread = new System.Threading.Thread(() => { StartLDBMerge(guid); });
                Thread.Start();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartLDBMergeThread->" + ex.ToString());
            }
        }

        /// <summary>
        /// Start AutoCleanup
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        public void StartAutoCleanup(string guid)
        {
            try
            {
                // A new AutoSync is built on each call from the paths set in OnStart.
                AutoSync objAutoSync = new AutoSync(localPath, ExePath);
                objAutoSync.StartAutoCleanup(guid);
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartAutoCleanup->" + ex.ToString());
            }

        }


        /// <summary>
        /// Start LDB Merge
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        public void StartLDBMerge(string guid)
        {
            try
            {
                MonitorLDB objMonitorLDB = new MonitorLDB(localPath, ExePath);
                objMonitorLDB.MonitorForLDBMerge(guid);
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartLDBMerge->" + ex.ToString());
            }
        }

        /// <summary>
        /// Start Backup
        /// </summary>
        /// <param name="guid">
        /// BriveDor Guid
        /// </param>
        void StartBackup(string guid)
        {
            // Holds the BackgroundExe resource name that IsExeRunning checks on each pass.
            StringBuilder sb = new StringBuilder(1024);
            Util objUtil = new Util(localPath, ExePath);

            try
            {
                sb.Append(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("BackgroundExe"));
                // Without the scheduler from OnStart, the thread ends at once.
                if (objScheduler == null)
                {
                    return;
                }

                // Loops forever. Every 50 s, if guid equals "brimerel" in any case and the
                // BackgroundExe process is not running, it asks the scheduler for a
                // SCHEDULED_BACKUP with the trigger "Service". Any exception ends the loop and the
                // thread after tracing.
                while (true)
                {
                    // Sleeping first means the first check comes about 50 s after the thread
                    // starts.
                    Thread.Sleep(50000);
                    if (guid.ToLower() == "brimerel")
                    {
                        if (!Util.IsExeRunning(sb.ToString(), false))
                        {
                            objScheduler.ExecuteSchBackup("Service", "backup", (int)CurrentSchedulerState.SystemState.SCHEDULED_BACKUP, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in StartBackup->" + ex.ToString());
            }
        }

        private void StartCDPWatcherThread()
        {
            try
            {
                // No new thread is made here; StartCDPWatcher runs on the caller's thread.
                CDPUtil objCdpUtil = new CDPUtil(localPath, ExePath);
                objCdpUtil.StartCDPWatcher();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartCDPWatcherThread->" + ex.ToString());
            }
        }

        private void StartCDPThread(string sGuid, SchBackup objSch)
        {
            try
            {
                CDPUtil objCdpUtil = new CDPUtil(localPath, ExePath);
                // The lambda captures the CDPUtil object, the guid and the scheduler, so the
                // thread works on the objects passed in.
                Thread T = new Thread(() => { objCdpUtil.StartCDPBackup(sGuid, objSch); });
                T.IsBackground = true;
                T.Start();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartCDPThread->" + ex.ToString());
            }
        }

        private void StartUtiltiyBackupThread(string sGuid)
        {
            try
            {
                UtilityLogThumbBackup objThumbLogBkp = new UtilityLogThumbBackup(localPath, ExePath);
                // A foreground thread, unlike the CDP thread.
                Thread T = new Thread(() => { objThumbLogBkp.StartUtilityBackup(sGuid); });
                T.Start();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartUtiltiyBackupThread->" + ex.ToString());
            }
        }

        private void StartOpenFileBackupThread()
        {
            try
            {
                // StartVSS is called directly, on the caller's thread.
                OpenFile objopenfile = new OpenFile(localPath, ExePath);
                objopenfile.StartVSS();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartOpenFileBackupThread->" + ex.ToString());
            }
        }

        private void StartAdvanceBackupMonitorThread()
        {
            try
            {
                // As with the open-file worker, StartMonitorAdv runs on the caller's thread.
                AdvMonitor objMonitorADVBackup = new AdvMonitor(localPath, ExePath);
                objMonitorADVBackup.StartMonitorAdv();
            }
            catch (Exception ex)
            {

                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartOpenFileBackupThread->" + ex.ToString());

            }
        }


        private void StartThumbBackupThread(string guid)
        {
            // Util is built before the try so the catch can use it; this catch traces only
            // ex.Message, without the stack trace.
            Util objUtil = new Util(localPath, ExePath);
            try
            {
                UtilityLogThumbBackup objThumbLogBkp = new UtilityLogThumbBackup(localPath, ExePath);
                // Another foreground thread, which runs StartThumbBackup for the guid.
                Thread T = new Thread(() => { objThumbLogBkp.StartThumbBackup(guid); });
                T.Start();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in StartThumbBackupThread. Reason: " + ex.Message);
            }
        }

        private void StartRsyncLDBRecreation(string sGuid)
        {
            try
            {
                // RsyncLDB takes the guid first, then the two paths, and runs on the caller's
                // thread.
                RsyncLDB objRsyncLDB = new RsyncLDB(sGuid, localPath, ExePath);
                objRsyncLDB.StartRsyncLDB();
            }
            catch (Exception ex)
            {
                Util objUtil = new Util(localPath, ExePath);
                objUtil.Write_Trace("Error in StartRsyncLDBRecreation->" + ex.ToString());
            }
        }

        static void Main(string[] args)
        {
            // Any exception in Main is caught and dropped without a log entry, so the process just
            // exits.
            try
            {
                Process currentProc = Process.GetCurrentProcess();
                IntPtr consoleHandle = currentProc.MainWindowHandle;

                if (consoleHandle != IntPtr.Zero)
                {
                    ShowWindow(consoleHandle, 0);
                }

                // Applies only when run interactively with arguments, which are joined with no
                // separator: both {"--install"} and {"--in","stall"} match. Any other text does
                // nothing, and in every case the process returns without starting the service.
                if ((System.Environment.UserInteractive) && (args != null) && (args.Length > 0))
                {
                    string text = string.Concat(args);
                    switch (text)
                    {
                        case "--install":
                            // InstallHelper given the assembly path installs the service; with
                            // "/u" first, it uninstalls it.
                            System.Configuration.Install.ManagedInstallerClass.InstallHelper(new string[] { System.Reflection.Assembly.GetExecutingAssembly().Location });
                            break;
                        case "--uninstall":
                            System.Configuration.Install.ManagedInstallerClass.InstallHelper(new string[] { "/u", System.Reflection.Assembly.GetExecutingAssembly().Location });
                            break;
                    }

                    return;
                }

                // Main runs before OnStart, and guid is set here so the mutex name can use it.
                guid = "BrimeRel";

                //Start the Mutex Code
                //Check the "Global\BrimeRel" Mutex existance
                IDComponent.AppResource.ResourceDictionary.Resources.LoadResources((int)IDComponent.AppResource.ResourceDictionary.AppName.BRIMEREL);
                // The resources must be loaded before "Id" is read; the name becomes
                // "Global\\BrimeRel" followed by that Id.
                APPLICATIONID = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Id");
                // The Global\\ prefix makes the mutex visible across sessions, so only one copy
                // runs on the machine.
                mutex = new Mutex(false, "Global\\" + guid + APPLICATIONID);
                using (mutex)
                {
                    // WaitOne(0) tries without waiting; if another process holds the mutex, Main
                    // skips Run and exits.
                    if (mutex.WaitOne(0, false))
                    {

                        GC.Collect();
                        IDBgLauncher ServiceInstance = new IDBgLauncher();
                        // Run blocks until the service stops, and the using block keeps the mutex
                        // held until then.
                        IDBgLauncher.Run(ServiceInstance);
                    }
                }
                //End
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            //This code If there are components to clean up, call Dispose on them.
            if (disposing && (components != null))
            {
                // Releases the container that InitializeComponent creates before the base class
                // disposes.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "BriveDorBgLauncher";
        }

    }
}
