/*
 * Drives a WPF window that copies variable values between a controller and a JSON file, using
 * connection details and a package list that the constructor takes from the command line. Saving
 * checks the version, collects variable definitions package by package into myVariablesSave, reads
 * their values, writes the JSON file and can also write a .dpe file. Loading turns the JSON file
 * into myVariablesLoad, builds definitions the same way into myVariablesSave, hands both lists to
 * Common.CompareVariables and writes what remains, with a WriteIndication call before and after.
 * Both lists are window fields shared by the two handlers and are cleared when either finishes,
 * and the buttons stay disabled while one runs.
 */
using Jayrock.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SettingsBPacHandler;

namespace ReadSaveSettingsVPac
{
    /// <summary>
    /// Holds one variable's location fields (file, name, type, ln, cell), one value slot per type
    /// family, and a comment and string length; GetValue picks the slot that matches type.
    /// </summary>
    public class VariableItem
    {
        public string file;
        public string name;
        public string type;
        public byte ln;
        public int cell;

        public bool lValue;
        public short xValue;
        public short iValue;
        public float rValue;
        public int hValue;
        public string sValue;

        public string comment;
        public int sLength;

        public VariableItem()
        {
        }

        /// <summary>
        /// Type codes are compared after ToUpper, and each V/B pair maps to the same field, e.g.
        /// "rb" returns rValue; a null or unknown type yields an empty string.
        /// </summary>
        public string GetValue()
        {
            if (type == null)
                return "";

            switch (type.ToUpper())
            {
                case "LV":
                case "LB": return lValue.ToString();
                case "XV":
                case "XB": return xValue.ToString();
                case "IV":
                case "IB": return iValue.ToString();
                case "RV":
                // Invariant culture keeps a dot as the decimal separator, so 1.5 prints as "1.5"
                // whatever the machine's regional settings are.
                case "RB": return rValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case "HV":
                case "HB": return hValue.ToString();
                case "$V":
                // sValue starts as null, so this case can return null rather than an empty string.
                case "$B": return sValue;
            }
            return "";
        }

    }

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set from the parsed command line and passed unchanged to every Common call that talks to
        /// the controller.
        /// </summary>
        public byte PLA;
        public byte ELA;
        public UIntPtr PORT;
        public string controllerName;
        public string ControllerPath;
        /// <summary>
        /// Packages fetched from the controller land here and are then read back as tempPath\name.
        /// </summary>
        public string tempPath;
        /// <summary>
        /// Parent of ControllerPath; stays null when ControllerPath does not exist, so the fallback
        /// folder string then starts with "\R".
        /// </summary>
        public string mainPath;
        public string userPath;

        /// <summary>
        /// Comma-separated package list from the command line, with any writesettind(...) entry
        /// removed.
        /// </summary>
        public string DPacs;
        /// <summary>
        /// DPacName[i] and DPacVarInc[i] are parallel: the package name and the text inside its
        /// parentheses, or an empty string when none was given.
        /// </summary>
        public string[] DPacName;
        public string[] DPacVarInc;

        /// <summary>
        /// During a save this holds definitions and their read values; during a load it holds the
        /// package definitions to match against myVariablesLoad, which holds the file's entries.
        /// </summary>
        public List<VariableItem> myVariablesSave = new List<VariableItem>();
        public List<VariableItem> myVariablesLoad = new List<VariableItem>();

        private BPacCreator BpacWrite;
        /// <summary>
        /// Address taken from a writesettind(...) entry and passed to Common.WriteIndication around
        /// a load's write; stays empty if no such entry exists.
        /// </summary>
        public string WriteSettIndAddr = "";
        /// <summary>
        /// Set to true by MainWin_Closing.
        /// </summary>
        public bool StopReadWrite = false;

