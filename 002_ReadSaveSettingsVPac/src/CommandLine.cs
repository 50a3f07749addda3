using System;

/// <summary>
/// Holds the start-up arguments; any argument not given keeps its default (0 or null).
/// </summary>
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

            // Names are matched case-insensitively; unknown names are ignored and a repeated name
            // overwrites the earlier value.
            switch (cl.Name.ToUpperInvariant())
            {
                case "PLA":
                    var pla = cl.Arg;
                    // byte.Parse throws on a missing, non-numeric or out-of-range (above 255)
                    // argument, which aborts construction.
                    Pla = byte.Parse(pla);
                    break;
                case "ELA":
                    var ela = cl.Arg;
                    Ela = byte.Parse(ela);
                    break;
                case "PORT":
                    var port = cl.Arg;
                    // uint.Parse throws on negative or non-numeric input.
                    Port = uint.Parse(port);
                    break;
                case "PATH":
                    var path = cl.Arg;
                    Path = path;
                    break;
                case "CNAME":
                    var cname = cl.Arg;
                    CName = cname;
                    break;
                case "DPAC":
                    var dpac = cl.Arg;
                    Dpac = dpac;
                    break;
            }
        }
    }
}
