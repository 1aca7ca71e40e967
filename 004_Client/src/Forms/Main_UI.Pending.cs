using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Client.Forms
{
    /// <summary>
    /// Members of the main window whose jobs belong to the later client issues (#18 the backup tab,
    /// #19 the restore tab, #20 the other tabs): each of those issues replaces these bodies.
    /// </summary>
    public partial class Main_UI
    {
        #region Issue #19: the restore tab

        private void pictRestore_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictReststop_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void Menu_Restore_Opening(object sender, CancelEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_RefreshFolder_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_CreateFolder_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_CreateDirTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_RenameTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_RestoreVersions_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnu_Version_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void versionsCombo_DropDown(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void versionsCombo_DropDownClosed(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void versionsCombo_KeyDown(object sender, KeyEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox1111_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox12_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox15_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictTreeViewShare_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void mnuSearchShare_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pict_CloseVerHistory_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictSearchNext_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pictSearchPrev_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void txtbox_RestoreDestination_KeyDown(object sender, KeyEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void txtbox_RestoreDestination_KeyPress(object sender, KeyPressEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pic_Snapshots_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void pic_StopOperartion_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void Sch_LV_Restoreset_KeyDown(object sender, KeyEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void SearchBar_txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void m_RoundTextbox_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void m_RoundTextbox_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void m_RoundTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void m_ListViewControl_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        private void Search_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #19");
        }

        public void StartRestore(bool bFromSearch, string sVersion)
        {
            throw new NotImplementedException("issue #19");
        }

        public void RestoreEnd()
        {
            throw new NotImplementedException("issue #19");
        }

        public void LoadRestoreSet()
        {
            throw new NotImplementedException("issue #19");
        }

        public void ShowVersionHistory()
        {
            throw new NotImplementedException("issue #19");
        }

        public void CloseVersionHistory()
        {
            throw new NotImplementedException("issue #19");
        }

        public void SetSearchPageValues(string sStart, string sEnd, string sTotal)
        {
            throw new NotImplementedException("issue #19");
        }

        public void updateRefID(string sRefId)
        {
            throw new NotImplementedException("issue #19");
        }

        public string GetRefID()
        {
            throw new NotImplementedException("issue #19");
        }

        public void ShowNotSelected()
        {
            throw new NotImplementedException("issue #19");
        }

        public void UpdateSearchWindow()
        {
            throw new NotImplementedException("issue #19");
        }

        public System.Windows.Forms.DialogResult DisplaySummary(string sSummary, bool bBackup)
        {
            throw new NotImplementedException("issue #19");
        }

        public void OpenTabIndex(string sTab)
        {
            throw new NotImplementedException("issue #19");
        }

        #endregion
    }
}
