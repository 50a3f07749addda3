/*
 * Tests reading INI-style profiles through the Create functions: walking sections and params,
 * editing them, writing the result and reading it back, filtering sections, handling missing files
 * and reporting parse errors. Each call takes the `of` flags by reference, and a test sets `of` to
 * 0 before any call whose flags it checks. Temp puts every file in its own new folder, so files
 * from different calls never share a folder. A profile can come from a path, from an already open
 * EXOfile or from a string, and the tests compare the written text of each.
 */
using System.Collections.Generic;
using System.IO;
using SOLVEREN;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class ProfileTests
    {
        /// <summary>A file of these lines (none: no file) in a new temporary folder.</summary>
        internal static string Temp(string name, params string[] lines)
        {
            // GetRandomFileName gives a fresh folder name on each call, so two Temp calls with the
            // same file name do not meet.
            string dir = Path.Combine(Path.GetTempPath(), "intp-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            // With no lines only the folder is created, so the returned path names a file that
            // does not exist yet; tests use that as an output target or as a missing file.
            if (lines.Length > 0)
                File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// The lines include a comment line that is not written back, a comment after a section
        /// header, and a quoted value with ';' inside that must not start a comment. "Unset=..."
        /// reads back as the value '…'.
        /// </summary>
        static readonly string[] Ini = { "; settings", "[Network] ; the port", "Port=COM1 ; first port", "Path=\"C:\\a;b\"",
            "Unset=...", "", "[Old]", "X=1" };

        /// <summary>Walk, find regardless of case, change, insert, remove, write and read back; check the text's code page.</summary>
        [Fact]
        public void ProfileReadChangedWrittenReadsBack()
        {
            uint of = 0;
            Profile p = Create.OpenReadProfileFile(Temp("a.ini", Ini), null, 0, ref of, "", null);
            var got = new List<string>();
            foreach (ProfileSection s in p)
                foreach (ProfileParam q in s)
                    got.Add(s.Name + "." + q.Name + "=" + q.Value + ";" + q.Comment);
            // Sections and params come out in file order, and quotes around the Path value are
            // dropped. An absent comment reads as '…', and so does the "..." value.
            Assert.Equal(new[] { "Network.Port=COM1;first port", "Network.Path=C:\\a;b;…", "Network.Unset=…;…", "Old.X=1;…" }, got);

            // GetByName fills these iterators with the position it found, and InsertAfter and
            // RemoveAt on the next lines act at that position.
            ProfileSectionIterator si = null;
            ProfileParamIterator pi = null;
            // The lookup ignores case, so "NETWORK" finds [Network]; the text after ';' on the
            // header line is the section's comment.
            ProfileSection net = p.GetByName("NETWORK", ref si);
            Assert.Equal("the port", net.Comment);
            ProfileParam port = net.GetByName("port", ref pi);
            // This changes the param inside the profile itself, as the written "Port=COM2" shows.
            port.Value = "COM2";
            ProfileParam baud = net.GetByName("Port", ref pi);
            baud.owner = true;                                  // a copy of its own, to insert
            // SetAt(0, …) renames the param; the written text still has Port=COM2 next to
            // Baud=9600, so only the inserted param gets the new name, and it keeps Port's
            // comment.
            baud.SetAt(0, "Baud");
            baud.Value = "9600";
            // pi still points at Port, so Baud is placed right after it.
            net.InsertAfter(pi, baud);
            net.GetByName("Unset", ref pi);
            // pi now points at Unset, which is removed and so is missing from the written text.
            net.RemoveAt(pi);
            p.GetByName("Old", ref si);
            // RemoveAt returns the section it took out, and InsertFirst puts it back at the front,
            // so [Old] is written first.
            p.InsertFirst(p.RemoveAt(si));

            string text = null;
            Assert.True(p.Write(ref text));
            // Lines end in '\n', a blank line separates sections, comments are written back as " ;
            // text", and the value containing ';' gets its quotes back.
            Assert.Equal("[Old]\nX=1\n\n[Network] ; the port\nPort=COM2 ; first port\nBaud=9600 ; first port\nPath=\"C:\\a;b\"\n", text);
            string file = Temp("b.ini");
            // The file round trip must give exactly the same text as Write.
            Assert.True(p.WriteToFile(file, 0, ref of, "", 0));
            string back = null;
            Create.OpenReadProfileFile(file, null, 0, ref of, "", null).Write(ref back);
            Assert.Equal(text, back);
            EXOfile f = EXOfile.OpenWrite(file, EXOfile.Append, ref of, "");
            // ReadProfileFile reads from an EXOfile that is already open instead of from a path;
            // both sections come back.
            Assert.Equal(2, Create.ReadProfileFile(f, null, 0, ref of, "", null).GetSize());
            f.Close();
            // The param indexer also ignores case: "BAUD" finds Baud in the section found as
            // "network".
            Assert.Equal("9600", Create.ReadProfileString(text, null, 0, ref of, "", null).GetByName("network", ref si)["BAUD"]);

            // Comments are checked too: the single 'ä' in a header comment is enough to fail the
            // 7-bit test. '€' fits Windows code page 1252, but 'é' does not fit 1251.
            Assert.True(p.Is7bitAscii(0, ref of));
            Assert.False(Create.ReadProfileString("[A] ; ä\nX=1", null, 0, ref of, "", null).Is7bitAscii(0, ref of));
            Assert.True(Create.ReadProfileString("[A]\nX=€", null, 0, ref of, "", null).IsConvertableToCodepage(1252, 0, ref of));
            Assert.False(Create.ReadProfileString("[A]\nX=é", null, 0, ref of, "", null).IsConvertableToCodepage(1251, 0, ref of));
        }

        /// <summary>Only the listed sections are read; a listed one that is missing is flagged, an error if asked.</summary>
        [Fact]
        public void SectionFilterAndMissingSections()
        {
            uint of = 0;
            string text = string.Join("\n", Ini);
            // The filter names also ignore case: "network" keeps only [Network], and no flag is
            // set.
            Profile p = Create.ReadProfileString(text, new[] { "network" }, 0, ref of, "", null);
            Assert.Equal(1, p.GetSize());
            Assert.Equal(0u, of);

            // A listed section that is missing does not stop the read: [Old] is still read, and
            // Profile_ErrorSectionNotExists only appears in `of`.
            p = Create.ReadProfileString(text, new[] { "Old", "Gone" }, 0, ref of, "", null);
            Assert.Equal(1, p.GetSize());
            Assert.Equal(flgIntp.Profile_ErrorSectionNotExists, of);

            of = 0;
            // If the same flag is passed as the mode, a missing section makes the read fail: the
            // result is null and IntpError is set.
            Assert.Null(Create.ReadProfileString(text, new[] { "Gone" }, flgIntp.Profile_ErrorSectionNotExists, ref of, "", null));
            Assert.NotEqual(0u, of & flgIntp.IntpError);
        }

        /// <summary>A missing file is an error, or with the prompt mode an empty profile; a broken line is an error
        /// that reaches the reader's IEXOintpError.</summary>
        [Fact]
        public void MissingFileModesAndParseErrors()
        {
            uint of = 0;
            string missing = Temp("none.ini");
            // With Profile_ErrorFileNotExists as the mode, a missing file gives null and
            // IntpError.
            Assert.Null(Create.OpenReadProfileFile(missing, null, flgIntp.Profile_ErrorFileNotExists, ref of, "", null));
            Assert.NotEqual(0u, of & flgIntp.IntpError);

            of = 0;
            // With Profile_PromptYesNoFileNotExists the same missing file gives an empty profile,
            // and no flag is set.
            Profile p = Create.OpenReadProfileFile(missing, null, flgIntp.Profile_PromptYesNoFileNotExists, ref of, "", null);
            Assert.Equal(0, p.GetSize());
            Assert.Equal(0u, of);

            of = 0;
            var errors = new Errors();
            // A line inside a section with no '=' fails the parse. The error sink receives the bad
            // line through SetCurrentLine before the message from PutError, which is the order the
            // regex checks.
            Assert.Null(Create.ReadProfileString("[A]\nno equals sign", null, 0, ref of, "", errors));
            Assert.NotEqual(0u, of & flgIntp.IntpError);
            Assert.Matches(@"^no equals sign\|.+", errors.Got);
        }

        /// <summary>An IEXOintpError that keeps what it is told: the line, '|', the message.</summary>
        class Errors : IEXOintpError
        {
            public string Got = "";
            public int PutError(string msg, uint attrs) { Got += msg; return 0; }
            public void SetCurrentLine(string line) { Got += line + "|"; }
        }
    }
}
