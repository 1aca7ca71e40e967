using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using IDComponent.Utility;
using IDCommon = IDComponent.AppResource.ResourceDictionary;

namespace IDComponent.Scheduler
{
    /// <summary>
    /// The schedule file (resource schDataFile under &lt;app data&gt;IBCOMMON\), INI-like and Unicode: a [status]
    /// section (status 0 idle, 1 a scheduled job runs, 2 it ended; data "&lt;user&gt;|&lt;set&gt;" of that job), then
    /// one section [n] per schedule with the keys username, bksetname, days (Sun,Mon,...), time and cutoff
    /// (HH:mm, cutoff empty for none), email, desktopnotify and missedbackup (0/1) and lastrun (the last
    /// start time run or passed over, yyyy-MM-dd HH:mm).
    /// </summary>
    public class Scheduler
    {
        /// <summary>One schedule of the file.</summary>
        public class SchJob
        {
            public string Section = "", Username = "", BksetName = "", Days = "", Time = "00:00", Cutoff = "", Email = "", LastRun = "";
            public bool DesktopNotify, MissedBackup;
        }

        /// <summary>A start time that has passed is still run this long after it without "run a missed backup".</summary>
        public static readonly TimeSpan Grace = TimeSpan.FromMinutes(10);
        const string STAMP = "yyyy-MM-dd HH:mm";
        static readonly object fileLock = new object();
        readonly string LOCALPATH;

        public Scheduler(string sLocalPath)
        {
            LOCALPATH = sLocalPath;
        }

        public string FilePath
        {
            get { return LOCALPATH + IDCommon.Resources.GetResource("IBCOMMON") + "\\" + IDCommon.Resources.GetResource("schDataFile"); }
        }

