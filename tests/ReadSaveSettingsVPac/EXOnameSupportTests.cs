/*
 * Tests EXOnameSupport against a project folder built on disk. Each project has a controller
 * folder whose controller.attrs gives PLA 80 and ELA 1, plus .dpe packages whose VLn lines give
 * load numbers. Each test uses its own project name so the folders stay apart. GetVariableItem
 * turns a controller and variable name into an item with status and address fields, and
 * WriteControllerVariable and ReadControllerVariable take that item. After
 * RegisterEXOnameClient(dir) the test passes null as the folder, and UnregisterEXOnameClient in
 * finally undoes the registration.
 */
using System.IO;
using SOLVEREN;
using SolverenConfig.Support;
using Xunit;

namespace Tests.ReadSaveSettingsVPac_
{
    public class EXOnameSupportTests
    {
        /// <summary>A project folder whose controller "Ctrl" (80.1) holds the VPac Setup.dpe (Ln 12).</summary>
        static string Project(string name)
        {
            // Controllers.New(80, 1) is called before the folders are laid out under
            // Controllers.Root and matches the PLA and ELA in controller.attrs.
            Controllers.New(80, 1);
            string ctrl = Directory.CreateDirectory(Path.Combine(Controllers.Root, name, "R12", "Ctrl")).FullName;
            File.WriteAllLines(Path.Combine(ctrl, "controller.attrs"), new[] { "PLA=80", "ELA=1" });
            // "VLn 12" gives the package load number, and Temp is declared with three elements.
            File.WriteAllLines(Path.Combine(ctrl, "Setup.dpe"), new[] {
                "[VPac]", "Name SETUP", "VLn 12", "BlkSize 1", "[Variables]",
                "Temp[3] R 10 ... 21.5 ; Room temperatures", "Mode I 20 ... 0 ; Mode" });
            return Path.Combine(Controllers.Root, name);
        }

        [Fact]
        public void GetFileLnGivesThePackagesLn()
        {
            // The program passes its revision folder joined with a backslash (Common.GetLnFile).
            Assert.True(EXOnameSupport.GetFileLn(Project("nam1") + "\\R12", "Setup.dpe", "Ctrl", out ushort ln));
            // ln is the VLn value of Setup.dpe found in the "Ctrl" folder.
            Assert.Equal(12, ln);
        }

        [Fact]
        public void VariableIsResolvedWrittenAndReadBack()
        {
            string dir = Path.Combine(Project("nam2"), "R12");
            File.WriteAllLines(Path.Combine(dir, "Ctrl", "Params.dpe"), new[] { "[BPac]", "VLn 30", "[Variables]", "Count I 5 ... 0" });
            EXOnameSupport.RegisterEXOnameClient(dir);
            try
            {
                // After registering, the folder argument is null. "Temp(2)" names one element of
                // Temp, and its item carries PLA and ELA from controller.attrs and load number 12.
                var v = EXOnameSupport.GetVariableItem(null, "Ctrl", "Temp(2)");
                Assert.Equal(EXOnameSupport.CommStatus.OK, v.Status);
                Assert.Equal(new object[] { (byte)80, (byte)1, 12u, 12u, EXOcom.DataType.Real, EXOcom.DataClass.VPac },
                             new object[] { v.PLA, v.ELA, v.LN, v.Addr, v.DataType, v.DataClass });
                // The value is written with a decimal comma and read back with a decimal point.
                Assert.Equal(EXOnameSupport.CommStatus.OK, EXOnameSupport.WriteControllerVariable(v, "21,5").WriteStatus);
                var r = EXOnameSupport.ReadControllerVariable(v);
                Assert.Equal(EXOnameSupport.CommStatus.OK, r.ReadStatus);
                Assert.Equal("21.5", r.ValueAsString);
                // An INT of a BPac reads back from the class it was written to.
                var c = EXOnameSupport.GetVariableItem(null, "Ctrl", "Count");
                Assert.Equal(EXOcom.DataClass.BPac, c.DataClass);
                Assert.Equal(EXOnameSupport.CommStatus.OK, EXOnameSupport.WriteControllerVariable(c, "7").WriteStatus);
                Assert.Equal("7", EXOnameSupport.ReadControllerVariable(c).ValueAsString);
            }
            finally { EXOnameSupport.UnregisterEXOnameClient(); }
        }

        [Fact]
        public void UnknownNamesGiveTheirEXOnameErrorText()
        {
            string dir = Path.Combine(Project("nam3"), "R12");
            // Without registration the folder is passed directly; an unknown variable gives
            // ApplicationError with a readable message.
            var v = EXOnameSupport.GetVariableItem(dir, "Ctrl", "Nope");
            Assert.Equal(EXOnameSupport.CommStatus.ApplicationError, v.Status);
            Assert.Equal("The variable does not exist.", v.StatusMsg);
            Assert.Equal("The controller does not exist.", EXOnameSupport.GetVariableItem(dir, "Other", "Temp(0)").StatusMsg);
            // A package file that does not exist makes GetFileLn return false.
            Assert.False(EXOnameSupport.GetFileLn(dir, "Missing.dpe", "Ctrl", out ushort ln));
            // An unresolved variable is never sent to the controller.
            Assert.Equal(EXOnameSupport.CommStatus.ApplicationError, EXOnameSupport.ReadControllerVariable(v).ReadStatus);
        }
    }
}
