using System;
using System.Diagnostics;
using System.IO;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// What the background service needs of its host: the data and install folders it works in, and
    /// the event log it reports to.
    /// </summary>
    public class ServiceUtil
    {
        /// <summary>
        /// The app data folder the client and the tray use (the local application data folder plus the
        /// app folder named by the resource StrPortablePath) and the install folder holding the programs,
        /// both with a trailing backslash, as the callers join file names to them.
        /// </summary>
        public void GetLocalandAppDataPath(ref string sAppPath, ref string sExePath)
        {
            string sLocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            sAppPath = sLocalData == "" ? "" : sLocalData + "\\" + ResourceDictionary.Resources.GetResource("StrPortablePath") + "\\";
            sExePath = Path.GetDirectoryName(typeof(ServiceUtil).Assembly.Location) + "\\";
        }

        /// <summary>Writes the text as an error entry of the service (source: resource ServiceName) to the Application log.</summary>
        public void WriteEntryToEventLog(string sText)
        {
            try
            {
                string sSource = ResourceDictionary.Resources.GetResource("ServiceName");
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, "Application");
                EventLog.WriteEntry(sSource, sText, EventLogEntryType.Error);
            }
            catch (Exception)
            {
            }
        }
    }
}
