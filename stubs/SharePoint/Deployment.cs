// Stand-in for Microsoft.SharePoint.Deployment: SPImport imports an export folder into a web of the
// farm (see SPFarm.cs). The folder holds Manifest.xml, a list of SPObject elements with the attributes
// ObjectType, Url (server-relative) and ParentWebUrl (the server-relative URL of the web holding it);
// a file's content lies in the folder under its URL relative to the top web of the export.
//   SPWeb                       becomes a subsite at the same place under the destination web,
//   SPList, SPDocumentLibrary   a list of the web (title: the last part of its URL),
//   other objects               an Item of the web with the object's child elements; an SPFile's
//                               content is copied under Files/<host port>/<web path>/ in the farm folder.
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.SharePoint.Deployment
{
    public enum SPUpdateVersions
    {
        /// <summary>An item that is already in the web is replaced.</summary>
        Overwrite
    }

    public enum SPImportUserInfoDateTimeOption
    {
        ImportAll
    }

    public class SPImportSettings
    {
        public string SiteUrl { get; set; }
        /// <summary>The web the export is imported into.</summary>
        public string WebUrl { get; set; }
        /// <summary>The folder holding Manifest.xml.</summary>
        public string FileLocation { get; set; }
        public bool FileCompression { get; set; }
        public bool RetainObjectIdentity { get; set; }
        public bool HaltOnNonfatalError { get; set; }
        public bool HaltOnWarning { get; set; }
        public bool IgnoreWebParts { get; set; }
        public bool SuppressAfterEvents { get; set; }
        /// <summary>The import writes one line per object, and the error that stopped it, into this file.</summary>
        public string LogFilePath { get; set; }
        public SPUpdateVersions UpdateVersions { get; set; }
        public SPImportUserInfoDateTimeOption UserInfoDateTime { get; set; }
    }

    public class SPImport
    {
        private readonly SPImportSettings settings;

        public SPImport(SPImportSettings settings)
        {
            this.settings = settings;
        }

        public void Run()
        {
            using (StreamWriter log = new StreamWriter(settings.LogFilePath, false))
            {
                try
                {
                    Import(log);
                }
                catch (Exception ex)
                {
                    log.WriteLine("Fatal error: " + ex.Message);
                    throw;
                }
            }
        }

        private void Import(StreamWriter log)
        {
            XmlDocument manifest = new XmlDocument();
            manifest.XmlResolver = null;
            manifest.Load(Path.Combine(settings.FileLocation, "Manifest.xml"));
            XmlElement[] objects = manifest.GetElementsByTagName("SPObject").OfType<XmlElement>().ToArray();
            string top = objects.Select(o => SPFarm.Trim(o.GetAttribute("ParentWebUrl"))).OrderBy(u => u.Length).FirstOrDefault() ?? "";

            XmlDocument farm = SPFarm.Load();
            XmlElement destination = farm.GetElementsByTagName("Web").OfType<XmlElement>()
                .FirstOrDefault(w => SPFarm.Trim(SPFarm.UrlOf(w)).Equals(SPFarm.Trim(settings.WebUrl), StringComparison.OrdinalIgnoreCase));
            if (destination == null)
            {
                throw new FileNotFoundException("There is no web at " + settings.WebUrl + ".");
            }

            foreach (XmlElement obj in objects)
            {
                string type = obj.GetAttribute("ObjectType");
                string url = SPFarm.Trim(obj.GetAttribute("Url"));
                string parentWeb = SPFarm.Trim(obj.GetAttribute("ParentWebUrl"));
                if (type == "SPWeb")
                {
                    OpenWeb(destination, Relative(url, top));
                    log.WriteLine("Imported " + type + " " + url);
                    continue;
                }

                XmlElement web = OpenWeb(destination, Relative(parentWeb, top));
                string name = Relative(url, parentWeb);
                if (type == "SPList" || type == "SPDocumentLibrary")
                {
                    if (!SPFarm.Children(web, "List").Any(l => l.GetAttribute("Url") == name))
                    {
                        XmlElement list = Append(web, "List");
                        list.SetAttribute("Title", name.Split('/').Last());
                        list.SetAttribute("Url", name);
                    }
                }
                else
                {
                    foreach (XmlElement old in SPFarm.Children(web, "Item").Where(i => i.GetAttribute("Url") == name).ToArray())
                    {
                        web.RemoveChild(old);
                    }
                    XmlElement item = Append(web, "Item");
                    item.SetAttribute("ObjectType", type);
                    item.SetAttribute("Url", name);
                    foreach (XmlNode child in obj.ChildNodes)
                    {
                        item.AppendChild(farm.ImportNode(child, true));
                    }
                    string content = Path.Combine(settings.FileLocation, Relative(url, top));
                    if (type == "SPFile" && File.Exists(content))
                    {
                        Uri webUri = new Uri(SPFarm.UrlOf(web));
                        string target = Path.Combine(SPFarm.Folder, "Files", webUri.Host + " " + webUri.Port + webUri.AbsolutePath, name);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(content, target, true);
                    }
                }
                log.WriteLine("Imported " + type + " " + url);
            }
            SPFarm.Save(farm);
            log.WriteLine("Import completed: " + objects.Length + " objects.");
        }

        /// <summary>The part of url below baseUrl, without its leading '/'.</summary>
        private static string Relative(string url, string baseUrl)
        {
            return SPFarm.IsUnder(url, baseUrl) ? SPFarm.Trim(url).Substring(SPFarm.Trim(baseUrl).Length).TrimStart('/') : url.TrimStart('/');
        }

        /// <summary>The web at the relative path under web, made where it is missing.</summary>
        private static XmlElement OpenWeb(XmlElement web, string path)
        {
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlElement sub = SPFarm.Children(web, "Web").FirstOrDefault(w => w.GetAttribute("Name").Equals(name, StringComparison.OrdinalIgnoreCase));
                if (sub == null)
                {
                    sub = Append(web, "Web");
                    sub.SetAttribute("Name", name);
                }
                web = sub;
            }
            return web;
        }

        private static XmlElement Append(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }
    }
}
