// Stand-in for the SharePoint server object model (Microsoft.SharePoint), which only runs on a SharePoint
// server. It holds the members SharepointLib calls, over a plain farm: the file farm.xml in the folder
// named by the SHAREPOINT_FARM environment variable (default: SharePointFarm beside the program).
//
//   <Farm>
//     <WebApplication Service="Content" Name="SharePoint - 80" DefaultServerComment="SharePoint - 80">
//       <Site Url="http://127.0.0.1/sites/team">
//         <Web Name="team">                  the root web; its URL is the site's
//           <List Title="Documents" />
//           <Web Name="projects" />           a subsite; its URL is the parent's + "/" + Name
//
// Service is "Content" or "Administration". SPImport (Deployment.cs) adds lists, items and subsites to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Microsoft.SharePoint
{
    /// <summary>Reads and writes the farm file; finds sites and webs by URL.</summary>
    internal static class SPFarm
    {
        internal static string Folder
        {
            get { return Environment.GetEnvironmentVariable("SHAREPOINT_FARM") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointFarm"); }
        }

        internal static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Folder, "farm.xml"));
            return doc;
        }

        internal static void Save(XmlDocument doc)
        {
            doc.Save(Path.Combine(Folder, "farm.xml"));
        }

        /// <summary>A stable ID from the kind and URL of an object, so an object keeps its ID between loads.</summary>
        internal static Guid IdOf(string kind, string url)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(kind + Trim(url).ToLowerInvariant())));
            }
        }

        internal static string Trim(string url)
        {
            return url.Trim().TrimEnd('/');
        }

        /// <summary>True when url is under baseUrl (equal, or followed by '/').</summary>
        internal static bool IsUnder(string url, string baseUrl)
        {
            url = Trim(url);
            baseUrl = Trim(baseUrl);
            return url.Equals(baseUrl, StringComparison.OrdinalIgnoreCase)
                || url.StartsWith(baseUrl + "/", StringComparison.OrdinalIgnoreCase);
        }

        internal static IEnumerable<XmlElement> Children(XmlNode parent, string name)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
        }

        /// <summary>The site collection holding url: the one with the longest URL above it.</summary>
        internal static XmlElement FindSite(XmlDocument farm, string url)
        {
            XmlElement site = farm.GetElementsByTagName("Site").OfType<XmlElement>()
                .Where(s => IsUnder(url, s.GetAttribute("Url")))
                .OrderByDescending(s => s.GetAttribute("Url").Length).FirstOrDefault();
            if (site == null)
            {
                throw new FileNotFoundException("The Web application at " + url + " could not be found.");
            }
            return site;
        }

        /// <summary>The URL of a Web element: its site's for the root web, else the parent's plus its name.</summary>
        internal static string UrlOf(XmlElement web)
        {
            XmlElement parent = (XmlElement)web.ParentNode;
            return parent.Name == "Site" ? Trim(parent.GetAttribute("Url")) : UrlOf(parent) + "/" + web.GetAttribute("Name");
        }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        /// <summary>There is one identity here, so the code runs as it is.</summary>
        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }

    public class SPSite : IDisposable
    {
        private readonly XmlElement element;
        private readonly string openedUrl;

        internal SPSite(XmlElement site, string url)
        {
            element = site;
            openedUrl = url;
        }

        public SPSite(string requestUrl)
            : this(SPFarm.FindSite(SPFarm.Load(), requestUrl), requestUrl)
        {
        }

        public SPSite(Guid id)
            : this(FindById(id), null)
        {
        }

        private static XmlElement FindById(Guid id)
        {
            XmlElement site = SPFarm.Load().GetElementsByTagName("Site").OfType<XmlElement>()
                .FirstOrDefault(s => SPFarm.IdOf("site", s.GetAttribute("Url")) == id);
            if (site == null)
            {
                throw new FileNotFoundException("The site with the id " + id + " could not be found.");
            }
            return site;
        }

        public Guid ID
        {
            get { return SPFarm.IdOf("site", Url); }
        }

        public string Url
        {
            get { return SPFarm.Trim(element.GetAttribute("Url")); }
        }

        public SPWeb RootWeb
        {
            get { return new SPWeb(this, SPFarm.Children(element, "Web").First()); }
        }

        /// <summary>The root web and every subsite under it.</summary>
        public SPWebCollection AllWebs
        {
            get { return new SPWebCollection(element.GetElementsByTagName("Web").OfType<XmlElement>().Select(w => new SPWeb(this, w))); }
        }

        /// <summary>The web at the URL the site was opened with (the deepest one above it), or the root web.</summary>
        public SPWeb OpenWeb()
        {
            return AllWebs.Where(w => openedUrl != null && SPFarm.IsUnder(openedUrl, w.Url))
                .OrderByDescending(w => w.Url.Length).FirstOrDefault() ?? RootWeb;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        internal readonly XmlElement Element;

        internal SPWeb(SPSite site, XmlElement web)
        {
            Site = site;
            Element = web;
        }

        public SPSite Site { get; private set; }

        public Guid ID
        {
            get { return SPFarm.IdOf("web", Url); }
        }

        public string Name
        {
            get { return Element.GetAttribute("Name"); }
        }

        public string Url
        {
            get { return SPFarm.UrlOf(Element); }
        }

        /// <summary>The direct subsites.</summary>
        public SPWebCollection Webs
        {
            get { return new SPWebCollection(SPFarm.Children(Element, "Web").Select(w => new SPWeb(Site, w))); }
        }

        public SPFolderCollection Folders
        {
            get { return new SPFolderCollection(); }
        }

        public SPListCollection Lists
        {
            get { return new SPListCollection(SPFarm.Children(Element, "List").Select(l => new SPList(l.GetAttribute("Title")))); }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A read-only list of farm objects, taken when the collection is asked for.</summary>
    public abstract class SPFarmCollection<T> : IEnumerable<T>
    {
        protected readonly List<T> Items;

        internal SPFarmCollection(IEnumerable<T> items)
        {
            Items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SPWebCollection : SPFarmCollection<SPWeb>
    {
        internal SPWebCollection(IEnumerable<SPWeb> items)
            : base(items)
        {
        }

        public SPWeb this[Guid id]
        {
            get
            {
                SPWeb web = Items.FirstOrDefault(w => w.ID == id);
                if (web == null)
                {
                    throw new FileNotFoundException("The web with the id " + id + " could not be found.");
                }
                return web;
            }
        }
    }

    /// <summary>The web's folders; SharepointLib reads the collection but uses none of it.</summary>
    public class SPFolderCollection
    {
    }

    public class SPListCollection : SPFarmCollection<SPList>
    {
        internal SPListCollection(IEnumerable<SPList> items)
            : base(items)
        {
        }
    }

    public class SPList
    {
        private readonly string title;

        internal SPList(string title)
        {
            this.title = title;
        }

        /// <summary>The list's title.</summary>
        public override string ToString()
        {
            return title;
        }
    }
}
