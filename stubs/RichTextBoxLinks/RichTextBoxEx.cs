// Stand-in for the outside library RichTextBoxLinks (RichTextBoxEx): written here from its callers
// in LogViewerControl; only the members they call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RichTextBoxLinks
{
    /// <summary>
    /// A rich text box that can hold links: <see cref="InsertLink"/> writes a link text at the caret,
    /// drawn as a link, and a click on it raises <see cref="RichTextBox.LinkClicked"/> with that text.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private readonly List<KeyValuePair<int, string>> m_Links = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// Inserts the text at the caret as a link; the caret stays after it.
        /// </summary>
        public void InsertLink(string text)
        {
            int start = SelectionStart;
            SelectedText = text;
            ShowAsLink(start, text.Length);
            Select(start + text.Length, 0);
            m_Links.Add(new KeyValuePair<int, string>(start, text));
        }

        private void ShowAsLink(int start, int length)
        {
            Select(start, length);
            SelectionColor = Color.Blue;
            SelectionFont = new Font(Font, FontStyle.Underline);
        }

        /// <summary>
        /// Under Mono a box that gets its handle later (on a tab page not shown yet) loses the
        /// formatting set before: the links are drawn as links again.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            int caret = SelectionStart;
            DropReplacedLinks();
            m_Links.ForEach(link => ShowAsLink(link.Key, link.Value.Length));
            Select(caret, 0);
        }

        /// <summary>Links whose text has since been replaced (the box was cleared or refilled) are dropped.</summary>
        private void DropReplacedLinks()
        {
            m_Links.RemoveAll(link => link.Key + link.Value.Length > TextLength || Text.Substring(link.Key, link.Value.Length) != link.Value);
        }

        /// <summary>
        /// Text put in at the caret is plain text, whatever the text before it looks like.
        /// </summary>
        public override string SelectedText
        {
            get { return base.SelectedText; }
            set
            {
                int start = SelectionStart;
                base.SelectedText = value;
                Select(start, value.Length);
                SelectionColor = ForeColor;
                SelectionFont = Font;
                Select(start + value.Length, 0);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || SelectionLength > 0)
            {
                return;
            }
            int index = GetCharIndexFromPosition(e.Location);
            DropReplacedLinks();
            foreach (KeyValuePair<int, string> link in m_Links)
            {
                if (index >= link.Key && index < link.Key + link.Value.Length)
                {
                    OnLinkClicked(new LinkClickedEventArgs(link.Value));
                    return;
                }
            }
        }
    }
}
