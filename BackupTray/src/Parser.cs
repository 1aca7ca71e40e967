using IDComponent.Utility;

namespace BackupTray
{
    /// <summary>
    /// The values of one progress line ("&lt;item fname=... totpers=... bckstart=.../&gt;") that a
    /// backup or restore sends to the tray; an attribute the line lacks stays empty.
    /// </summary>
    public class AttributeDetails
    {
        public string fName;
        public string fSize;
        public string fCumSize;
        public string fTotelapse;
        public string fTotleft;
        public string fTotpercentage;
        public string fTottrfrate;
        public string fTrfrate;
        public string fBkupstart;
        public string fDesc;
        public string fUserName;
    }

    /// <summary>
    /// Reads the progress line of a backup or restore for the tray's progress window. A text of
    /// several lines (a progress file) gives the last line that holds an element.
    /// </summary>
    public class Parser
    {
        public void XMLParser(string strData, out AttributeDetails fAttributes)
        {
            fAttributes = new AttributeDetails();
            string[] lines = (strData ?? "").Split('\n');
            string strLine = "";
            for (int i = lines.Length - 1; i >= 0 && strLine == ""; i--)
            {
                if (lines[i].Trim().StartsWith("<"))
                    strLine = lines[i].Trim();
            }
            fAttributes.fDesc = Util.GetAttributeValue("desc=\"", strLine);
            fAttributes.fName = Util.GetAttributeValue("fname=\"", strLine);
            fAttributes.fSize = Util.GetAttributeValue("size=\"", strLine);
            fAttributes.fCumSize = Util.GetAttributeValue("cumsize=\"", strLine);
            fAttributes.fTotelapse = Util.GetAttributeValue("telapse=\"", strLine);
            fAttributes.fTotleft = Util.GetAttributeValue("tleft=\"", strLine);
            fAttributes.fTotpercentage = Util.GetAttributeValue("totpers=\"", strLine);
            fAttributes.fTottrfrate = Util.GetAttributeValue("totrfsize=\"", strLine);
            fAttributes.fTrfrate = Util.GetAttributeValue("trfrate=\"", strLine);
            fAttributes.fBkupstart = Util.GetAttributeValue("bckstart=\"", strLine);
            fAttributes.fUserName = Util.GetAttributeValue("username=\"", strLine);
        }
    }
}
