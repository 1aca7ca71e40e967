// Stand-in for the SharePoint backup helper of the SharePoint tile (IB_ID_SHAREPOINTEXE), the program a backup of
// the SHP_BKPSET set runs on the SharePoint server. It exports the sites of a set's data file (SharePointControl:
// "LocalPath=<folder>", then one site URL a line) from the farm of the stand-in object model (../SPFarm.cs) into
// that folder, in the form SharepointLib's restore reads: spbackup.ini ([Webapplication] Names, and per web
// application its websites) and a folder per site (<host>\<path>) with Manifest.xml (see ../Deployment.cs), its
// subsites, lists and items, and the content of its files.
//   SPBackup <data file of the set>
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.SharePoint;

namespace SPBackup
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                string[] lines = File.ReadAllLines(args[0].Replace('\\', '/')).Where(l => l.Trim() != "").ToArray();
                string folder = lines[0].Substring(lines[0].IndexOf('=') + 1).Replace('\\', '/');
                XmlDocument farm = SPFarm.Load();
                var ini = new StringBuilder();
                var apps = lines.Skip(1).Select(SPFarm.Trim).GroupBy(url => ((XmlElement)SPFarm.FindSite(farm, url).ParentNode).GetAttribute("Name")).ToList();
                ini.AppendLine("[Webapplication]").AppendLine("Names=" + string.Concat(apps.Select(a => a.Key + "#")));
                foreach (var app in apps)
                {
                    ini.AppendLine("[" + app.Key + "]").AppendLine("websites=" + string.Concat(app.Select(u => u + "#")));
                    foreach (string url in app)
                        Export(farm, url, folder);
                }
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "spbackup.ini"), ini.ToString());
                Console.WriteLine("Backed up " + apps.Sum(a => a.Count()) + " site(s) to " + folder);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SharePoint backup failed: " + ex.Message);
                return 1;
            }
        }

        /// <summary>Writes the web at url with its subsites, lists and items into folder\&lt;host&gt;\&lt;path&gt;.</summary>
        static void Export(XmlDocument farm, string url, string folder)
        {
            XmlElement top = farm.GetElementsByTagName("Web").OfType<XmlElement>().FirstOrDefault(w => SPFarm.UrlOf(w).Equals(url, StringComparison.OrdinalIgnoreCase));
            if (top == null)
                throw new FileNotFoundException("There is no web at " + url + ".");
            Uri topUri = new Uri(url);
            string target = Path.Combine(folder, topUri.Host + (topUri.IsDefaultPort ? "" : " " + topUri.Port) + topUri.AbsolutePath);
            Directory.CreateDirectory(target);
            var manifest = new XmlDocument();
            XmlElement objects = (XmlElement)manifest.AppendChild(manifest.CreateElement("SPObjects"));
            foreach (XmlElement web in new[] { top }.Concat(top.GetElementsByTagName("Web").OfType<XmlElement>()))
            {
                Uri webUri = new Uri(SPFarm.UrlOf(web));
                string webPath = webUri.AbsolutePath.TrimEnd('/');
                if (web != top)
                    Add(objects, "SPWeb", webPath, new Uri(SPFarm.UrlOf((XmlElement)web.ParentNode)).AbsolutePath);
                foreach (XmlElement list in SPFarm.Children(web, "List"))
                    Add(objects, "SPList", webPath + "/" + list.GetAttribute("Url"), webPath);
                foreach (XmlElement item in SPFarm.Children(web, "Item"))
                {
                    XmlElement obj = Add(objects, item.GetAttribute("ObjectType"), webPath + "/" + item.GetAttribute("Url"), webPath);
                    foreach (XmlNode child in item.ChildNodes)
                        obj.AppendChild(manifest.ImportNode(child, true));
                    string content = Path.Combine(SPFarm.Folder, "Files", webUri.Host + " " + webUri.Port + webUri.AbsolutePath, item.GetAttribute("Url"));
                    if (File.Exists(content))
                    {
                        string copy = Path.Combine(target, (webPath + "/" + item.GetAttribute("Url")).Substring(topUri.AbsolutePath.TrimEnd('/').Length).TrimStart('/'));
                        Directory.CreateDirectory(Path.GetDirectoryName(copy));
                        File.Copy(content, copy, true);
                    }
                }
            }
            manifest.Save(Path.Combine(target, "Manifest.xml"));
        }

        static XmlElement Add(XmlElement objects, string type, string url, string parentWeb)
        {
            XmlElement obj = (XmlElement)objects.AppendChild(objects.OwnerDocument.CreateElement("SPObject"));
            obj.SetAttribute("ObjectType", type);
            obj.SetAttribute("Url", url);
            obj.SetAttribute("ParentWebUrl", parentWeb.TrimEnd('/'));
            return obj;
        }
    }
}
