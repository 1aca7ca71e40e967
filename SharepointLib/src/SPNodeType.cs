/*
 * Lists the kinds of node that the library tells apart.
 */
using System.Windows.Forms;
using Microsoft.SharePoint;
using System.Xml.XPath;
using Microsoft.SharePoint.Administration;

namespace SharepointLib
{
    /// <summary>
    /// Members take implicit values 0 to 4, so default(SPNodeType) is WEBAPP, not NONE.
    /// </summary>
    public enum SPNodeType {WEBAPP, WEBSITE, FOLDER, XML, NONE}
}
