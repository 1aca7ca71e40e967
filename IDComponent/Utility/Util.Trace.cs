using System;
using System.IO;

namespace IDComponent.Utility
{
    /// <summary>
    /// The trace log: TraceFile.txt in the common folder, which the error report attaches.
    /// </summary>
    public partial class Util
    {
        static readonly object traceLock = new object();

        /// <summary>Appends one time-stamped line to the trace file; it never throws.</summary>
        public void Write_Trace(string sText)
        {
            try
            {
                lock (traceLock)
                    File.AppendAllText(APPDATA_PATH + IBCOMMON + "\\TraceFile.txt", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " " + sText + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
