// Stand-in for the maker's updater KzUpdate.exe, which cannot be had here. GarnoNix's UpdateApp
// starts it from the program folder. It asks the member platform for the current version, writes it
// as the first line of KzVersion.txt in that folder, and exits; it installs no files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JALVINO.GarnoNix;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;

namespace KzUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            SXGarnoNix.Init();
            KResult version = new SystemBll().GetVersion();
            if (!version.Success)
            {
                Console.Error.WriteLine("KzUpdate: {0}", version.Message);
                return 1;
            }

            string file = Path.Combine(Application.StartupPath, "KzVersion.txt");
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
