// Stand-in for Microsoft.SharePoint.Administration: the farm's web applications, read from the
// WebApplication elements of farm.xml (see SPFarm.cs).
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>A farm service; its web applications are those whose Service attribute carries its name.</summary>
    public class SPWebService
    {
        internal readonly string Name;

        private SPWebService(string name)
        {
            Name = name;
        }

        public static SPWebService ContentService
        {
            get { return new SPWebService("Content"); }
        }

        public static SPWebService AdministrationService
        {
            get { return new SPWebService("Administration"); }
        }
    }

    public class SPWebApplicationCollection : SPFarmCollection<SPWebApplication>
    {
        public SPWebApplicationCollection(SPWebService service)
            : base(SPFarm.Children(SPFarm.Load().DocumentElement, "WebApplication")
                .Where(a => a.GetAttribute("Service") == service.Name)
                .Select(a => new SPWebApplication(a)))
        {
        }
    }

    public class SPWebApplication
    {
        private readonly XmlElement element;

        internal SPWebApplication(XmlElement application)
        {
            element = application;
        }

        public string Name
        {
            get { return element.GetAttribute("Name"); }
        }

        public string DefaultServerComment
        {
            get { return element.GetAttribute("DefaultServerComment"); }
        }

        public SPSiteCollection Sites
        {
            get { return new SPSiteCollection(SPFarm.Children(element, "Site").Select(s => new SPSite(s, s.GetAttribute("Url")))); }
        }
    }

    public class SPSiteCollection : SPFarmCollection<SPSite>
    {
        internal SPSiteCollection(IEnumerable<SPSite> items)
            : base(items)
        {
        }

        public int Count
        {
            get { return Items.Count; }
        }
    }
}
