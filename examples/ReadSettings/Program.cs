// Saves a controller's settings the way ReadSaveSettingsVPac does: a package's variables through the
// interpreter, their values through EXOcom, a settings BPac through BPacCreator.
// Usage: ReadSettings <package> <PLA> <ELA> <settings.dpe>   (EXOLINE_CONTROLLERS names the controllers' folder)
using System;
using SOLVEREN;
using SettingsBPacHandler;

static class ReadSettings
{
    /// <summary>
    /// The exit code is 1 when the package can't be opened as a VPac or the BPac file isn't saved,
    /// and 0 otherwise; a failed variable read only prints a line.
    /// </summary>
    static int Main(string[] args)
    {
        // Missing arguments, or a PLA or ELA outside 0 to 255 such as 300, throw before anything
        // is opened.
        byte pla = byte.Parse(args[1]), ela = byte.Parse(args[2]);
        uint err = 0;
        // as gives null when the opened object isn't a VPac, and that case is reported the same
        // way as a failed read.
        var vpac = SOLVEREN.EXOintp1.Create.OpenReadEXOLDataFile(args[0], 0x80000000u, ref err, "") as SOLVEREN.EXOintp1.VPac;
        if (vpac == null) { Console.Error.WriteLine("Can't read " + args[0]); return 1; }
        // Every variable is read with the package's single Ln, taken from its VLn header entry.
        byte ln = byte.Parse(vpac.Header["VLn"]);
        var bpac = new BPacCreator();
        foreach (SOLVEREN.EXOintp1.Variable v in vpac.Variables)
        {
            bool ok = false, l = false; short x = 0; float r = 0; int h = 0; string s = "", shown = "";
            switch (v.Type)
            {
                // Each case adds the variable to the BPac only when its read succeeded, because &&
                // skips the add otherwise; a type outside these six leaves ok false.
                case "L": ok = EXOcom.RLVP(pla, ela, ln, v.CellNo, ref l, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableRightDataTypes(v.Name, ln, (short)v.CellNo, Bpac_DataType.Logic, l); shown = l.ToString(); break;
                case "X": ok = EXOcom.RXLV(pla, ela, ln, v.CellNo, ref x, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableRightDataTypes(v.Name, ln, (short)v.CellNo, Bpac_DataType.Index, x); shown = x.ToString(); break;
                case "I": ok = EXOcom.RILV(pla, ela, ln, v.CellNo, ref x, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableRightDataTypes(v.Name, ln, (short)v.CellNo, Bpac_DataType.Integer, x); shown = x.ToString(); break;
                // The invariant culture always prints a dot, so 1.5 shows as "1.5" in every
                // locale.
                case "R": ok = EXOcom.RRVP(pla, ela, ln, v.CellNo, ref r, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableRightDataTypes(v.Name, ln, (short)v.CellNo, Bpac_DataType.Real, r); shown = r.ToString(System.Globalization.CultureInfo.InvariantCulture); break;
                case "H": ok = EXOcom.RHLV(pla, ela, ln, v.CellNo, ref h, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableRightDataTypes(v.Name, ln, (short)v.CellNo, Bpac_DataType.Huge, h); shown = h.ToString(); break;
                case "$": ok = EXOcom.RSLV(pla, ela, ln, v.CellNo, ref s, EXOcom.NoMsg, ref err, "", UIntPtr.Zero)
                               && bpac.AddNewVariableStringRightDataTypes(v.Name, ln, (short)v.CellNo, s, v.StrLen); shown = s; break;
            }
            Console.WriteLine(ok ? $"{v.Name} ({v.Type}, Ln {ln}, cell {v.CellNo}) = {shown}" : $"{v.Name}: not read (OutFlags 0x{err:X})");
            // Resetting err keeps one variable's failure bits out of the next variable's report.
            err = 0;
        }
        return bpac.SaveBpacFile(args[3]) ? 0 : 1;
    }
}
