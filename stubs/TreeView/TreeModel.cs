// Stand-in for the model side of the outside tree control (TreeView.Controls.Tree): the path,
// model interface and event types that the client's FolderBrowserModel implements and raises.
// Written here from those callers; see TreeViewAdv.cs.
using System;
using System.Collections;
using System.Reflection;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// The items from the top of a model down to one item, top first. The empty path stands for
    /// the invisible root above the model's first level.
    /// </summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        private readonly object[] _path;

        public TreePath(object[] path)
        {
            _path = path ?? new object[0];
        }

        /// <summary>Every item of the path, top first.</summary>
        public object[] FullPath
        {
            get { return _path; }
        }

        /// <summary>The item the path leads to, or null for the empty path.</summary>
        public object LastNode
        {
            get { return _path.Length > 0 ? _path[_path.Length - 1] : null; }
        }

        public bool IsEmpty()
        {
            return _path.Length == 0;
        }
    }

    /// <summary>
    /// What a tree asks of its data: the children below a path and whether an item has none.
    /// The events tell the tree that the data changed after it was read.
    /// </summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);

        bool IsLeaf(TreePath treePath);

        event EventHandler<TreeModelEventArgs> NodesChanged;

        event EventHandler<TreeModelEventArgs> NodesInserted;

        event EventHandler<TreeModelEventArgs> NodesRemoved;

        event EventHandler<TreePathEventArgs> StructureChanged;
    }

    /// <summary>Names the part of a model that changed; without a path, the whole model.</summary>
    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs()
            : this(TreePath.Empty)
        {
        }

        public TreePathEventArgs(TreePath path)
        {
            Path = path ?? TreePath.Empty;
        }

        public TreePath Path { get; private set; }
    }

    /// <summary>Items changed, added or removed below the item at Path.</summary>
    public class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent, object[] children)
            : base(parent)
        {
            Children = children ?? new object[0];
        }

        public object[] Children { get; private set; }
    }

    /// <summary>
    /// Puts a model in front of the tree. The client orders the shown nodes itself when a column
    /// is clicked (Main_UI.SortTreeview), so this passes the inner model's items and events on in
    /// the inner model's order.
    /// </summary>
    public class SortedTreeModel : ITreeModel
    {
        private readonly ITreeModel _innerModel;

        public SortedTreeModel(ITreeModel innerModel)
        {
            _innerModel = innerModel;
            _innerModel.NodesChanged += (s, e) => NodesChanged?.Invoke(this, e);
            _innerModel.NodesInserted += (s, e) => NodesInserted?.Invoke(this, e);
            _innerModel.NodesRemoved += (s, e) => NodesRemoved?.Invoke(this, e);
            _innerModel.StructureChanged += (s, e) => StructureChanged?.Invoke(this, e);
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;

        public event EventHandler<TreeModelEventArgs> NodesInserted;

        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        public event EventHandler<TreePathEventArgs> StructureChanged;

        public IEnumerable GetChildren(TreePath treePath)
        {
            return _innerModel.GetChildren(treePath);
        }

        public bool IsLeaf(TreePath treePath)
        {
            return _innerModel.IsLeaf(treePath);
        }
    }

    /// <summary>
    /// A plain model node. The client only declares a field of this type (FolderBrowserModel) and
    /// never sets it; it keeps its items in its own BaseItem classes.
    /// </summary>
    public class Node
    {
    }
}

namespace TreeView.Model
{
    /// <summary>
    /// Reads and writes the named property (or field) of a model item: the cells of the tree show
    /// and change their items through it.
    /// </summary>
    public static class ItemProperty
    {
        public static object GetValue(object item, string name)
        {
            MemberInfo member = Find(item, name);
            if (member is PropertyInfo)
                return ((PropertyInfo)member).GetValue(item, null);
            if (member is FieldInfo)
                return ((FieldInfo)member).GetValue(item);
            return null;
        }

        public static void SetValue(object item, string name, object value)
        {
            MemberInfo member = Find(item, name);
            if (member is PropertyInfo)
                ((PropertyInfo)member).SetValue(item, value, null);
            else if (member is FieldInfo)
                ((FieldInfo)member).SetValue(item, value);
        }

        private static MemberInfo Find(object item, string name)
        {
            if (item == null || string.IsNullOrEmpty(name))
                return null;
            Type type = item.GetType();
            return (MemberInfo)type.GetProperty(name) ?? type.GetField(name);
        }
    }
}