        /// <summary>The sections of the file by name, each a list of key/value pairs in file order.</summary>
        List<KeyValuePair<string, Dictionary<string, string>>> ReadSections()
        {
            var sections = new List<KeyValuePair<string, Dictionary<string, string>>>();
            if (!File.Exists(FilePath))
                return sections;
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(FilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    sections.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2).Trim(), current));
                }
                else if (current != null && line.IndexOf('=') > 0)
                    current[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return sections;
        }

        /// <summary>Every schedule of the file, of every user.</summary>
        public List<SchJob> ReadJobs()
        {
            lock (fileLock)
                return ReadSections().Where(s => !s.Key.Equals("status", StringComparison.OrdinalIgnoreCase)).Select(s => new SchJob
                {
                    Section = s.Key, Username = Get(s.Value, "username"), BksetName = Get(s.Value, "bksetname"), Days = Get(s.Value, "days"),
                    Time = Get(s.Value, "time"), Cutoff = Get(s.Value, "cutoff"), Email = Get(s.Value, "email"), LastRun = Get(s.Value, "lastrun"),
                    DesktopNotify = Get(s.Value, "desktopnotify") == "1", MissedBackup = Get(s.Value, "missedbackup") == "1"
                }).ToList();
        }

        /// <summary>The status value of the [status] section and its data ("" when missing).</summary>
        public void ReadStatus(out string sStatus, out string sData)
        {
            lock (fileLock)
            {
                var status = ReadSections().FirstOrDefault(s => s.Key.Equals("status", StringComparison.OrdinalIgnoreCase)).Value;
                sStatus = status == null ? "" : Get(status, "status");
                sData = status == null ? "" : Get(status, "data");
            }
        }

        /// <summary>Writes the status and the schedules back; the schedules are numbered [1], [2], ... in order.</summary>
        public void Write(string sStatus, string sData, List<SchJob> jobs)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[status]").AppendLine("status=" + sStatus).AppendLine("data=" + sData);
            int n = 0;
            foreach (SchJob job in jobs)
            {
                job.Section = (++n).ToString();
                sb.AppendLine("[" + job.Section + "]").AppendLine("username=" + job.Username).AppendLine("bksetname=" + job.BksetName)
                    .AppendLine("days=" + job.Days).AppendLine("time=" + job.Time).AppendLine("cutoff=" + job.Cutoff).AppendLine("email=" + job.Email)
                    .AppendLine("desktopnotify=" + (job.DesktopNotify ? "1" : "0")).AppendLine("missedbackup=" + (job.MissedBackup ? "1" : "0"))
                    .AppendLine("lastrun=" + job.LastRun);
            }
            lock (fileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath.Replace('\\', Path.DirectorySeparatorChar)));
                File.WriteAllText(FilePath, sb.ToString(), Encoding.Unicode);
            }
        }

        /// <summary>Changes the file under the lock: the status, its data and the schedules as change leaves them.</summary>
        public void Update(Action<List<SchJob>> change, string sStatus = null, string sData = null)
        {
            lock (fileLock)
            {
                string sOldStatus, sOldData;
                ReadStatus(out sOldStatus, out sOldData);
                List<SchJob> jobs = ReadJobs();
                change?.Invoke(jobs);
                Write(sStatus ?? (sOldStatus == "" ? "0" : sOldStatus), sData ?? sOldData, jobs);
            }
        }

        /// <summary>
        /// Saves the schedule of the user's set (replacing the one there was): a changed day or time counts
        /// from now, so a start time before the save is never run as a missed one. No days removes it.
        /// </summary>
        public void SaveJob(SchJob job)
        {
            Update(jobs =>
            {
                SchJob old = jobs.FirstOrDefault(j => Same(j, job.Username, job.BksetName));
                int i = jobs.IndexOf(old);
                job.LastRun = old != null && old.Days == job.Days && old.Time == job.Time ? old.LastRun : DateTime.Now.ToString(STAMP, CultureInfo.InvariantCulture);
                if (job.Days == "")
                    jobs.Remove(old);
                else if (i >= 0)
                    jobs[i] = job;
                else
                    jobs.Add(job);
            });
        }

        public static bool Same(SchJob job, string sUser, string sSetName)
        {
            return job.Username.Equals(sUser, StringComparison.OrdinalIgnoreCase) && job.BksetName.Equals(sSetName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The start time of the job last come at or before now (within a week); null when it has no days.</summary>
        public static DateTime? LastSlot(SchJob job, DateTime now)
        {
            for (int d = 0; d <= 7; d++)
            {
                DateTime slot = At(job, now.Date.AddDays(-d));
                if (slot <= now && RunsOn(job, slot.DayOfWeek))
                    return slot;
            }
            return null;
        }

        /// <summary>
        /// The start time due now: it has come, it was not run or passed over yet (lastrun before it), and it came
        /// less than Grace ago, or any time before its cut-off with "run a missed backup".
        /// </summary>
        public static DateTime? DueSlot(SchJob job, DateTime now)
        {
            DateTime? slot = LastSlot(job, now);
            DateTime lastRun;
            if (slot == null || (DateTime.TryParseExact(job.LastRun, STAMP, CultureInfo.InvariantCulture, DateTimeStyles.None, out lastRun) && lastRun >= slot.Value))
                return null;
            if (now - slot.Value < Grace)
                return slot;
            return job.MissedBackup && (CutoffOf(job, slot.Value) == null || now < CutoffOf(job, slot.Value)) ? slot : null;
        }

        /// <summary>The cut-off of the run started at slot: its cut-off time after the start, that day or the next.</summary>
        public static DateTime? CutoffOf(SchJob job, DateTime slot)
        {
            TimeSpan cut;
            if (!TimeSpan.TryParse(job.Cutoff, CultureInfo.InvariantCulture, out cut))
                return null;
            DateTime at = slot.Date + cut;
            return at > slot ? at : at.AddDays(1);
        }

        /// <summary>The next start of the job: now when one is due, else its first start time after now.</summary>
        public static DateTime? NextRun(SchJob job, DateTime now)
        {
            if (DueSlot(job, now) != null)
                return now;
            for (int d = 0; d <= 7; d++)
            {
                DateTime slot = At(job, now.Date.AddDays(d));
                if (slot > now && RunsOn(job, slot.DayOfWeek))
                    return slot;
            }
            return null;
        }

        /// <summary>The day's start time of the job.</summary>
        static DateTime At(SchJob job, DateTime day)
        {
            TimeSpan time;
            return day + (TimeSpan.TryParse(job.Time, CultureInfo.InvariantCulture, out time) ? time : TimeSpan.Zero);
        }

        public static bool RunsOn(SchJob job, DayOfWeek day)
        {
            return job.Days.Split(',').Any(d => d.Trim().Equals(day.ToString().Substring(0, 3), StringComparison.OrdinalIgnoreCase));
        }

        static string Get(Dictionary<string, string> values, string sKey)
        {
            string sValue;
            return values.TryGetValue(sKey, out sValue) ? sValue : "";
        }

        /// <summary>
        /// The user's next scheduled job: sDateTime its start (MM-dd-yyyy H:mm:ss, "" when none), sSmallDate the
        /// start as yyyyMMddHHmm ("000000010000" when one is due now, "000000000000" when none), sBksetName its set,
        /// sArgument its section and bImmediate whether it is due now. With DisableAllSchdulers set there is none.
        /// </summary>
        public void GetImmediateSchedulerData(string sUser, Util objUtil, string sIBCommon, ref string sDateTime, ref string sSmallDate, ref string sBksetName, ref string sArgument, ref bool bImmediate)
        {
            string sDisabled = "";
            objUtil.ReadUserProfile(LOCALPATH + sIBCommon + "\\", IDCommon.Resources.GetResource("IBWINIDRIVEINI"), IDCommon.Resources.GetResource("ELMERAIDRIVE"), "DisableAllSchdulers", ref sDisabled);
            DateTime now = DateTime.Now;
            var next = sDisabled.Trim() == "1" ? null : ReadJobs().Where(j => j.Username.Equals(sUser.Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(j => new { Job = j, At = NextRun(j, now) }).Where(j => j.At != null).OrderBy(j => j.At).FirstOrDefault();
            bImmediate = next != null && next.At == now;
            sDateTime = next == null ? "" : next.At.Value.ToString("MM-dd-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            sSmallDate = next == null ? "000000000000" : bImmediate ? "000000010000" : next.At.Value.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture);
            sBksetName = next == null ? "" : next.Job.BksetName;
            sArgument = next == null ? "" : next.Job.Section;
        }
    }
}
