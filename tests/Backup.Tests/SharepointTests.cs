/*
 * Tests SharepointLib's Sharepoint class against a farm described in farm.xml, found through the
 * SHAREPOINT_FARM variable, and a backup folder laid out here with spbackup.ini, a site manifest
 * and one stored file. Each test gets its own folder under the temp path; Dispose removes it, and
 * also the IBCOMMON folder beside the program if the test created it. The tests cover finding the
 * version from the admin program's folder, browsing the farm, turning a backup into a restore tree
 * of SPNode items, restoring a whole site or a single item back into the farm, and the status file
 * read by CheckForCancel. OpenBackup is the shared first step of the tree and restore tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SharepointLib;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// SharepointLib's Sharepoint class over a farm (the SharePoint stand-in's farm.xml) and a backup folder made here.
    /// </summary>
    public class SharepointTests : IDisposable
    {
        /// <summary>
        /// Three applications: an administration one named only by its server comment, a content
        /// one with the team site (its projects subweb holding Tasks) and the restore target site,
        /// and an empty content one with no sites.
        /// </summary>
        const string Farm = @"<Farm>
  <WebApplication Service='Administration' Name='' DefaultServerComment='Central Administration'>
    <Site Url='http://127.0.0.1:2010'><Web Name='' /></Site>
  </WebApplication>
  <WebApplication Service='Content' Name='SharePoint - 80'>
    <Site Url='http://127.0.0.1/sites/team'>
      <Web Name='team'><List Title='Documents' /><Web Name='projects'><List Title='Tasks' /></Web></Web>
    </Site>
    <Site Url='http://127.0.0.1/sites/restore'><Web Name='restore' /></Site>
  </WebApplication>
  <WebApplication Service='Content' Name='Empty' />
</Farm>";

        // "Doc" comes before "Docs" in the manifest, so the restore tree meets "Docs" first.
        const string Manifest = @"<SPObjects>
  <SPObject ObjectType='SPDocumentLibrary' Url='/sites/team/Doc' ParentWebUrl='/sites/team' />
  <SPObject ObjectType='SPFile' Url='/sites/team/Doc/old.txt' ParentWebUrl='/sites/team'><File Name='old.txt' /></SPObject>
  <SPObject ObjectType='SPDocumentLibrary' Url='/sites/team/Docs' ParentWebUrl='/sites/team' />
  <SPObject ObjectType='SPFile' Url='/sites/team/Docs/plan.txt' ParentWebUrl='/sites/team'><File Name='plan.txt' /></SPObject>
  <SPObject ObjectType='SPList' Url='/sites/team/Lists/Tasks' ParentWebUrl='/sites/team' />
  <SPObject ObjectType='SPListItem' Url='/sites/team/Lists/Tasks/1_.000' ParentWebUrl='/sites/team'><ListItem><Field Name='Title' Value='Call' FieldId='fa564e0f' /></ListItem></SPObject>
</SPObjects>";

        /// <summary>
        /// A fresh folder per test object, named with a GUID so runs do not share files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "sptest" + Guid.NewGuid().ToString("N"));
        readonly string farm, backup, site, common;
        // SharepointLib keeps its logs beside the program (here the test host's folder): the folder goes again if a test made it.
        readonly bool madeCommon;

        public SharepointTests()
        {
            farm = Path.Combine(root, "farm");
            backup = Path.Combine(root, "backup");
            site = Path.Combine(backup, "127.0.0.1", "sites", "team");
            // IBCOMMON sits beside the program; whether it existed is noted before it is created
            // below.
            common = Path.Combine(Application.StartupPath, "IBCOMMON");
            madeCommon = !Directory.Exists(common);
            Directory.CreateDirectory(farm);
            // The site's backup folder mirrors its URL: host, then sites/team.
            Directory.CreateDirectory(Path.Combine(site, "Docs"));
            Directory.CreateDirectory(common);
            File.WriteAllText(Path.Combine(farm, "farm.xml"), Farm);
            File.WriteAllText(Path.Combine(site, "Manifest.xml"), Manifest);
            File.WriteAllText(Path.Combine(site, "Docs", "plan.txt"), "the plan");
            // The ini names the "SharePoint - 80" application and its team site, each value ending
            // in '#'.
            File.WriteAllText(Path.Combine(backup, "spbackup.ini"),
                "[Webapplication]\nNames=SharePoint - 80#\n[SharePoint - 80]\nwebsites=http://127.0.0.1/sites/team#\n");
            // Set for each test to that test's own farm folder.
            Environment.SetEnvironmentVariable("SHAREPOINT_FARM", farm);
        }

        public void Dispose()
        {
            // Deletes the whole per-test tree, farm and backup alike.
            Directory.Delete(root, true);
            if (madeCommon)
            {
                Directory.Delete(common, true);
            }
        }

        /// <summary>The backup's site node and the manifest's root node under it, as the restore tree shows them.</summary>
        static SPNode[] OpenBackup(Sharepoint sp, string backupFolder)
        {
            // The ini must yield exactly one site node.
            SPNode siteNode = sp.ParseBackupData(backupFolder + "\\spbackup.ini").Single();
            // Expanding the site node with an empty path gives its single root node; the pair
            // [site, root] is what the tests expand further.
            return new[] { siteNode, sp.GetNodeData(siteNode, "", backupFolder).Single() };
        }

        XmlElement FarmWeb(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(farm, "farm.xml"));
            // Reloads farm.xml on each call, so it sees what a restore wrote, and returns the one
            // Web with that name.
            return doc.GetElementsByTagName("Web").OfType<XmlElement>().Single(w => w.GetAttribute("Name") == name);
        }

        [Fact]
        public void FindsTheVersionByItsAdminProgram()
        {
            // CommonProgramFiles points at a folder without the admin program, so no version is
            // found at first.
            string programs = Path.Combine(root, "common");
            string extensions = Path.Combine(programs, "Microsoft Shared", "Web Server Extensions");
            Environment.SetEnvironmentVariable("CommonProgramFiles", programs);
            int version = 0;
            Assert.False(Sharepoint.GetSharePointVersion(ref version));
            // A WSSADMIN.EXE under "14\Bin" gives 2010; once one is also under "12\Bin" the result
            // is 2007, so 12 wins when both exist.
            Directory.CreateDirectory(Path.Combine(extensions, "14", "Bin"));
            File.WriteAllText(Path.Combine(extensions, "14", "Bin", "WSSADMIN.EXE"), "");
            Assert.True(Sharepoint.GetSharePointVersion(ref version));
            Assert.Equal(2010, version);
            Directory.CreateDirectory(Path.Combine(extensions, "12", "Bin"));
            File.WriteAllText(Path.Combine(extensions, "12", "Bin", "WSSADMIN.EXE"), "");
            Assert.True(Sharepoint.GetSharePointVersion(ref version));
            Assert.Equal(2007, version);
        }

        [Fact]
        public void ListsTheFarmDownToTheLists()
        {
            Sharepoint sp = new Sharepoint();
            var apps = sp.GetWebApplications();
            // Administration applications first; an unnamed one goes by its server comment.
            Assert.Equal(new[] { "Central Administration", "SharePoint - 80", "Empty" }, apps.Select(a => a.Text));
            // The empty application has no sites, so no children.
            Assert.Equal(new[] { true, true, false }, apps.Select(a => a.HasChildren));

            // Each node's Tag carries what the next level's call needs.
            var sites = sp.GetWebSites(apps[1].Tag);
            Assert.Equal(new[] { "http://127.0.0.1/sites/team team", "http://127.0.0.1/sites/restore restore" }, sites.Select(s => s.Text));
            var subsites = sp.GetSPSites(sites[0].Tag);
            Assert.Equal("http://127.0.0.1/sites/team/projects", subsites.Single().Text);
            // The projects subweb has no subwebs of its own.
            Assert.Empty(sp.GetSPSites(subsites[0].Tag));
            Assert.Equal("Tasks", sp.GetFolderList(subsites[0].Text).Single().Text);
            Assert.Equal("Documents", sp.GetFolderList("http://127.0.0.1/sites/team").Single().Text);

            // A URL no site holds gives no lists, and the error goes to the trace.
            File.Delete(Path.Combine(common, "IBShpTrace.txt"));
            // The trace was deleted first, so the URL found in it comes from this call.
            Assert.Empty(sp.GetFolderList("http://127.0.0.1/sites/gone"));
            Assert.Contains("sites/gone", File.ReadAllText(Path.Combine(common, "IBShpTrace.txt")));
        }

        [Fact]
        public void ShowsTheBackupAsATree()
        {
            Sharepoint sp = new Sharepoint();
            SPNode[] nodes = OpenBackup(sp, backup);
            Assert.Equal("http://127.0.0.1/sites/team", nodes[0].Text);
            Assert.Equal("/sites/team", nodes[1].Text);
            // Expanding the site again adds no second root.
            Assert.Empty(sp.GetNodeData(nodes[0], "", backup));
            // A site whose Sites key lists two subsites still shows its root once.
            File.AppendAllText(Path.Combine(backup, "spbackup.ini"), "[http://127.0.0.1/sites/team]\nSites=projects#wiki#\n");
            // A fresh instance reads the appended section.
            Sharepoint again = new Sharepoint();
            Assert.Equal("/sites/team", again.GetNodeData(again.ParseBackupData(backup + "\\spbackup.ini")[0], "", backup).Single().Text);

            var top = sp.GetNodeData(nodes[1], "/sites/team", backup);
            // "Doc" is a child of its own, though "Docs" holds its name.
            Assert.Equal(new[] { "Lists", "Docs", "Doc" }, top.Select(n => n.Text));
            Assert.All(top, n => Assert.True(n.HasChildren));
            var tasks = sp.GetNodeData(top.Single(n => n.Text == "Lists"), "/sites/team/Lists", backup);
            var items = sp.GetNodeData(tasks.Single(), "/sites/team/Lists/Tasks", backup);
            // A list item is labelled with its first field value.
            Assert.Equal("1_.000(Call)", items.Single().Text);
            Assert.False(items[0].HasChildren);
        }

        [Fact]
        public void RestoresAWholeSiteAndLogsIt()
        {
            // The restore session log's path comes from IBDetails.ini in IBCOMMON; the restore
            // appends its start and end lines to it.
            string session = Path.Combine(root, "session.txt");
            File.WriteAllText(Path.Combine(common, "IBDetails.ini"), "[ElmeRa]\nsharePointRsrSession=" + session + "\n");
            Sharepoint sp = new Sharepoint();
            SPNode[] nodes = OpenBackup(sp, backup);

            // The root node with path "/sites/team/" restores everything under the site into the
            // restore site.
            Assert.True(sp.RestoreSPData(backup, "http://127.0.0.1/sites/restore", nodes[0].Text, nodes[1], "/sites/team/"));

            XmlElement web = FarmWeb("restore");
            // Three Item elements match the manifest's two files and one list item.
            Assert.Equal(new[] { "Doc", "Docs", "Tasks" }, web.GetElementsByTagName("List").OfType<XmlElement>().Select(l => l.GetAttribute("Title")));
            Assert.Equal(3, web.GetElementsByTagName("Item").Count);
            // The stored file lands under the farm's Files folder, keyed by host and port, at the
            // restore site's Docs path.
            Assert.Equal("the plan", File.ReadAllText(Path.Combine(farm, "Files", "127.0.0.1 80", "sites", "restore", "Docs", "plan.txt")));
            // Six objects, the six SPObject entries of the manifest.
            Assert.Contains("Import completed: 6 objects.", File.ReadAllText(Path.Combine(common, "IBShareptrestore.txt")));
            // The whole export is imported as it is, with no filtered copy of the manifest.
            Assert.False(File.Exists(Path.Combine(site, "Manifest_org.xml")));
            string[] trace = File.ReadAllLines(session);
            Assert.StartsWith("Started the Restore of website : Source:: http://127.0.0.1/sites/team", trace[0]);
            Assert.StartsWith("Completed the Restore", trace[1]);

            // A failed import reaches the caller and logs no "Completed".
            Assert.Throws<FileNotFoundException>(() => sp.RestoreSPData(backup, "http://127.0.0.1/sites/none", nodes[0].Text, nodes[1], "/sites/team/"));
            // After the failed import the session's last line is still its start line.
            Assert.StartsWith("Started the Restore", File.ReadAllLines(session).Last());
        }

        [Fact]
        public void RestoresOneItemAndKeepsTheFullManifest()
        {
            Sharepoint sp = new Sharepoint();
            SPNode[] nodes = OpenBackup(sp, backup);
            SPNode lists = sp.GetNodeData(nodes[1], "/sites/team", backup).Single(n => n.Text == "Lists");
            SPNode tasks = sp.GetNodeData(lists, "/sites/team/Lists", backup).Single();
            SPNode call = sp.GetNodeData(tasks, "/sites/team/Lists/Tasks", backup).Single();
            // The item's tree path is its node label, the item name with its first field value in
            // parentheses, plus a trailing slash.
            const string item = "/sites/team/Lists/Tasks/1_.000(Call)/";
            string full = File.ReadAllText(Path.Combine(site, "Manifest.xml"));

            // A destination that is not in the farm fails the import; the manifest stays whole for the next try.
            Assert.Throws<FileNotFoundException>(() => sp.RestoreSPData(backup, "http://127.0.0.1/sites/none", nodes[0].Text, call, item));
            Assert.Equal(full, File.ReadAllText(Path.Combine(site, "Manifest.xml")));

            // A single-item restore leaves Manifest.xml as it was and also writes Manifest_org.xml
            // with the same content, unlike the whole-site restore.
            sp.RestoreSPData(backup, "http://127.0.0.1/sites/restore", nodes[0].Text, call, item);
            XmlElement web = FarmWeb("restore");
            // The item comes with its list, and nothing else of the site.
            Assert.Equal("Tasks", ((XmlElement)web.GetElementsByTagName("List").Cast<XmlNode>().Single()).GetAttribute("Title"));
            XmlElement restored = (XmlElement)web.GetElementsByTagName("Item").Cast<XmlNode>().Single();
            // The item's Url is relative to the web it was restored into.
            Assert.Equal("Lists/Tasks/1_.000", restored.GetAttribute("Url"));
            Assert.Equal("Call", ((XmlElement)restored.GetElementsByTagName("Field")[0]).GetAttribute("Value"));
            Assert.Equal(full, File.ReadAllText(Path.Combine(site, "Manifest.xml")));
            Assert.Equal(full, File.ReadAllText(Path.Combine(site, "Manifest_org.xml")));
        }

        [Fact]
        public void ReportsAStopOnceAndAPauseNever()
        {
            // The status file is read from the IBCOMMON folder.
            string status = Path.Combine(common, "IBShpstatus.txt");
            Sharepoint sp = new Sharepoint();
            // A "1" is never reported; a "2" is reported once, because the check rewrites the file
            // to "0"; a missing file reports nothing.
            File.WriteAllText(status, "1");
            Assert.False(sp.CheckForCancel());
            File.WriteAllText(status, "2");
            Assert.True(sp.CheckForCancel());
            Assert.Equal("0", File.ReadAllText(status));
            Assert.False(sp.CheckForCancel());
            File.Delete(status);
            Assert.False(sp.CheckForCancel());
        }
    }
}
