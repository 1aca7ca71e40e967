/*
 * Carries an application path, an executable path and a user name as public, writable fields.
 */
namespace SchedulerControl
{
    public class SchGlobalOperation
    {
        public string sAppPath = "";
        public string sEXEPath = "";
        public string sUsername = "";

        /// <summary>
        /// Stores each argument as given, so a null argument replaces the empty-string default.
        /// </summary>
        public SchGlobalOperation(string apppath, string exepath, string username)
        {
            sAppPath = apppath;            
            sEXEPath = exepath;
            sUsername = username;
        }
    }
}
