/*
 * Turns parsed command-line parameters into typed settings. Each name is matched against six keys,
 * ignoring case, and unknown names are skipped. A repeated name keeps its last value, and any key
 * that never appears leaves its property at 0 or null.
 */
using System;

class CommandLine
{
    public byte Pla { get; private set; }
    public byte Ela { get; private set; }
    public uint Port { get; private set; }
    public string Path { get; private set; }
    public string CName { get; private set; }
    public string Dpac { get; private set; }


    public CommandLine(SOLVEREN.EXOintp1.CmdLine cmdLine)
    {
        foreach (SOLVEREN.EXOintp1.CmdLineParam cl in cmdLine)
        {

            switch (cl.Name.ToUpperInvariant())
            {
                case "PLA":
                    // byte.Parse throws on text that is not a number or is out of range, such as
                    // "300", so a bad PLA or ELA value stops construction.
                    Pla = byte.Parse(cl.Arg);
                    break;
                case "ELA":
                    Ela = byte.Parse(cl.Arg);
                    break;
                case "PORT":
                    Port = uint.Parse(cl.Arg);
                    break;
                case "PATH":
                    Path = cl.Arg;
                    break;
                case "CNAME":
                    CName = cl.Arg;
                    break;
                case "DPAC":
                    Dpac = cl.Arg;
                    break;
            }
        }
    }
}