        /// <summary>
        /// Any exception here is shown in a message box, and construction still completes with
        /// whatever fields were set before it.
        /// </summary>
        public MainWindow()
        {
            try
            {
                // Check if another instance is running
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    // Exits with code 1 when another process with the same name is already
                    // running, so only the first instance stays open.
                    Environment.Exit(1);
                }

                InitializeComponent();
                // Using old parser functions to read command line parameters
                uint outFlags = 0;
                // Command line parsing is done by the SOLVEREN interpreter; commandLine then exposes address,
                // port, name, path and package list.
                SOLVEREN.EXOintp1.CmdLine cmdLine = SOLVEREN.EXOintp1.Create.ReadCmdLineString(Environment.CommandLine.Trim(), 0, ref outFlags, "", null);
                CommandLine commandLine = new CommandLine(cmdLine);
                PLA = commandLine.Pla;
                ELA = commandLine.Ela;
                PORT = (UIntPtr)commandLine.Port;
                controllerName = commandLine.CName;
                ControllerPath = commandLine.Path;
                tempPath = Path.GetTempPath();
                if(Directory.Exists(ControllerPath))
                    mainPath = Directory.GetParent(ControllerPath).ToString();

                // Only when a package list is given are DPacs, DPacName and DPacVarInc filled.
                if (commandLine.Dpac != null)
                {
                    DPacs = commandLine.Dpac; // Dpac names from SOLVEREN command

                    // Extract address if found.
                    if (DPacs.ToLower().Contains("writesettind("))
                    {
                        // Example: "A,writesettind(M10),B(x)" gives pFrom 2, pTo 15 and pTo2 18,
                        // so the address is "M10".
                        int pFrom = DPacs.ToLower().IndexOf("writesettind(");
                        int pTo = DPacs.IndexOf("(", pFrom) + 1;
                        int pTo2 = DPacs.IndexOf(")", pTo);
                        WriteSettIndAddr = DPacs.Substring(pTo, pTo2 - pTo);
                        // Removes the entry together with its following comma (pTo2 + 2), leaving
                        // "A,B(x)"; at the end of the list the length caps the range and TrimEnd
                        // drops the comma left behind.
                        DPacs = DPacs.Remove(pFrom, Math.Min(pTo2 + 2, DPacs.Length) - pFrom).TrimEnd(',');
                    }

                    // Both arrays start as the same split; the loop below rewrites each entry.
                    DPacName = DPacs.Split(','); // Split into own dpac's
                    DPacVarInc = DPacs.Split(',');

                    // Grab own dpac name and except name from dpac
                    for (int i = 0; i < DPacName.Length; i++)
                    {
                        // Example: "B(x)" becomes DPacName "B" and DPacVarInc "x"; a plain "A"
                        // gets an empty include string.
                        if (DPacName[i].Contains('(')) // Exception of Controllername found.
                        {
                            DPacName[i] = DPacName[i].Split('(')[0];
                            DPacVarInc[i] = DPacVarInc[i].Split('(')[1].Replace(")", "");
                        }
                        else
                            DPacVarInc[i] = "";
                    }
                }
                // The personal folder is the starting directory of both file dialogs.
                userPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            catch (Exception e)
            {
                MessageBox.Show("Something went wrong!\r\n\r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Reads each package's variable definitions, fetches their current values and writes them
        /// to the chosen JSON file, plus a .dpe file when the checkbox is set.
        /// </summary>
        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Check if we can read version
                try
                {
                    // A failed version read stops before any dialog opens; Common.revision and
                    // Common.build, used right after, name the default file and the fallback
                    // folder.
                    Common.ReadVersion(PLA, ELA, PORT);
                }
                catch
                {
                    MessageBox.Show("Can't read version from controller!");
                    return;
                }

                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.Filter = "Json files(*.json)|*.json|All files(*.*)|*.*";
                dlg.InitialDirectory = userPath;
                // Build 0 is left out of the name, e.g. revision 2.1 with build 0 gives
                // Settings_2.1.
                if (Common.build != 0)
                    dlg.FileName = "Settings_" + Common.revision + "_build_" + Common.build;
                else
                    dlg.FileName = "Settings_" + Common.revision;

                // Show save file dialog box
                if (dlg.ShowDialog() == true)
                {
                    Disablebuttons();

                    for (int n = 0; n < DPacName.Length; n++) // Go through diffrent DPacs
                    {
                        // Download vpac
                        try
                        {
                            TextBox.Text = "Status: Downloading VPac/BPac from controller (" + (n + 1) + "/" + DPacName.Length + ")";
                            byte ln;
                            // The package is fetched from the controller into tempPath first; only
                            // when that returns false is the local revision folder searched.
                            if (Common.GetFile(PLA, ELA, PORT, tempPath, DPacName[n]))
                            {
                                // DPack exist on controller
                                if (Common.GetLn(PLA, ELA, PORT, tempPath, DPacName[n], out ln))
                                {
                                    // Definitions are appended, so the list builds up across all
                                    // packages; the package's include text from the command line
                                    // is passed along.
                                    Common.GetAllVariables(myVariablesSave, tempPath + "\\" + DPacName[n], ln, DPacVarInc[n]);
                                }
                                else
                                    MessageBox.Show("Can't get Load number on dpac (" + DPacName[n] + ")");
                            }
                            else
                            {
                                TextBox.Text = "Status: Reading file from folder (" + (n + 1) + "/" + DPacName.Length + ")";

                                // Fallback folder is mainPath\R plus the revision without dots,
                                // e.g. revision 2.10 gives R210, with one subfolder per controller
                                // name.
                                string relSrc = mainPath + "\\R" + Common.revision.Replace(".", "");
                                // Controllername\\Dpacname
                                if (File.Exists(relSrc + "\\" + controllerName + "\\" + DPacName[n]))
                                {
                                    if (Common.GetLnFile(controllerName, relSrc, DPacName[n], out ln))
                                    {
                                        Common.GetAllVariables(myVariablesSave, relSrc + "\\" + controllerName + "\\" + DPacName[n], ln, DPacVarInc[n]);
                                    }
                                    else
                                        MessageBox.Show("Can't get Load number on dpac (" + relSrc + "\\" + controllerName + "\\" + DPacName[n] + ")");
                                }
                                else
                                    MessageBox.Show("Can't find dpac (" + relSrc + "\\" + controllerName + "\\" + DPacName[n] + ")");
                            }
                        }
                        catch
                        {
                            // An exception for any one package throws away everything gathered so
                            // far and ends the save.
                            MessageBox.Show("Something went wrong reading the DPac \"" + DPacName[n] + "\"");
                            myVariablesSave.Clear();
                            Enablebuttons();
                            return;
                        }
                        TextBox.Text = "Status: Idle";
                    }
                    // Packages that only produced a message box are skipped, so the save stops
                    // here only when no package yielded a variable.
                    if (myVariablesSave.Count == 0)
                    {
                        MessageBox.Show("Could not read any variables from the DPacs \"" + DPacs + "\"");
                        Enablebuttons();
                        return;
                    }
                }
                else
                {
                    // Cancelling returns before Disablebuttons has run, so the buttons stay
                    // usable.
                    return;
                }

                TextBox.Text = "Status: Reading values from controller";
                // Values are read into the same items the definitions created.
                Common.ReadAllVariables(myVariablesSave, PLA, ELA, PORT);

                TextBox.Text = "Status: Creating json file";
             
                try
                {
                    // A false result is turned into an exception so that both kinds of failure
                    // share the cleanup in the catch.
                    if (!Common.CreateVariablesJson(dlg.FileName, myVariablesSave))
                        throw new IOException(dlg.FileName);
                }
                catch
                {
                    MessageBox.Show("The file couldn't be saved (" + dlg.FileName + ")");
                    TextBox.Text = "Status: Idle";
                    pbar.Value = 0;
                    pbar.Maximum = 100;
                    myVariablesSave.Clear();
                    Enablebuttons();
                    return;
                }

                if (DPacCheckBox.IsChecked == true)
                {
                    TextBox.Text = "Status: Saving settings BPac";
                    BpacWrite = new BPacCreator();

                    Common.VarToBPac(myVariablesSave, ref BpacWrite);

                    string BpacPath="";
                    // e.g. Settings_2.1.json becomes Settings_2.1.dpe; a name without .json gets
                    // .dpe appended.
                    if (dlg.FileName.EndsWith(".json"))
                        BpacPath = dlg.FileName.Replace(".json", ".dpe");
                    else
                        BpacPath = dlg.FileName + ".dpe";
                    BpacWrite.SaveBpacFile(BpacPath);
                }

                TextBox.Text = "Status: Idle";
                pbar.Value = 0;
                pbar.Maximum = 100;
                myVariablesSave.Clear();
                MessageBox.Show("Done!");
                Enablebuttons();
            }
            catch (Exception x)
            {
                // The outer catch shows the full exception text; the reset after it then runs as
                // on success.
                MessageBox.Show("Something went wrong!\r\n\r\n" + x.ToString());
                Enablebuttons();
            }

            // Reached after success and after the outer catch; returns inside the try skip it, so
            // each of those paths resets on its own.
            TextBox.Text = "Status: Idle";
            pbar.Value = 0;
            pbar.Maximum = 100;
            myVariablesSave.Clear();
        }

        /// <summary>
        /// Loads a JSON file of saved values, matches them against the current packages'
        /// definitions and writes the matches to the controller, reading them back when Confirm is
        /// checked.
        /// </summary>
        private void ReadFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Check if we can read version
                try
                {
                    Common.ReadVersion(PLA, ELA, PORT);
                }
                catch
                {
                    MessageBox.Show("Can't read version from controller!");
                    return;
                }

                // Gets a value on every path, but is replaced by the file contents before use.
                JsonObject parameters = new JsonObject();

                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.Filter = "Json files(*.json)|*.json|All files(*.*)|*.*";
                dlg.InitialDirectory = userPath;

                // Show open file dialog box
                if (dlg.ShowDialog() == true)
                {
                    Disablebuttons();

                    try
                    {
                        parameters = Common.ReadJSONFile(dlg.FileName);
                    }
                    catch
                    {
                        MessageBox.Show("Can't read the file \"" + dlg.FileName + "\"");
                        Enablebuttons();
                        return;
                    }
                }
                else
                {
                    return;
                }

                // An empty result ends the load before any package is read.
                Common.JSONFileToVars(parameters, myVariablesLoad);

                if (myVariablesLoad.Count == 0)
                {
                    TextBox.Text = "Status: Idle";
                    pbar.Value = 0;
                    pbar.Maximum = 100;
                    myVariablesLoad.Clear();
                    myVariablesSave.Clear();
                    MessageBox.Show("The file does not contain any variables!");
                    Enablebuttons();
                    return;
                }

                // Same fetch-or-fallback sequence as saving, but only definitions are gathered
                // here, not controller values.
                for (int n = 0; n < DPacName.Length; n++) // Go through diffrent DPacs
                {
                    // Download vpac
                    try
                    {
                        TextBox.Text = "Status: Reading VPac/BPac from controller (" + (n + 1) + "/" + DPacName.Length + ")";
                        byte ln;
                        if (Common.GetFile(PLA, ELA, PORT, tempPath, DPacName[n]))
                        {
                            // DPack exist on controller
                            if (Common.GetLn(PLA, ELA, PORT, tempPath, DPacName[n], out ln))
                            {
                                Common.GetAllVariables(myVariablesSave, tempPath + "\\" + DPacName[n], ln, DPacVarInc[n]);
                            }
                            else
                                MessageBox.Show("Can't get Load number on dpac (" + DPacName[n] + ")");
                        }
                        else
                        {
                            TextBox.Text = "Status: Reading file from folder (" + (n + 1) + "/" + DPacName.Length + ")";
                            string relSrc = mainPath + "\\R" + Common.revision.Replace(".", "");

                            // Controllername\\Dpacname
                            if (File.Exists(relSrc + "\\" + controllerName + "\\" + DPacName[n]))
                            {
                                if (Common.GetLnFile(controllerName, relSrc, DPacName[n], out ln))
                                {
                                    Common.GetAllVariables(myVariablesSave, relSrc + "\\" + controllerName + "\\" + DPacName[n], ln, DPacVarInc[n]);
                                }
                                else
                                    MessageBox.Show("Can't get Load number on dpac (" + relSrc + "\\" + controllerName + "\\" + DPacName[n] + ")");
                            }
                            else
                                MessageBox.Show("Can't find dpac (" + relSrc + "\\" + controllerName + "\\" + DPacName[n] + ")");
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Something went wrong reading the DPac \"" + DPacName[n] + "\"");
                        myVariablesLoad.Clear();
                        myVariablesSave.Clear();
                        Enablebuttons();
                        return;
                    }
                    TextBox.Text = "Status: Idle";
                }
                // With no definitions there is nothing to match, so this path ends without a
                // message box.
                if (myVariablesSave.Count == 0)
                {
                    myVariablesLoad.Clear();
                    Enablebuttons();
                    return;
                }

                TextBox.Text = "Status: Comparing variable names and move over addresses";
                // An empty myVariablesLoad after this call is treated as no match.
                Common.CompareVariables(myVariablesSave, myVariablesLoad);

                if (myVariablesLoad.Count==0)
                {
                    TextBox.Text = "Status: Idle";
                    pbar.Value = 0;
                    pbar.Maximum = 100;
                    myVariablesLoad.Clear();
                    myVariablesSave.Clear();
                    MessageBox.Show("Can't find any variables that match");
                    Enablebuttons();
                    return;
                }

                TextBox.Text = "Status: Writing values to controller";
                // The indication is set true before and false after writing; if WriteAllVariables
                // throws, the false call is skipped and the outer catch runs.
                Common.WriteIndication(WriteSettIndAddr,PLA,ELA,PORT,true);
                Common.WriteAllVariables(myVariablesLoad, PLA, ELA, PORT);
                Common.WriteIndication(WriteSettIndAddr, PLA, ELA, PORT, false);
                TextBox.Text = "Status: Idle";

                if (Confirm.IsChecked == true)
                {
                    TextBox.Text = "Status: Confirming write";
                    // Reads the written variables back through Common.ReadAndConfirm.
                    Common.ReadAndConfirm(myVariablesLoad, PLA, ELA, PORT);
                    TextBox.Text = "Status: Idle";
                }

                pbar.Value = 0;
                pbar.Maximum = 100;
                myVariablesLoad.Clear();
                myVariablesSave.Clear();
                MessageBox.Show("Done!");
                Enablebuttons();
            }
            catch (Exception x)
            {
                // Clears both lists and the progress bar so the next save or load starts from
                // empty.
                TextBox.Text = "Status: Idle";
                pbar.Value = 0;
                pbar.Maximum = 100;
                myVariablesLoad.Clear();
                myVariablesSave.Clear();
                MessageBox.Show("Something went wrong!\r\n\r\n" + x.ToString());
                Enablebuttons();
                return;
            }

