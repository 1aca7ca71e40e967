/*
 * Runs a restore from the UI and waits for it on the calling thread. cont_Restore fills a
 * GlobalOperation for the "Restore" op type, choosing credentials, destination and encryption
 * setup, then hands it to ExecuteThread.ThreadInterface, which pumps window messages until the
 * worker ends. Afterwards it shows the session log summary, or the private key screen after a key
 * verification failure. On every path it ends the restore in the main form and clears the form's
 * running flags. RestoreEnd marshals that call onto the form's thread when needed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using IDComponent.BackupRestore;
using IDComponent.Log;
using IDComponent.Utility;
using Client.Utility;
using Client.Forms;
using UserControls;

namespace Client.ClientTORBETOROperations
{
    class UIRestore
    {
        /// <summary>
        /// Form handle passed to the engine as frmHandle.
        /// </summary>
        long m_Handle;
        private string IBCOMMON = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        TORBETORGlobals objGlobal;


        public UIRestore(long formhandle, TORBETORGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            m_Handle = formhandle;
            IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");

        }
        /// <summary>
        /// otherRestore reaches BackupThread, where true forces bNoMirrorTrf false. sourcefile
        /// becomes sBkpsetFile and version becomes sRestoreVersion.
        /// </summary>
        public void cont_Restore(bool otherRestore, string sourcefile, string version)
        {
            var m_UIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
            var objLogin = new Login();
            GlobalType.SearchMethods strucSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail strucRename = new GlobalType.RenameDetail();

            string sErrors = "";
            ExecuteThread objExecute = new ExecuteThread();

            GlobalOperation objEngine = new GlobalOperation();
            Util m_util = new Util(objEngine.sLogPath, objEngine.sEXEPath);
            string sSessionFile = "";
            string sLastSessionFile = "";
            // After the run, the same session file name is used to find the log under sLogPath +
            // IBCOMMON + "\Session\Restore\".
            Util.CreateTimeStampFile(ref sSessionFile);
            objEngine.OpType = "Restore";
            objEngine.OpName = "restore";
            objEngine.sSourcePath = "/";
            objEngine.sRestoreVersion = version;
            if (m_util.IsSyncEnabled(objEngine.sUsername))
            {
                objEngine.sUsername = Client.Utility.UserDetails.GetUserDetailsObj().sSyncUsername;
                objEngine.sPassword = Client.Utility.UserDetails.GetUserDetailsObj().sSyncPassword;
                objEngine.sDestPath = m_UIForm.GetPortablePath() + objEngine.sUsername + "\\";
                objEngine.bNoMirrorPath = true;
                objEngine.sPortablePath = (m_UIForm.GetPortablePath() + objEngine.sSyncUsername + "\\").Replace('\\', '/');
            }
            else
            {
                objEngine.sPortablePath = (m_UIForm.GetPortablePath() + objEngine.sUsername + "\\").Replace('\\', '/');
            }
            objEngine.nPortable = Client.Utility.UserDetails.IDRIVEAPPLICATION;

            try
            {
                // A drag-drop target is used as is. Failing that, the restore textbox text is used
                // with a trailing backslash added. Failing that, the Personal folder is used, and
                // it is also written back into the textbox.
                if (string.IsNullOrEmpty(Client.Utility.UserDetails.GetUserDetailsObj().sDragDropTarget))
                {
                    if (m_UIForm.txtbox_RestoreDestination.Text != "" && m_UIForm.txtbox_RestoreDestination.Text != null)
                    {
                        string destpath = m_UIForm.txtbox_RestoreDestination.Text;

                        if (!destpath.EndsWith("\\"))
                            destpath += "\\";
                        objEngine.sDestPath = destpath;
                    }
                    else
                    {
                        m_UIForm.txtbox_RestoreDestination.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);


                        objEngine.sDestPath = m_UIForm.txtbox_RestoreDestination.Text;
                        if (!objEngine.sDestPath.EndsWith("\\"))
                            objEngine.sDestPath += "\\";
                    }
                }
                else
                {
                    objEngine.sDestPath = Client.Utility.UserDetails.GetUserDetailsObj().sDragDropTarget;
                }
            }
            catch
            {
            }

            objEngine.nTotRetryCount = 26;
            objEngine.frmHandle = m_Handle;
            objEngine.pWinProcess = Process.GetCurrentProcess();
            objEngine.sTerminateFile = "restore_term.txt";
            objEngine.sLocalTemp = "RestoreTemp";

            objEngine.sVSSTempPath = objEngine.sLogPath;
            // Every restore started here sets bNoMirrorPath true, and BackupThread passes it on
            // unless otherRestore is set.
            objEngine.bNoMirrorPath = true;
            objEngine.sSessionFile = sSessionFile;
            objEngine.sBkpsetFile = sourcefile;
            // This applies only for application value 4 and rsync users whose ENCON entry is "1".
            // If "ibwtemptxt" exists under the app path and "ibwtempenctxt" is absent under the
            // log path, TORBETOREncode runs. If "ibwtemptxt" is missing, ENCON is rewritten as
            // "0".
            if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 4)
            {
                if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    string sStatusKey = string.Empty;
                    m_util.ReadUserProfile(objEngine.sAppPath + IBCOMMON + "\\" + objEngine.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sStatusKey);
                    if (sStatusKey == "1")
                    {
                        if (System.IO.File.Exists(objEngine.sAppPath + IBCOMMON + "\\" + objEngine.sUsername + "\\" + "ibwtemptxt"))
                        {
                            if (!System.IO.File.Exists(objEngine.sLogPath + IBCOMMON + "\\" + objEngine.sUsername + "\\" + "ibwtempenctxt"))
                            {
                                TORBETOREncode objTORBETOREncode = new TORBETOREncode(objEngine.sUsername, "stringencodekey", m_util, Client.Utility.UserDetails.IDRIVEAPPLICATION, true);
                                objTORBETOREncode.cont_TORBETOREncode();
                            }
                        }
                        else
                        {
                            m_util.WriteUserProfile(objEngine.sAppPath + IBCOMMON + "\\" + objEngine.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", "0");                            
                        }
                    }
                }
            }
            try
            {
                // Blocks until the worker ends while the message pump keeps the form responsive.
                // sErrors comes back with the engine's error text or an exception text.
                if (objExecute.ThreadInterface(objEngine, strucSearch, strucRename, ref sErrors, otherRestore))
                {
                    if (sErrors == "")
                    {
                        RestoreEnd(m_UIForm);
                        string logfile = objEngine.sLogPath + IBCOMMON + "\\Session\\Restore\\" + sSessionFile;
                        if (System.IO.File.Exists(logfile))
                        {
                            // The summary is reshaped: brackets are stripped, text from "note:" on
                            // is cut unless it is at the very start, and the text before the first
                            // CRLF is dropped. Whitespace, NUL and newline characters are then
                            // trimmed, and a Locate hint is appended. For example
                            // "[Summary]\r\nFiles restored : 3\r\nNote: x" yields "Files restored
                            // : 3" plus the hint. Text with no CRLF makes Substring throw, and the
                            // outer catch traces it.
                            string OPLogData = IDComponent.Log.LogManager.Instance.GetLogSummarySection(logfile);
                            OPLogData = OPLogData.Replace("[", string.Empty).Replace("]", string.Empty);
                            if (!string.IsNullOrEmpty(OPLogData))
                            {
                                int noteindex;
                                if (OPLogData.ToLower().Contains("note:"))
                                {
                                    noteindex = OPLogData.ToLower().IndexOf("note:");
                                    if (noteindex > 0)
                                    {
                                        OPLogData = OPLogData.Remove(noteindex);
                                    }
                                }
                                OPLogData = Environment.NewLine + Environment.NewLine + OPLogData.Substring(OPLogData.Trim().IndexOf("\r\n")).Trim().Trim(new char[] { '\0' }).Trim(new char[] { '\n' });
                                OPLogData = OPLogData + Environment.NewLine + "Click the 'Locate' button to view the restored item(s)";
                                // No dialog is shown when the summary reports zero files
                                // considered, matched case-insensitively.
                                if (!OPLogData.ToLower().Contains("Files considered for restore : 0".ToLower()))
                                {
                                    // Yes opens the log tab, and OK passes the destination folder
                                    // to Process.Start.
                                    DialogResult res = m_UIForm.DisplaySummary(OPLogData, false);
                                    if (res == DialogResult.Yes)
                                    {
                                        m_UIForm.OpenTabIndex("Logtabpage");
                                    }
                                    else if (res == DialogResult.OK)
                                    {
                                        Process.Start(objEngine.sDestPath);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Write_Trace(sErrors);
                        // Only the text "encryption verification failed", in any letter case,
                        // leads to the private key screen. StatusKey "1", empty or null passes
                        // true as the fourth argument, "0" passes false, and any other value shows
                        // no screen.
                        if (sErrors.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                            string sStatus = "";
                            m_util.ReadUserProfile(objEngine.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sStatus);
                            if (sStatus == "1" || sStatus == "" || sStatus == null)
                            {
                                m_UIForm.ShowPrivateKeyScreen(objLogin, objEngine.sUsername, objEngine.sPassword, true, true);
                            }
                            else if (sStatus == "0")
                            {
                                m_UIForm.ShowPrivateKeyScreen(objLogin, objEngine.sUsername, objEngine.sPassword, false, true);
                            }
                        }
                    }
                }
                else
                {
                    if (sErrors != "")
                    {
                        Write_Trace(sErrors);
                        // Same key-failure handling as in the success branch, here for a false
                        // result.
                        if (sErrors.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                            string sStatus = "";
                            m_util.ReadUserProfile(objEngine.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sStatus);
                            if (sStatus == "1" || sStatus == "" || sStatus == null)
                            {
                                m_UIForm.ShowPrivateKeyScreen(objLogin, objEngine.sUsername, objEngine.sPassword, true, true);
                            }
                            else if (sStatus == "0")
                            {
                                m_UIForm.ShowPrivateKeyScreen(objLogin, objEngine.sUsername, objEngine.sPassword, false, true);
                            }
                        }
                    }

                    RestoreEnd(m_UIForm);
                }
            }
            catch (Exception e)
            {
                // Exceptions here, such as from the summary parsing, are traced with the method
                // name before the restore is ended.
                Write_Trace("cont_Restore" + e.Message);
                RestoreEnd(m_UIForm);
            }
            finally
            {
                // Runs on every path, so the form's restore end handling runs and both static
                // Main_UI flags are reset whether the restore succeeded, failed or threw.
                RestoreEnd(m_UIForm);
                Client.Forms.Main_UI.bRestoreIsRunning = false;
                Client.Forms.Main_UI.bRestoreShowProgreesPanel = false;
            }
        }
        /// <summary>
        /// Calls the form's RestoreEnd on its UI thread. Invoke blocks until it has run there, and
        /// on the UI thread the call is made directly.
        /// </summary>
        private void RestoreEnd(Main_UI m_UIForm)
        {
            if (m_UIForm.InvokeRequired)
            {
                m_UIForm.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    m_UIForm.RestoreEnd();

                }));
            }
            else
            {
                m_UIForm.RestoreEnd();
            }
        }
        //Write the trace information in the log file
        public void Write_Trace(string str)
        {
            // Any exception while tracing is swallowed, so a logging failure never reaches the
            // restore code.
            try
            {
                // A new GlobalOperation is created on each call only to supply the log and exe
                // paths.
                GlobalOperation objEngine = new GlobalOperation();

                Util m_util = new Util(objEngine.sLogPath, objEngine.sEXEPath);
                m_util.Write_Trace(str);
            }
            catch
            {
            }
        }
    }
}
