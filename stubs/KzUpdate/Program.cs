// Stand-in for the maker's updater KzUpdate.exe, which cannot be had here. GarnoNix's UpdateApp
// starts it from the program folder. It asks the member platform for the current version, writes it
// as the first line of KzVersion.txt in that folder, and exits; it installs no files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using JALVINO.GarnoNix;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Util;

namespace KzUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // UpdateApp starts this with a Windows path ("folder\KzUpdate.exe"); under Mono the
            // runtime then looks beside the wrong folder, so the program folder is taken from this
            // file's own path and the library is loaded from there.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            return Run(folder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Run(string folder)
        {
            Config.Init(folder);
            UtilLog.Init(folder);
            SXGarnoNix.Version = Config.Settings["version"] == "2.0" ? "2.0" : "1.0";
            KResult version = new SystemBll().GetVersion();
            if (!version.Success)
            {
                Console.Error.WriteLine("KzUpdate: {0}", version.Message);
                return 1;
            }

            string file = Path.Combine(folder, "KzVersion.txt");
            List<string> lines = new List<string>(File.Exists(file) ? File.ReadAllLines(file, Encoding.UTF8) : new string[0]);
            string first = string.Format("GarnoNix {0}", version.Message);
            if (lines.Count == 0)
            {
                lines.Add(first);
            }
            else
            {
                lines[0] = first;
            }
            File.WriteAllLines(file, lines, Encoding.UTF8);
            Console.WriteLine("KzUpdate: {0}", first);
            return 0;
        }
    }
}
