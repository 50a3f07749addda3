/*
 * Tests the EXOcom calls against prepared controllers: writing and reading back variables of every
 * type in the VPac, local, BPac and text classes, partition and file attributes, and how failures
 * are coded in the error word e, turned into text and classified.
 */
using System;
using System.IO;
using SOLVEREN;
using Xunit;

namespace Tests.EXOcom_
{
    public class EXOcomTests
    {
        const uint NoMsg = 0x80000000u;
        static readonly UIntPtr Port = UIntPtr.Zero;

        [Fact]
        public void ValuesOfEachTypeReadBackInEachClass()
        {
            Controllers.New(10, 1);
            uint e = 0;
            // The same cell 5,3 takes a value of each type in turn, and each read below gets back
            // the value of its own type, so one type's write does not overwrite another's.
            Assert.True(EXOcom.SLVP(10, 1, 5, 3, true, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SXVP(10, 1, 5, 3, -7, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SILV(10, 1, 5, 3, 1234, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SRVP(10, 1, 5, 3, 21.1f, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SHLV(10, 1, 5, 3, 100000, NoMsg, ref e, "", Port));
            // A string outside ASCII, "Grüße", must come back unchanged.
            Assert.True(EXOcom.SSLV(10, 1, 5, 3, "Grüße", NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SSVP(10, 1, 6, "whole", 1, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SXLL(10, 1, 2, 1, 9, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SHLL(10, 1, 2, 1, -70000, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SSLL(10, 1, 2, 1, "local", NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SXLB(10, 1, 9, 0, 200, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SILB(10, 1, 9, 1, -300, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SRLB(10, 1, 9, 3, 1.25f, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SHLB(10, 1, 9, 7, 123456789, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SSLB(10, 1, 9, 11, "bp", NoMsg, ref e, "", Port));
            // The SSLV overload taking a DataClass writes into the class it names, here Text.
            Assert.True(EXOcom.SSLV(10, 1, 7, 0, EXOcom.DataClass.Text, "text seven", 1, NoMsg, ref e, "", Port));

            bool l = false; short x = 0, i = 0, xl = 0, xb = 0, ib = 0; float r = 0, rb = 0; int h = 0, hl = 0, hb = 0;
            string s = "", whole = "", sl = "", sb = "", t = "";
            Assert.True(EXOcom.RLVP(10, 1, 5, 3, ref l, NoMsg, ref e, "", Port) && l);
            Assert.True(EXOcom.RXLV(10, 1, 5, 3, ref x, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RIVP(10, 1, 5, 3, ref i, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RRVP(10, 1, 5, 3, ref r, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RHLV(10, 1, 5, 3, ref h, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RSLV(10, 1, 5, 3, ref s, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RSVP(10, 1, 6, ref whole, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RXLL(10, 1, 2, 1, ref xl, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RHLL(10, 1, 2, 1, ref hl, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RSLV(10, 1, 2, 1, EXOcom.DataClass.Local, ref sl, 1, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RXLB(10, 1, 9, 0, ref xb, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RILB(10, 1, 9, 1, ref ib, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RRLB(10, 1, 9, 3, ref rb, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RHLB(10, 1, 9, 7, ref hb, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RSLV(10, 1, 9, 11, EXOcom.DataClass.BPac, ref sb, 1, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.RSLV(10, 1, 7, 0, EXOcom.DataClass.Text, ref t, 1, NoMsg, ref e, "", Port));
            Assert.Equal(new object[] { (short)-7, (short)1234, 21.1f, 100000, "Grüße", "whole" }, new object[] { x, i, r, h, s, whole });
            Assert.Equal(new object[] { (short)9, -70000, "local" }, new object[] { xl, hl, sl });
            Assert.Equal(new object[] { (short)200, (short)-300, 1.25f, 123456789, "bp", "text seven" }, new object[] { xb, ib, rb, hb, sb, t });
            // e stays 0 through all 32 calls, so none of them reported an error.
            Assert.Equal(0u, e);
        }

        [Fact]
        public void PartitionAndFileAttributes()
        {
            string c = Controllers.New(10, 2);
            string part = Controllers.Partition(c, 1, "109=4.2-1-3", "7001=815");
            File.WriteAllLines(Path.Combine(part, "file4.attrs"), new[] { "103=Setup.cdp", "6102=12" });
            // VPac 241 gets I88 = 1, which the test reads back and uses as the partition number
            // for the two partition reads.
            File.WriteAllText(Path.Combine(c, "vpac241.txt"), "I88=1\n");
            uint e = 0;
            short active = 0;
            string revision = "", desc = "";
            int build = 0, ln = 0;
            Assert.True(EXOcom.RILV(10, 2, 241, 88, ref active, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.GetPartAttrS(10, 2, (byte)active, 109, ref revision, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.GetPartAttrH(10, 2, (byte)active, 7001, ref build, NoMsg, ref e, "", Port));
            // Attributes are read as text (S) or as numbers (H): 109 gives "4.2-1-3", 7001 gives
            // 815, and file 4's 6102 gives 12.
            Assert.True(EXOcom.GetFileAttrH(10, 2, 1, 4, 6102, ref ln, NoMsg, ref e, "", Port));
            Assert.True(EXOcom.SetFileAttrS(10, 2, 1, 4u, 104, "Settings", NoMsg, ref e, "", Port));
            Assert.True(EXOcom.GetFileAttrS(10, 2, 1, 4, 104, ref desc, NoMsg, ref e, "", Port));
            Assert.Equal(new object[] { "4.2-1-3", 815, 12, "Settings" }, new object[] { revision, build, ln, desc });
            // Partition 1 has no file 5, so the read fails.
            Assert.False(EXOcom.GetFileAttrH(10, 2, 1, 5, 6102, ref ln, NoMsg, ref e, "", Port));
            Assert.False(EXOcom.SetPartAttrS(10, 2, 2, 109, "1.0-1-1", NoMsg, ref e, "", Port));
            // Partition 2 was never prepared; the refusal is a module error whose code, in bits
            // 8-15, is SOLVEREN_ParamIllegal.
            Assert.Equal((uint)EXOcom.SOLVEREN_ParamIllegal, (e & 0xFF00) >> 8);
        }

        [Fact]
        public void UnknownControllerGivesNoAnswerAndItsText()
        {
            uint e = 0;
            short x = 0;
            Assert.False(EXOcom.RXLV(99, 98, 1, 1, ref x, NoMsg, ref e, "", Port));
            // With no controller at 99.98 there is no module code, so e holds CERRM_NoAnsw alone.
            Assert.Equal((uint)EXOcom.CERRM_NoAnsw, e);
            Assert.Equal("No answer", EXOcom.GetErrText((ushort)e, 0));
            Assert.False(EXOcom.CtrlExists((ushort)e));
        }

        /// <summary>
        /// A module error lands in bits 8-15 with CERRM_ModErr in bits 0-7, as
        /// EXOnameSupport.GetEXOlineErrorMsg reads it (the module text wins).
        /// </summary>
        [Fact]
        public void ModuleErrorsAndTheirTexts()
        {
            Controllers.New(10, 3);
            uint e = 0;
            short x = 0;
            float r = 0;
            // Controller 10.3 is fresh: reading a cell never written gives WrongDLn, reading
            // unwritten cell 2 after cell 1 is written gives IllegalCell, and reading cell 1 as
            // real gives WrongType.
            Assert.False(EXOcom.RXLV(10, 3, 1, 1, ref x, NoMsg, ref e, "", Port));
            Assert.Equal((uint)EXOcom.SOLVEREN_WrongDLn << 8 | EXOcom.CERRM_ModErr, e);
            // e is cleared so that each assert sees only the next call's error.
            e = 0;
            Assert.True(EXOcom.SXLV(10, 3, 1, 1, 5, NoMsg, ref e, "", Port));
            Assert.False(EXOcom.RXLV(10, 3, 1, 2, ref x, NoMsg, ref e, "", Port));
            Assert.Equal((uint)EXOcom.SOLVEREN_IllegalCell << 8 | EXOcom.CERRM_ModErr, e);
            e = 0;
            Assert.False(EXOcom.RRVP(10, 3, 1, 1, ref r, NoMsg, ref e, "", Port));
            Assert.Equal((uint)EXOcom.SOLVEREN_WrongType << 8 | EXOcom.CERRM_ModErr, e);
            // With CERRM_ModErr as the first argument, GetErrText gives the text of the module
            // code in the second.
            Assert.Equal("Wrong type", EXOcom.GetErrText(EXOcom.CERRM_ModErr, EXOcom.SOLVEREN_WrongType));
            Assert.Equal("Illegal cell", EXOcom.GetModErrText(EXOcom.SOLVEREN_IllegalCell));
            Assert.Equal("No channel", EXOcom.GetComErrText(EXOcom.CERRM_NoChannel));
            // A module code with no text falls back to "Module error" and its number.
            Assert.Equal("Module error 27", EXOcom.GetModErrText(27));
        }

        [Fact]
        public void PredicatesDecideFromTheCodes()
        {
            Assert.True(EXOcom.CEIsOK(0));
            Assert.False(EXOcom.CEIsOK(EXOcom.CERRM_NoAnsw));
            // Among these codes only a missing answer is worth retrying; a module error or a
            // missing COM port is not.
            Assert.True(EXOcom.IsPointInRetry(EXOcom.CERRM_NoAnsw));
            Assert.False(EXOcom.IsPointInRetry(EXOcom.CERRM_ModErr));
            Assert.False(EXOcom.IsPointInRetry(EXOcom.CERRM_NoComPort));
            Assert.True(EXOcom.CtrlExists(EXOcom.CERRM_ModErr));
            Assert.False(EXOcom.CtrlExists(EXOcom.CERRM_ErrOpenCom));
            Assert.True(EXOcom.CtrlExists(EXOcom.CERRM_NoEoM) && EXOcom.CtrlExists(EXOcom.CERRM_NoEoM2));
            Assert.True(EXOcom.ConfigError(EXOcom.CERRM_NoChannel));
            Assert.False(EXOcom.ConfigError(EXOcom.CERRM_Offline));
        }
    }
}
