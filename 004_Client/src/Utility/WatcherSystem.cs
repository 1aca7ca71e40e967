using TreeView.Controls.Tree;

namespace Client.Utility
{
    /// <summary>
    /// Watches the drives while a remote item is dragged out of the restore tree, and reports the
    /// folder it was dropped in (StartDragDropRestore) so that it is restored there.
    /// </summary>
    public class WatcherSystem
    {
        public delegate void DragDropRestoreHandler(string sTargetPath);

        public event DragDropRestoreHandler StartDragDropRestore;

        /// <summary>The node being dragged.</summary>
        public TreeNodeAdv objDragItem;

        public void CreateFileWatchers()
        {
            throw new System.NotImplementedException("drag and drop restore: issue #19");
        }

        public void EnableFileWatchers(bool bEnable)
        {
            throw new System.NotImplementedException("drag and drop restore: issue #19");
        }

        protected void OnStartDragDropRestore(string sTargetPath)
        {
            if (StartDragDropRestore != null)
                StartDragDropRestore(sTargetPath);
        }
    }
}
