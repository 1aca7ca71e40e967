using IDComponent.Utility;

namespace Client.ClientTORBETOROperations
{
    /// <summary>Deletes stored items (search and trash lists, restore tree, the user's portable folder) through the engine.</summary>
    public class TORBETORDelete
    {
        private ListViewControl.ListViewControl m_ListView;
        private bool m_bPermanent;
        private TORBETORGlobals m_objGlobal;

        public TORBETORDelete(ref ListViewControl.ListViewControl listview, bool bPermanent, TORBETORGlobals objGlobalParam)
        {
            m_ListView = listview;
            m_bPermanent = bPermanent;
            m_objGlobal = objGlobalParam;
        }

        public bool DeleteFolder(string sPath, bool bShowMessage, Util objUtil, bool bCheckOnly)
        {
            throw new System.NotImplementedException("delete of stored items: issue #19");
        }
    }
}
