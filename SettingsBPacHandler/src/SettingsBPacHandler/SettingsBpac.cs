/*
 * Collects named settings variables in memory and writes them out as a BPac file through the
 * SOLVEREN EXOintp1 object model. Callers may change the load number and signature (the
 * constructor gives defaults), add variables, and then call GenerateBpacFile, which rebuilds the
 * file from scratch. The body holds one row per byte: a 20-byte header of signature, table
 * version, size and variable count, then one record per variable in key order. Each record starts
 * with LN, a three-byte cell number and the type mark, followed by a value layout that depends on
 * the type. Integer fields are written least significant byte first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using CommonFunctions;

namespace SettingsBPacHandler
{
    public enum BPacType
    {
        Unknown = -1,
        Calib = 0,
        Comm = 1,
        User = 2
    };

    /// <summary>
    /// Holds variables keyed by name and turns them into BPac rows; no file is touched until
    /// GenerateBpacFile is given a path.
    /// </summary>
    internal class SettingsBpac
    {
        #region tipusok

        /// <summary>
        ///SOLVEREN_TYPE_MARK_INVALID: int = 0;    Typemark for invalid elements.
        ///SOLVEREN_TYPE_MARK_LOGIC: int = 8;      Typemark for Logical values.
        ///SOLVEREN_TYPE_MARK_INDEX: int = 4;      Typemark for Indexes.
        ///SOLVEREN_TYPE_MARK_INTEGER: int = 1;    Typemark for Integer values.
        ///SOLVEREN_TYPE_MARK_REAL: int = 2;       Typemark for Real values.
        ///SOLVEREN_TYPE_MARK_STRING: int = 5;     Typemark for Strings
        ///SOLVEREN_TYPE_MARK_HUGE: int = 3;       Typemark for Huge parameters (32-bit integer)
        ///SOLVEREN_TYPE_MARK_OBJECT: int = 6;     Typemark for Objects
        ///SOLVEREN_TYPE_MARK_REF: int = 7;        Typemark for References.
        ///SOLVEREN_TYPE_MARK_PROC: int = 9;       Typemark for Procedures
        /// </summary>
        public const byte SOLVEREN_TYPE_MARK_INVALID = 0;
        /// <summary>
        /// These byte values carry the same numbers as the Bpac_DataType members of the same name.
        /// </summary>
        public const byte SOLVEREN_TYPE_MARK_LOGIC = 8;
        public const byte SOLVEREN_TYPE_MARK_INDEX = 4;
        public const byte SOLVEREN_TYPE_MARK_INTEGER = 1;
        public const byte SOLVEREN_TYPE_MARK_REAL = 2;
        public const byte SOLVEREN_TYPE_MARK_STRING = 5;
        public const byte SOLVEREN_TYPE_MARK_HUGE = 3;
        public const byte SOLVEREN_TYPE_MARK_OBJECT = 6;
        public const byte SOLVEREN_TYPE_MARK_REF = 7;
        public const byte SOLVEREN_TYPE_MARK_PROC = 9;

        #endregion tipusok

        /// <summary>
        /// Sorted by key with the default string comparer, so the generated table follows
        /// variable-name order rather than insertion order, and each name can appear only once.
        /// </summary>
        private SortedDictionary<string, BpacData> myData;

        public const string LN_UserBPac = "126";

        /// <summary>
        /// The load number is kept as decimal text because it goes into the VLn header parameter as
        /// a string; 126 becomes "126".
        /// </summary>
        private string BPac_LN = "";
        /// <summary>
        /// Exactly ten characters once the constructor has run, since SetSignature pads shorter
        /// names with spaces; GenerateBpacFile reads characters 0 to 9 and depends on that length.
        /// </summary>
        private string BPac_Signature = "";
        private string BPac_Description = "";
        /// <summary>
        /// Fixed text: no method of this class changes it, so GetRevision always returns this
        /// value.
        /// </summary>
        private string BPac_Revision = "1.0-0-00";
    

        // Hogy használjuk:
        //  az osztályba behívjuk. ha majd beízunk valamit, akkor azt hozzáadjuk ehhez a dictionary-hez.
        //  A fenti SOLVEREN_TYPE_MARK-kal együtt kiírjuk a bpac-ba....

        public SettingsBpac(int BPac_LN_set)
        {
            // The constructor leaves a usable default state: the load number, the signature
            // "UserBPac" padded to "UserBPac  ", the description "User Settings" and an empty
            // collection.
            this.BPac_LN = BPac_LN_set.ToString();

            SetSignature("UserBPac");
            BPac_Description = "User Settings";
            // The collection must exist before any Add call; otherwise AddNewBpacDataToCollection
            // returns false.
            myData = new SortedDictionary<string, BpacData>();
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object; it empties the collection and
        /// drops the reference to it.
        /// </summary>
        ~SettingsBpac()
        {
            myData.Clear();
            myData = null;
        }

        // ezzel most változtathatjuk a loadNumbert: (bpac_UserBPac = 126)
        public void SetLN(int BPac_LN_set)
        {
            // Changes only the text used for the VLn header; variables already added keep their
            // own LN values, which are written separately in each record.
            this.BPac_LN = BPac_LN_set.ToString();
        }

        /// <summary>
        /// Accepts 1 to 10 characters; any other length leaves the current signature unchanged and
        /// returns false. For example, "Calib" is stored as "Calib" plus five spaces, so the ten
        /// signature rows can always be built.
        /// </summary>
        public bool SetSignature(string sign)
        {
            if (sign.Length <= 0)
            {
                return false;
            }
            // By this point the length is already known to be positive, so only the upper bound of
            // 10 can still reject the value.
            if ((sign.Length <= 0) || (sign.Length > 10))
            {
                return false;
            }
            BPac_Signature = sign; // mivel rövidebb a sign. mint a signature, ezért  ki kell töltenem space-el,
                                  // mert már  ACB-vel létre hozott bpac-ok signature-je
                                  // is space-el van kitöltve, hogy mindig ugyanannyi legyen...
            if (BPac_Signature.Length < 10)
            {
                BPac_Signature = BPac_Signature.PadRight(10, ' ');
            }

            return true;
        }

        /// <summary>
        /// Stores any text, including an empty one, without checking it.
        /// </summary>
        public void SetDescription(string newDesc)
        {
            BPac_Description = newDesc;
        }

        public string GetDescription()
        {
            return BPac_Description;
        }

        public string GetRevision()
        {
            return BPac_Revision;
        }

        /// <summary>
        /// Thin factory around the BpacData constructor; any exception thrown there reaches
        /// AddNewVariable, which turns it into false.
        /// </summary>
        private BpacData CreateNewBpacObject(string Name, short Ln, short Cell, Bpac_DataType DataType,
                                    object Value, bool init, bool noPack, bool bitParam = false)
        {
            return new BpacData(Name, Ln, Cell, DataType, Value, init, noPack, bitParam);
        }

        /// <summary>
        /// Like the factory above, but it forces the String type and passes MaxSize, which later
        /// decides how many character rows the record gets.
        /// </summary>
        private BpacData CreateNewBpacString(string Name, short Ln, short Cell, string Value,
                                                        UInt16 MaxSize, bool init, bool noPack)
        {
            return new BpacData(Name, Ln, Cell, Bpac_DataType.String, Value, MaxSize, init, noPack);

        }

        /// <summary>
        /// Returns false when the collection is missing or Add throws. SortedDictionary.Add throws
        /// for a duplicate or null key, so a second variable with an existing name is rejected and
        /// the first one is kept unchanged.
        /// </summary>
        private bool AddNewBpacDataToCollection(string Name, BpacData data)
        {
            bool retVal = false;
            // The collection is null only after the finalizer has run.
            if (myData != null)
            {
                try
                {
                    myData.Add(Name, data);
                    retVal = true;
                }
                catch (Exception)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Adds a non-string variable under keyName; the key and the BpacData name are the same
        /// text. Any exception while building or adding is swallowed and shows only as a false
        /// result.
        /// </summary>
        public bool AddNewVariable(string keyName, short Ln, short Cell, Bpac_DataType DataType,
                                    object Value, bool init, bool noPack, bool bitParam = false)
        {
            bool retVal = false;

            try
            {
                BpacData data = CreateNewBpacObject(keyName, Ln, Cell, DataType, Value, init, noPack, bitParam);
                if (data != null)
                {
                    retVal = AddNewBpacDataToCollection(keyName, data);
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Sizes the string slot to the current text: "abc" gets MaxSize 3, and an empty text gets
        /// 0, so that record has no character rows. A null Value throws on Length, and the catch
        /// turns that into false.
        /// </summary>
        public bool AddNewVariableString(string keyName, short Ln, short Cell,
                                            string Value, bool init, bool noPack)
        {
            bool retVal = false;

            try
            {
                UInt16 size = 0;
                if (Value.Length > 0)
                {
                    size = (UInt16)Value.Length;
                }

                BpacData data = CreateNewBpacString(keyName, Ln, Cell, Value, size, init, noPack);
                if (data != null)
                {
                    retVal = AddNewBpacDataToCollection(keyName, data);
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Uses the caller's MaxSize. This method does not check Value against it; GenerateBpacFile
        /// later writes at most MaxSize characters.
        /// </summary>
        public bool AddNewVariableString(string keyName, short Ln, short Cell, string Value, UInt16 MaxSize,
                                            bool init, bool noPack)
        {
            bool retVal = false;

            try
            {
                BpacData data = CreateNewBpacString(keyName, Ln, Cell, Value, MaxSize, init, noPack);
                if (data != null)
                {
                    retVal = AddNewBpacDataToCollection(keyName, data);
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }


        /// <summary>
        /// Also returns true when the collection is missing. After clearing, a generated file has
        /// NrOfVars 0 and Size 20.
        /// </summary>
        public bool RemoveAll()
        {
            bool retVal = true;
            if (myData != null)
            {
                try
                {
                    myData.Clear();
                }
                catch (Exception)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Adds each variable's getDataSize to the 20 header bytes. The Size field matches the rows
        /// GenerateBpacFile writes only as long as getDataSize agrees with the row count of each
        /// type branch there; for example, the Integer branch writes 8 rows.
        /// </summary>
        private int CalcTableSize()
        {
            int size = 20;   // Signature + TableVersion + Size + NrOfVars (10 + 2 + 4 + 4)
            string key; // a dictionary elemeinek kulcsa: ez nekünk nem kell

            BpacData d;

            // An empty collection gives exactly 20.
            foreach (KeyValuePair<string, BpacData> i1 in myData)
            {
                key = i1.Key; // kulcs
                d = i1.Value;

                size += d.getDataSize();
            }
            return size;
        }




        /// <summary>
        /// Ez csak azért kell, hogy lássam és tudjam, hogy a Bpacra milyen debugot írjak ki...
        /// </summary>
        public void PrintAllItems()
        {
            // Writes one trace line per variable in key order, with the details coming from
            // BpacData.ToString.
            string key;
            BpacData d;
            foreach (KeyValuePair<string, BpacData> i1 in myData)
            {
                key = i1.Key;
                d = i1.Value;

                Trace.WriteLine("Bpac item: " + key + " [" + d.ToString() + "]");
            }
        }


        /// <returns>true: Successfull generation</returns>
        public bool GenerateBpacFile(string path)
        {
            // retVal starts true and is only ever lowered. A failed delete or a failing variable
            // makes it false but lets generation go on. A failed WriteToFile also makes it false.
            // Any exception outside the per-variable try ends the method with false.
            bool retVal = true;
            try
            {
                uint numErrors = 0;
                string fileName = path;     // ezzel fogom nevesíteni a Bpac teljes

                // Numbers rows across the whole body, header rows included; after the 20 header
                // rows, the first variable's LN row gets RowNo 20.
                int rowCntr = 0;

                SOLVEREN.EXOintp1.BPac bpacFile = null;
                try
                {

                    // Any existing file at the path is removed first, so the result is built only
                    // from the current collection.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception)
                {
                    // A failed delete is only reported. File.Create below truncates an existing
                    // file, so generation can still go on, but the result stays false.
                    SOLVEREN.EXOmessage.Put("Error accessing the file!", 0);
                    retVal = false;
                }
                // File.Create returns an open stream, which is closed at once so the handle is
                // released before WriteToFile runs. If creation throws, the outer catch returns
                // false.
                File.Create(fileName).Close();

                SOLVEREN.EXOlib.SyncThread();


                // The header, column and body rows below are collected in this object and written
                // by WriteToFile at the end.
                bpacFile = SOLVEREN.EXOintp1.Create.NewBPac(0x80000000u, ref numErrors, "newBPac", null);
             
                #region Header
                // HEADER
                // Ehhez kell egy nev, VLn es BlkSize parameter:
                // SIGNATURE (max 10 karakter), VLn = engineering number
                SOLVEREN.EXOintp1.EXOLHeaderParam myLhead = SOLVEREN.EXOintp1.Create.NewEXOLHeaderParam("Name", BPac_Signature,
                                                    0, ref numErrors, "hp1", null);
                bpacFile.Header.InsertLast(myLhead);

                // VLn takes the load number text set by the constructor or SetLN, for example
                // "126".
                myLhead = SOLVEREN.EXOintp1.Create.NewEXOLHeaderParam("VLn", BPac_LN, 
                                                        0, ref numErrors, "hp2", null);
                bpacFile.Header.InsertLast(myLhead);

                myLhead = SOLVEREN.EXOintp1.Create.NewEXOLHeaderParam("BlkSize", "1", 
                                                        0, ref numErrors, "hp3", null);
                bpacFile.Header.InsertLast(myLhead);
                #endregion Header

                #region Column
                // Uses a single column, so every body row holds one value in column 0, and each
                // row below stands for one byte.
                SOLVEREN.EXOintp1.BPacColumn ruler1 = SOLVEREN.EXOintp1.Create.NewBPacColumn( "C0", "X", 0, ref numErrors, "NewCol", null);
                bpacFile.Ruler.InsertLast(ruler1);
                #endregion

                #region Body

                // Body-- kezdődnek a bájt-sorok: Header + Table
                bpacFile.ClearBody();

                int tmp;
                int tmp2;
                string hex;
                // From here on, each byte is its own row: SetAt(0, ...) stores it as "0x" followed
                // by two uppercase hex digits, Comment holds a readable note, and RowNo is taken
                // from rowCntr.
                SOLVEREN.EXOintp1.BPacRow myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s1", null);
                myRow.RowNo = rowCntr++;
                // The ten signature rows take the character codes of the padded signature one by
                // one; the default "UserBPac  " gives 0x55 0x73 0x65 0x72 0x42 0x50 0x61 0x63 0x20
                // 0x20.
                tmp = (int)BPac_Signature[0];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "' (10 bytes)";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s2", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[1];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s3", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[2];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s4", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[3];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s5", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[4];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s6", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[5];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s7", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[6];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s8", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[7];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s9", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[8];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "s10", null);
                myRow.RowNo = rowCntr++;
                tmp = (int)BPac_Signature[9];
                hex = "0x" + tmp.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Signature '" + Char.ConvertFromUtf32(tmp) + "'";
                bpacFile.Body.InsertLast(myRow);
                
                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "tV_LSB", null);
                myRow.RowNo = rowCntr++;
                // TableVersion is always written as 0, over two bytes.
                myRow.SetAt(0, "0x00");
                myRow.Comment = "TableVersion, Byte1 LSB ";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "tV_MSB", null);
                myRow.RowNo = rowCntr++;
                myRow.SetAt(0, "0x00");
                myRow.Comment = "TableVersion, Byte2 MSB ";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Size_LSB", null);
                myRow.RowNo = rowCntr++;
                // Size is the CalcTableSize total split into four bytes, lowest first; 300 (0x12C)
                // becomes 0x2C, 0x01, 0x00, 0x00.
                tmp = CalcTableSize();
                tmp2 = (tmp & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Size, Byte 1 LSB";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Size2", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 8) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Size, Byte 2";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Size3", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 16) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Size, Byte 3";

                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Size_MSB", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 24) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "Size, Byte 4 MSB";
                bpacFile.Body.InsertLast(myRow);

                

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "NrVars_LSB", null);
                myRow.RowNo = rowCntr++;
                // NrOfVars is the collection's Count, split into four bytes the same way as Size;
                // 3 variables give 0x03, 0x00, 0x00, 0x00.
                tmp = myData.Count;
                tmp2 = (tmp & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "NrOfVars, Byte 1 LSB";

                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "NrVars2", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 8) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "NrOfVars, Byte 2";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "NrVars3", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 16) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "NrOfVars, Byte 3";
                bpacFile.Body.InsertLast(myRow);

                myRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "NrVars4", null);
                myRow.RowNo = rowCntr++;
                tmp2 = ((tmp >> 24) & 0xFF);
                hex = "0x" + tmp2.ToString("X2");
                myRow.SetAt(0, hex);
                myRow.Comment = "NrOfVars, Byte 3 MSB";
                bpacFile.Body.InsertLast(myRow);
                
                // TABLA: több sor kell neki...
                #region BpacTable
                // ... a dictionary-ben lévő bpac-onként megyünk:
                string varName; // a változó neve
                BpacData bd;    // az aktuális bpac-data

                // Records follow the sorted key order, and a variable's rows are appended only
                // after all rows of the variables before it.
                foreach (KeyValuePair<string, BpacData> i4 in myData)
                {
                    varName = i4.Key;
                    bd = i4.Value;

                    string hexString = "";
                    int tmpint = 0;

                    SOLVEREN.EXOintp1.BPacRow tableRow = null;

                    // Each variable has its own try, so a conversion error marks the result false
                    // and the loop moves on to the next variable. Rows already added for the
                    // failing variable stay in the body, because each row is inserted as soon as
                    // it is built.
                    try
                    {
                        switch (bd.getDataType())
                        {
                            // Logic record, 6 rows: LN, three cell bytes, the type mark, and one
                            // value byte of 0x00 or 0x01.
                            case Bpac_DataType.Logic:
                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                // The LN row's note also carries the key name, so each record's
                                // first row is labelled with its variable.
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                // Cell is written as three bytes, lowest first; cell 300 gives
                                // 0x2C, 0x01, 0x00. Bits above the third byte are not written.
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                // The type mark byte comes from getTypeMarkValue rather than from
                                // the enum number directly.
                                hexString = "0x" + bd.getTypeMarkValue().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Value
                                bool tmpBool = Common.StringToBool(bd.getValue().ToString(),false);
                                byte bitValue = Convert.ToByte(tmpBool);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LogicValue", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LogicValue (" + tmpBool + ")";
                                hexString = "0x" + bitValue.ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                break;

                            // Integer record, 8 rows: the 5-row prefix shared by all types, one
                            // fill byte, and a 16-bit value.
                            case Bpac_DataType.Integer:
                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                hexString = "0x" + (bd.getTypeMarkValue()).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Value
                                tmpint = Convert.ToInt16(bd.getValue());

                                #region AlignBytes
                                #region AlignFill

                                // The zero fill byte places the value at offset 6 of the record,
                                // right after the 5-byte prefix.
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "AlignFill", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "AlignmentFill";
                                hexString = "0x00";
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                #endregion AlignFill
                                #endregion AlignBytes

                                #region IntegerValue
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "IntValue_LSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "IntValue1 LSB (" + tmpint + ")";

                                // Two bytes, lowest first: -2 gives 0xFE, 0xFF, and 1000 gives
                                // 0xE8, 0x03. Convert.ToInt16 has already limited the value to 16
                                // bits, so nothing above the second byte is lost.
                                hexString = "0x" + ((tmpint) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "IntValue_MSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "IntValue2 MSB";
                                hexString = "0x" + (((tmpint) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);
                                #endregion IntegerValue

                                break;
                            // Index record, 6 rows and no fill byte: the prefix followed by a
                            // single value byte.
                            case Bpac_DataType.Index:
                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);


                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                hexString = "0x" + (bd.getTypeMarkValue()).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Value
                                byte tmpByte = Convert.ToByte(bd.getValue());

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "IndexValue", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "IndexValue (" + tmpByte + ")";

                                hexString = "0x" + tmpByte.ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                break;

                            // String record, 10 + MaxSize rows: the prefix, a fill byte, MaxLength
                            // and CurrentLength as two bytes each, and then exactly MaxSize
                            // character rows.
                            case Bpac_DataType.String:
                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);


                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                hexString = "0x" + (bd.getTypeMarkValue()).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);
                                

                                // getValue is turned into text before it is measured and cut.
                                string strValue = bd.getValue().ToString();
                                Common.ConvAnsiToOem(strValue);
                                if (strValue.Length > bd.getMaxSizeStr())
                                    strValue = strValue.Substring(0, bd.getMaxSizeStr());

                                // As in the numeric records, one 0x00 fill byte follows the 5-byte
                                // prefix, so MaxLength starts at offset 6.
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "AlignFill", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "AlignmentFill";
                                hexString = "0x00";
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "maxLen_lsb", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "MaxLength1 LSB (" + bd.getMaxSizeStr() + ")";
                                // MaxLength is the slot size and does not depend on the text;
                                // MaxSize 300 gives 0x2C, 0x01.
                                hexString = "0x" + ((bd.getMaxSizeStr()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "maxLen_msb", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "MaxLength2 MSB";
                                hexString = "0x" + (((bd.getMaxSizeStr()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // The current length is the text's length; a text longer than
                                // the maximum was cut to its first MaxSize characters above.
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "currLen_lsb", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "CurrentLength1 LSB (" + strValue.Length + ")";
                                // CurrentLength counts the characters of the possibly shortened
                                // text, so it is never larger than MaxLength.
                                hexString = "0x" + ((strValue.Length) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "currLen_msb", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "CurrentLength2 MSB";
                                hexString = "0x" + (((strValue.Length) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // One row per slot position: codes from CharToOEMIntValue while
                                // text remains, and zero after that. MaxSize 5 with "ab" gives the
                                // codes for 'a' and 'b' followed by three 0x00 rows.
                                for (int cntr = 0; cntr < bd.getMaxSizeStr(); cntr++)
                                {
                                    tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "StringValue" + cntr.ToString(), null);
                                    tableRow.RowNo = rowCntr++;

                                    int ch2;
                                    if (cntr < (strValue.Length))
                                    {
                                        ch2 = CommonFunctions.Common.CharToOEMIntValue(strValue[cntr]);
                                    }
                                    else
                                    {
                                        ch2 = 0;
                                    }
                                        hexString = "0x" + ch2.ToString("X2");
                                    tableRow.SetAt(0, hexString);

                                    // The first character row's note also shows the whole text;
                                    // with an empty text it shows empty quotes.
                                    if (cntr == 0)
                                    {
                                        if (strValue.Length > 0)
                                        {
                                            tableRow.Comment = "StringValue" + cntr + " '" + strValue[cntr] + "' (" + strValue + ")";
                                        }
                                        else
                                        {
                                            // Only this annotation spells the name "StringVale"; the
                                            // row itself is named like the other rows.
                                            tableRow.Comment = "StringVale" + cntr + " '" + "'" + " (" + strValue + ")";
                                        }
                                    }
                                    else
                                    {
                                        string testStr = "";
                                        // Later rows show the original character in their note
                                        // when its code is nonzero, and empty quotes otherwise;
                                        // the text from ConvertFromUtf32 is always replaced by one
                                        // of these.
                                        if (ch2 != 0)
                                        {
                                            testStr = Char.ConvertFromUtf32(ch2);
                                            if (cntr < strValue.Length)
                                            {
                                                testStr = strValue[cntr].ToString();
                                            }
                                            else
                                            {
                                                testStr = "";
                                            }
                                        }
                                        tableRow.Comment = "StringValue" + cntr + " '" + testStr + "'";
                                    }
                                    
                                    // Each character row is appended inside the loop, so a string
                                    // record always has exactly MaxSize character rows, whatever
                                    // the text length.
                                    bpacFile.Body.InsertLast(tableRow);

                                }

                                break;

                            // Huge record, 10 rows: the prefix, a fill byte, and a 32-bit value.
                            case Bpac_DataType.Huge:
                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);


                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                hexString = "0x" + bd.getTypeMarkValue().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Value
                                tmpint = Convert.ToInt32(bd.getValue());

                                #region AlignBytes
                                #region AlignFill

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "AlignFill", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "AlignmentFill";
                                hexString = "0x00";
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                #endregion AlignFill
                                #endregion AlignBytes

                                #region HugeValue

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "HugeValue1_LSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "HugeValue1 LSB (" + tmpint + ")";

                                // Four bytes, lowest first: 100000 (0x186A0) gives 0xA0, 0x86,
                                // 0x01, 0x00, and -1 gives four 0xFF bytes.
                                hexString = "0x" + ((tmpint) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "HugeValue2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "HugeValue2";
                                hexString = "0x" + (((tmpint) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "HugeValue3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "HugeValue3";
                                hexString = "0x" + (((tmpint) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                 tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "HugeValue4_MSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "HugeValue4 MSB";
                                hexString = "0x" + (((tmpint) >> 24) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                #endregion HugeValue
                                                            
                                break;

                            // Real record, 10 rows: the prefix, a fill byte, and the four bytes of
                            // a single-precision float.
                            case Bpac_DataType.Real:

                                #region RealValue

                                // LN
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "LN", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "LN (" + bd.getLN() + ")" + "   ----- (Variable: " + varName + ") -----";
                                hexString = "0x" + bd.getLN().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Cell
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell1", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell1 LSB (" + bd.getCell() + ")";
                                hexString = "0x" + ((bd.getCell()) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell2";
                                hexString = "0x" + (((bd.getCell()) >> 8) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "Cell3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "Cell3 MSB";
                                hexString = "0x" + (((bd.getCell()) >> 16) & 0xFF).ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // TypeMark
                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "TypeMark", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "TypeMark (" + bd.getDataType().ToString() + ")";
                                hexString = "0x" + bd.getTypeMarkValue().ToString("X2");
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                // Real érték máshogy írok ki: mert lebegőpontos számot okoz, ezért csak bájtonként lehet kinyomni!!

                                float tmpreal = Convert.ToSingle(bd.getValue());

                                // BitConverter returns the bytes in the machine's byte order; on a
                                // little-endian host the lowest byte comes first, which matches
                                // the row names. For example, 1.0f gives 0x00, 0x00, 0x80, 0x3F. A
                                // double value is narrowed to float by Convert.ToSingle before
                                // this.
                                byte[] floatBytes = BitConverter.GetBytes(tmpreal);

                                // en-US formatting is used only for the note, so it shows a
                                // decimal point whatever the current culture is; the written bytes
                                // do not depend on it.
                                System.Globalization.CultureInfo MyCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                                
                                #region AlignBytes
                                #region AlignFill

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "AlignFill", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "AlignmentFill";
                                hexString = "0x00";
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                #endregion AlignFill
                                #endregion AlignBytes

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "FloatValue1_LSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "FloatValue1 LSB (" + tmpreal.ToString(MyCultureInfo) + ")";
                                
                                hexString = "0x" + (floatBytes[0].ToString("X2"));
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "FloatValue2", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "FloatValue2";
                                hexString = "0x" + (floatBytes[1].ToString("X2"));
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "FloatValue3", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "FloatValue3";
                                hexString = "0x" + (floatBytes[2].ToString("X2"));
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                tableRow = bpacFile.Body.NewBPacRow(0, ref numErrors, "FloatValue4_MSB", null);
                                tableRow.RowNo = rowCntr++;
                                tableRow.Comment = "FloatValue4 MSB";
                                hexString = "0x" + (floatBytes[3].ToString("X2"));
                                tableRow.SetAt(0, hexString);
                                bpacFile.Body.InsertLast(tableRow);

                                #endregion RealValue
                                
                                break;

                            case Bpac_DataType.Object:
                            case Bpac_DataType.Ref:
                            case Bpac_DataType.Proc:
                            // Unknown types produce no rows and add nothing to Size (their
                            // getDataSize is 0), yet they are still counted in NrOfVars.
                            default:
                                // For these types only a trace line is written, and the result
                                // stays true.
                                Trace.WriteLine("Skipping variable: " + varName + ", type: " + bd.getDataType().ToString());
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                        // bd is the variable that was being written when the exception happened.
                        // The message goes both to the trace output and to EXOmessage, and the
                        // loop then continues with the next key.
                        string errorMsg = "Error adding variable to BPac!\r\n" +
                                       "Variable: " + varName + ", type: " + bd.getDataType().ToString() + "\r\n\r\n"+
                                       "Error: " + exc.Message;
                        Trace.WriteLine(errorMsg);
                        SOLVEREN.EXOmessage.Put(errorMsg, 0);
                        retVal = false;
                    }
                }
                #endregion BpacTable

                #endregion Body

                // KELL FLUSH AT THE END, hogy kiírja filebe újra...
                if (!bpacFile.WriteToFile(fileName, 0, ref numErrors, "theComBpac", 0))
                    retVal = false;
                
                
                // The BPac object is released after writing. The collection itself stays
                // unchanged, so a later call builds a new object from it and can generate the file
                // again.
                bpacFile = null;
            }
            catch (Exception)
            {
                // Any other exception, such as a failing File.Create or an error while building
                // the header rows, skips WriteToFile and returns false.
                retVal = false;
            }

            return retVal;
        }

    }
}
