using IDComponent.AppResource;
using IDComponent.Utility;

namespace AdvanceBackup.Exchange
{
    /// <summary>
    /// Settings of the Exchange backup set, kept in the settings INI of the app data path (IBCOMMON): the local
    /// backup location (key APIEXCHANGE, which ExchangeServerControl.Launch reads back) and the server version.
    /// </summary>
    public static class ExchangeUtil
    {
        public static void WriteDestinationAndVersion(string sDestination, string sVersion)
        {
            string sCommon = string.Format("{0}\\{1}", Util.GetLocalPath(), ResourceDictionary.Resources.GetResource("IBCOMMON"));
            string sIni = "\\" + ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            string sSection = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            Util util = new Util(Util.GetLocalPath(), System.Windows.Forms.Application.StartupPath);
            Util.CreateDirStructure(sCommon);
            util.WriteUserProfile(sCommon, sIni, sSection, "APIEXCHANGE", sDestination);
            util.WriteUserProfile(sCommon, sIni, sSection, "EXCHANGEVERSION", sVersion);
        }
    }
}
