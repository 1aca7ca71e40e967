/*
 * Browses a local SharePoint farm and an exported backup as trees of SPNode, and restores
 * backed-up content with SPImport. Live browsing walks web applications, site collections, subwebs
 * and lists. Backup browsing reads an INI index, then each folder's Manifest.xml, and passes the
 * collected object URLs down in XML node tags. RestoreSPData picks a full or a manifest-filtered
 * import, using parent web URLs that ParseManifestFile recorded earlier on the same instance. The
 * tree and restore methods run inside RunWithElevatedPrivileges, and progress goes to trace and
 * status files under the application's IBCOMMON folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Deployment;


namespace SharepointLib
{
    public class Sharepoint
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);


        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Names the INI file that Writetrace reads for selector "2"; this class never assigns it
        /// after initialization.
        /// </summary>
        private string Bksetsave = string.Empty;

        /// <summary>
        /// Reads one key through GetPrivateProfileString into a 32768-character buffer. The empty
        /// default means a missing file, section or key comes back as an empty string, which
        /// callers either test with IsNullOrEmpty or split into an empty array.
        /// </summary>
        private string IniReadValue(string Section, string Key,string path)
        {
            StringBuilder temp = new StringBuilder(32768);
            GetPrivateProfileString(Section, Key, "", temp, 32768, path);
            return temp.ToString();
        }

        
        /// <summary>
        /// Maps a backup node's text to that text plus its manifest's parent web URL.
        /// ParseManifestFile checks the values, so a website node's root XML entry is produced at
        /// most once per instance.
        /// </summary>
        private Hashtable XmlParenturl = new Hashtable();
        /// <summary>
        /// Parent web URLs found in parsed manifests. RestoreSPData searches the values to tell an
        /// XML node that stands for a whole backed-up web from a partial selection.
        /// </summary>
        private Hashtable parentforbackup = new Hashtable();
        /// <summary>
        /// Key for the next URL added to parentforbackup, stored as its string form.
        /// </summary>
        private int parentxmlcount = 0;
        
        #region Logging

        /// <summary>
        /// Appends one line to a trace file picked by the selector. "1" is the fixed
        /// IBShpTrace.txt, "2" is the session log path read from the Bksetsave INI, and "3" is a
        /// path read from IBDetails.ini. Any other selector, or an empty lookup, falls back to
        /// IBShpTrace.txt.
        /// </summary>
        private void Writetrace(string Content, string path)
        {
            try
            {
                string tpath = "";

                if (path == "1")
                {
                    tpath = Application.StartupPath + "\\IBCOMMON\\IBShpTrace.txt";                       
                }
                else if (path == "2")
                {
                    tpath = IniReadValue("BackupPath", "Session Log", Bksetsave);
                }
                else if (path == "3")
                {
                    string pth = "";
                    // A lookup failure leaves pth empty, and the fallback below then turns it into
                    // the default trace file.
                    try
                    {
                        pth = IniReadValue("ElmeRa", "sharePointRsrSession", Application.StartupPath + "\\IBCOMMON\\IBDetails.ini");
                    }
                    catch
                    {
                    }
                    tpath = pth;

                }

                try
                {
                    if (tpath == "")
                    {
                        tpath = tpath = Application.StartupPath + "\\IBCOMMON\\IBShpTrace.txt";
                    }

                    // The file is opened, appended to and closed on each call. A write failure is
                    // swallowed by the catch below, so tracing does not interrupt the browse or
                    // restore that called it.
                    StreamWriter sw = File.AppendText(tpath);
                    sw.WriteLine(Content);
                    sw.Close();
                }
                catch
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

       
        #endregion

        #region SharepointUtility

        /// <summary>
        /// Polls the first line of IBShpstatus.txt. A "2" is consumed by rewriting the file to "0"
        /// and returns true, so the next poll no longer sees the stop. A missing or empty file, a
        /// read error, "1" or any other value returns false.
        /// </summary>
        public bool CheckForCancel()
        {
            try
            {
                string staweetes;

                using (StreamReader smreader = new StreamReader(Application.StartupPath + "\\IBCOMMON\\IBShpstatus.txt"))
                {
                    staweetes = smreader.ReadLine();
                    smreader.Close();
                }

                if (staweetes == "1")//pause
                {
                    return false;
                }
                else if (staweetes == "2")//stop
                {

                    // Deleting and then creating the file leaves it holding only "0", which later
                    // polls read as neither "1" nor "2".
                    if (File.Exists(Application.StartupPath + "\\IBCOMMON\\IBShpstatus.txt"))
                    {
                        File.Delete(Application.StartupPath + "\\IBCOMMON\\IBShpstatus.txt");
                    }
                   
                    StreamWriter ssr = File.CreateText(Application.StartupPath + "\\IBCOMMON\\IBShpstatus.txt");
                    ssr.Write("0");
                    ssr.Close();
                    return true;
                }
            }
            catch(Exception)
            {

            }
            return false;
        }

        private void IniWriteValue(string section, string key, string value, string filepath)
        {
            WritePrivateProfileString(section, key, value, filepath);
        }

        /// <summary>
        /// Detects the installed server version by looking for WSSADMIN.EXE under the Web Server
        /// Extensions folder of the common program files path. The "12" folder is tried first, so
        /// when both files exist nVersion becomes 2007, and the "14" file alone gives 2010. When
        /// neither exists it returns false and leaves nVersion as the caller passed it.
        /// </summary>
        public static bool GetSharePointVersion(ref int nVersion)
        {
            try
            {
                string strCommonProgFiles = string.Empty;
                
                string strWSSAdmin = string.Empty;
                string strMOSS1215 = string.Empty;
                string strSP2013 = string.Empty;

                strWSSAdmin = @"12\Bin\WSSADMIN.EXE";


                strSP2013 = @"14\Bin\WSSADMIN.EXE";



                //read the common files path from the environment
                strCommonProgFiles = Environment.GetEnvironmentVariable("CommonProgramFiles");

                //construct the file path
                strMOSS1215 = strCommonProgFiles + @"\Microsoft Shared\Web Server Extensions\";

                // With CommonProgramFiles set to C:\Program Files\Common Files, this checks
                // C:\Program Files\Common Files\Microsoft Shared\Web Server
                // Extensions\12\Bin\WSSADMIN.EXE.
                if (File.Exists(strMOSS1215 + strWSSAdmin))
                {
                    nVersion = 2007;
                    return true;
                }
               
                else if (File.Exists(strMOSS1215 + strSP2013))
                {
                    nVersion = 2010;
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
               throw;
            }
        }

        
        #region SharepointCode
        /// <summary>
        /// Gets the list of webapplication
        /// </summary>
        /// <returns></returns>
        public List<SPNode> GetWebApplications()
        {
            // The delegate is built and then handed to RunWithElevatedPrivileges, which runs it
            // before returning. lstSPNode, captured by the delegate, is therefore filled by the
            // time it is returned below, and any exception is rethrown to the caller.
            SPSecurity.CodeToRunElevated gwa = null;
            {

                List<SPNode> lstSPNode = new List<SPNode>();
                try
                {
                    if (gwa == null)
                    {
                        gwa = delegate()
                        {
                            // Web applications come from two services. Those of
                            // AdministrationService are added first, then those of ContentService,
                            // each as a WEBAPP node whose Tag is the SPWebApplication that
                            // GetWebSites expects.
                            SPWebApplicationCollection webApps_2003 = new SPWebApplicationCollection(SPWebService.ContentService);
                            SPWebApplicationCollection webApps = new SPWebApplicationCollection(SPWebService.AdministrationService);
                            foreach (SPWebApplication webApp in webApps)
                            {

                                string sWebAppName = string.Empty;

                                // An administration web application with an empty Name is shown by
                                // its DefaultServerComment instead; the content-service loop below
                                // uses Name as it is.
                                sWebAppName = (webApp.Name.Length > 0) ? webApp.Name : webApp.DefaultServerComment;
                                SPNode sn = new SPNode(sWebAppName, webApp, 0, SPNodeType.WEBAPP);
                                // Only applications with at least one site collection are marked
                                // expandable, so the tree offers expansion where GetWebSites has
                                // sites to list.
                                if (webApp.Sites.Count != 0)
                                {
                                    sn.HasChildren = true;
                                }

                                lstSPNode.Add(sn);

                            }
                            foreach (SPWebApplication webApp in webApps_2003)
                            {
                                SPNode sn = new SPNode(webApp.Name, webApp, 0, SPNodeType.WEBAPP);
                                if (webApp.Sites.Count != 0)
                                {
                                    sn.HasChildren = true;
                                }
                                lstSPNode.Add(sn);
                            }
                        };
                    }

                    SPSecurity.RunWithElevatedPrivileges(gwa);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstSPNode;
            }
        }


        /// <summary>
        /// To get the list of sites
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public List<SPNode> GetWebSites(object tag)
        {
            SPSecurity.CodeToRunElevated gwb = null;
            {

                List<SPNode> lstWebSites = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {
                            if (tag is SPWebApplication)
                            {
                                SPWebApplication webApp = (SPWebApplication)tag;
                                foreach (SPSite sites in webApp.Sites)
                                {
                                    SPWeb web = sites.RootWeb;
                                    try
                                    {
                                        // HasChildren is set without counting subwebs, so
                                        // expanding such a node through GetSPSites can return an
                                        // empty list.
                                        SPNode sn = new SPNode(sites.Url + " " + web.Name, web, 0, SPNodeType.WEBSITE);
                                        sn.HasChildren = true;
                                        lstWebSites.Add(sn);
                                    }
                                    finally
                                    {
                                        // The root SPWeb kept as Tag is disposed here. GetSPSites
                                        // takes only its Site.ID and ID from it and reopens the
                                        // web from those.
                                        if (web != null)
                                            web.Dispose();

                                    }
                                    // Failures from Dispose and Close are ignored, so the loop
                                    // goes on with the next site collection.
                                    try
                                    {
                                        sites.Dispose();
                                        sites.Close();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        };
                    }
                    SPSecurity.RunWithElevatedPrivileges(gwb);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstWebSites;
            }
        }

        /// <summary>
        /// To get the list of subsites
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public List<SPNode> GetSPSites(object tag)
        {
            // Expects an SPWeb tag from GetWebSites or from an earlier call of this method; any
            // other tag gives an empty list. Only the direct subwebs are listed, one level per
            // call, each as a WEBSITE node named by its URL whose Tag is the subweb itself.
            SPSecurity.CodeToRunElevated gwb = null;
            {

                List<SPNode> lstSPSites = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {
                            if (tag is SPWeb)
                            {

                                SPWeb web = (SPWeb)tag;


                                // The site collection and the web are opened again by ID inside
                                // the elevated block, so the enumeration uses objects opened in
                                // that context. The using blocks dispose both when the listing
                                // ends.
                                using (SPSite site = new SPSite(web.Site.ID))
                                {
                                    using (SPWeb someWeb = site.AllWebs[web.ID])
                                    {

                                        foreach (SPWeb subWeb in someWeb.Webs)
                                        {
                                            SPNode sn = new SPNode(subWeb.Url, subWeb, 0, SPNodeType.WEBSITE);
                                            sn.HasChildren = true;
                                            lstSPSites.Add(sn);
                                            // Each subweb is disposed right after its node is
                                            // built; the node still serves the next call through
                                            // the IDs it carries.
                                            try
                                            {
                                                subWeb.Dispose();
                                                subWeb.Close();
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        };
                    }
                    SPSecurity.RunWithElevatedPrivileges(gwb);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstSPSites;
            }
        }

        


        /// <summary>
        /// Get the List and document library 
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public List<SPNode> GetFolderList(string url)
        {

            // Opens the web at the trimmed URL and returns one FOLDER node per list, named by the
            // list's ToString. Errors inside the delegate are written to trace file "1" instead of
            // being thrown, so a failure returns only the nodes added before it.
            SPSecurity.CodeToRunElevated gwb = null;
            {


                List<SPNode> lstFolders = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {
                            try
                            {
                                // OpenWeb without arguments opens the web that the URL points to
                                // inside the site collection.
                                SPSite site = new SPSite(url.Trim());
                                SPWeb web = site.OpenWeb();
                                SPFolderCollection subFolders = web.Folders;
                                SPListCollection subFolderst = web.Lists;

                                foreach (SPList list in subFolderst)
                                {
                                    // The tag is the marker string "SP_folder" rather than the
                                    // list, so these nodes carry no SharePoint object.
                                    SPNode sn = new SPNode(list.ToString(), "SP_folder", 0, SPNodeType.FOLDER);
                                    lstFolders.Add(sn);
                                }




                            }
                            catch (Exception ex)
                            {
                                Writetrace(ex.ToString(), "1");
                            }
                        };
                    }

                    SPSecurity.RunWithElevatedPrivileges(gwb);

                }
                catch (Exception)
                {
                    throw;
                }
                return lstFolders;
            }
        }




        /// <summary>
        /// Parasing the Backup path ini file and prints the backup data in the tree structure
        /// </summary>
        /// <param name="Backuppathini"></param>
        /// <returns></returns>
        public List<SPNode> ParseBackupData(string Backuppathini)
        {
            // Builds a flat list of WEBSITE nodes from the backup index INI, each tagged with the
            // marker string "SPWeb" and marked expandable. Web application names are used only to
            // find their sections and never become nodes themselves. Nodes from web applications
            // come first, then single sites, then folder sites.
            SPSecurity.CodeToRunElevated gwb = null;
            {

                List<SPNode> lstSPNodes = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {

                            // Every value is a "#"-separated list. RemoveEmptyEntries makes a
                            // leading, trailing or doubled "#" harmless, and a missing key reads
                            // as empty, so its block adds nothing.
                            string Webapps = IniReadValue("Webapplication", "Names", Backuppathini);
                            string SingleSites = IniReadValue("SingleSites", "Sites", Backuppathini);
                            string FolderSites = IniReadValue("FolderSites", "Sites", Backuppathini);
                            if (!string.IsNullOrEmpty(Webapps))
                            {
                                string[] sWebAppName = Webapps.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string sWebApp in sWebAppName)
                                {

                                    // Each web application's own section lists its websites under
                                    // "websites", and each website's section in turn lists its
                                    // subsites under "Sites".
                                    string sWebSitename = IniReadValue(sWebApp, "websites", Backuppathini);

                                    string[] sWebSiteNames = sWebSitename.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                                    SPNode rootWebSiteNode = null;
                                    foreach (string sWebSite in sWebSiteNames)
                                    {

                                        // Image index 1 marks nodes reached through a web
                                        // application; single-site and folder-site entries below
                                        // use 0.
                                        rootWebSiteNode = new SPNode(sWebSite, "SPWeb", 1, SPNodeType.WEBSITE);
                                        rootWebSiteNode.HasChildren = true;
                                        lstSPNodes.Add(rootWebSiteNode);
                                        //To get sub sites webname





                                        string subsitename = IniReadValue(sWebSite, "Sites", Backuppathini);
                                        string[] subsites = subsitename.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

                                        //Loop through each websitename inside websitesnames
                                        SPNode spWebSites = null;
                                        foreach (string subSiteName in subsites)
                                        {

                                            spWebSites = new SPNode(sWebSite + "/" + subSiteName, "SPWeb", 1, SPNodeType.WEBSITE);
                                            spWebSites.HasChildren = true;
                                            lstSPNodes.Add(spWebSites);
                                        }
                                    }

                                }

                            }
                            // Getting Single Site names from "Single Sites" and creating nodes wiith tag as 'SPWeb'
                            if (!string.IsNullOrEmpty(SingleSites))
                            {
                                // Single sites, and the folder sites after them, come from their
                                // own sections and give root-level nodes only; no subsite lookup
                                // is done for them.
                                string[] sSingleSitenames = SingleSites.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                                SPNode rootSingleSiteNode = null;
                                foreach (string sSingleSite in sSingleSitenames)
                                {
                                    rootSingleSiteNode = new SPNode(sSingleSite, "SPWeb", 0, SPNodeType.WEBSITE);
                                    rootSingleSiteNode.HasChildren = true;
                                    lstSPNodes.Add(rootSingleSiteNode);
                                }

                            }
                            // Getting Folder Site names from "Folder Sites" and creating nodes wiith tag as 'SPWeb'
                            if (!string.IsNullOrEmpty(FolderSites))
                            {
                                string[] sFolderSitenames = FolderSites.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                                SPNode rootFolderSiteNode = null;
                                foreach (string sFolderSite in sFolderSitenames)
                                {
                                    rootFolderSiteNode = new SPNode(sFolderSite, "SPWeb", 0, SPNodeType.WEBSITE);
                                    rootFolderSiteNode.HasChildren = true;
                                    lstSPNodes.Add(rootFolderSiteNode);
                                }


                            }

                        };
                    }
                    SPSecurity.RunWithElevatedPrivileges(gwb);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstSPNodes;
            }
        }

        /// <summary>
        /// Parsing the Manifest.xml which is under each sub folder under backup folder and rpints the backup data in the tree structure
        /// </summary>
        /// <param name="spNode"></param>
        /// <param name="nodePath"></param>
        /// <param name="BackupRestorepath"></param>
        /// <returns></returns>
        public List<SPNode> GetNodeData(SPNode spNode, string nodePath, string BackupRestorepath)
        {
            // Expands a backup-tree node. A WEBSITE node gives at most the root XML node read from
            // its folder's Manifest.xml, and an XML node gives its next level of child names
            // through ExpandNode. WEBAPP and FOLDER nodes give an empty list.
            SPSecurity.CodeToRunElevated gwb = null;
            {
                List<SPNode> lstSPNodeData = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {
                            if (spNode.Type == SPNodeType.WEBSITE)
                            {
                                // The index is read from spbackup.ini directly inside
                                // BackupRestorepath, with one section per website node text.
                                string SelectedSites = IniReadValue(spNode.Text, "Sites", BackupRestorepath + "\\spbackup.ini");

                                // When the site's "Sites" key lists entries, the loop runs once
                                // per entry. Every pass builds the same manifest path from the
                                // node text, and only the first parse returns the root node, so
                                // the result equals that of the else branch.
                                if (!string.IsNullOrEmpty(SelectedSites) && SelectedSites != "#")
                                {
                                    string[] sWebSiteName = SelectedSites.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

                                    foreach (string sWebSite in sWebSiteName)
                                    {
                                        string path = "";

                                        path = BackupRestorepath;
                                        string subpath = spNode.Text;
                                        int pth = subpath.IndexOf(':');
                                        subpath = subpath.Substring(pth + 3);

                                        subpath = subpath.Replace(':', ' ');


                                        string[] fullpath = subpath.Split('/');

                                        if (fullpath.Length > 0)
                                        {
                                            for (int i = 0; i < fullpath.Length; i++)
                                            {
                                                path = path + "\\" + fullpath[i];
                                            }
                                        }

                                        // A folder without Manifest.xml adds nothing, and the list
                                        // stays empty.
                                        if (File.Exists(path + "\\Manifest.xml"))
                                        {
                                            lstSPNodeData.AddRange(ParseManifestFile(path + "\\Manifest.xml", spNode));
                                        }
                                    }

                                }
                                else
                                {
                                    string path = "";

                                    path = BackupRestorepath;
                                    string subpath = spNode.Text;
                                    int pth = subpath.IndexOf(':');
                                    subpath = subpath.Substring(pth + 3);

                                    subpath = subpath.Replace(':', ' ');

                                    string[] fullpath = subpath.Split('/');

                                    if (fullpath.Length > 0)
                                    {
                                        for (int i = 0; i < fullpath.Length; i++)
                                        {
                                            path = path + "\\" + fullpath[i];
                                        }
                                    }

                                    if (File.Exists(path + "\\Manifest.xml"))
                                    {
                                        // The parsed list replaces the empty one; a missing
                                        // manifest leaves it empty.
                                        lstSPNodeData = ParseManifestFile(path + "\\Manifest.xml", spNode);
                                    }

                                }

                            }
                            if (spNode.Type != SPNodeType.WEBAPP && spNode.Type != SPNodeType.WEBSITE)
                            {
                                if (spNode.Type == SPNodeType.XML)
                                {
                                    // XML node tags begin with the 7-character "SP_XML/" prefix,
                                    // so stripping it leaves the ';'-separated URL list that
                                    // ParseManifestFile collected.
                                    string xmllist = spNode.Tag.ToString().Substring(7);


                                    // nodePath is the position inside that list, which ExpandNode
                                    // turns into the names one level further down.
                                    lstSPNodeData.AddRange(ExpandNode(xmllist, nodePath));
                                }
                            }
                        };
                    }
                    SPSecurity.RunWithElevatedPrivileges(gwb);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstSPNodeData;
            }
        }


        /// <summary>
        /// Restoring the selected sub folders under the backup folder
        /// </summary>
        /// <param name="backupfolder"></param>
        /// <param name="restDestination"></param>
        /// <param name="sourceParent"></param>
        /// <param name="sourceNode"></param>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public bool RestoreSPData(string backupfolder, string restDestination, string sourceParent, SPNode sourceNode, string xmlData)
        {
            // Picks between a full import and a partial import. Nothing happens unless the backup
            // folder is longer than 3 characters (more than a bare drive root) and both URLs
            // contain "http". It returns true; an import error is thrown to the caller.
            SPSecurity.CodeToRunElevated gwb = null;

            try
            {
                if (gwb == null)
                {
                    gwb = delegate()
                    {

                        if (backupfolder.Length > 3 && sourceParent.Contains("http") && restDestination.Contains("http"))
                        {
                            if (sourceNode.Type == SPNodeType.XML)
                            {

                                // Drops the last character of xmlData before the lookup. When the
                                // rest equals a parent web URL recorded by ParseManifestFile, the
                                // node stands for a whole backed-up web and the full import runs;
                                // otherwise SharePointXMLRestore keeps only the selected URLs.
                                // Without an earlier GetNodeData call on this instance,
                                // parentforbackup is empty and every XML node takes the partial
                                // path.
                                string parentXMLurl = xmlData.Substring(0, xmlData.Length - 1);

                                if (parentforbackup.ContainsValue(parentXMLurl))
                                {
                                    SharePointRestore(backupfolder, sourceParent, restDestination);
                                }
                                else
                                    SharePointXMLRestore(backupfolder, sourceParent, restDestination, xmlData, sourceNode);



                            }
                            else if (sourceParent != "")
                            {
                                // Website and other non-XML nodes restore their whole backup
                                // folder.
                                SharePointRestore(backupfolder, sourceParent, restDestination);
                            }
                        }
                    };
                }
                SPSecurity.RunWithElevatedPrivileges(gwb);
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Expand the node which is selected from the backup folder
        /// </summary>
        /// <param name="xmllist"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private List<SPNode> ExpandNode(string xmllist, string path)
        {
            // Returns the distinct child names one level below path in the ';'-separated URL list.
            // Each is an XML node that carries the whole list again in its tag, so expanding a
            // child repeats this search with a deeper path.
            SPSecurity.CodeToRunElevated gwb = null;
            {

                List<SPNode> lstNodeData = new List<SPNode>();
                try
                {
                    if (gwb == null)
                    {
                        gwb = delegate()
                        {
                            string[] listdata = xmllist.Split(';');
                            path = path.Replace("//", "/");
                            string strdata = "";
                            List<string> expandnode = new List<string>();
                            string data = "";
                            // data becomes path with one trailing "/", with backslashes and
                            // doubled slashes folded to single "/"; the root path "/" stays "/".
                            if (path != "/")
                            {
                                data = path + "/";
                            }
                            else
                                data = "/";


                            data = data.Replace("\\", "/").Replace("//", "/");


                            SPNode lstSPNode = null;
                            foreach (string ld in listdata)
                            {
                                // A URL matches when data occurs anywhere in it, not only at its
                                // start. At the root, data is "/", so URLs with no "/" at all, and
                                // the empty entry after the final ';', are skipped.
                                if (ld.Contains(data))
                                {
                                    if (data != "/")
                                    {
                                        // Replace removes every occurrence of data, and the first
                                        // non-empty segment becomes the child name. With path
                                        // "Lists", "Lists/Tasks/item" leaves "Tasks/item", giving
                                        // child "Tasks" marked expandable because another segment
                                        // follows. "Lists/Docs" leaves "Docs", which gets no
                                        // children.
                                        strdata = ld.Replace(data, "");
                                    }
                                    else
                                    {
                                        strdata = ld;
                                    }
                                    string[] nodes = strdata.Split('/');
                                    if (nodes[0] != "")
                                    {
                                        strdata = nodes[0];
                                    }
                                    else
                                    {
                                        // A leading "/" leaves nodes[0] empty, so the name is
                                        // taken from nodes[1].
                                        strdata = nodes[1];
                                    }

                                    // Each child name is added once, however many URLs run
                                    // through it.
                                    if (!expandnode.Contains(strdata))
                                    {

                                        // The tag keeps the "SP_XML/" prefix, so GetNodeData's
                                        // Substring(7) recovers the full list when this child is
                                        // expanded.
                                        lstSPNode = new SPNode(strdata, "SP_XML/" + xmllist, 0, SPNodeType.XML);
                                        if (nodes.Length > 1)
                                        {
                                            lstSPNode.HasChildren = true;
                                        }
                                        lstNodeData.Add(lstSPNode);
                                        expandnode.Add(strdata);
                                    }
                                }

                            }
                        };
                    }
                    SPSecurity.RunWithElevatedPrivileges(gwb);
                }
                catch (Exception)
                {
                    throw;
                }
                return lstNodeData;
            }
        }

        /// <summary>
        /// Parsing the manifest file and creates nodes for sharepoint
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="spNode"></param>
        /// <returns></returns>
        private List<SPNode> ParseManifestFile(string manifestPath, SPNode spNode)
        {
            // Reads a website's Manifest.xml and condenses its SPFolder, SPFile and SPListItem
            // objects into one ';'-terminated URL list. The list is returned inside a single root
            // XML node named by the manifest's parent web URL. The entries written to XmlParenturl
            // and parentforbackup feed later GetNodeData and RestoreSPData calls.
            string strListContent = "";
            List<SPNode> lstManifestData = new List<SPNode>();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external resources that the manifest
                // refers to.
                doc.XmlResolver = null;

                SPSecurity.RunWithElevatedPrivileges(delegate()
                {

                    //load the manifest file content into XMLDocument
                    doc.Load(manifestPath);

                    //get the collection of SPObject nodes


                    XmlNodeList sp_objects = doc.GetElementsByTagName("SPObjects");
                    // Only the first SPObjects element is read, and its last child supplies
                    // ParentWebUrl for the whole file. A manifest without SPObjects, or whose last
                    // child has no such attribute, throws, and the exception reaches the caller.
                    XmlNode sp_last = sp_objects[0].ChildNodes[sp_objects[0].ChildNodes.Count - 1];
                    strListContent = "";



                    //loop inside the node collection
                    string parenturl;
                    parenturl = sp_last.Attributes["ParentWebUrl"].Value;
                    // Children are visited from last to first, so URLs enter the list in reverse
                    // document order.
                    for (int i = sp_objects[0].ChildNodes.Count - 1; i >= 0; i--)
                    {
                        sp_last = sp_objects[0].ChildNodes[i];
                        if (sp_last.Name == "SPObject")
                        {



                            //check whether the node has folder,file,list item child node.If yes add them to the object node collection
                            string obj_type = sp_last.Attributes["ObjectType"].Value;




                            //SPFolder
                            if (obj_type.Contains("SPFolder"))
                            {

                                //add the found sp object node to the object collection
                                string restoreurl = sp_last.Attributes["Url"].Value;
                                // Folder URLs are listed as they are; only files and list items
                                // can get an id suffix.
                                strListContent = strListContent + restoreurl + ";";



                            }

                            if (obj_type.Contains("SPFile") || obj_type.Contains("SPListItem"))
                            {
                                //add the found sp object node to the object collection
                                string restoreurl = sp_last.Attributes["Url"].Value;

                                try
                                {
                                    string xmlAllFields;
                                    int idfield = 0;



                                    // The item's first child is searched as raw text. Splitting on
                                    // "Field Name=" gives one fragment per field, and only the
                                    // first and fourth fragments are checked for a Value; the
                                    // first one that has it supplies the id and ends the scan.
                                    xmlAllFields = sp_last.FirstChild.InnerXml;
                                    string[] unparsedfields = Regex.Split(xmlAllFields, "Field Name=");



                                    for (int m = 1; m < unparsedfields.Length; m++)
                                    {
                                        if ((m == 1) || (m == 4))
                                        {
                                            if (unparsedfields[m].Contains("Value"))
                                            {
                                                string[] data = Regex.Split(unparsedfields[m], " Value=");
                                                string[] fielddata2 = Regex.Split(data[1], "FieldId=");
                                                // For the fragment "ID" Value="5" FieldId="x", the
                                                // Value split leaves a quoted 5, a space and the
                                                // FieldId part. The FieldId split keeps the quoted 5
                                                // and the space, and the two Removes strip the
                                                // opening quote, then the closing quote and the
                                                // space, giving 5. "Lists/Tasks/item" then becomes
                                                // "Lists/Tasks/item(5)", unless the URL already
                                                // contains that id text anywhere.
                                                string listitemid = fielddata2[0].Remove(0, 1);
                                                listitemid = listitemid.Remove(listitemid.Length - 2, 2);
                                                if (!restoreurl.ToString().Contains(listitemid))
                                                {
                                                    restoreurl = restoreurl + "(" + listitemid + ")";
                                                }
                                                idfield = 1;
                                                break;
                                            }
                                            else if (idfield == 1)
                                            {
                                                idfield = 0;
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                // Any parse failure above is swallowed, so the URL is still
                                // listed, only without the id suffix.
                                strListContent = strListContent + restoreurl + ";";
                            }
                        }

                    }




                    // Runs for website nodes, the only kind GetNodeData passes here; an XML node
                    // gets an empty list.
                    if (spNode.Type != SPNodeType.XML)
                    {
                        // A repeat parse with the same node text and parent URL adds nothing, so
                        // expanding a website node a second time on one instance returns an empty
                        // list. The same text with another parent URL reaches Add with an existing
                        // key, which Hashtable rejects with an ArgumentException.
                        if (!XmlParenturl.ContainsValue(spNode.Text + parenturl))
                        {
                            XmlParenturl.Add(spNode.Text, spNode.Text + parenturl);

                            if (!parentforbackup.Contains(parenturl))
                            {
                                // Each added URL is stored under the current counter value, and
                                // the counter then moves on.
                                parentforbackup.Add(parentxmlcount.ToString(), parenturl);
                                parentxmlcount++;
                            }
                            // The root node's text is the parent web URL and its tag carries the
                            // full URL list, which GetNodeData and ExpandNode unpack level by
                            // level.
                            SPNode sn = new SPNode(parenturl, "SP_XML/" + strListContent, 0, SPNodeType.XML);
                            sn.HasChildren = true;
                            lstManifestData.Add(sn);

                        }
                    }



                });




            }
            catch (Exception)
            {
                throw;
            }
            return lstManifestData;
        }

        /// <summary>
        /// Restore the selected xml nodes  
        /// </summary>
        /// <param name="backupfolder"></param>
        /// <param name="srcwebsite"></param>
        /// <param name="DestWebsite"></param>
        /// <param name="xmlpath"></param>
        /// <param name="node1"></param>
        private void SharePointXMLRestore(string backupfolder, string srcwebsite, string DestWebsite, string xmlpath, SPNode node1)
        {
            // Restores only the selected part of a backup. The manifest is copied aside and
            // filtered down to the selected URLs, and the import runs on it. The finally block
            // then puts the copy back. Start and completion lines go to trace files "1" and "3".
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                Writetrace("Started the Restore of website : Source:: " + srcwebsite + " Destination:: " + DestWebsite, "1");
                Writetrace("Started the Restore of website : Source:: " + srcwebsite + " Destination:: " + DestWebsite, "3");


                string path = "";

                path = backupfolder + "\\";
                string subpath = srcwebsite;
                int pth = subpath.IndexOf(':');
                subpath = subpath.Substring(pth + 3);

                subpath = subpath.Replace(':', ' ');

                string[] fullpath = subpath.Split('/');

                if (fullpath.Length > 0)
                {
                    for (int i = 0; i < fullpath.Length; i++)
                    {
                        path = path + "\\" + fullpath[i];
                    }
                }



                // File.Copy without overwrite fails when the target exists, so a leftover
                // Manifest_org.xml is deleted first. While the filtered manifest is in place, this
                // copy is the only full one.
                if (File.Exists(path + "\\Manifest_org.xml"))
                {

                    File.Delete(path + "\\Manifest_org.xml");

                }



                File.Copy(path + "\\Manifest.xml", path + "\\Manifest_org.xml");

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                doc.Load(path + "\\Manifest.xml");

                //get the collection of SPObject nodes
                XmlNodeList sp_objects = doc.GetElementsByTagName("SPObjects");
                XmlNode sp_last = sp_objects[0].ChildNodes[sp_objects[0].ChildNodes.Count - 1];
                string parenturl = sp_last.Attributes["ParentWebUrl"].Value;
                string[] strurlsSel = new string[sp_objects[0].ChildNodes.Count];

                Hashtable constructuringnodes = new Hashtable();


                string myString;

                string[] foldername = new string[0];
                Int64 cnt1 = 0;
                Int64 cnt2 = 0;
                // Builds the selection from the node's tag. After the 7-character prefix, every
                // URL containing xmlpath minus its last character is kept. With tag
                // "SP_XML/Lists/Tasks/item(5);Lists/Docs/d;" and xmlpath "Lists/Tasks/",
                // foldername becomes just "Lists/Tasks/item(5)", and cnt1 ends at 1.
                if (node1.Tag != null && node1.Tag.ToString() != "")
                {
                    myString = node1.Tag.ToString();
                    string[] tagnodes1 = myString.Substring(7).Split(';');
                    for (Int64 h = 0; h < tagnodes1.Length; h++)
                    {

                        if (tagnodes1[h].Contains(xmlpath.Substring(0, xmlpath.Length - 1)))
                        {
                            constructuringnodes.Add(cnt2, tagnodes1[h].ToString());
                            cnt2++;
                        }
                    }
                    foldername = new string[cnt2];

                    for (Int64 k = 0; k < cnt2; k++)
                    {
                        foldername[k] = (string)constructuringnodes[k];
                        cnt1++;

                    }
                }
                // An empty tag selects xmlpath itself. A null tag leaves foldername empty and cnt1
                // at 0, so the filter below removes nothing.
                if (node1.Tag != null && node1.Tag.ToString() == "")
                {
                    foldername = new string[1];
                    foldername[0] = xmlpath;
                    cnt1++;


                }


                // Walking backwards lets RemoveChild drop the current child without shifting the
                // indices that are still to be visited.
                for (int i = sp_objects[0].ChildNodes.Count - 1; i >= 0; i--)
                {
                    sp_last = sp_objects[0].ChildNodes[i];
                    if (sp_last.Name == "SPObject")
                    {
                        //check whether the node has folder,file,list item child node.If yes add them to the object node collection
                        string obj_type = sp_last.Attributes["ObjectType"].Value;

                        // Objects of any other type stay in the manifest whatever the selection.
                        if (obj_type.Contains("SPFile") || obj_type.Contains("SPListItem") || obj_type.Contains("SPFolder") || obj_type.Contains("SPList") || obj_type.Contains("SPDocumentLibrary"))
                        {
                            //add the found sp object node to the object collection
                            string url = sp_last.Attributes["Url"].Value;
                            int compname = 1;

                            // An object is kept when its URL equals a selected entry or occurs
                            // inside one, so the parents of a selection survive. "Lists/Tasks" and
                            // "Lists/Tasks/item" both occur inside "Lists/Tasks/item(5)", so both
                            // stay, while "Lists/Docs" is removed. With no entries, the loop does
                            // not run and the object stays.
                            for (int i1 = 0; i1 < cnt1; i1++)
                            {

                                compname = 1;

                                if (foldername[i1] != url)
                                {
                                    compname = 0;
                                }

                                if (foldername[i1] == url)
                                {
                                    compname = 1;
                                    break;
                                }

                                if (foldername[i1].Contains(url))
                                {
                                    compname = 1;
                                    break;
                                }

                                strurlsSel[i] = url;

                            }

                            if (compname == 0)
                            {
                                sp_objects[0].RemoveChild(sp_last);
                            }

                        }
                    }
                }
                // The filtered manifest is written over Manifest.xml, so the import below, which
                // reads from this folder, sees only the kept objects.
                doc.Save(path + "\\Manifest.xml");
               
                //Restore code starts Here
                
                //Check the file exist or not	
                
                if (File.Exists(Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt"))
                {
                    
                    // The import log is recreated for each run, so it holds only this restore's
                    // output.
                    File.Delete(Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt");
                    
                }
                try
                {
                    
                    SPImportSettings importSettings = new SPImportSettings();
                    // Site and web URL are both the destination, and the folder is read
                    // uncompressed. Unlike SharePointRestore, the halt, web part and event options
                    // keep their SPImportSettings defaults.
                    importSettings.SiteUrl = DestWebsite.Trim();
                    importSettings.WebUrl = DestWebsite.Trim();
                    
                    importSettings.FileLocation = path;

                    importSettings.FileCompression = false;
                    
                    importSettings.RetainObjectIdentity = false;
                    
                    importSettings.LogFilePath = Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt";
                    
                    importSettings.UpdateVersions = SPUpdateVersions.Overwrite;
                    
                    importSettings.UserInfoDateTime = SPImportUserInfoDateTimeOption.ImportAll;
                    
                    SPImport import = new SPImport(importSettings);
                    import.Run();
                }
                finally
                {
                    // Puts the unfiltered manifest back whether the import succeeded or not, so the
                    // next partial restore starts from the full one.
                    File.Copy(path + "\\Manifest_org.xml", path + "\\Manifest.xml", true);
                }

                
                // Reached only when the import finished without an exception.
                Writetrace("Completed the Restore of website : Source:: " + srcwebsite + " Destination:: " + DestWebsite, "1");

                Writetrace("Completed the Restore of website : Source:: " + srcwebsite + " Destination:: " + DestWebsite, "3");
            });
        }

        /// <summary>
        /// Restore the selected node 
        /// </summary>
        /// <param name="backupfolder"></param>
        /// <param name="srcwebsite"></param>
        /// <param name="destwebsite"></param>
        private void SharePointRestore(string backupfolder, string srcwebsite, string destwebsite)
        {
            // Imports the whole backup subfolder for srcwebsite into destwebsite, using the same
            // URL-to-folder mapping as GetNodeData. An import error reaches the caller, and the
            // "Completed" trace lines are not written.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                Writetrace("Started the Restore of website : Source:: " + srcwebsite + " Destination:: " + destwebsite, "1");
                Writetrace("Started the Restore of website : Source:: " + srcwebsite + " Destination:: " + destwebsite, "3");


                string fullpath = "";


                string subpath = srcwebsite;
                int pth = subpath.IndexOf(':');
                subpath = subpath.Substring(pth + 3);

                subpath = subpath.Replace(':', ' ');


                string[] fullpath2 = subpath.Split('/');

                if (fullpath2.Length > 0)
                {
                    for (int i = 0; i < fullpath2.Length; i++)
                    {
                        fullpath = fullpath + "\\" + fullpath2[i];

                    }
                }

                backupfolder = backupfolder + fullpath;

                if (File.Exists(Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt"))
                {
                    File.Delete(Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt");
                }
                try
                {
                    SPImportSettings importSettings = new SPImportSettings();
                    importSettings.SiteUrl = destwebsite.Trim();
                    importSettings.WebUrl = destwebsite.Trim();
                    importSettings.FileLocation = backupfolder;
                    importSettings.FileCompression = false;
                    importSettings.RetainObjectIdentity = false;
                    importSettings.LogFilePath = Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt";
                    // Nonfatal errors and warnings do not halt the import. SuppressAfterEvents
                    // keeps after-event handlers from firing for the imported items, and web parts
                    // are imported too.
                    importSettings.HaltOnNonfatalError = false;
                    importSettings.HaltOnWarning = false;
                    importSettings.UpdateVersions = SPUpdateVersions.Overwrite;
                    importSettings.UserInfoDateTime = SPImportUserInfoDateTimeOption.ImportAll;
                    importSettings.IgnoreWebParts = false;
                    importSettings.SuppressAfterEvents = true;

                    SPImport import = new SPImport(importSettings);
                    import.Run();
                }
                catch (Exception)
                {
                    throw;
                }
                Writetrace("Completed the Restore of website : Source:: " + srcwebsite + " Destination:: " + destwebsite, "1");
                Writetrace("Completed the Restore of website : Source:: " + srcwebsite + " Destination:: " + destwebsite, "3");



            });
        }
        #endregion
        #endregion      
       
    }
}
