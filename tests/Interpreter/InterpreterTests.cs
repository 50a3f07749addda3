/*
 * Tests the SOLVEREN.EXOintp1 readers: splitting a command line into named options, reading the
 * variables of a VPac and of a text file, building a BPac, writing it and reading it back, and
 * refusing unreadable files by returning null with IntpError in the out flags.
 */
using System.Collections.Generic;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class InterpreterTests
    {
        /// <summary>What ReadSaveSettingsVPac gives the reader: the program's path, then its six options.</summary>
        [Fact]
        public void CommandLineGivesEveryOptionWhole()
        {
            uint of = 0;
            CmdLine cl = Create.ReadCmdLineString("\"C:\\Program Files\\X\\ReadSave.exe\" /PLA=1 /ela=2 /PORT=3 "
                + "/PATH=\"C:\\My Ctrl\\A\" /CNAME=A /DPAC=WriteSettInd(5,12),Setup.dpe,Alarm.dpe(Zone 1)", 0, ref of, "", null);
            var got = new List<string>();
            // The program path comes first under an empty name; names keep their case as typed,
            // quotes around a value are dropped, and the space inside "Alarm.dpe(Zone 1)" does not
            // split the DPAC value.
            foreach (CmdLineParam p in cl)
                got.Add(p.Name + "=" + p.Arg);
            Assert.Equal(new[] { "=C:\\Program Files\\X\\ReadSave.exe", "PLA=1", "ela=2", "PORT=3", "PATH=C:\\My Ctrl\\A",
                "CNAME=A", "DPAC=WriteSettInd(5,12),Setup.dpe,Alarm.dpe(Zone 1)" }, got);
        }

        /// <summary>ReadSaveSettingsVPac reads a VPac's variables: an array expands, only element (0) has the comment.</summary>
        [Fact]
        public void VPacArraysExpandAndTextsReadAsVPac()
        {
            string vpac = ProfileTests.Temp("Setup.dpe", "[VPac]", "Name SETUP", "[Variables]",
                "Temp[3] R 10 ... 21.5 ; Room temperatures", "Title $ 13 20 \"Hello world\" ; Title text");
            uint of = 0;
            EXOLFile f = Create.OpenReadEXOLDataFile(vpac, 0x80000000u, ref of, "");
            Assert.True(f.IsVPac && !f.IsBPac);
            var got = new List<string>();
            foreach (Variable v in ((VPac)f).Variables)
                got.Add(v.Name + " " + v.Type + " " + v.CellNo + " " + v.StrLen + " " + v.Value + " " + v.Comment);
            // Temp[3] becomes Temp(0) to Temp(2) on cells 10, 11 and 12, the ... in the length
            // column gives StrLen -1, and the quotes around the Title value are dropped.
            Assert.Equal(new[] { "Temp(0) R 10 -1 21.5 Room temperatures", "Temp(1) R 11 -1 … …", "Temp(2) R 12 -1 … …",
                "Title $ 13 20 Hello world Title text" }, got);
            // The lines of the [VPac] section become Header entries looked up by name.
            Assert.Equal("SETUP", ((VPac)f).Header["Name"]);

            string texts = ProfileTests.Temp("Texts.dpe", "[Text]", "[Variables]", "Greeting 0 20 Hello ; first text");
            f = Create.OpenReadEXOLDataFile(texts, 0x80000000u, ref of, "");
            // A [Text] file also reads as a VPac, its line giving cell 0, length 20 and value
            // Hello with type $.
            Assert.True(f.IsVPac);
            foreach (Variable v in ((VPac)f).Variables)
                Assert.Equal("Greeting $ 0 20 Hello first text", v.Name + " " + v.Type + " " + v.CellNo + " " + v.StrLen + " " + v.Value + " " + v.Comment);
        }

        /// <summary>SettingsBPacHandler's steps: header Name, VLn, BlkSize; column C0 of type X; ClearBody; rows; write; read back.
        /// Then a second column: a row made without ClearBody fits it and is found by its label; ClearBody drops the rows.</summary>
        [Fact]
        public void BPacBuiltAs004BuildsItReadsBackRowForRow()
        {
            string path = ProfileTests.Temp("Settings.dpe");
            uint n = 0;
            BPac b = Create.NewBPac(0x80000000u, ref n, "newBPac", null);
            b.Header.InsertLast(Create.NewEXOLHeaderParam("Name", "SETTINGS01", 0, ref n, "hp1", null));
            b.Header.InsertLast(Create.NewEXOLHeaderParam("VLn", "12", 0, ref n, "hp2", null));
            b.Header.InsertLast(Create.NewEXOLHeaderParam("BlkSize", "1", 0, ref n, "hp3", null));
            // C0 of type X is the only column while the three rows are made, so each row takes one
            // value.
            b.Ruler.InsertLast(Create.NewBPacColumn("C0", "X", 0, ref n, "NewCol", null));
            b.ClearBody();
            for (int i = 0; i < 3; i++)
            {
                BPacRow r = b.Body.NewBPacRow(0, ref n, "s" + i, null);
                r.RowNo = i;
                r.SetAt(0, "0x4" + i);
                // Row 0's comment holds quotes and a semicolon, and it reads back unchanged after
                // the round trip.
                r.Comment = i == 0 ? "Signature 'S' (10 bytes); \"quoted\"" : "Row " + i;
                b.Body.InsertLast(r);
            }
            Assert.True(b.WriteToFile(path, 0, ref n, "theComBpac", 0));

            // The file is read back through the general reader, which must return it as a BPac.
            BPac back = (BPac)Create.OpenReadEXOLDataFile(path, 0x80000000u, ref n, "");
            Assert.True(back.IsBPac);
            var header = new List<string>();
            foreach (EXOLHeaderParam p in back.Header)
                header.Add(p.Name + "=" + p.Value);
            Assert.Equal(new[] { "Name=SETTINGS01", "VLn=12", "BlkSize=1" }, header);
            foreach (BPacColumn c in back.Ruler)
                Assert.Equal("C0 X", c.Name + " " + c.Type);
            var rows = new List<string>();
            foreach (BPacRow r in back.Body)
                rows.Add(r.RowNo + " " + r.GetByNum(0) + " " + r.Label + " " + r.Comment);
            // No label was set, so Label reads back as "…" for every row.
            Assert.Equal(new[] { "0 0x40 … Signature 'S' (10 bytes); \"quoted\"", "1 0x41 … Row 1", "2 0x42 … Row 2" }, rows);

            // A second column is added after the first rows were written; a row made now has room
            // for both values.
            b.Ruler.InsertLast(Create.NewBPacColumn("C1", "I", 0, ref n, "", null));
            BPacRow s = b.Body.NewBPacRow(0, ref n, "", null);
            s.RowNo = 3;
            s.SetAt(0, "0x43");
            s.SetAt(1, "7");
            s.Label = "Stop";
            b.Body.InsertLast(s);
            string text = null;
            Assert.True(b.Write(ref text));
            // The label follows the values in the written line, and no comment is written for a
            // row without one.
            Assert.EndsWith("\n3 0x43 7 Stop\n", text);
            BPacRowIterator at = null;
            Assert.Equal(3, b.Body.GetByName("stop", ref at).RowNo);
            // GetByName matches labels, ignoring case; a row number such as 1 is not found by it.
            Assert.Null(b.Body.GetByName("1", ref at));
            b.ClearBody();
            s = b.Body.NewBPacRow(0, ref n, "", null);
            Assert.Equal("5 … -1 1", s.GetSize() + " " + s.Label + " " + s.RowNo + " " + b.Body.GetSize());   // only the template left
        }

        /// <summary>A missing file, one of no known kind, and a bad section give null with OutFlags set.</summary>
        [Fact]
        public void UnreadableFilesGiveNull()
        {
            foreach (string path in new[] { ProfileTests.Temp("missing.dpe"), ProfileTests.Temp("kind.dpe", "[Nothing]", "x 1"),
                ProfileTests.Temp("sect.dpe", "[VPac]", "[Ruler]", "C0 X") })
            {
                uint of = 0;
                Assert.Null(Create.OpenReadEXOLDataFile(path, 0, ref of, ""));
                Assert.NotEqual(0u, of & flgIntp.IntpError);
            }
        }
    }
}
