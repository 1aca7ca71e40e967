// Stand-in for the System State helper of the System State tile (IB_ID_SYSTEMBKPEXE, AdvanceBackup SystemStateControl.cs),
// which on Windows backs up and restores the system state through the host's backup feature. Here the system
// state is the folder $SYSTEMSTATE_ROOT (else SystemStateRoot beside this program), one folder a component
// (Registry, BootFiles, ...). The input is SysStateInput.dat beside this program, in Unicode, fields ending in
// character 8: IBCOMMON folder, trace file, error log, status file, mode, data folder, metadata file.
//   -b  copies every component into the data folder and lists them in the metadata file;
//   -r  copies the components the metadata file lists from the data folder back into the system state.
// The status file (in the IBCOMMON folder) gets 6 on success, 5 when the disk lacks the space, 3 on any other
// failure, whose reason goes to the error log; each step goes to the trace file.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace SystemStateStandIn
{
    static class Program
    {
        /// <summary>This program's folder (a caller may start it by a path with backslashes, which Mono keeps in the base directory).</summary>
        static readonly string Folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));

        static string common, trace;

        static string Unix(string path)
        {
            return path.Replace('\\', '/');
        }

        static void Trace(string text)
        {
            File.AppendAllText(Path.Combine(common, trace), DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " " + text + Environment.NewLine);
        }

        static int Main()
        {
            string[] input = File.ReadAllText(Path.Combine(Folder, "SysStateInput.dat"), Encoding.Unicode).Split('\b');
            common = Unix(input[0]);
            trace = input[1];
            string errorLog = input[2], status = input[3], mode = input[4], data = Unix(input[5]), metadata = Unix(input[6]);
            string root = Environment.GetEnvironmentVariable("SYSTEMSTATE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Folder, "SystemStateRoot");
            string result = "3";
            try
            {
                Directory.CreateDirectory(common);
                Trace("System state " + (mode == "-r" ? "restore" : "backup") + ": data folder " + data);
                if (mode == "-b")
                {
                    var doc = new XmlDocument();
                    XmlElement list = (XmlElement)doc.AppendChild(doc.CreateElement("SystemState"));
                    foreach (string component in Directory.GetDirectories(root))
                    {
                        Copy(component, Path.Combine(data, Path.GetFileName(component)));
                        list.AppendChild(doc.CreateElement("Component")).Attributes.Append(doc.CreateAttribute("Name")).Value = Path.GetFileName(component);
                    }
                    doc.Save(metadata);
                }
                else if (mode == "-r")
                {
                    if (!File.Exists(metadata))
                        throw new IOException("The metadata file '" + metadata + "' is missing: '" + data + "' is not a System State backup folder.");
                    var doc = new XmlDocument();
                    doc.Load(metadata);
                    foreach (XmlElement component in doc.SelectNodes("/SystemState/Component"))
                        Copy(Path.Combine(data, component.GetAttribute("Name")), Path.Combine(root, component.GetAttribute("Name")));
                }
                else
                    throw new ArgumentException("Unknown mode '" + mode + "'.");
                Trace("Completed.");
                result = "6";
            }
            catch (Exception ex)
            {
                result = ex is IOException && ex.HResult == unchecked((int)0x80070070) ? "5" : "3";
                File.AppendAllText(Path.Combine(common, errorLog), ex.Message + Environment.NewLine);
                Trace("Failed: " + ex.Message);
            }
            File.WriteAllText(Path.Combine(common, status), result, Encoding.ASCII);
            return result == "6" ? 0 : 1;
        }

        /// <summary>Copies the component folder with its files and subfolders, replacing files of the same name.</summary>
        static void Copy(string from, string to)
        {
            if (!Directory.Exists(from))
                throw new IOException("The component folder '" + from + "' is missing.");
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
                Trace("Copied " + file);
            }
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
