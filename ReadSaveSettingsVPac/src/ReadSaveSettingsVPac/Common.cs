/*
 * Moves typed variable values between a controller, reached through a port and the PLA and ELA
 * bytes, and JSON files, with message-box prompts and a progress bar on the main window.
 * GetAllVariables lists the variables of a data file, ReadAllVariables fills in their values, and
 * CreateVariablesJson or VarToBPac stores them. A saved list comes back through ReadJSONFile and
 * JSONFileToVars. CompareVariables moves it onto the current addresses, and WriteAllVariables and
 * ReadAndConfirm then write and check it. All state is static: Init must run before anything uses
 * the progress bar, and ReadVersion supplies the partition, revision and build that later calls
 * read.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ReadSaveSettingsVPac
{
    /// <summary>
    /// Has only static members, so every caller shares the same window, partition, revision and
    /// build held below.
    /// </summary>
    class Common
    {
        /// <summary>
        /// Null until Init runs. VarToBPac, ReadAllVariables, ReadAndConfirm and WriteAllVariables
        /// set pbar before their try blocks, so calling them first throws. The read and write loops
        /// also poll its StopReadWrite flag on each pass.
        /// </summary>
        public static MainWindow mainW;
        /// <summary>
        /// Set by ReadVersion and split into numeric parts by CreateVariablesJson, so ReadVersion
        /// must have run before any export.
        /// </summary>
        public static string revision = "";
        /// <summary>
        /// Set by ReadVersion through an int ref and keeps its 0 preset until then.
        /// </summary>
        public static int build = 0;
        /// <summary>
        /// Read by ReadVersion as a short and cast to byte wherever it is used, so only its low
        /// byte reaches the loader and the attribute calls; 257, for example, would be sent as 1.
        /// </summary>
        public static short activePartition = 0;
        /// <summary>
        /// Only stores the reference. Call it once the window exists and before any read, write or
        /// package step.
        /// </summary>
        public static void Init(MainWindow main)
        {
            mainW = main;
        }
        #region Functions to work with the controller
        #region clean
        /// <summary>
        /// Finds the controller file number of the file paired with a data file: .cdp for a .dpe
        /// name in any case, .ctx for every other extension. It then reads that file's AttrEXOLLn
        /// attribute into OutLn. For example, "Setup.dpe" is looked up as "Setup.cdp". On a false
        /// return, OutLn stays 0.
        /// </summary>
        internal static bool GetLn(byte PLA, byte ELA, UIntPtr port, string path, string filename, out byte OutLn)
        {
            OutLn = 0;
            uint fileno;
            int Ln;
            DalmeTia.FileLoader fileLoader = new DalmeTia.FileLoader();
            fileLoader.PLA = PLA;
            fileLoader.ELA = ELA;
            // The UIntPtr passes through ulong and long to IntPtr, which keeps its bit pattern.
            // The loader takes a signed handle, while the EXOcom call below takes the UIntPtr
            // itself.
            fileLoader.EXOlinePort = (IntPtr)(long)(ulong)port;
            // Uses the partition read by ReadVersion; before that call it is 0.
            fileLoader.PartitionNumber = (byte)activePartition;

            // Only the text before the first dot is kept and the extension is swapped. A name
            // without a dot makes Split return one element, and index 1 throws.
            if (filename.Split('.')[1].ToLower() == "dpe")
            {
                fileno = fileLoader.GetFileNumber(filename.Split('.')[0] + ".cdp");
            }
            else
            {
                fileno = fileLoader.GetFileNumber(filename.Split('.')[0] + ".ctx");
            }
            // The loader is only needed to resolve the number. The attribute query goes straight
            // through the port, so the loader can be released first.
            fileLoader.Dispose();
            uint error = 0;
            // Ln is preset to 0, so if the call leaves it untouched the range test below returns
            // false.
            Ln = 0;
            SOLVEREN.EXOcom.GetFileAttrH(PLA, ELA, (byte)activePartition, (int)fileno, RenriRix.RIFSBuilder.AttrEXOLLn, ref Ln, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
            // Values above 255 or equal to 0 are rejected.
            if (Ln > 255 || Ln == 0)
                return false;
            else
            {
                // A reported Ln of 127 is mapped to 1. The same pairing appears where a "$V" with
                // Ln 1 is written with Ln 127 and where "$V" with Ln 1 is read and written
                // through the cell-addressed string call.
                if (Ln == 127)
                    OutLn = 1;
                else
                    OutLn = Convert.ToByte(Ln);
                return true;
            }
        }

        /// <summary>
        /// Gives the same kind of Ln as GetLn, but looks it up from name-support data for
        /// controllerName under path instead of asking the controller. "texts.txe", in any case, is
        /// fixed at 1, the value GetLn reports after mapping 127. OutLn stays 0 on a false return.
        /// </summary>
        internal static bool GetLnFile(string controllerName, string path, string filename, out byte OutLn)
        {
            OutLn = 0;
            ushort Ln;
            if (filename.ToLower() == "texts.txe")
            {
                Ln = 1;
            }
            else
            {
                // A lookup that yields 300 makes the method return false with OutLn 0; one that
                // yields 12 gives OutLn 12.
                SolverenConfig.Support.EXOnameSupport.GetFileLn(path, filename, controllerName, out Ln);
            }
            // Same range rule as GetLn: 1 to 255 is accepted.
            if (Ln > 255 || Ln == 0)
                return false;
            else
            {
                OutLn = Convert.ToByte(Ln);
                return true;
            }
        }

        /// <summary>
        /// Copies filename from the controller's active partition to path\filename and reports
        /// success. The name is looked up exactly as given, extension included. A name the
        /// controller does not resolve returns false without any transfer.
        /// </summary>
        internal static bool GetFile(byte PLA, byte ELA, UIntPtr port, string path, string filename)
        {

            DalmeTia.FileLoader fileLoader = new DalmeTia.FileLoader();
            fileLoader.PLA = PLA;
            fileLoader.ELA = ELA;
            fileLoader.EXOlinePort = (IntPtr)(long)(ulong)port;
            fileLoader.PartitionNumber = (byte)activePartition;

            // uint.MaxValue is the loader's not-found result and is tested before any transfer
            // starts.
            uint fileno = fileLoader.GetFileNumber(filename);
            if (fileno != uint.MaxValue)
            {
                // One LoadHelper bound to the main window receives both the progress and the error
                // callbacks, for the first attempt and for the retry.
                LoadHelper loadHelper = new LoadHelper(mainW);
                fileLoader.ProgressCallback = loadHelper;
                fileLoader.ErrorCallback = loadHelper;
                
                // A failed transfer is tried once more before failure is reported. The loader is
                // disposed on every path.
                bool b = fileLoader.MoveFromController(path + "\\" + filename, fileno);
                if (b)
                {
                    fileLoader.Dispose();
                    return true;
                }
                else
                {
                    b = fileLoader.MoveFromController(path + "\\" + filename, fileno);
                    fileLoader.Dispose();
                    return b;
                }
            }
            else
            {
                fileLoader.Dispose();
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Adds each variable to the package by its type code; a "V" suffix is a whole variable and
        /// a "B" suffix is a table bit/cell. Unknown codes leave AddResult false, which brings up
        /// the stop prompt.
        /// </summary>
        public static void VarToBPac(List<VariableItem> myVariables, ref SettingsBPacHandler.BPacCreator BpacWrite)
        {
            mainW.pbar.Maximum = myVariables.Count;
            // Minimum is set to 1 while Value is set to 0, and Value then counts up to Count. With
            // an empty list the Maximum of 0 lies below the Minimum.
            mainW.pbar.Minimum = 1;
            mainW.pbar.Value = 0;

            // Each variable's value field is picked by its type code. So lValue, xValue, iValue,
            // rValue, hValue or sValue must already be filled, for example by ReadAllVariables or
            // JSONFileToVars.
            foreach (VariableItem v in myVariables)
            {
                //Update the progressbar
                mainW.pbar.Value++;
                try
                {
                    bool AddResult = false;
                    // ToUpper makes the codes case-insensitive, so "lv" is added like "LV". A null
                    // type throws and goes to the catch prompt.
                    switch (v.type.ToUpper())
                    {
                        case "LV":
                            // v.cell is an int narrowed to short here, so 32768 would arrive as
                            // -32768.
                            AddResult = BpacWrite.AddNewVariableRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Logic, v.lValue);
                            break;
                        case "LB":
                            // The "B" codes go to the bit/cell adder with the same arguments the
                            // whole-variable adder gets.
                            AddResult = BpacWrite.AddNewVariableBitRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Logic, v.lValue);
                            break;
                        case "XV":
                            AddResult = BpacWrite.AddNewVariableRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Index, v.xValue);
                            break;
                        case "XB":
                            AddResult = BpacWrite.AddNewVariableBitRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Index, v.xValue);
                            break;
                        case "IV":
                            AddResult = BpacWrite.AddNewVariableRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Integer, v.iValue);
                            break;
                        case "IB":
                            AddResult = BpacWrite.AddNewVariableBitRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Integer, v.iValue);
                            break;
                        case "RV":
                            AddResult = BpacWrite.AddNewVariableRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Real, v.rValue);
                            break;
                        case "RB":
                            AddResult = BpacWrite.AddNewVariableBitRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Real, v.rValue);
                            break;
                        case "HV":
                            AddResult = BpacWrite.AddNewVariableRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Huge, v.hValue);
                            break;
                        case "HB":
                            AddResult = BpacWrite.AddNewVariableBitRightDataTypes(v.name, v.ln, (short)v.cell, SettingsBPacHandler.Bpac_DataType.Huge, v.hValue);
                            break;
                        case "$V":
                            // A string of Ln 1, the texts package, is stored under Ln 127, the number the controller gives it.
                            if (v.ln == 1)
                                AddResult = BpacWrite.AddNewVariableStringRightDataTypes(v.name, 127, (short)v.cell, v.sValue, v.sLength);
                            else
                                AddResult = BpacWrite.AddNewVariableStringRightDataTypes(v.name, v.ln, (short)v.cell, v.sValue, v.sLength);
                            break;
                    }
                    // Answering No goes on with the next variable, and the failed one is left out
                    // of the package.
                    if (!AddResult)
                    {
                        DialogResult result = MessageBox.Show("Something went wrong with variable \"" + v.name + "\"\r\nStop?", "Stop?", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            // break leaves the foreach, so no later variable is added. What was
                            // added so far stays in BpacWrite.
                            break;
                        }
                    }
                }
                catch
                {
                    // An exception from an add, or from a null field, gets the same prompt and the
                    // same stop choice as a false result.
                    DialogResult result = MessageBox.Show("Something went wrong with variable \"" + v.name + "\"\r\nStop?", "Stop?", MessageBoxButtons.YesNo);
                    if(result == DialogResult.Yes)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends to myVariables without clearing it: one VariableItem per table cell or per kept
        /// variable. Each gets the passed ln and no value yet. varInc filters variables by their
        /// comment text. A file that cannot be opened only shows an error box and adds nothing.
        /// </summary>
        public static void GetAllVariables(List<VariableItem> myVariables, string path, byte ln, string varInc)
        {
            uint OutError = 0;
            SOLVEREN.EXOintp1.EXOLFile f = SOLVEREN.EXOintp1.Create.OpenReadEXOLDataFile(path, 0x80000000u, ref OutError, "");
            if (f != null)
            {
                if (f.IsBPac)
                {
                    SOLVEREN.EXOintp1.BPac BPacFile = (SOLVEREN.EXOintp1.BPac)f;
                    int CellNo = 0;
                    // Numbers the rows from 0 and forms the "Records(n)" prefix of each name.
                    int iCount = 0;
                    foreach(SOLVEREN.EXOintp1.BPacRow x in BPacFile.Body)
                    {
                        foreach(SOLVEREN.EXOintp1.BPacColumn c in BPacFile.Ruler)
                        {
                            // Table items get no comment and no string length.
                            VariableItem vI = new VariableItem();
                            // The file name is the text between the last backslash and the last
                            // dot of the path, e.g. "C:\\x\\Setup.dpe" gives "Setup". A path with
                            // no dot, or with a dot only before the last backslash, makes the
                            // length negative and Substring throws.
                            vI.file = path.Substring(path.LastIndexOf("\\") + 1, path.LastIndexOf(".") - path.LastIndexOf("\\") - 1);
                            // Names look like "Records(2).Speed" for column Speed of the third
                            // row.
                            vI.name = "Records(" + iCount.ToString() + ")." + c.Name;
                            // The column type plus "B" gives codes such as "IB" or "RB". These
                            // send later reads and writes to the bit/cell calls.
                            vI.type = c.Type + "B";
                            vI.ln = ln;
                            vI.cell = CellNo;
                            myVariables.Add(vI);
                            // Cell numbers advance by the byte size of each column type: one for L
                            // and X, two for I, four for R and H. A type not listed adds nothing,
                            // so the next column shares the cell of this one.
                            switch (c.Type.ToUpper())
                            {
                                case "L":
                                    CellNo = CellNo + 1;
                                    break;
                                case "X":
                                    CellNo = CellNo + 1;
                                    break;
                                case "I":
                                    CellNo = CellNo + 2;
                                    break;
                                case "R":
                                    CellNo = CellNo + 4;
                                    break;
                                case "H":
                                    CellNo = CellNo + 4;
                                    break;
                            }
                        }
                        iCount++;
                    }
                }
                // This test is separate from the BPac one, so a file reporting both kinds would
                // add entries from both blocks.
                if (f.IsVPac)
                {
                    SOLVEREN.EXOintp1.VPac VPacFile = (SOLVEREN.EXOintp1.VPac)f;
                    // These carry over from one variable to the next, linking each "…" entry to
                    // the latest "(0)" entry before it.
                    string firstName = "";
                    string firstComment = "";
                    foreach(SOLVEREN.EXOintp1.Variable x in VPacFile.Variables)
                    {
                        // For this one file, only entries whose names hold "_DelayValue" or
                        // "_DelayUnit" are taken, and the filter in varInc is ignored. No comment
                        // filtering or string length is set for them.
                        if(path.ToLower().Contains("aladata.dpe"))
                        {
                            // The name tests are case-sensitive, while the path test above
                            // lowercases the path first.
                            if(x.Name.Contains("_DelayValue"))
                            {
                                VariableItem vI = new VariableItem();
                                vI.file = path.Substring(path.LastIndexOf("\\") + 1, path.LastIndexOf(".") - path.LastIndexOf("\\") - 1);
                                vI.name = x.Name;
                                // The "V" suffix sends these entries to the whole-variable calls.
                                vI.type = x.Type + "V";
                                vI.ln = ln;
                                vI.cell = x.CellNo;
                                vI.comment = x.Comment;
                                myVariables.Add(vI);
                            }
                            else if (x.Name.Contains("_DelayUnit"))
                            {
                                VariableItem vI = new VariableItem();
                                vI.file = path.Substring(path.LastIndexOf("\\") + 1, path.LastIndexOf(".") - path.LastIndexOf("\\") - 1);
                                vI.name = x.Name;
                                vI.type = x.Type + "V";
                                vI.ln = ln;
                                vI.cell = x.CellNo;
                                vI.comment = x.Comment;
                                myVariables.Add(vI);
                            }
                        }
                        else
                        {
                            // A variable is kept when no filter is given, when its comment holds
                            // the filter, or when its comment is "…" and it belongs to the same
                            // array as the last "(0)" entry whose comment held the filter. Names
                            // holding "Reserved" are always skipped.
                            if ((varInc == "" || x.Comment.Contains(varInc) || x.Comment == "…" && x.Name.Contains(firstName) && firstComment.Contains(varInc)) && !x.Name.Contains("Reserved"))
                            {
                                // In the condition above, && binds tighter than ||, so the "…"
                                // alternative needs all three of its tests. The Reserved test
                                // applies to every alternative.
                                VariableItem vI = new VariableItem();
                                vI.file = path.Substring(path.LastIndexOf("\\") + 1, path.LastIndexOf(".") - path.LastIndexOf("\\") - 1);
                                vI.name = x.Name;
                                // Contains is used, not EndsWith, so a name such as "A(0).B" also
                                // resets firstName, here to "A(.B".
                                if(vI.name.Contains("(0)"))
                                {
                                    // For "Temp(0)" this stores "Temp(", so later elements such as
                                    // "Temp(3)" match through Contains. Before any "(0)" entry is
                                    // seen, firstName is empty and every name matches it.
                                    firstName = vI.name.Replace("0)", "");
                                    firstComment = x.Comment;
                                }
                                vI.type = x.Type + "V";
                                vI.ln = ln;
                                vI.cell = x.CellNo;
                                // A "…" entry of the same array takes the comment of its "(0)"
                                // entry. For example, "Temp(3)" with "…" gets the comment stored
                                // from "Temp(0)".
                                if (x.Comment == "…" && vI.name.Contains(firstName))
                                    vI.comment = firstComment;
                                else
                                    vI.comment = x.Comment;
                                // The filter text is removed from the stored comment along with
                                // one space beside it. With varInc "#S", "Speed #S" becomes
                                // "Speed", while "Speed #S limit" becomes "Speedlimit".
                                if (varInc != "")
                                    vI.comment = vI.comment.Replace(" " + varInc + " ", varInc).Replace(" " + varInc, varInc).Replace(varInc + " ", varInc).Replace(varInc, "");
                                // Only entries outside the delay filter get a string length;
                                // VarToBPac passes it on together with the string value.
                                vI.sLength = x.StrLen;
                                myVariables.Add(vI);
                            }
                        }
                    }
                }
            }
            else
                MessageBox.Show("Error!");
        }
        /// <summary>
        /// Fills activePartition, revision and build, in that order, from the controller. The
        /// numbers passed to each call are used as they stand.
        /// </summary>
        internal static void ReadVersion(byte PLA, byte ELA, UIntPtr port)
        {
            uint error = 0;
            
            // The active partition is read first because the revision and build queries below are
            // addressed to it. The same field also sets the partition used by the file loader.
            SOLVEREN.EXOcom.RILV(PLA, ELA, 241, 88, ref activePartition, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
            SOLVEREN.EXOcom.GetPartAttrS(PLA, ELA, (byte)activePartition, 109, ref revision, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
            SOLVEREN.EXOcom.GetPartAttrH(PLA, ELA, (byte)activePartition, 7001, ref build, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
        }
        /// <summary>
        /// Reads every variable into its item. Items that fail, or that come after a stop, are
        /// removed from the list at the end so that only values actually read stay in it.
        /// </summary>
        internal static void ReadAllVariables(List<VariableItem> myVariables, byte PLA, byte ELA, UIntPtr port)
        {
            uint error = 0;
            // A local flag set by the "Stop read?" prompt. mainW.StopReadWrite is set on the
            // window, and either flag stops further reads.
            bool StopReadWrite = false;
            List<int> Removeitems = new List<int>();

            mainW.pbar.Maximum = myVariables.Count;
            mainW.pbar.Minimum = 1;
            mainW.pbar.Value = 0;

            // The loop does not break on a stop. It keeps going so that every remaining item is
            // queued for removal and the progress bar reaches its end.
            foreach (VariableItem v in myVariables)
            {
                //Update the progressbar
                mainW.pbar.Value++;
                try
                {
                    if (!mainW.StopReadWrite && !StopReadWrite)
                    {
                        switch (v.type.ToUpper())
                        {
                            case "LV":
                                bool lValue = false;
                                SOLVEREN.EXOcom.RLVP(PLA, ELA, v.ln, v.cell, ref lValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.lValue = lValue;
                                break;
                            case "LB":
                                short lbValue = 0;
                                SOLVEREN.EXOcom.RXLB(PLA, ELA, v.ln, v.cell, ref lbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                // Only bit 0 of the returned short is kept: 3 gives true and 2
                                // gives false. The XB case uses the same call but keeps the whole
                                // short.
                                v.lValue = ((lbValue & 0x01) == 0x0001);
                                break;
                            case "XV":
                                short xValue = 0;
                                SOLVEREN.EXOcom.RXLV(PLA, ELA, v.ln, v.cell, ref xValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.xValue = xValue;
                                break;
                            case "XB":
                                short xbValue = 0;
                                SOLVEREN.EXOcom.RXLB(PLA, ELA, v.ln, v.cell, ref xbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.xValue = xbValue;
                                break;
                            case "IV":
                                short iValue = 0;
                                SOLVEREN.EXOcom.RILV(PLA, ELA, v.ln, v.cell, ref iValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.iValue = iValue;
                                break;
                            case "IB":
                                short ibValue = 0;
                                SOLVEREN.EXOcom.RILB(PLA, ELA, v.ln, v.cell, ref ibValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.iValue = ibValue;
                                break;
                            case "RV":
                                float rValue = 0;
                                SOLVEREN.EXOcom.RRVP(PLA, ELA, v.ln, v.cell, ref rValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.rValue = rValue;
                                break;
                            case "RB":
                                float rbValue = 0;
                                SOLVEREN.EXOcom.RRLB(PLA, ELA, v.ln, v.cell, ref rbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.rValue = rbValue;
                                break;
                            case "HV":
                                int hValue = 0;
                                SOLVEREN.EXOcom.RHLV(PLA, ELA, v.ln, v.cell, ref hValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.hValue = hValue;
                                break;
                            case "HB":
                                int hbValue = 0;
                                SOLVEREN.EXOcom.RHLB(PLA, ELA, v.ln, v.cell, ref hbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.hValue = hbValue;
                                break;
                            case "$V":
                                string sValue = "";
                                // With Ln 1 the cell is the address of a string and must fit in a
                                // byte. Cells of 256 and over are flagged as a read error and are
                                // not sent.
                                if (v.ln == 1)
                                    if (v.cell < 256)
                                        SOLVEREN.EXOcom.RSLV(PLA, ELA, (byte)v.cell, 0, SOLVEREN.EXOcom.DataClass.Text, ref sValue, 1, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                    else
                                        error = 1;
                                else
                                    SOLVEREN.EXOcom.RSLV(PLA, ELA, v.ln, v.cell, ref sValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                v.sValue = sValue;
                                break;
                        }
                        // error is shared by every case and reset after each prompt. So a non-zero
                        // value here comes from this variable's call or from the cell check above.
                        if (error != 0)
                        {
                            DialogResult result = MessageBox.Show("Can't read the variable \"" + v.name + "\"\r\nStop read?", "Stop read?", MessageBoxButtons.YesNo);
                            // Yes stops reads for the rest of the list. Either answer drops this
                            // item.
                            if (result == DialogResult.Yes)
                                StopReadWrite = true;
                            // IndexOf finds the first equal item. Indices are collected in
                            // ascending order and removed from the end, so earlier removals do not
                            // shift later ones.
                            Removeitems.Add(myVariables.IndexOf(v));
                            error = 0;
                        }
                    }
                    else
                        Removeitems.Add(myVariables.IndexOf(v));
                }
                catch
                {
                    DialogResult result = MessageBox.Show("Can't read the variable \"" + v.name + "\"\r\nStop read?", "Stop read?", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                        StopReadWrite = true;
                    // An exception, for example from a null type, drops the item the same way a
                    // read error does.
                    Removeitems.Add(myVariables.IndexOf(v));
                }
            }
            // A stop requested on the main window ends the whole process with exit code 1 after
            // the loop finishes.
            if (mainW.StopReadWrite)
                Environment.Exit(1);
            // Failures at indices 2 and 5 remove 5 first and then 2, so the second removal still
            // hits the intended item.
            for (int i = Removeitems.Count - 1; i >= 0; i--)
                myVariables.RemoveAt(Removeitems[i]);
        }

        /// <summary>
        /// Reads each variable again and compares it with the stored value. A mismatch or a read
        /// error asks whether to stop; nothing is changed on the controller.
        /// </summary>
        internal static void ReadAndConfirm(List<VariableItem> myVariables, byte PLA, byte ELA, UIntPtr port)
        {
            uint error = 0;

            mainW.pbar.Maximum = myVariables.Count;
            mainW.pbar.Minimum = 1;
            mainW.pbar.Value = 0;

            foreach (VariableItem v in myVariables)
            {
                // Once the window flag is set, the remaining variables are skipped without a read
                // and without moving the progress bar, and the process exits after the loop.
                if (!mainW.StopReadWrite)
                {
                    //Update the progressbar
                    mainW.pbar.Value++;
                    try
                    {
                        // Both are reset for each variable. CurrentValue holds the freshly read
                        // value as text for the mismatch prompt.
                        bool NotSameValue = false;
                        string CurrentValue = "";

                        switch (v.type.ToUpper())
                        {
                            case "LV":
                                bool lValue = false;
                                SOLVEREN.EXOcom.RLVP(PLA, ELA, v.ln, v.cell, ref lValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.lValue != lValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = lValue.ToString();
                                }
                                break;
                            case "LB":
                                short lbValue = 0;
                                SOLVEREN.EXOcom.RXLB(PLA, ELA, v.ln, v.cell, ref lbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                // Only bit 0 counts, as in ReadAllVariables, so a stored true
                                // matches any odd value.
                                bool tlbValue = ((lbValue & 0x01) == 0x0001);
                                if (v.lValue != tlbValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = tlbValue.ToString();
                                }
                                break;
                            case "XV":
                                short xValue = 0;
                                SOLVEREN.EXOcom.RXLV(PLA, ELA, v.ln, v.cell, ref xValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.xValue != xValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = xValue.ToString();
                                }
                                break;
                            case "XB":
                                short xbValue = 0;
                                SOLVEREN.EXOcom.RXLB(PLA, ELA, v.ln, v.cell, ref xbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.xValue != xbValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = xbValue.ToString();
                                }
                                break;
                            case "IV":
                                short iValue = 0;
                                SOLVEREN.EXOcom.RILV(PLA, ELA, v.ln, v.cell, ref iValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.iValue != iValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = iValue.ToString();
                                }
                                break;
                            case "IB":
                                short ibValue = 0;
                                SOLVEREN.EXOcom.RILB(PLA, ELA, v.ln, v.cell, ref ibValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.iValue != ibValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = ibValue.ToString();
                                }
                                break;
                            case "RV":
                                float rValue = 0;
                                SOLVEREN.EXOcom.RRVP(PLA, ELA, v.ln, v.cell, ref rValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                // Floats are compared for exact equality, so a value that changed
                                // only in its last bit counts as different.
                                if (v.rValue != rValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = rValue.ToString();
                                }
                                break;
                            case "RB":
                                float rbValue = 0;
                                SOLVEREN.EXOcom.RRLB(PLA, ELA, v.ln, v.cell, ref rbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.rValue != rbValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = rbValue.ToString();
                                }
                                break;
                            case "HV":
                                int hValue = 0;
                                SOLVEREN.EXOcom.RHLV(PLA, ELA, v.ln, v.cell, ref hValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.hValue != hValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = hValue.ToString();
                                }
                                break;
                            case "HB":
                                int hbValue = 0;
                                SOLVEREN.EXOcom.RHLB(PLA, ELA, v.ln, v.cell, ref hbValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                if (v.hValue != hbValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = hbValue.ToString();
                                }
                                break;
                            case "$V":
                                string sValue = "";
                                if (v.ln == 1)
                                    if (v.cell < 256)
                                        SOLVEREN.EXOcom.RSLV(PLA, ELA, (byte)v.cell, 0, SOLVEREN.EXOcom.DataClass.Text, ref sValue, 1, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                    else
                                        error = 1;
                                else
                                    SOLVEREN.EXOcom.RSLV(PLA, ELA, v.ln, v.cell, ref sValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                // Strings are compared with ordinal equality, so a difference in
                                // case or in trailing spaces is reported.
                                if (v.sValue != sValue)
                                {
                                    NotSameValue = true;
                                    CurrentValue = sValue;
                                }
                                break;
                        }
                        // A failed read leaves the local at its preset. So after answering No
                        // here, the comparison below still runs and can prompt a second time for
                        // the same variable.
                        if (error != 0)
                        {
                            DialogResult result = MessageBox.Show("Can't read the variable \"" + v.name + "\"\r\nStop confirming values?", "Stop confirming values?", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                                break;
                            // error is cleared after a prompt so that one failure is not reported
                            // again for the following variables.
                            error = 0;
                        }
                        if (NotSameValue)
                        {
                            // GetValue supplies the stored value as text, the same form
                            // CreateVariablesJson saves.
                            DialogResult result = MessageBox.Show("The variable \"" + v.name + "\"" +
                                                                      "has not same value!\r\nCurrent value: " + CurrentValue +
                                                                      "\r\nShould be: " + v.GetValue() +
                                                                      "\r\nStop confirming values?", "Stop confirming values?", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                                break;
                        }
                    }
                    catch
                    {
                        // This prompt reads "Stop read?", but Yes ends the confirming loop just
                        // like the other prompts.
                        DialogResult result = MessageBox.Show("Can't read the variable \"" + v.name + "\"\r\nStop read?", "Stop read?", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                            break;
                    }
                }
            }
            if(mainW.StopReadWrite)
                Environment.Exit(1);
        }

        /// <summary>
        /// Writes the stored value of each variable with the set call that matches its type code.
        /// Ln and cell must already match the connected controller, as CompareVariables arranges.
        /// </summary>
        internal static void WriteAllVariables(List<VariableItem> myVariables, byte PLA, byte ELA, UIntPtr port)
        {
            uint error = 0;

            mainW.pbar.Maximum = myVariables.Count;
            mainW.pbar.Minimum = 1;
            mainW.pbar.Value = 0;

            foreach (VariableItem v in myVariables)
            {
                //Update the progressbar
                mainW.pbar.Value++;
                try
                {
                    // With the window flag set, each remaining pass only moves the progress bar,
                    // and the exit follows the loop.
                    if (!mainW.StopReadWrite)
                    {
                        switch (v.type.ToUpper())
                        {
                            case "LV":
                                SOLVEREN.EXOcom.SLVP(PLA, ELA, v.ln, v.cell, v.lValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "LB":
                                // The bool is sent as 0 or 1.
                                SOLVEREN.EXOcom.SXLB(PLA, ELA, v.ln, v.cell, Convert.ToInt16(v.lValue), SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "XV":
                                SOLVEREN.EXOcom.SXLV(PLA, ELA, v.ln, v.cell, v.xValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "XB":
                                // XB shares the bit/cell set call with LB but sends the whole
                                // short instead of 0 or 1.
                                SOLVEREN.EXOcom.SXLB(PLA, ELA, v.ln, v.cell, v.xValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "IV":
                                SOLVEREN.EXOcom.SILV(PLA, ELA, v.ln, v.cell, v.iValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "IB":
                                SOLVEREN.EXOcom.SILB(PLA, ELA, v.ln, v.cell, v.iValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "RV":
                                SOLVEREN.EXOcom.SRVP(PLA, ELA, v.ln, v.cell, v.rValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "RB":
                                SOLVEREN.EXOcom.SRLB(PLA, ELA, v.ln, v.cell, v.rValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "HV":
                                SOLVEREN.EXOcom.SHLV(PLA, ELA, v.ln, v.cell, v.hValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "HB":
                                SOLVEREN.EXOcom.SHLB(PLA, ELA, v.ln, v.cell, v.hValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                            case "$V":
                                if (v.ln == 1)
                                    if (v.cell < 256)
                                        SOLVEREN.EXOcom.SSLV(PLA, ELA, (byte)v.cell, 0, SOLVEREN.EXOcom.DataClass.Text, v.sValue, 1, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                    else
                                        error = 1;
                                else
                                    SOLVEREN.EXOcom.SSLV(PLA, ELA, v.ln, v.cell, v.sValue, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                                break;
                        }

                        if (error != 0)
                        {
                            // No goes on with the next variable. Values already sent stay on the
                            // controller.
                            DialogResult result = MessageBox.Show("Can't write the variable \"" + v.name + "\"\r\nStop write?", "Stop write?", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                                break;
                            error = 0;
                        }
                        
                    }
                }
                catch
                {
                    DialogResult result = MessageBox.Show("Can't write the variable \"" + v.name + "\"\r\nStop write?", "Stop write?", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                        break;
                }
            }
            if (mainW.StopReadWrite)
                Environment.Exit(1);
        }

        /// <summary>
        /// variable takes the form "Ln,Address", e.g. "5,12". Both parts must fit in a byte, and an
        /// empty string means no indication variable is set.
        /// </summary>
        internal static void WriteIndication(string variable, byte PLA, byte ELA, UIntPtr port, bool indication)
        {
            if(variable != "")
            {
                uint error = 0;
                try
                {
                    // A missing comma makes index 1 throw, and a part that is not a number from 0
                    // to 255 makes Convert.ToByte throw. Both end in the catch with the same
                    // message. Anything after a second comma is ignored.
                    string Ln = variable.Split(',')[0];
                    string Address = variable.Split(',')[1];
                    byte LnNum = Convert.ToByte(Ln);
                    byte AddressNum = Convert.ToByte(Address);
                    // indication is written as a logic value at that Ln and address.
                    SOLVEREN.EXOcom.SLVP(PLA, ELA, LnNum, AddressNum, indication, SOLVEREN.EXOcom.NoMsg, ref error, "", port);
                    if (error != 0)
                    {
                        MessageBox.Show("Can't write the write indication variable");
                        error = 0;
                    }
                    
                }
                catch
                {
                    MessageBox.Show("Can't write the write indication variable");
                }
            }
        }
        #endregion
        #region JSON
        /// <summary>
        /// Returns false for a blank path or a null list without touching any file; otherwise it
        /// returns the result of the pretty-printed write.
        /// </summary>
        internal static bool CreateVariablesJson(string path, List<VariableItem> vars)
        {
            if (string.IsNullOrWhiteSpace(path) || vars == null)
            {
                return false;
            }

            // The output is one object holding a "Version" object and a "Variables" array with one
            // object per variable, in list order.
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            Jayrock.Json.JsonObject jsonVersion = new Jayrock.Json.JsonObject();
            // The revision must have the form "Major.Minor-NonBeta-Revision", e.g. "4.2-1-3", with
            // every part from 0 to 255. Any other shape throws here, before any file is written.
            string[] retVers = revision.Split('-');
            jsonVersion["Version"] = revision;
            // "10.5-0-12" gives Minor 5, Major 10, NonBeta 0 and Revision 12. Parts after a third
            // dash are ignored.
            jsonVersion["Minor"] = byte.Parse(retVers[0].Split('.')[1]);
            jsonVersion["Major"] = byte.Parse(retVers[0].Split('.')[0]);
            jsonVersion["NonBeta"] = byte.Parse(retVers[1]);
            jsonVersion["Revision"] = byte.Parse(retVers[2]);
            // A build of 0 is treated as unknown and left out of the file.
            if (build != 0)
                jsonVersion["Build"] = build;
            json["Version"] = jsonVersion;
            Jayrock.Json.JsonArray jsonArray = new Jayrock.Json.JsonArray();
            foreach (VariableItem v in vars)
            {
                Jayrock.Json.JsonObject jsonVar = new Jayrock.Json.JsonObject();
                jsonVar["Name"] = v.name;
                jsonVar["File"] = v.file;
                jsonVar["Type"] = v.type;
                // Ln and cell are written as numbers. JSONFileToVars reads them back from their
                // text with byte.Parse and int.Parse.
                jsonVar["Ln"] = v.ln;
                jsonVar["Cell/Addr"] = v.cell;
                // Values are written as the text from GetValue. JSONFileToVars parses them back
                // per type, and reals are read with the invariant culture.
                jsonVar["Value"] = v.GetValue();
                
                // The "…" placeholder and null comments are not saved.
                if (v.comment != "…" && v.comment != null)
                {
                    // The comment is saved for reference only; JSONFileToVars does not read it
                    // back.
                    jsonVar["Comment"] = v.comment;
                }
                jsonArray.Add(jsonVar);
            }
            json["Variables"] = jsonArray;

            return Common.WriteJSONfile(json, path, true);
        }

        /// <summary>
        /// With prettyPrint, the JSON is formatted in memory and written as UTF8 bytes through the
        /// file wrapper, after the target folder is created. Otherwise the compact text from
        /// ToString goes through WriteFileString. Returns false when the file cannot be opened or
        /// the write fails.
        /// </summary>
        internal static bool WriteJSONfile(Jayrock.Json.JsonObject json, string path, bool prettyPrint = false)
        {
            bool retVal = true;
            if (prettyPrint)
            {
                uint error = 0;
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ms))
                    {
                        Jayrock.Json.JsonTextWriter jsonWriter = new Jayrock.Json.JsonTextWriter(sw);
                        jsonWriter.PrettyPrint = true;
                        Jayrock.Json.Conversion.JsonConvert.Export(json, jsonWriter);
                        // Flush pushes the formatted text into the memory stream before its length
                        // is taken below.
                        jsonWriter.Flush();

                        // Write to the file
                        SOLVEREN.EXOfile file;
                        // Creates the folder that path names, so the open below can create the
                        // file.
                        EnsureDirectory(path);
                        // The flags are the same ones that GetFileEncodingInflag uses for UTF8.
                        file = SOLVEREN.EXOfile.OpenWrite(path, SOLVEREN.EXOfile.CreateFileUTF8, ref error, "");
                        if (file != null)
                        {
                            // GetBuffer returns the whole internal array, which may be longer than
                            // the data, so the length passed limits the write to the bytes
                            // actually used.
                            retVal = WriteFileBuffer(ms.GetBuffer(), (uint)ms.Length, file);
                            file.Close();
                        }
                        else
                            retVal = false;

                        jsonWriter.Close();
                        sw.Close();
                    }
                    ms.Close();
                }
            }
            else
            {
                retVal = WriteFileString(json.ToString(), path, FileEncoding.UTF8);
            }
            return retVal;
        }

        /// <summary>
        /// Returns a new empty object for a blank or missing path. StreamReader detects the text
        /// encoding from a byte order mark and otherwise reads UTF8.
        /// </summary>
        internal static Jayrock.Json.JsonObject ReadJSONFile(string file)
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            // An empty path or a file that does not exist gives an empty object, not an error. The
            // caller then finds no "Variables" key.
            if (string.IsNullOrWhiteSpace(file))
            { }
            else
            {
                if(!SOLVEREN.EXOfile.FileExists(file))
                {
                    return json;
                }

                using (System.IO.StreamReader fileStreamReader = new System.IO.StreamReader(file))
                {
                    Jayrock.Json.JsonTextReader jsonReader = new Jayrock.Json.JsonTextReader(fileStreamReader);
                    // The cast throws if the top-level JSON value is not an object; the file is
                    // closed all the same.
                    json = (Jayrock.Json.JsonObject)Jayrock.Json.Conversion.JsonConvert.Import(jsonReader);

                    jsonReader.Close();
                }
            }
            return json;
        }

        /// <summary>
        /// Appends one VariableItem for each array entry that has a "Name" and parses cleanly. File
        /// and comment are not restored. A missing "Variables" key only shows a message.
        /// </summary>
        internal static void JSONFileToVars(Jayrock.Json.JsonObject jRoot, List<VariableItem> vars)
        {
            if (jRoot.Contains("Variables"))
            {
                Jayrock.Json.JsonArray JsonVars = jRoot["Variables"] as Jayrock.Json.JsonArray;
                // The foreach itself casts each array element to JsonObject, outside the try
                // below.
                foreach (Jayrock.Json.JsonObject jsonVar in JsonVars)
                {
                    if (jsonVar.Contains("Name"))
                    {
                        VariableItem vI = new VariableItem();
                        try
                        {

                            vI.name = jsonVar["Name"].ToString();
                            vI.type = jsonVar["Type"].ToString();
                            // Ln must parse as a number from 0 to 255 and cell as an int; anything
                            // else goes to the catch.
                            vI.ln = byte.Parse(jsonVar["Ln"].ToString());
                            vI.cell = int.Parse(jsonVar["Cell/Addr"].ToString());
                            // A "$B" value is parsed here but has no case in the read, write or
                            // package switches, so those steps skip it.
                            switch (jsonVar["Type"].ToString().ToUpper())
                            {
                                case "LV":
                                case "LB":
                                    // bool.Parse accepts "True" or "False" in any case, which
                                    // matches the text GetValue produces from a bool.
                                    vI.lValue = bool.Parse(jsonVar["Value"].ToString());
                                    break;
                                case "XV":
                                case "XB":
                                    // Integer types are parsed with the current culture, while
                                    // reals use the invariant one, so a decimal point reads the
                                    // same on every machine.
                                    vI.xValue = short.Parse(jsonVar["Value"].ToString());
                                    break;
                                case "IV":
                                case "IB":
                                    vI.iValue = short.Parse(jsonVar["Value"].ToString());
                                    break;
                                case "RV":
                                case "RB":
                                    vI.rValue = float.Parse(jsonVar["Value"].ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                case "HV":
                                case "HB":
                                    vI.hValue = int.Parse(jsonVar["Value"].ToString());
                                    break;
                                case "$V":
                                case "$B":
                                    vI.sValue = jsonVar["Value"].ToString();
                                    break;
                            }

                            // vI is added only after every parse succeeds, so a failing entry
                            // never appears half-filled.
                            vars.Add(vI);
                        }
                        catch
                        {
                            // Skips one bad entry. Choosing Yes stops the import, and the entries
                            // added so far are kept.
                            DialogResult result = MessageBox.Show("Something was wrong with the variable: " + jsonVar["Name"].ToString() + "\r\nWill be skipped! Stop?", "Stop?", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                            {
                                break;
                            }
                        }
                    }
                    else
                        MessageBox.Show("The file don't contains a 'Name' field");
                }
            }
            else
                MessageBox.Show("The file don't contains a 'Variables' field");
        }
        #endregion
        #region Compare and Downgrade
        /// <summary>
        /// Keeps only loaded variables whose name and type, compared without case, also exist in
        /// CurrentAddr, and takes Ln and cell from the match. This moves saved values to the
        /// addresses the current program uses.
        /// </summary>
        public static void CompareVariables(List<VariableItem> CurrentAddr, List<VariableItem> Load)
        {
            List<int> Removeitems = new List<int>();
            bool check = false;
            // Each loaded item is matched to the first current item with equal name and type. Load
            // keeps its order and loses the items that have no match.
            foreach (VariableItem vload in Load)
            {
                check = false;
                foreach (VariableItem v in CurrentAddr)
                {
                    // The name is compared with ==, which is exact and case-sensitive; only the
                    // type is compared without regard to case.
                    if (vload.name == v.name && vload.type.ToUpper() == v.type.ToUpper())
                    {
                        // Only Ln and cell are taken over. The value, file and comment of the
                        // loaded item stay as loaded.
                        vload.ln = v.ln;
                        vload.cell = v.cell;
                        check = true;
                        break;
                    }
                }
                if (!check)
                {
                    // IndexOf matches the first equal item. Removal runs from the highest index
                    // down so that removals do not shift each other.
                    Removeitems.Add(Load.IndexOf(vload));
                }
            }
            for (int i = Removeitems.Count - 1; i >= 0; i--)
                Load.RemoveAt(Removeitems[i]);
        }
        #endregion
        #region Education Library replacement functions starts here
        #region Replace FileSystem
        #region FileSystem.WriteFileBuffer
        /// <summary>
        /// Calls SyncThread, then writes the first length bytes of content with the prompt-on-error
        /// flag. Only the bool result is passed back, not the error code.
        /// </summary>
        public static bool WriteFileBuffer(byte[] content, uint length, SOLVEREN.EXOfile solverenFile)
        {
            SOLVEREN.EXOlib.SyncThread();

            uint inFlags = SOLVEREN.EXOfile.PromptAbortRetryIgnoreOnErr;
            uint error = 0;
            return solverenFile.WriteBuffer(content, length, inFlags, ref error);
        }
        #endregion
        #region FileSystem.EnsureDirectory
        /// <summary>
        /// Translates path, drops a final part that holds a dot, and creates the directory. For
        /// example, "data\out.json" creates "data". Directory.CreateDirectory does nothing for a
        /// folder that already exists.
        /// </summary>
        public static void EnsureDirectory(string path)
        {
            path = TranslatePath(path);
            // A final part containing a dot is taken to be a file name, so only its directory is
            // created.
            if (SOLVEREN.EXOfile.GetFilePart(path).Contains("."))
            {
                path = SOLVEREN.EXOfile.GetDirPart(path);
            }
            if (!SOLVEREN.EXOfile.FileExists(path))
                System.IO.Directory.CreateDirectory(path);
        }
        #endregion

        #region FileSystem.TranslatePath
        /// <summary>
        /// Blank input returns an empty string without touching the domain. Anything else goes to
        /// CurrentDomainCx with flag 0, so the result depends on the last SetDomain.
        /// </summary>
        public static string TranslatePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return String.Empty;
            SOLVEREN.EXOlib.SyncThread();
            uint error = 0;
            return CurrentDomainCx.TransVirtPath(path, 0, ref error);
        }
        #endregion

        #region FileSystem.SetDomain
        /// <summary>
        /// Changes the shared domain for every later TranslatePath, including the ones inside
        /// EnsureDirectory and WriteFileString.
        /// </summary>
        public static void SetDomain(SOLVEREN.DomainCx.tDomain tDomain)
        {
            CurrentDomainCx.Domain = tDomain;
        }
        #endregion
        #endregion
        #region Replace CsIo
        /// <summary>
        /// None maps to flag 0 when a file is opened. GetOutflagFileEncoding also returns it when
        /// none of its bits is set.
        /// </summary>
        public enum FileEncoding
        {
            None,
            Ascii,
            OEM,
            UTF8,
            UTF16
        }
        #region CsIo.WriteFileString
        /// <summary>
        /// Translates path, opens it with the flags for encoding, writes content and closes the
        /// file. Returns false when the open fails and the write result otherwise.
        /// </summary>
        public static bool WriteFileString(string content, string path, FileEncoding encoding)
        {

            SOLVEREN.EXOlib.SyncThread();
            path = TranslatePath(path);

            uint inFlags = GetFileEncodingInflag(encoding);
            uint error = 0;
            SOLVEREN.EXOfile solverenFile = SOLVEREN.EXOfile.OpenWrite(path, inFlags, ref error, "");
            if (solverenFile != null)
            {
                bool res = WriteFileString(content, solverenFile);
                solverenFile.Close();
                solverenFile = null;
                return res;
            }
            return false;
        }
        #endregion

        #region CsIo.WriteFileString (ref SOLVERENFile solverenFile)
        /// <summary>
        /// Writes to a file that is already open, with the prompt-on-error flag, and leaves it
        /// open; the caller closes it.
        /// </summary>
        public static bool WriteFileString(string content, SOLVEREN.EXOfile solverenFile)
        {
            SOLVEREN.EXOlib.SyncThread();

            uint inFlags = SOLVEREN.EXOfile.PromptAbortRetryIgnoreOnErr;
            uint error = 0;
            return solverenFile.WriteString(content, inFlags, ref error);
        }
        #endregion

        #region CsIo.GetOutflagFileEncoding
        /// <summary>
        /// Maps flags reported for a file back to an encoding. The Ascii bit is tested first and
        /// wins over the others: 0x08200000 gives Ascii, 0x20200000 gives UTF8, 0x00200000 alone
        /// gives UTF16, and 0 gives None.
        /// </summary>
        public static FileEncoding GetOutflagFileEncoding(uint outFlags)
        {
            if ((outFlags & 0x08000000u) == 0x08000000u)
                return FileEncoding.Ascii;
            else if ((outFlags & 0x00200000u) == 0x00200000u)
            {
                // UTF8 shares bit 0x00200000 with UTF16 and is told apart by 0x20000000 as well.
                // This test must stay inside the one for the shared bit.
                if ((outFlags & 0x20200000u) == 0x20200000u)
                    return FileEncoding.UTF8;
                else return FileEncoding.UTF16;
            }
            else return FileEncoding.None;
        }
        #endregion

        #region CsIo.GetFileEncodingInflag
        /// <summary>
        /// None, and any value not listed, returns 0.
        /// </summary>
        static uint GetFileEncodingInflag(FileEncoding encoding)
        {
            switch (encoding)
            {
                case FileEncoding.Ascii:
                    // Ascii and OEM map to the same flag, so GetOutflagFileEncoding reports OEM as
                    // Ascii.
                    return SOLVEREN.EXOfile.AsciiFile;
                case FileEncoding.OEM:
                    return SOLVEREN.EXOfile.OEMFile;
                case FileEncoding.UTF8:
                    return SOLVEREN.EXOfile.CreateFileUTF8;
                case FileEncoding.UTF16:
                    return SOLVEREN.EXOfile.CreateFileUnicode;
                default:
                    return 0;
            }
        }
        #endregion // GetFileEncodingInflag
        #endregion
        #region Build DomainCx tool
        #region CurrentDomainCx
        /// <summary>
        /// Shared by TranslatePath and SetDomain, so setting a domain changes how all later paths
        /// are translated.
        /// </summary>
        public static readonly SOLVEREN.DomainCx CurrentDomainCx = new SOLVEREN.DomainCx();
        #endregion
        #endregion
        #endregion
    }
}
