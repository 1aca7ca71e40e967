using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace IDComponent.AppResource
{
    /// <summary>
    /// The per-application string table: file, folder and INI names, server addresses, exe names and
    /// branding. The values ship beside the library in ResourceDictionary.xml, one app element per id.
    /// </summary>
    public static class ResourceDictionary
    {
        /// <summary>
        /// Application ids. The service works on the same files and profile as the client and the tray,
        /// which load id 2, so it reads the same set.
        /// </summary>
        public enum AppName
        {
            BRIMEREL = 2
        }

        public static class Resources
        {
            static Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            /// <summary>Text put in place of other text in every value loaded after (the tests point the server's addresses at their own port).</summary>
            public static readonly ConcurrentDictionary<string, string> Replacements = new ConcurrentDictionary<string, string>();

            /// <summary>Loads the set of the given application id; the set loaded last serves GetResource.</summary>
            public static void LoadResources(int appId)
            {
                var loaded = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var doc = new XmlDocument();
                doc.Load(Path.Combine(Path.GetDirectoryName(typeof(ResourceDictionary).Assembly.Location), "ResourceDictionary.xml"));
                foreach (XmlElement item in doc.SelectNodes("/resources/app[@id='" + appId + "']/add"))
                    loaded[item.GetAttribute("key")] = Replacements.Aggregate(item.GetAttribute("value"), (value, r) => value.Replace(r.Key, r.Value));
                values = loaded;
            }

            /// <summary>The value of the key in the loaded set, or "" for a key it lacks.</summary>
            public static string GetResource(string key)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : "";
            }
        }
    }
}
