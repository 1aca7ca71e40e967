using System;
using System.Diagnostics;
using System.IO;

namespace IDComponent.Utility
{
    /// <summary>
    /// Processes: starting a helper program and finding (or ending) a running one by its exe name.
    /// </summary>
    public partial class Util
    {
        /// <summary>Starts sExePath with the arguments, without a shell or a window.</summary>
        public static void StartProcess(string sExePath, string sArguments)
        {
            Process.Start(new ProcessStartInfo(sExePath, sArguments) { UseShellExecute = false, CreateNoWindow = true });
        }

        /// <summary>
        /// True when a process of the exe name (with or without ".exe") runs; with bKill the running ones are ended.
        /// </summary>
        public static bool IsExeRunning(string sExeName, bool bKill)
        {
            string name = Path.GetFileNameWithoutExtension(sExeName);
            bool bRunning = false;
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (!string.Equals(Path.GetFileNameWithoutExtension(process.ProcessName), name, StringComparison.OrdinalIgnoreCase))
                        continue;
                    bRunning = true;
                    if (bKill)
                        process.Kill();
                }
                catch (Exception)
                {
                }
            }
            return bRunning;
        }
    }
}
