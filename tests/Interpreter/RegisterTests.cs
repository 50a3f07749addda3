/*
 * Tests the register reader, whose sections list file entries, each a file name with optional
 * switches and a comment. The entries are walked, looked up regardless of case, written and read
 * back, and a header line without ']' is rejected. The input file comes from ProfileTests.Temp.
 */
using System.Collections.Generic;
using SOLVEREN;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class RegisterTests
    {
        /// <summary>Walk sections and files, find them regardless of case, write and read back.</summary>
        [Fact]
        public void RegisterReadWrittenReadsBack()
        {
            uint of = 0;
            // The switches "/A /B" are quoted so that the space stays inside one switch text.
            // Alarm.dpe has neither switches nor a comment.
            string path = ProfileTests.Temp("r.reg", "[Controller]", "Setup.dpe \"/A /B\" ; settings", "Alarm.dpe", "", "[Texts]", "Texts.dpe /T");
            EXOLRegister r = Create.OpenReadEXOLRegisterFile(path, 0, ref of, "", null);
            var got = new List<string>();
            foreach (EXOLRegSection s in r)
                foreach (EXOLRegFile f in s)
                    got.Add(s.Name + ":" + f.FileName + " " + f.Switches + " " + f.Comment);
            // Missing switches and missing comments both read as '…'.
            Assert.Equal(new[] { "Controller:Setup.dpe /A /B settings", "Controller:Alarm.dpe … …", "Texts:Texts.dpe /T …" }, got);

            EXOLRegSectionIterator si = null;
            EXOLRegFileIterator fi = null;
            EXOLRegSection c = r.GetByName("controller", ref si);
            Assert.Equal("settings", c.GetByName("SETUP.DPE", ref fi).Comment);
            // The section indexer looks a file up regardless of case and returns its switches
            // without the quotes.
            Assert.Equal("/A /B", c["setup.dpe"]);

            string text = null, back = null;
            Assert.True(r.Write(ref text));
            // Switches containing a space get their quotes back, a file with no switches is
            // written with "...", and a missing comment writes nothing.
            Assert.Equal("[Controller]\nSetup.dpe \"/A /B\" ; settings\nAlarm.dpe ...\n\n[Texts]\nTexts.dpe /T\n", text);
            Create.ReadEXOLRegisterString(text, 0, ref of, "", null).Write(ref back);
            Assert.Equal(text, back);
            EXOfile file = EXOfile.OpenWrite(path, EXOfile.Append, ref of, "");
            // The file is also read from an EXOfile that is already open, and both sections come
            // back.
            Assert.Equal(2, Create.ReadEXOLRegisterFile(file, 0, ref of, "", null).GetSize());
            file.Close();
        }

        /// <summary>A section line without ']' gives null with IntpError.</summary>
        [Fact]
        public void BrokenLineGivesNull()
        {
            uint of = 0;
            // "[S" has no closing ']', so the whole read gives null.
            Assert.Null(Create.ReadEXOLRegisterString("[S\nA.dpe", 0, ref of, "", null));
            Assert.NotEqual(0u, of & flgIntp.IntpError);
        }
    }
}
