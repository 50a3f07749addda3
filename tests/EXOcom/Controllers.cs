using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// The controller stand-in's folder: one per test run, set before the first native call (the
    /// variable is process-wide, so tests running in parallel each take their own PLA.ELA).
    /// </summary>
    static class Controllers
    {
        public static readonly string Root = Init();

        static string Init()
        {
            string d = Path.Combine(Path.GetTempPath(), "controllers-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(d);
            Environment.SetEnvironmentVariable("EXOLINE_CONTROLLERS", d);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(d, true);
            return d;
        }

        /// <summary>A new, empty controller PLA.ELA; returns its folder.</summary>
        public static string New(byte pla, byte ela)
        {
            string d = Path.Combine(Root, pla + "." + ela);
            if (Directory.Exists(d))
                Directory.Delete(d, true);
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Partition part of a controller folder, with the given attribute lines.</summary>
        public static string Partition(string ctl, int part, params string[] attrs)
        {
            string d = Path.Combine(ctl, "part" + part);
            Directory.CreateDirectory(d);
            File.WriteAllLines(Path.Combine(d, "partition.attrs"), attrs);
            return d;
        }
    }
}
