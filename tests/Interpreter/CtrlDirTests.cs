/*
 * Tests reading a controller directory file into a CtrlDir, changing it and writing it back, and
 * that a line with too few fields makes the read fail.
 */
using System.Collections.Generic;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class CtrlDirTests
    {
        /// <summary>Walk, find regardless of case, insert, remove, write and read back.</summary>
        [Fact]
        public void CtrlDirReadChangedWrittenReadsBack()
        {
            uint of = 0;
            CtrlDir d = Create.OpenReadCtrlDirFile(ProfileTests.Temp("c.dir", "; name PLA ELA title model", "Boiler1 1 2 \"Boiler house\" EXO4 ; north wing",
                "Pump 3 4 ... EXO3"), 0, ref of, "", null);
            var got = new List<string>();
            // The leading ; line is skipped, the quoted title keeps its space without the quotes,
            // and the text after ; becomes the entry's comment.
            foreach (CtrlDirCntrl c in d)
                got.Add(c.Name + " " + c.PLA + " " + c.ELA + " " + c.Title + " " + c.Model + " " + c.Comment);
            Assert.Equal(new[] { "Boiler1 1 2 Boiler house EXO4 north wing", "Pump 3 4 … EXO3 …" }, got);

            CtrlDirCntrlIterator i = null;
            // Matches "Boiler1" although the case differs.
            CtrlDirCntrl copy = d.GetByName("BOILER1", ref i);
            copy.owner = true;
            copy.SetAt((int)flgIntp.CtrlDirName, "Boiler2");
            copy.SetAt((int)flgIntp.CtrlDirEla, "5");
            d.InsertLast(copy);
            // The search leaves i at Pump, so RemoveAt drops Pump and keeps both Boiler entries.
            d.GetByName("pump", ref i);
            d.RemoveAt(i);

            string text = null, back = null;
            Assert.True(d.Write(ref text));
            // Write puts the title back in quotes and the comment after "; ", and leaves out the ;
            // header line read at the start.
            Assert.Equal("Boiler1 1 2 \"Boiler house\" EXO4 ; north wing\nBoiler2 1 5 \"Boiler house\" EXO4 ; north wing\n", text);
            string file = ProfileTests.Temp("d.dir");
            Assert.True(d.WriteToFile(file, 0, ref of, "", 0));
            Create.OpenReadCtrlDirFile(file, 0, ref of, "", null).Write(ref back);
            Assert.Equal(text, back);
        }

        /// <summary>A short line gives null with IntpError.</summary>
        [Fact]
        public void ShortLineGivesNull()
        {
            uint of = 0;
            Assert.Null(Create.OpenReadCtrlDirFile(ProfileTests.Temp("short.dir", "A 1 2 T"), 0, ref of, "", null));
            Assert.NotEqual(0u, of & flgIntp.IntpError);
        }
    }
}
