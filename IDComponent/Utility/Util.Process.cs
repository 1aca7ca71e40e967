using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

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
                    if (!IsProcessOf(process, name))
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

        /// <summary>
        /// One copy of a program at a time: a named mutex holds only inside one process under Mono, so the
        /// program also keeps its process id in sFolder\&lt;exe name&gt;.pid. Another live process of that
        /// program under that id means another copy runs; otherwise the file takes this process's id.
        /// </summary>
        public static bool IsOtherInstanceRunning(string sFolder, string sExeName)
        {
            string sPidFile = sFolder + sExeName + ".pid";
            int nSelf = Process.GetCurrentProcess().Id, nPid;
            try
            {
                if (File.Exists(sPidFile) && int.TryParse(File.ReadAllText(sPidFile).Trim(), out nPid) && nPid != nSelf)
                {
                    Process other = Process.GetProcessById(nPid);
                    if (!other.HasExited && IsProcessOf(other, sExeName))
                        return true;
                }
            }
            catch (ArgumentException)
            {
                // No process has that id any more.
            }
            Directory.CreateDirectory(sFolder);
            File.WriteAllText(sPidFile, nSelf.ToString());
            return false;
        }

        /// <summary>
        /// True when the process runs the program of the name: its own name, or under Mono, where a managed
        /// program runs as the runtime (mono-sgen), the .exe among the runtime's arguments.
        /// </summary>
        static bool IsProcessOf(Process process, string name)
        {
            if (string.Equals(process.ProcessName, name, StringComparison.OrdinalIgnoreCase))
                return true;
            string cmdline = "/proc/" + process.Id + "/cmdline";
            return File.Exists(cmdline) && File.ReadAllText(cmdline).Split('\0').Any(arg => arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                && string.Equals(Path.GetFileNameWithoutExtension(arg), name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
