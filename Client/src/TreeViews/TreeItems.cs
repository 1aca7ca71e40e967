using System.Windows.Forms;
using Client.Utility;

namespace Client.TreeViews
{
    /// <summary>
    /// An item of the client's file trees (local and remote): what FolderBrowserModel lists and the
    /// tree cells show (check box over IsChecked, Name, Size, Version, Date).
    /// </summary>
    public class BaseItem
    {
        public BaseItem(string name, BaseItem parent, FolderBrowserModel owner)
        {
            ItemPath = name;
            Parent = parent;
            Owner = owner;
            Name = System.IO.Path.GetFileName((name ?? "").TrimEnd('\\', '/'));
            if (Name == "")
                Name = name;
            if (parent != null && parent.IsChecked == CheckState.Checked)
                IsChecked = CheckState.Checked;
        }

        public BaseItem Parent { get; set; }
        public FolderBrowserModel Owner { get; private set; }
        /// <summary>The full path the listings and the backup and restore sets use.</summary>
        public string ItemPath { get; set; }
        /// <summary>The last part of the path, the text of the node.</summary>
        public string Name { get; set; }
        /// <summary>Shown in place of Name when set (the computer name of a device folder).</summary>
        public string DisplayName { get; set; }
        public CheckState IsChecked { get; set; }
        public string Size { get; set; }
        public string Date { get; set; }
        public string Version { get; set; }
        /// <summary>The application type the item belongs to (2 and 3: portable drive).</summary>
        public int nPortable { get; set; }
        public virtual bool IsFile { get { return false; } }

        /// <summary>The text of the node: DisplayName when set, else Name.</summary>
        public string Text
        {
            get { return string.IsNullOrEmpty(DisplayName) ? Name : DisplayName; }
        }

        /// <summary>The item's path: the callers match nodes, sets and exclude lists by it.</summary>
        public override string ToString()
        {
            return ItemPath;
        }
    }

    public class FolderItem : BaseItem
    {
        public FolderItem(string name, BaseItem parent, FolderBrowserModel owner) : base(name, parent, owner) { }
    }

    public class FileItem : BaseItem
    {
        public FileItem(string name, BaseItem parent, FolderBrowserModel owner) : base(name, parent, owner) { }

        public override bool IsFile { get { return true; } }
    }

    /// <summary>A top node ("My Local", "My Account", "My Device"): its name is its path.</summary>
    public class RootItem : BaseItem
    {
        public RootItem(string name, FolderBrowserModel owner) : base(name, null, owner)
        {
            Name = name;
        }
    }

    /// <summary>The "More..." node of a long listing: it reads on from FileSeekPosition of LogFile.</summary>
    public class ExpanderItem : BaseItem
    {
        public ExpanderItem(string name, BaseItem parent, FolderBrowserModel owner) : base(name, parent, owner)
        {
            Name = name;
        }

        public string LogFile { get; set; }
        public long FileSeekPosition { get; set; }
    }
}
