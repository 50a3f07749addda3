/*
 * Exercises FileLoader on a prepared controller: finding a file by name, copying it out with
 * progress and error callbacks, failing on a missing file or controller, and cancelling. Each test
 * uses its own PLA, and 32 is never prepared.
 */
using System;
using System.IO;
using DalmeTia;
using Xunit;

namespace Tests.AlleNix_
{
    public class FileLoaderTests
    {
        /// <summary>Controller PLA.1 whose partition 1 holds file 7, "Setup.cdp", of 300 bytes.</summary>
        static byte[] Prepare(byte pla)
        {
            string part = Controllers.Partition(Controllers.New(pla, 1), 1, "109=4.2-1-3");
            File.WriteAllLines(Path.Combine(part, "file7.attrs"), new[] { "103=Setup.cdp", "6102=12" });
            byte[] data = new byte[300];
            // Seeding with the PLA makes the bytes repeatable for each test, so the copy can be
            // compared byte for byte.
            new Random(pla).NextBytes(data);
            File.WriteAllBytes(Path.Combine(part, "file7.bin"), data);
            return data;
        }

        static FileLoader Loader(byte pla) => new FileLoader { PLA = pla, ELA = 1, EXOlinePort = IntPtr.Zero, PartitionNumber = 1 };

        [Fact]
        public void FileIsFoundByNameAndCopiedOut()
        {
            byte[] data = Prepare(30);
            string dir = Directory.CreateDirectory(Path.Combine(Controllers.Root, "out30")).FullName;
            var r = new Heard();
            using (FileLoader f = Loader(30))
            {
                // Matches the stored "Setup.cdp" although the case differs.
                uint no = f.GetFileNumber("SETUP.cdp");
                f.ProgressCallback = r;
                f.ErrorCallback = r;
                Assert.Equal(7u, no);
                Assert.True(f.MoveFromController(dir + "\\" + "Setup.cdp", no));
            }
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "Setup.cdp")));
            Assert.Equal(1.0, r.Progress[r.Progress.Count - 1]);
            Assert.Empty(r.Errors);
        }

        [Fact]
        public void MissingNameFileOrControllerFails()
        {
            Prepare(31);
            string target = Path.Combine(Controllers.Root, "out31.cdp");
            var r = new Heard();
            using (FileLoader f = Loader(31))
            {
                // An unknown name gives uint.MaxValue; the callback is set only after this, so the
                // errors counted below come from the two moves.
                Assert.Equal(uint.MaxValue, f.GetFileNumber("Other.cdp"));
                f.ErrorCallback = r;
                Assert.False(f.MoveFromController(target, 8));
                Assert.Single(r.Errors);
                // With no controller 32, the move of file 7 that would succeed now fails and adds
                // the second error.
                f.PLA = 32;
                Assert.False(f.MoveFromController(target, 7));
                Assert.Equal(2, r.Errors.Count);
            }
        }

        [Fact]
        public void CancelledMoveFailsAndTheNextStartsAfresh()
        {
            byte[] data = Prepare(33);
            string target = Path.Combine(Controllers.Root, "out33.cdp");
            using (FileLoader f = Loader(33))
            {
                // CancelMove runs at the first progress report, so the copy stops part way and
                // leaves a shorter file behind.
                f.ProgressCallback = new Heard { OnProgress = f.CancelMove };
                Assert.False(f.MoveFromController(target, 7));
                Assert.True(File.ReadAllBytes(target).Length < data.Length);
                f.ProgressCallback = null;
                // Without the callback the next move succeeds and overwrites the partial file in
                // full, so a cancel does not carry over to the next move.
                Assert.True(f.MoveFromController(target, 7));
            }
            Assert.Equal(data, File.ReadAllBytes(target));
        }
    }
}
