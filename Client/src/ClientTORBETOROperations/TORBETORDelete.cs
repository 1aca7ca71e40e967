/*
 * Deletes stored items by handing a list of paths to ExecuteThread, and deletes or checks local
 * folders directly. DeleteFolder either reports whether a folder tree holds any file, or deletes
 * the folder recursively and traces any failure. cont_Delete takes the given paths, or the checked
 * entries of the list's Search_Cache. It writes them one per line into a file, runs the operation
 * as "dft" or "delete" according to the permanent flag, and on success drops the items from the
 * cache and the list rows. The shared IsDeleteComplete flag keeps two deletes from overlapping: it
 * is cleared before the work starts and set again in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Client.Utility;
using IDComponent.Utility;

namespace Client.ClientTORBETOROperations
{
    /// <summary>Deletes stored items (search and trash lists, restore tree, the user's portable folder) through the engine.</summary>
    public class TORBETORDelete
    {
        /// <summary>
        /// Search_Cache maps each path to its checked state; after a delete, the matching cache
        /// entries and rows leave this list.
        /// </summary>
        private ListViewControl.ListViewControl m_ListView;
        /// <summary>
        /// When true, the operation type is "dft"; otherwise it is "delete".
        /// </summary>
        private bool m_bPermanent;
        private TORBETORGlobals m_objGlobal;

        public TORBETORDelete(ref ListViewControl.ListViewControl listview, bool bPermanent, TORBETORGlobals objGlobalParam)
        {
            m_ListView = listview;
            m_bPermanent = bPermanent;
            m_objGlobal = objGlobalParam;
        }

        /// <summary>
        /// With bCheckOnly: true when the folder holds any file. Else deletes the folder with all it holds;
        /// true when it is gone (a failure is told to the user when bShowMessage).
        /// </summary>
        public bool DeleteFolder(string sPath, bool bShowMessage, Util objUtil, bool bCheckOnly)
        {
            // Only the Directory calls use the slashed form; the user's message keeps sPath as
            // given.
            string sFolder = sPath.Replace('\\', '/');
            try
            {
                // A folder that is missing, or that holds only empty subfolders, gives false.
                if (bCheckOnly)
                    return Directory.Exists(sFolder) && Directory.EnumerateFiles(sFolder, "*", SearchOption.AllDirectories).Any();
                if (Directory.Exists(sFolder))
                    Directory.Delete(sFolder, true);
                return true;
            }
            catch (Exception ex)
            {
                // Failures such as access denied or a file in use are traced, and false is
                // returned.
                objUtil.Write_Trace("TORBETORDelete.DeleteFolder: " + ex.Message);
                if (bShowMessage)
                    UserControls.MessageBoxForm.Show("Unable to delete " + sPath + ". Reason: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the stored items (the checked items of the list when none are given): to the trash, or
        /// for good from the trash when the list is the trash. The deleted rows leave the list.
        /// </summary>
        public bool cont_Delete(List<string> lstItems)
        {
            Forms.Main_UI objMainUI = (Forms.Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            // Nothing is done while another delete or an MTO operation is still running.
            if (!Forms.Main_UI.m_OperComplete.IsDeleteComplete || !Forms.Main_UI.m_OperComplete.IsMTOComplete)
                return false;
            if (lstItems == null)
                lstItems = m_ListView.Search_Cache.Where(p => p.Value).Select(p => p.Key).ToList();
            if (lstItems.Count == 0)
            {
                objMainUI.ShowNotSelected();
                return false;
            }
            // Set only after the empty check, so an empty selection never blocks later deletes;
            // finally sets it back.
            Forms.Main_UI.m_OperComplete.IsDeleteComplete = false;
            try
            {
                objMainUI.ShowProcessing(true, "Deleting");
                string sFile;
                objGlobalOp.OpType = m_bPermanent ? "dft" : "delete";
                // Each name comes out through sFile and is stored on objGlobalOp before the next
                // call reuses the variable.
                objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "OutputFile_Delete", ".txt", out sFile);
                objGlobalOp.sOutputLog = sFile;
                objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "ErrorFile_Delete", ".txt", out sFile);
                objGlobalOp.sErrorLog = sFile;
                objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "DeleteFile", ".txt", out sFile);
                objGlobalOp.sFilesFrom = sFile;
                objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "delete_term", ".txt", out sFile);
                objGlobalOp.sTerminateFile = sFile;
                objGlobalOp.nTotRetryCount = 4;
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    objGlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    objGlobalOp.sPortablePath = objMainUI.GetPortablePath() + objGlobalOp.sUsername + "\\";
                }
                // The paths go one per line into the file that sFilesFrom names.
                objUtil.WriteintoUTF8file(objGlobalOp.sAppPath + "\\" + objGlobalOp.sLocalTemp, objGlobalOp.sFilesFrom, string.Join(Environment.NewLine, lstItems), true);
                string sErrors = "";
                // On failure the errors are traced and shown, and the list and cache stay as they
                // were.
                if (!new ExecuteThread().ThreadInterface(objGlobalOp, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), ref sErrors, false))
                {
                    objUtil.Write_Trace("TORBETORDelete: " + sErrors);
                    UserControls.MessageBoxForm.Show("Unable to delete the selected item(s). Reason: " + sErrors);
                    return false;
                }
                foreach (string sItem in lstItems)
                {
                    m_ListView.Search_Cache.Remove(sItem);
                    // Every row whose text matches exactly is removed; ToArray copies the matches
                    // first, so the collection isn't changed while it is enumerated.
                    System.Windows.Forms.ListViewItem[] rows = m_ListView.m_ListViewControl.Items.Cast<System.Windows.Forms.ListViewItem>().Where(r => r.Text == sItem).ToArray();
                    foreach (System.Windows.Forms.ListViewItem row in rows)
                        m_ListView.m_ListViewControl.Items.Remove(row);
                }
                Forms.Main_UI.m_bRefreshRemoteTree = true;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions here are only traced; the user sees no message.
                objUtil.Write_Trace("TORBETORDelete.cont_Delete: " + ex.Message);
                return false;
            }
            finally
            {
                // Runs on every exit after the flag was cleared, including the failure return.
                objMainUI.ShowProcessing(false, "");
                Forms.Main_UI.m_OperComplete.IsDeleteComplete = true;
            }
        }
    }
}
