/*
 * Tests EXOfile: opening for write under different flags, the text encoding each flag chooses,
 * length, position and seek on an open file, and failed opens reported through `of`. Each test
 * gets a folder of its own. The constructor creates it and Dispose, which xUnit calls after every
 * test, deletes it with its contents.
 */
using System;
using System.IO;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class FileTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "filetests-" + Guid.NewGuid().ToString("N"));

        public FileTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void WritesUtf8FileThatReadsBack()
        {
            string path = Path.Combine(dir, "a.json");
            uint of = 0;
            // With these flags the file is written as UTF-8 with a byte-order mark, so the first
            // byte is 0xEF and File.ReadAllText still gives "Grüße".
            EXOfile f = EXOfile.OpenWrite(path, 0x20200000u, ref of, "");
            Assert.True(f.IsOpen && f.IsOpenWrite && !f.IsOpenRead && !f.IsDevice);
            Assert.Equal(path, f.FileName);
            Assert.True(f.WriteString("Grüße", 0x10000000u, ref of));
            f.Close();
            Assert.Equal("Grüße", File.ReadAllText(path));
            Assert.Equal(0xEF, File.ReadAllBytes(path)[0]);
        }

        [Theory]
        [InlineData(EXOfile.CreateFileUnicode, new byte[] { 0xFF, 0xFE, 0xE9, 0, 0x20, 0x20 })]
        [InlineData(EXOfile.OEMFile, new byte[] { 0xE9, (byte)'?' })]
        public void EncodingFollowsTheOpenFlags(uint flags, byte[] expected)
        {
            string path = Path.Combine(dir, "e.txt");
            uint of = 0;
            EXOfile f = EXOfile.OpenWrite(new FilePath(path), flags, ref of, "");
            f.WriteString("é\u2020", 0, ref of);
            f.Close();
            Assert.Equal(expected, File.ReadAllBytes(path));
        }

        [Fact]
        public void LengthPositionAndSeekOnAnOpenFile()
        {
            uint of = 0;
            EXOfile f = EXOfile.OpenWrite(Path.Combine(dir, "b.bin"), 0, ref of, "");
            // Only the first 6 of the 8 bytes are written, so both length and position are 6
            // afterwards.
            Assert.True(f.WriteBuffer(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 6, 0, ref of));
            Assert.Equal(6UL, f.Length);
            Assert.Equal(6UL, f.Position);
            // Seek returns the new position: 6 - 4 = 2 counted from the end.
            Assert.Equal(2, f.Seek(-4, EXOfile.End));
            f.Position = 1;
            Assert.Equal(1UL, f.Position);
            // Setting Length to 3 truncates the file, and the test flushes before checking the
            // length.
            f.Length = 3;
            f.Flush();
            Assert.Equal(3UL, f.Length);
            // Sizes and offsets past the native 32-bit range are refused, not cut short.
            Assert.Throws<OverflowException>(() => f.Length = 1UL << 32);
            // Position fails from 2^31 already, while Length fails only at 2^32; after the failed
            // sets the length is still 3.
            Assert.Throws<OverflowException>(() => f.Position = 1UL << 31);
            Assert.Throws<OverflowException>(() => f.Seek(1L << 32, EXOfile.Begin));
            Assert.Equal(3UL, f.Length);
            f.Close();
        }

        [Fact]
        public void OpenWriteFlagsAndFailures()
        {
            uint of = 0;
            // A folder that does not exist gives null and exactly ErrorOpeningFile | causeBadPath,
            // since `of` was 0 before the call.
            Assert.Null(EXOfile.OpenWrite(Path.Combine(dir, "no", "x.txt"), 0, ref of, ""));
            Assert.Equal(EXOfile.ErrorOpeningFile | EXOfile.causeBadPath, of);
            string path = Path.Combine(dir, "d.txt");
            File.WriteAllText(path, "keep");
            // With ErrorFileExists as a flag an existing file is refused; Append then keeps "keep"
            // and adds "!" after it.
            Assert.Null(EXOfile.OpenWrite(path, EXOfile.ErrorFileExists, ref of, ""));
            EXOfile f = EXOfile.OpenWrite(path, EXOfile.Append, ref of, "");
            f.WriteString("!", 0, ref of);
            f.Close();
            Assert.Equal("keep!", File.ReadAllText(path));
        }
    }
}
