/*
 * Runs one backup for the signed-in user from the UI. cont_Backup fills a fresh GlobalOperation
 * with the backup file names, retry count, form handle, session timestamp file and paths, passes
 * it to ExecuteThread.ThreadInterface, and then reports the outcome on Main_UI. Profile INI values
 * are read and written through Util using the names the constructor loads from ResourceDictionary,
 * so the constructor must run before cont_Backup. A worker failure is traced, and an encryption
 * verification failure leads to the private key screen. A summary dialog built from the session
 * log may follow, and Main_UI's backup-running flags are cleared at the end in every outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IDComponent.Utility;
using IDComponent.Operation;
using IDComponent.Log;
using Client.Forms;
using Client.Utility;
using System.IO;
using IDComponent.AppResource;
using System.Diagnostics;
using UserControls;


namespace Client.ClientTORBETOROperations
{
    class UElmeRa
    {
        #region private variables
        /// <summary>
        /// Window handle of the owning form, passed on to the worker through GlobalOp.frmHandle.
        /// </summary>
        private long m_Handle;
        /// <summary>
        /// These fields hold the values read from ResourceDictionary under the matching keys. They
        /// are used as INI file, section and folder name parts in every profile path built below.
        /// </summary>
        private String IBWINSERVERINI = "";
        private String IBWINIDRIVEINI = "";
        private String ELMERAIDRIVE = "";
        private String IBCOMMON = "";
        private string OPENFILEPATH = string.Empty;
        /// <summary>
        /// Used as sNoMirrorPath only when the main form reports that no mirror path is wanted.
        /// </summary>
        private string m_BackupPath = string.Empty;
        #endregion
        #region constructor
        public UElmeRa(long formhandle,string sBkpPath)
        {

            m_Handle = formhandle;
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            OPENFILEPATH = ResourceDictionary.Resources.GetResource("openfilepath"); 
            // A null or empty backup path falls back to "/", so m_BackupPath is never empty.
            if (!String.IsNullOrEmpty(sBkpPath))
            {
                m_BackupPath = sBkpPath;
            }
            else
            {
                m_BackupPath = "/";
            }
        }
        #endregion
        #region Protected methods
        
        /// <summary>
        /// Runs synchronously on the calling thread until ThreadInterface returns. Form updates go
        /// through BackupEnd's Invoke and through Main_UI methods. Exceptions inside the try block
        /// are logged, but the setup before it is not guarded.
        /// </summary>
        public void cont_Backup()
        {
            ExecuteThread et = new ExecuteThread();
            GlobalType.SearchMethods s_mets = new GlobalType.SearchMethods();
            GlobalType.RenameDetail ren_Dtl = new GlobalType.RenameDetail();
            
            // The main form must be open. A null result from this cast is dereferenced by
            // IsNoMirrorPath before the try block, so that exception would reach the caller.
            Main_UI m_UIForm = (Main_UI)(System.Windows.Forms.Application.OpenForms["Main_UI"]);
            Login LogIn = new Login();
            string tmpErrMsg = "";
            GlobalOperation GlobalOp = new GlobalOperation();
            Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            #region Global Values

            string ClientName = "";
            string sVSSTempPath = "";

            String sTimeStampFile = "", status="";
            // Creates the session name used twice: by the worker through sSessionFile, and by the
            // summary step under Session\Backup. This lets the summary find the log of this run.
            Util.CreateTimeStampFile(ref sTimeStampFile);

           GlobalOp.sArgsFile      = "BackupArgs.txt";
           GlobalOp.OpType            = "Backup";
           GlobalOp.OpName            = "backup";
           GlobalOp.sOutputLog     = "OutputFile_Backup.txt";
           GlobalOp.sErrorLog      = "ErrorFile_Backup.txt";
           GlobalOp.sSourcePath    = "/";
           GlobalOp.nTotRetryCount = 26;
           GlobalOp.frmHandle      = m_Handle;
           GlobalOp.sTerminateFile = "backup_term.txt";
           GlobalOp.sBWfile        = "Backup_BW.txt";
           GlobalOp.sLocalTemp     = "BackupTemp";
           GlobalOp.pWinProcess    = System.Diagnostics.Process.GetCurrentProcess();
           GlobalOp.bNoMirrorPath = m_UIForm.IsNoMirrorPath();
           GlobalOp.sSessionFile = sTimeStampFile;
           // Built from sUsername before a sync account can replace it below, so the backup set
           // file always sits in the signed-in user's folder.
           GlobalOp.sBkpsetFile=GlobalOp.sAppPath+IBCOMMON+"\\"+GlobalOp.sUsername+"\\"+objUtil.GetBackupsetFilename(m_UIForm.m_CurrentBackupSet,GlobalOp.sUsername,false)+".txt";

           if (GlobalOp.bNoMirrorPath)
           {
               GlobalOp.sNoMirrorPath = m_BackupPath;
           }
           else
           {
               GlobalOp.sNoMirrorPath = "";
           }

           // An empty result makes the application folder the temp location. That covers both
           // nothing read and an exception inside GetVSSTempPath.
           sVSSTempPath = GetVSSTempPath(objUtil, GlobalOp);
           if (sVSSTempPath == "")
           {
               sVSSTempPath = GlobalOp.sAppPath;
           }
           GlobalOp.sVSSTempPath = sVSSTempPath;

           try
           {

               ClientName = objUtil.GetCompName(GlobalOp.sUsername);

               string sprofPath = "";
               // The ENCON value lands in sprofPath, which is handed by reference to
               // BuildBackupDestination.
               objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\",
                                       IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sprofPath);                   

               // Both branches of the sync check further down assign sDestPath again from the
               // portable path. So the value stored here is replaced before ThreadInterface runs.
               GlobalOp.sDestPath = objUtil.BuildBackupDestination(UserDetails.GetUserDetailsObj().sUsername, UserDetails.GetUserDetailsObj().bIsRsyncUser,
                               ref sprofPath, ClientName, GlobalOp.sNoMirrorPath);

               // Applies only for application value 4 with an rsync user, and only when ENCON is
               // "1". If the marker file ibwtemptxt exists in the user's app folder, encoding
               // runs, unless ibwtempenctxt already exists in the log folder. If the marker is
               // missing, ENCON is reset to "0".
               if (UserDetails.IDRIVEAPPLICATION == 4 && UserDetails.GetUserDetailsObj().bIsRsyncUser)
               {

                   string csEnc = string.Empty;
                   objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\",
                                       IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref csEnc);

                   if (csEnc == "1")
                   {
                       if (File.Exists(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\" + "ibwtemptxt"))
                       {
                           if (!File.Exists(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\" + "ibwtempenctxt"))
                           {
                               IDComponent.Utility.TORBETOREncode objEncode = new IDComponent.Utility.TORBETOREncode(GlobalOp.sUsername, "stringencodekey", objUtil,
                                                                                                           UserDetails.IDRIVEAPPLICATION, true);
                               objEncode.cont_TORBETOREncode();
                           }
                       }
                       else
                       {
                           objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE,
                                                  "ENCON", "0");
                       }
                   }

               }

               if (objUtil.IsSyncEnabled(GlobalOp.sUsername))
               {
                   GlobalOp.sUsername = UserDetails.GetUserDetailsObj().sSyncUsername;
                   GlobalOp.sPassword = UserDetails.GetUserDetailsObj().sSyncPassword;

                   GlobalOp.sDestPath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + @"\";
                   GlobalOp.bNoMirrorPath = true;
                   GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + GlobalOp.sSyncUsername + @"\";

               }
               else
               {
                   GlobalOp.sDestPath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + @"\" + ClientName + @"\";
                   GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + @"\";
               }
               GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;

               // True means the worker finished, and an empty tmpErrMsg then lets the remote tree
               // reload. Root.Children[0] must exist; its children are read only when none are
               // loaded yet.
               if (et.ThreadInterface(GlobalOp, s_mets, ren_Dtl, ref tmpErrMsg, false))
               {
                   BackupEnd(m_UIForm);

                   if (tmpErrMsg == "")
                   {
                       Main_UI.m_bRefreshRemoteTree = true;
                       if (m_UIForm.TreeView_Remote.m_treeViewAdv.Root.Children[0].Children.Count == 0)
                       {
                           m_UIForm.TreeView_Remote.m_treeViewAdv.ReadChilds(m_UIForm.TreeView_Remote.m_treeViewAdv.Root.Children[0], false);
                       }
                   }
               }
               else
               {
                   if (tmpErrMsg != "")
                   {
                       Write_Trace(tmpErrMsg);
                       // Only this exact message, compared without case, opens the private key
                       // screen. StatusKey "1", empty or null passes true, "0" passes false, and
                       // any other value shows nothing beyond the message box.
                       if (tmpErrMsg.ToLower() == "encryption verification failed")
                       {
                           MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                           objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref status);
                           if ((status == "1" || status == "" || status == null))
                           {
                               m_UIForm.ShowPrivateKeyScreen(LogIn, GlobalOp.sUsername, GlobalOp.sPassword, true, true);
                           }
                           else if (status == "0")
                           {
                               m_UIForm.ShowPrivateKeyScreen(LogIn, GlobalOp.sUsername, GlobalOp.sPassword, false, true);
                           }
                       }
                   }
                   BackupEnd(m_UIForm);
               }
               {
                   string strSummaryDisplay = "";
                   objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BKPSUMMARYMSG", ref strSummaryDisplay);
                   if(strSummaryDisplay.Trim() == "0" || strSummaryDisplay.Trim() == "")
                   {
                       string strFullPath = GlobalOp.sLogPath + IBCOMMON + "\\Session\\Backup\\" + sTimeStampFile;
                       if(File.Exists(strFullPath) == true)
                       {
                           string sSummaryText = LogManager.Instance.GetLogSummarySection(strFullPath);
                           // Square brackets are stripped, then everything before the first CRLF
                           // is dropped. Text with no CRLF makes IndexOf return -1, so Substring
                           // throws and the catch below logs it.
                           sSummaryText = sSummaryText.Replace("[", string.Empty).Replace("]", string.Empty);
                           if(!string.IsNullOrEmpty(sSummaryText))
                           {
                               sSummaryText = System.Environment.NewLine + System.Environment.NewLine +
                                   sSummaryText.Substring(sSummaryText.Trim().IndexOf("\r\n")).Trim().Trim(new char[] { '\0' });
	                                // Text from "note:" onward is cut when "note:" appears after
	                                // position 0. If only "update retained" is present, IndexOf
	                                // returns -1 and nothing is removed.
	                                if(sSummaryText.ToLower().Contains("update retained") || sSummaryText.ToLower().Contains("note:") )
	                                {
	                                    int i_locate = sSummaryText.ToLower().IndexOf("note:");
	                                    if(i_locate>0)
	                                    {
	                                        sSummaryText = sSummaryText.Remove(i_locate);
	                                    }

	                                }
                               // A run that considered no files shows no dialog. Answering Yes to
                               // the summary switches to the log tab.
                               if (!sSummaryText.ToLower().Contains("Files considered for backup: 0".ToLower()))
                               {
                                   DialogResult dlgRes = m_UIForm.DisplaySummary(sSummaryText, true);
                                   if (dlgRes == DialogResult.Yes)
                                   {
                                       m_UIForm.OpenTabIndex("Logtabpage");
                                   }
                               }                              
                           }
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               Write_Trace("cont_Backup: " + ex.Message);
               BackupEnd(m_UIForm);
           }
           finally
           {
               // BackupEnd has already run in the try or catch path, so Main_UI.BackupEnd may be
               // called two or three times per run. The static flags are reset here after every
               // outcome.
               BackupEnd(m_UIForm);
               Main_UI.bBackupIsRunning = false;
               Main_UI.bBackupShowProgreesPanel = false;                 
           }

            #endregion
        }
        /// <summary>
        /// Main_UI.BackupEnd touches the form, so calls from another thread are marshalled with
        /// Invoke. Invoke blocks until the UI thread has run the call.
        /// </summary>
        void BackupEnd(Main_UI m_UIForm)
        {
            if (m_UIForm.InvokeRequired)
            {
                m_UIForm.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    m_UIForm.BackupEnd();
                });
            }
            else
            {
                m_UIForm.BackupEnd();
            }


        }
        #endregion
        #region Private methods
        /// <summary>
        /// Builds a new GlobalOperation and Util on each call to reach the log path. Any exception
        /// is dropped, so tracing cannot interrupt the backup flow.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {

                
                GlobalOperation GlobalOp = new GlobalOperation();
            Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            objUtil.Write_Trace(str);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a line from the file named by the openfilepath resource in the user's profile
        /// folder and returns whatever Read_File_Line leaves in tempStr. Any exception yields an
        /// empty string, which the caller replaces with the application path.
        /// </summary>
        string GetVSSTempPath(Util objUtil, GlobalOperation GlobalOp)
        {
            
            String tempStr = "";
            try
            {
                objUtil.Read_File_Line(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\",
                                             OPENFILEPATH, ref tempStr);
                return tempStr;
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
