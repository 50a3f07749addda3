/*
 * Builds new variables in a data file that starts with only a header and an empty [Variables]
 * section, writes the file and reads it back. The test runs once with a "[VPac]" header and once
 * with a "[Text]" header. Vars turns each variable into one line of its fields for comparison.
 */
using System.Collections.Generic;
using SOLVEREN;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class VarListTests
    {
        static List<string> Vars(VPac f)
        {
            var got = new List<string>();
            foreach (Variable v in f.Variables)
                got.Add(v.Name + " " + v.Type + " " + v.CellNo + " " + v.StrLen + " " + v.Value + " " + v.Comment);
            return got;
        }

        /// <summary>New variables with their fields set, written as a VPac and as texts, read back.</summary>
        [Fact]
        public void NewVariablesWrittenReadBack()
        {
            uint of = 0;
            foreach (string kind in new[] { "VPac", "Text" })
            {
                // The read file is cast to VPac for both header kinds; the header has only "Name
                // SETUP".
                VPac f = (VPac)Create.OpenReadEXOLDataFile(ProfileTests.Temp("in.dpe", "[" + kind + "]", "Name SETUP", "[Variables]"), 0, ref of, "");
                // The last argument 20 is replaced by StrLen = 30, and the read-back shows 30. The
                // "x" passed here is replaced by "Hello world".
                Variable t = f.Variables.NewVariable(EXOcom.DataType.String, "Title", "x", null, 20);
                t.Value = "Hello world";
                t.StrLen = 30;
                f.Variables.InsertLast(t);
                // A type given as "$" and one given as DataType.String both read back as type "$";
                // the length -1 reads back as -1.
                Variable g = f.Variables.NewVariable("$", "Greeting", "Hi", "first text", -1);
                f.Variables.InsertFirst(g);
                string path = ProfileTests.Temp("out.dpe");
                Assert.True(f.WriteToFile(path, 0, ref of, "", 0));

                VPac back = (VPac)Create.OpenReadEXOLDataFile(path, 0, ref of, "");
                // Greeting comes first because it was inserted at the front. A missing comment
                // reads as '…', and CellNo is -1 for both variables.
                Assert.Equal(new[] { "Greeting $ -1 -1 Hi first text", "Title $ -1 30 Hello world …" }, Vars(back));
                Assert.Equal("SETUP", back.Header["Name"]);
            }
        }
    }
}