            // Also reached after returns that skipped the outer catch, so the lists may already be
            // empty here.
            TextBox.Text = "Status: Idle";
            pbar.Value = 0;
            pbar.Maximum = 100;
            myVariablesLoad.Clear();
            myVariablesSave.Clear();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Common receives the window only once it has loaded, after the constructor has filled
            // the connection and package fields.
            Common.Init(this);
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            // Shows the parsed command line values, including the package list after any
            // writesettind entry was removed.
            MessageBox.Show("PORT: " + PORT.ToString() + "\r\nPLA: " + PLA + "\r\nELA: " + ELA + "\r\nPATH: " + ControllerPath + "\r\nControllerName: " + controllerName + "\r\nDpac: " + DPacs);
        }

        private void DPacCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Closes the save button's context menu as soon as the option changes.
            SaveFile.ContextMenu.IsOpen = false;
        }

        private void DPacCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveFile.ContextMenu.IsOpen = false;
        }

        private void Confirm_Checked(object sender, RoutedEventArgs e)
        {
            // Closes the read button's context menu as soon as the option changes.
            ReadFile.ContextMenu.IsOpen = false;
        }

        private void Confirm_Unchecked(object sender, RoutedEventArgs e)
        {
            ReadFile.ContextMenu.IsOpen = false;
        }

        private void MainWin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StopReadWrite = true;
        }

        /// <summary>
        /// Every exit of the save and load handlers that follows this call also calls
        /// Enablebuttons.
        /// </summary>
        private void Disablebuttons()
        {
            SaveFile.IsEnabled = false;
            ReadFile.IsEnabled = false;
            Info.IsEnabled = false;
        }

        private void Enablebuttons()
        {
            SaveFile.IsEnabled = true;
            ReadFile.IsEnabled = true;
            Info.IsEnabled = true;
        }
    }
}
