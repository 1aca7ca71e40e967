using System;
using System.Drawing;
using System.Windows.Forms;

namespace UserControls
{
    /// <summary>
    /// The buttons a <see cref="MessageBoxForm"/> offers.
    /// </summary>
    public enum MessageBoxFormButtons
    {
        OK,
        YesNo
    }

    /// <summary>
    /// The product's message box: a text, the buttons asked for and, in the "YesNoCheckBox" mode,
    /// a check box whose state the caller reads from <see cref="IsChecked"/> after the dialog closes.
    /// </summary>
    public class MessageBoxForm : Form
    {
        private Label lblMessage;
        private CheckBox chkOption;
        private FlowLayoutPanel pnlButtons;

        public MessageBoxForm()
        {
            lblMessage = new Label() { AutoSize = true, MaximumSize = new Size(420, 0), Location = new Point(16, 16) };
            chkOption = new CheckBox() { AutoSize = true, Visible = false };
            pnlButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
            Controls.Add(lblMessage);
            Controls.Add(chkOption);
            Controls.Add(pnlButtons);
            Font = new Font("Arial", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = string.Empty;
            Width = 460;
        }

        /// <summary>
        /// True when the check box of the "YesNoCheckBox" mode was ticked.
        /// </summary>
        public bool IsChecked
        {
            get { return chkOption.Checked; }
        }

        /// <summary>
        /// Sets the text and the mode. The mode is "&lt;kind&gt;[:&lt;argument&gt;...]": "YesNoCheckBox:&lt;check box text&gt;"
        /// asks Yes/No with a check box, "upgradecontinue" offers Upgrade (Yes) and Continue (No),
        /// "YesNo" asks Yes/No, anything else shows OK.
        /// </summary>
        public void SetMessage(string text, string mode)
        {
            lblMessage.Text = text;
            // Mono's automatic size keeps one line: the wrapped size is set here, so the label and the form fit every line.
            lblMessage.AutoSize = false;
            lblMessage.Size = lblMessage.GetPreferredSize(new Size(420, 0));
            string[] parts = (mode ?? string.Empty).Split(new char[] { ':' }, 2);
            string kind = parts[0].ToLower();
            pnlButtons.Controls.Clear();
            if (kind == "yesnocheckbox" || kind == "yesno")
            {
                AddButton("No", DialogResult.No);
                AddButton("Yes", DialogResult.Yes);
                if (kind == "yesnocheckbox" && parts.Length > 1)
                {
                    chkOption.Text = parts[1];
                    chkOption.Visible = true;
                }
            }
            else if (kind == "upgradecontinue")
            {
                AddButton("Continue", DialogResult.No);
                AddButton("Upgrade", DialogResult.Yes);
            }
            else
            {
                AddButton("OK", DialogResult.OK);
            }
            chkOption.Location = new Point(16, lblMessage.Bottom + 12);
            ClientSize = new Size(ClientSize.Width, (chkOption.Visible ? chkOption.Bottom : lblMessage.Bottom) + 16 + pnlButtons.Height);
        }

        private void AddButton(string text, DialogResult result)
        {
            Button button = new Button() { Text = text, DialogResult = result, Width = 80 };
            pnlButtons.Controls.Add(button);
            if (result != DialogResult.No)
            {
                AcceptButton = button;
            }
            else
            {
                CancelButton = button;
            }
        }

        /// <summary>
        /// Shows the text with an OK button.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxFormButtons.OK);
        }

        /// <summary>
        /// Shows the text with the given caption and buttons and returns the button chosen.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxFormButtons buttons)
        {
            using (MessageBoxForm form = new MessageBoxForm())
            {
                form.SetMessage(text, buttons == MessageBoxFormButtons.YesNo ? "YesNo" : "OK");
                form.Text = caption;
                return form.ShowDialog();
            }
        }
    }
}
