using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client.ClientTORBETOROperations;
using Client.Utility;
using IDComponent.Utility;

namespace Client.Forms
{
    /// <summary>
    /// The archive cleanup (sync) screen of the online application types (1, 4): it lists the backed-up files
    /// under the items of the current backup set whose local file is gone and deletes from the backup the ones
    /// left checked. Main_UI clears IsSyncComplete before it shows the screen; closing it sets it again.
    /// </summary>
    public class SyncDeleteForm : Form
    {
        private readonly Label lbl_Message = new Label { Bounds = new Rectangle(12, 12, 496, 48) };
        private readonly ListView lvw_Items = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, Bounds = new Rectangle(12, 66, 496, 200) };
        private readonly Button btn_Ok = new Button { Bounds = new Rectangle(352, 276, 75, 25) };
        private readonly Button btn_Cancel = new Button { Text = "Cancel", Bounds = new Rectangle(433, 276, 75, 25) };
        private string m_Screen = "";
        protected readonly GlobalOperation m_GlobalOp = new GlobalOperation();
        protected readonly Main_UI m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];

        public SyncDeleteForm()
        {
            Text = Util.ProductName + " - Archive Cleanup";
            ClientSize = new Size(520, 312);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            if (m_MainUI != null)
                Location = new Point(m_MainUI.Left + (m_MainUI.Width - Width) / 2, m_MainUI.Top + (m_MainUI.Height - Height) / 2);
            lvw_Items.Columns.Add("Backed-up file", 390);
            lvw_Items.Columns.Add("Size", 80);
            Controls.AddRange(new Control[] { lbl_Message, lvw_Items, btn_Ok, btn_Cancel });
            btn_Ok.Click += btn_Ok_Click;
            btn_Cancel.Click += (s, e) => Close();
            FormClosed += (s, e) => Main_UI.m_OperComplete.IsSyncComplete = true;
        }

        /// <summary>
        /// "syncmessage": what the cleanup does, with Continue; "synclist": the files found, checked, with Delete;
        /// any other name: the outcome text given in the message label, with Close.
        /// </summary>
        public void ShowSyncScreen(string sScreen)
        {
            m_Screen = sScreen;
            lvw_Items.Visible = sScreen == "synclist";
            btn_Cancel.Visible = sScreen == "syncmessage" || sScreen == "synclist";
            btn_Ok.Enabled = btn_Cancel.Enabled = true;
            if (sScreen == "syncmessage")
            {
                lbl_Message.Text = "Archive cleanup looks for the files of your backup set \"" + m_MainUI.m_CurrentBackupSet + "\" that are in your backup but no longer on this computer. You choose the ones to delete from your backup.";
                btn_Ok.Text = "Continue";
            }
            else if (sScreen == "synclist")
            {
                lbl_Message.Text = lvw_Items.Items.Count + " backed-up file(s) are no longer on this computer. The checked files will be deleted from your backup.";
                btn_Ok.Text = "Delete";
            }
            else
                btn_Ok.Text = "Close";
        }

        private void ShowOutcome(string sMessage)
        {
            lbl_Message.Text = sMessage;
            ShowSyncScreen("syncend");
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            btn_Ok.Enabled = btn_Cancel.Enabled = false;
            if (m_Screen == "syncmessage")
            {
                lbl_Message.Text = "Looking for the files that are gone from this computer...";
                List<string> lstGone;
                if (!ListGoneFiles(out lstGone))
                    ShowOutcome("Unable to list the files of your backup. Try later.");
                else if (lstGone.Count == 0)
                    ShowOutcome("Every backed-up file of the backup set is still on this computer: there is nothing to clean up.");
                else
                    ShowSyncScreen("synclist");
            }
            else if (m_Screen == "synclist")
            {
                List<string> lstChecked = lvw_Items.CheckedItems.Cast<ListViewItem>().Select(i => i.Text).ToList();
                if (lstChecked.Count == 0)
                {
                    Close();
                    return;
                }
                lbl_Message.Text = "Deleting the checked files from your backup...";
                int iDeleted = DeleteFiles(lstChecked);
                ShowOutcome(iDeleted < 0 ? "Unable to delete the files from your backup. Try later." : iDeleted + " file(s) deleted from your backup.");
            }
            else
                Close();
        }

        /// <summary>Lists (checked) the backed-up files under the set's items whose local file is gone; false when the listing fails.</summary>
        private bool ListGoneFiles(out List<string> lstGone)
        {
            lstGone = new List<string>();
            List<string> lstItems = new List<string>();
            new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath).ReadBackupSetContent(m_MainUI.m_CurrentBackupSet, m_GlobalOp.sUsername, ref lstItems);
            var found = new List<string[]>();
            if (!Run("search", "/*", null, sRecord => found.Add(new[] { Util.GetAttributeValue("fname=\"", sRecord), Util.GetAttributeValue("size=\"", sRecord) })))
                return false;
            lvw_Items.Items.Clear();
            foreach (string[] file in found)
            {
                string sLocal = LocalPath(lstItems, file[0]);
                if (sLocal != null && !File.Exists(sLocal) && !Directory.Exists(sLocal))
                {
                    lstGone.Add(file[0]);
                    lvw_Items.Items.Add(new ListViewItem(new[] { file[0], m_MainUI.FormatSize(file[1]) }) { Checked = true });
                }
            }
            return true;
        }

        /// <summary>
        /// The local path of a backed-up file under an item of the set, or null: a backup keeps a file at its local
        /// path (without the drive's colon) below the folder of the computer.
        /// </summary>
        public static string LocalPath(List<string> lstItems, string sStored)
        {
            foreach (string sItem in lstItems)
            {
                string sLocal = sItem.Replace('\\', '/').TrimEnd('/');
                string sPart = "/" + sLocal.Replace(":", "").TrimStart('/');
                if (sPart == "/")
                    continue;
                for (int i = sStored.IndexOf(sPart, StringComparison.Ordinal); i >= 0; i = sStored.IndexOf(sPart, i + 1, StringComparison.Ordinal))
                {
                    int iEnd = i + sPart.Length;
                    if (iEnd == sStored.Length || sStored[iEnd] == '/')
                        return sLocal + sStored.Substring(iEnd);
                }
            }
            return null;
        }

        /// <summary>Deletes the files from the backup and logs them; the number deleted, or -1 when the run fails.</summary>
        private int DeleteFiles(List<string> lstFiles)
        {
            DateTime dtStart = DateTime.Now;
            List<string> lstDeleted = new List<string>();
            GlobalOperation op;
            if (!Run("archive cleanup", "", lstFiles, sRecord => lstDeleted.Add(Util.GetAttributeValue("fname=\"", sRecord)), out op))
                return -1;
            WriteCleanupLog(new Util(op.sAppPath, op.sEXEPath), op, dtStart, lstDeleted);
            Main_UI.m_bRefreshRemoteTree = true;
            return lstDeleted.Count;
        }

        private bool Run(string sOpType, string sSource, List<string> lstItems, Action<string> onRecord)
        {
            GlobalOperation op;
            return Run(sOpType, sSource, lstItems, onRecord, out op);
        }

        /// <summary>One engine run on the account's backup (lstItems: the files it works on); its output records go to onRecord.</summary>
        private bool Run(string sOpType, string sSource, List<string> lstItems, Action<string> onRecord, out GlobalOperation op)
        {
            op = new GlobalOperation { OpType = sOpType, sSourcePath = sSource, sOutputLog = "OutputFile_Sync.txt", sErrorLog = "ErrorFile_Sync.txt", sTerminateFile = "sync_term.txt", sFilesFrom = "SyncFiles.txt", nTotRetryCount = 4 };
            SetStore(op);
            Util objUtil = new Util(op.sLogPath, op.sEXEPath);
            objUtil.WriteFile(op.sAppPath, op.sTerminateFile, "0", System.Text.Encoding.ASCII);
            string sTemp = (op.sAppPath.TrimEnd('\\', '/') + "/" + op.sLocalTemp + "/").Replace('\\', '/');
            Directory.CreateDirectory(sTemp);
            File.WriteAllLines(sTemp + op.sFilesFrom, lstItems ?? new List<string>());
            ExecuteThread execute = new ExecuteThread();
            execute.AuthListOutputReceived += sRecord => onRecord(sRecord);
            string sErrors = "";
            if (execute.ThreadInterface(op, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), ref sErrors, false))
                return true;
            objUtil.Write_Trace("Archive cleanup (" + sOpType + "): " + sErrors);
            return false;
        }

        /// <summary>The account the cleanup works on: the online one (the engine's default).</summary>
        protected virtual void SetStore(GlobalOperation op)
        {
        }

        /// <summary>Logs the deleted files (session log, Logs tab) and takes them out of the server's index.</summary>
        protected virtual void WriteCleanupLog(Util objUtil, GlobalOperation op, DateTime dtStart, List<string> lstDeleted)
        {
            new WriteLog().OperationWriteLog(objUtil, op, dtStart);
        }
    }

    /// <summary>The archive cleanup (sync) screen of the portable application types (2, 3): the backup is the portable folder.</summary>
    public class frm_PortableSyncDelete : SyncDeleteForm
    {
        protected override void SetStore(GlobalOperation op)
        {
            op.nPortable = UserDetails.IDRIVEAPPLICATION;
            op.sPortablePath = m_MainUI.GetPortablePath() + op.sUsername + "\\";
        }

        /// <summary>Logs the deleted files and takes them out of the portable index (a delete under Archive Cleanup while the screen is up).</summary>
        protected override void WriteCleanupLog(Util objUtil, GlobalOperation op, DateTime dtStart, List<string> lstDeleted)
        {
            op.OpType = "delete";
            new WriteLog().WriteDeleteLogForPortable(objUtil, op, dtStart, lstDeleted);
            m_MainUI.GetPortableQuato();
        }
    }
}
