namespace SchedulerControl
{
    partial class SchControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_Bkpset = new System.Windows.Forms.Label();
            this.cmb_Bkpset = new System.Windows.Forms.ComboBox();
            this.lbl_Days = new System.Windows.Forms.Label();
            this.pnl_Days = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_Time = new System.Windows.Forms.Label();
            this.dtp_Time = new System.Windows.Forms.DateTimePicker();
            this.chk_Cutoff = new System.Windows.Forms.CheckBox();
            this.dtp_Cutoff = new System.Windows.Forms.DateTimePicker();
            this.lbl_Email = new System.Windows.Forms.Label();
            this.txt_Email = new System.Windows.Forms.TextBox();
            this.chk_DesktopNotify = new System.Windows.Forms.CheckBox();
            this.chk_MissedBackup = new System.Windows.Forms.CheckBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Remove = new System.Windows.Forms.Button();
            this.lbl_NextSch = new System.Windows.Forms.Label();
            this.Sch_list_lv = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lbl_Bkpset
            // 
            this.lbl_Bkpset.AutoSize = true;
            this.lbl_Bkpset.Location = new System.Drawing.Point(10, 12);
            this.lbl_Bkpset.Name = "lbl_Bkpset";
            this.lbl_Bkpset.Text = "Backup set:";
            // 
            // cmb_Bkpset
            // 
            this.cmb_Bkpset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Bkpset.Location = new System.Drawing.Point(130, 8);
            this.cmb_Bkpset.Name = "cmb_Bkpset";
            this.cmb_Bkpset.Size = new System.Drawing.Size(220, 21);
            this.cmb_Bkpset.SelectedIndexChanged += new System.EventHandler(this.cmb_Bkpset_SelectedIndexChanged);
            // 
            // lbl_Days
            // 
            this.lbl_Days.AutoSize = true;
            this.lbl_Days.Location = new System.Drawing.Point(10, 44);
            this.lbl_Days.Name = "lbl_Days";
            this.lbl_Days.Text = "Days:";
            // 
            // pnl_Days
            // 
            this.pnl_Days.Location = new System.Drawing.Point(130, 38);
            this.pnl_Days.Name = "pnl_Days";
            this.pnl_Days.Size = new System.Drawing.Size(420, 26);
            // 
            // lbl_Time
            // 
            this.lbl_Time.AutoSize = true;
            this.lbl_Time.Location = new System.Drawing.Point(10, 76);
            this.lbl_Time.Name = "lbl_Time";
            this.lbl_Time.Text = "Start time:";
            // 
            // dtp_Time
            // 
            this.dtp_Time.CustomFormat = "HH:mm";
            this.dtp_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Time.Location = new System.Drawing.Point(130, 72);
            this.dtp_Time.Name = "dtp_Time";
            this.dtp_Time.ShowUpDown = true;
            this.dtp_Time.Size = new System.Drawing.Size(80, 20);
            // 
            // chk_Cutoff
            // 
            this.chk_Cutoff.AutoSize = true;
            this.chk_Cutoff.Location = new System.Drawing.Point(10, 104);
            this.chk_Cutoff.Name = "chk_Cutoff";
            this.chk_Cutoff.Text = "Cut-off time:";
            this.chk_Cutoff.CheckedChanged += new System.EventHandler(this.chk_Cutoff_CheckedChanged);
            // 
            // dtp_Cutoff
            // 
            this.dtp_Cutoff.CustomFormat = "HH:mm";
            this.dtp_Cutoff.Enabled = false;
            this.dtp_Cutoff.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Cutoff.Location = new System.Drawing.Point(130, 102);
            this.dtp_Cutoff.Name = "dtp_Cutoff";
            this.dtp_Cutoff.ShowUpDown = true;
            this.dtp_Cutoff.Size = new System.Drawing.Size(80, 20);
            // 
            // lbl_Email
            // 
            this.lbl_Email.AutoSize = true;
            this.lbl_Email.Location = new System.Drawing.Point(10, 136);
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Text = "E-mail notification:";
            // 
            // txt_Email
            // 
            this.txt_Email.Location = new System.Drawing.Point(130, 132);
            this.txt_Email.Name = "txt_Email";
            this.txt_Email.Size = new System.Drawing.Size(420, 20);
            this.txt_Email.Enter += new System.EventHandler(this.txt_Email_Enter);
            // 
            // chk_DesktopNotify
            // 
            this.chk_DesktopNotify.AutoSize = true;
            this.chk_DesktopNotify.Location = new System.Drawing.Point(130, 160);
            this.chk_DesktopNotify.Name = "chk_DesktopNotify";
            this.chk_DesktopNotify.Text = "Desktop notification";
            // 
            // chk_MissedBackup
            // 
            this.chk_MissedBackup.AutoSize = true;
            this.chk_MissedBackup.Location = new System.Drawing.Point(130, 184);
            this.chk_MissedBackup.Name = "chk_MissedBackup";
            this.chk_MissedBackup.Text = "Run a missed backup when the computer is on again";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(130, 212);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(90, 26);
            this.btn_Save.Text = "Save";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Remove
            // 
            this.btn_Remove.Location = new System.Drawing.Point(230, 212);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new System.Drawing.Size(90, 26);
            this.btn_Remove.Text = "Remove";
            this.btn_Remove.Click += new System.EventHandler(this.btn_Remove_Click);
            // 
            // lbl_NextSch
            // 
            this.lbl_NextSch.AutoSize = true;
            this.lbl_NextSch.Location = new System.Drawing.Point(10, 248);
            this.lbl_NextSch.Name = "lbl_NextSch";
            // 
            // Sch_list_lv
            // 
            this.Sch_list_lv.Columns.Add("User", 90);
            this.Sch_list_lv.Columns.Add("Backup set", 140);
            this.Sch_list_lv.Columns.Add("Days", 170);
            this.Sch_list_lv.Columns.Add("Time", 60);
            this.Sch_list_lv.Columns.Add("Cut-off", 60);
            this.Sch_list_lv.Columns.Add("Next run", 130);
            this.Sch_list_lv.FullRowSelect = true;
            this.Sch_list_lv.HideSelection = false;
            this.Sch_list_lv.Location = new System.Drawing.Point(10, 274);
            this.Sch_list_lv.MultiSelect = false;
            this.Sch_list_lv.Name = "Sch_list_lv";
            this.Sch_list_lv.Size = new System.Drawing.Size(660, 150);
            this.Sch_list_lv.View = System.Windows.Forms.View.Details;
            this.Sch_list_lv.SelectedIndexChanged += new System.EventHandler(this.Sch_list_lv_SelectedIndexChanged);
            // 
            // SchControl
            // 
            this.Controls.Add(this.lbl_Bkpset);
            this.Controls.Add(this.cmb_Bkpset);
            this.Controls.Add(this.lbl_Days);
            this.Controls.Add(this.pnl_Days);
            this.Controls.Add(this.lbl_Time);
            this.Controls.Add(this.dtp_Time);
            this.Controls.Add(this.chk_Cutoff);
            this.Controls.Add(this.dtp_Cutoff);
            this.Controls.Add(this.lbl_Email);
            this.Controls.Add(this.txt_Email);
            this.Controls.Add(this.chk_DesktopNotify);
            this.Controls.Add(this.chk_MissedBackup);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Remove);
            this.Controls.Add(this.lbl_NextSch);
            this.Controls.Add(this.Sch_list_lv);
            this.Name = "SchControl";
            this.Size = new System.Drawing.Size(690, 434);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_Bkpset;
        private System.Windows.Forms.ComboBox cmb_Bkpset;
        private System.Windows.Forms.Label lbl_Days;
        private System.Windows.Forms.FlowLayoutPanel pnl_Days;
        private System.Windows.Forms.Label lbl_Time;
        private System.Windows.Forms.DateTimePicker dtp_Time;
        private System.Windows.Forms.CheckBox chk_Cutoff;
        private System.Windows.Forms.DateTimePicker dtp_Cutoff;
        private System.Windows.Forms.Label lbl_Email;
        private System.Windows.Forms.TextBox txt_Email;
        private System.Windows.Forms.CheckBox chk_DesktopNotify;
        private System.Windows.Forms.CheckBox chk_MissedBackup;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_Remove;
        private System.Windows.Forms.Label lbl_NextSch;
        public System.Windows.Forms.ListView Sch_list_lv;
    }
}
