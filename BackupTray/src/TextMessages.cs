/*
 * Serves fixed English texts from two read-only tables that are built once, when the class is
 * first used. One table holds tooltips keyed by "Form.control" strings and the other holds tray
 * messages keyed by number. Both lookups return an empty string instead of throwing, so a caller
 * can pass any key and must treat "" as no text.
 */
using System.Collections.Generic;

namespace BackupTray
{
    /// <summary>The tooltip texts of the Preferences help icons and the tray's numbered messages.</summary>
    public static class TextMessages
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "Preferences.chkcdp" would not match.
        /// pictBW and lblBWThrottle share one text, so the help icon and the label show the same
        /// tip.
        /// </summary>
        static readonly Dictionary<string, string> tips = new Dictionary<string, string>
        {
            { "Preferences.chkCDP", "Back up the files of the default backup set as soon as they change." },
            { "Preferences.chkVSSforOPenfiles", "Back up files that are open in other programs." },
            { "Preferences.pictVSStemppath", "The folder that holds the copies of open files during the backup." },
            { "Preferences.btnMPC", "The name of the folder in your account this computer backs up into." },
            { "Preferences.chk7DaysAlert", "Get an alert when no backup succeeded for the number of days set." },
            { "Preferences.chkAuthentication", "Log on to the mapped drive with this user name and password." },
            { "Preferences.chkbandwidth", "Use less bandwidth while the computer is in use." },
            { "Preferences.pictMapDriveHelp", "The credentials of mapped network drives, used to back them up." },
            { "Preferences.pictProxy", "How this computer reaches the internet: directly or through a proxy server." },
            { "Preferences.pictBW", "The share of the bandwidth the backup may use." },
            { "Preferences.pictVerHelp", "Keep the older versions of changed files." },
            { "Preferences.pictRestoreHelp", "Ask for the restore location before each restore." },
            { "Preferences.pictSleepModeHelp", "Wake the computer from sleep for a scheduled backup." },
            { "Preferences.pictExclHelp", "Files and folders listed here are left out of every backup." },
            { "Preferences.lblBWThrottle", "The share of the bandwidth the backup may use." },
            { "Preferences.rbManual", "Enter the proxy server and port yourself." },
            { "Preferences.rbAuto", "Use the proxy settings of the system browser." },
            { "Preferences.chkProxyAuthenticate", "The proxy server asks for a user name and password." },
            { "Preferences.chkshutdown", "Power off the computer after the scheduled backup." },
        };

        /// <summary>
        /// Only message 5 is defined; any other number, including 0 or a negative one, yields "".
        /// </summary>
        static readonly Dictionary<int, string> messages = new Dictionary<int, string>
        {
            { 5, "No proxy settings were found in the system settings. Please enter the proxy details manually." },
        };

        /// <summary>The tooltip of the "Form.control" key, or "" for an unknown key.</summary>
        public static string ToolTipMessage(string sKey)
        {
            string sText;
            // TryGetValue does a single lookup and avoids the KeyNotFoundException the indexer
            // would throw; a null key still throws ArgumentNullException from the dictionary.
            return tips.TryGetValue(sKey, out sText) ? sText : "";
        }

        /// <summary>The message of the number, or "" for an unknown one.</summary>
        public static string ShowMessage(int nMessage)
        {
            string sText;
            // Same fallback as ToolTipMessage: ShowMessage(5) returns the proxy text and
            // ShowMessage(6) returns "".
            return messages.TryGetValue(nMessage, out sText) ? sText : "";
        }
    }
}
