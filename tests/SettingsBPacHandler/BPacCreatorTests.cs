/*
 * Tests BPacCreator. Variables of each data type are added, saved as a .dpe BPac, read back with
 * the interpreter and compared byte for byte. Save collects column 0 of each body row as one hex
 * byte and checks that row numbers run 0, 1, 2 …, so a row number equals the byte offset. Head
 * builds the expected 20-byte header: the name padded to 10 characters, two zero bytes, then the
 * total size and the record count as 4-byte integers in BitConverter order. The expected records
 * follow in the order the variables were added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLVEREN.EXOintp1;
using SettingsBPacHandler;
using Xunit;

namespace Tests.SettingsBPacHandler_
{
    public class BPacCreatorTests
    {
        // Saves the package and reads it back with the interpreter; returns the body's bytes.
        static List<byte> Save(BPacCreator c, out BPac bpac, List<string> comments = null)
        {
            // A Guid in the name keeps the file unique; it is deleted right after being read.
            string path = Path.Combine(Path.GetTempPath(), "bpac-" + Guid.NewGuid().ToString("N") + ".dpe");
            Assert.True(c.SaveBpacFile(path));
            uint err = 0;
            bpac = (BPac)Create.OpenReadEXOLDataFile(path, 0x80000000u, ref err, "");
            File.Delete(path);
            var bytes = new List<byte>();
            foreach (BPacRow r in bpac.Body)
            {
                // Rows must be numbered consecutively from 0, so the test checks each row number
                // against the count collected so far.
                Assert.Equal(bytes.Count, r.RowNo);
                bytes.Add(Convert.ToByte(r.GetByNum(0), 16));
                comments?.Add(r.Comment);
            }
            return bytes;
        }

        static byte[] Head(int size, int count)
        {
            // 10 name characters + 2 zero bytes + 4 size bytes + 4 count bytes = 20 header bytes.
            var h = new List<byte>(System.Text.Encoding.ASCII.GetBytes("UserBPac  ")) { 0, 0 };
            h.AddRange(BitConverter.GetBytes(size));
            h.AddRange(BitConverter.GetBytes(count));
            return h.ToArray();
        }

        [Fact]
        public void SaveBpacFileWritesEachTypeReadBackByTheInterpreter()
        {
            var c = new BPacCreator();
            Assert.True(c.AddNewVariableRightDataTypes("a", 2, 3, Bpac_DataType.Logic, true));
            Assert.True(c.AddNewVariableRightDataTypes("b", 2, 4, Bpac_DataType.Index, (short)7));
            // 300 is 0x012C, stored low byte first as 0x2C, 0x01 in the record below; -2 as a
            // 16-bit value is FE FF.
            Assert.True(c.AddNewVariableBitRightDataTypes("c", 3, 300, Bpac_DataType.Integer, (short)-2));
            Assert.True(c.AddNewVariableRightDataTypes("d", 4, 1, Bpac_DataType.Real, -2.5f));
            Assert.True(c.AddNewVariableRightDataTypes("e", 5, 1, Bpac_DataType.Huge, 0x12345678));
            // The string record holds the maximum length 5, the actual length 2, then "AB" padded
            // with zeros to 5 bytes.
            Assert.True(c.AddNewVariableStringRightDataTypes("f", 6, 2, "AB", 5));
            var comments = new List<string>();
            List<byte> b = Save(c, out BPac p, comments);

            var header = new List<string>();
            foreach (EXOLHeaderParam h in p.Header) header.Add(h.Name + "=" + h.Value);
            // Without SetLoadNumber the header's VLn is 122, and the name keeps its two trailing
            // spaces.
            Assert.Equal(new[] { "Name=UserBPac  ", "VLn=122", "BlkSize=1" }, header);
            var ruler = new List<string>();
            foreach (BPacColumn col in p.Ruler) ruler.Add(col.Name + ":" + col.Type);
            Assert.Equal(new[] { "C0:X" }, ruler);

            // 20 + 6 + 6 + 8 + 10 + 10 + 15 = 75 bytes for 6 records.
            var expected = new List<byte>(Head(75, 6));
            expected.AddRange(new byte[] { 2, 3, 0, 0, 0x42, 1 });
            expected.AddRange(new byte[] { 2, 4, 0, 0, 0x22, 7 });
            expected.AddRange(new byte[] { 3, 0x2C, 1, 0, 0x0E, 0, 0xFE, 0xFF });
            // -2.5f is 0xC0200000 and 0x12345678 is the Huge value, both stored low byte first.
            expected.AddRange(new byte[] { 4, 1, 0, 0, 0x12, 0, 0x00, 0x00, 0x20, 0xC0 });
            expected.AddRange(new byte[] { 5, 1, 0, 0, 0x1A, 0, 0x78, 0x56, 0x34, 0x12 });
            expected.AddRange(new byte[] { 6, 6, 0, 0, 0x2A, 0, 5, 0, 2, 0, (byte)'A', (byte)'B', 0, 0, 0 });
            Assert.Equal(expected, b);
            // Offset 24 is the fifth byte of the first record (header 0..19, record 20..25), the
            // 0x42 byte, and its row comment names the type.
            Assert.Equal("TypeMark (Logic)", comments[24]);
        }

        [Fact]
        public void ComFormsMapTypeNumbersAndRefuseDuplicatesAndUnknownTypes()
        {
            var c = new BPacCreator();
            c.SetLoadNumber(126);
            // These forms take plain type numbers: 1, 2, 4 and 5 are accepted, with "yes" stored
            // as 1 and "XYZ" as a 3-byte string.
            Assert.True(c.AddNewVariable("a", 1, 0, (Bpac_DataType)1, "yes", false, false));
            Assert.True(c.AddNewVariable("b", 1, 1, (Bpac_DataType)2, 9, false, true));
            Assert.True(c.AddNewVariableBit("c", 1, 2, (Bpac_DataType)4, 1.0f, false, false));
            Assert.True(c.AddNewVariable("d", 1, 3, (Bpac_DataType)5, "XYZ", false, false));
            Assert.True(c.AddNewVariableString("e", 5, 0, "Q", 1, false, false));
            // Type number 7 is refused, and so is a second "a" even though its position differs;
            // neither adds a record.
            Assert.False(c.AddNewVariable("f", 1, 4, (Bpac_DataType)7, 1, false, false));
            Assert.False(c.AddNewVariable("a", 1, 5, (Bpac_DataType)3, 1, false, false));
            List<byte> b = Save(c, out BPac p);

            Assert.Equal("126", p.Header["VLn"]);
            // 20 header bytes plus records of 6, 6, 10, 13 and 11 bytes give 66.
            var expected = new List<byte>(Head(20 + 6 + 6 + 10 + 13 + 11, 5));
            expected.AddRange(new byte[] { 1, 0, 0, 0, 0x40, 1 });
            expected.AddRange(new byte[] { 1, 1, 0, 0, 0x21, 9 });
            expected.AddRange(new byte[] { 1, 2, 0, 0, 0x14, 0, 0x00, 0x00, 0x80, 0x3F });
            expected.AddRange(new byte[] { 1, 3, 0, 0, 0x28, 0, 3, 0, 3, 0, (byte)'X', (byte)'Y', (byte)'Z' });
            expected.AddRange(new byte[] { 127, 15, 0, 0, 0x28, 0, 1, 0, 1, 0, (byte)'Q' });
            Assert.Equal(expected, b);
        }
    }
}
