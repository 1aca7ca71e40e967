// Example host of SharepointLib (it has none in the repo): it calls the library as a SharePoint
// restore screen would. It lists the farm (web applications, site collections, subsites and their lists),
// then opens a backup folder as the restore tree, walks down to one item and restores it into a web.
//   SharepointRestore <backup folder> <item path> <destination web url>
// The item path is the item's path in the restore tree, e.g. "/sites/team/Lists/Tasks/1_.000(Call)".
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharepointLib;

namespace SharepointRestore
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("usage: SharepointRestore <backup folder> <item path> <destination web url>");
                return 2;
            }
            string backup = args[0], item = args[1].TrimEnd('/'), destination = args[2];
            Directory.CreateDirectory(Application.StartupPath + "\\IBCOMMON");
            Sharepoint sp = new Sharepoint();

            int version = 0;
            Console.WriteLine(Sharepoint.GetSharePointVersion(ref version) ? "SharePoint " + version : "No SharePoint version found");
            foreach (SPNode app in sp.GetWebApplications())
            {
                Console.WriteLine(app.Text);
                foreach (SPNode site in sp.GetWebSites(app.Tag))
                {
                    ListWeb(sp, site, site.Text.Split(' ')[0], "  ");
                }
            }

            foreach (SPNode site in sp.ParseBackupData(backup + "\\spbackup.ini"))
            {
                foreach (SPNode root in sp.GetNodeData(site, "", backup))
                {
                    SPNode node = root;
                    string path = root.Text;
                    foreach (string name in item.Substring(item.StartsWith(root.Text) ? root.Text.Length : item.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node = sp.GetNodeData(node, path, backup).FirstOrDefault(n => n.Text == name);
                        if (node == null)
                        {
                            break;
                        }
                        path = (path + "/" + name).Replace("//", "/");
                    }
                    if (node != null && path == item)
                    {
                        Console.WriteLine("Restoring " + path + " of " + site.Text + " into " + destination);
                        string log = Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt";
                        File.Delete(log);
                        try
                        {
                            sp.RestoreSPData(backup, destination, site.Text, node, path + "/");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("The restore failed: " + ex.Message);
                            return 1;
                        }
                        if (!File.Exists(log))
                        {
                            Console.WriteLine("Nothing restored: the library wrote no import log (the destination must be an http URL)");
                            return 1;
                        }
                        Console.Write(File.ReadAllText(log));
                        return 0;
                    }
                }
            }
            Console.WriteLine("The backup holds no item " + item);
            return 1;
        }

        /// <summary>Prints a web with its lists, then its subsites.</summary>
        static void ListWeb(Sharepoint sp, SPNode web, string url, string indent)
        {
            Console.WriteLine(indent + web.Text);
            foreach (SPNode list in sp.GetFolderList(url))
            {
                Console.WriteLine(indent + "  [" + list.Text + "]");
            }
            foreach (SPNode sub in sp.GetSPSites(web.Tag))
            {
                ListWeb(sp, sub, sub.Text, indent + "  ");
            }
        }
    }
}
