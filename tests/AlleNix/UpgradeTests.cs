/*
 * Tests Upgrade, which reads an upgrade image's header details when UpgradeFile is set, then loads
 * the image into a controller partition and commits it. Load and Commit give -1 on success and 0
 * on failure.
 */
using System;
using System.IO;
using GaltaRa;
using RenriRix;
using Xunit;

namespace Tests.AlleNix_
{
    public class UpgradeTests
    {
        [Fact]
        public void UpgradeFileIsReadLoadedAndCommitted()
        {
            string ctl = Controllers.New(21, 1);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rifs");
            var b = new RIFSBuilder { PartitionNumber = 2, Name = "Firmware" };
            b.IncludeFileFromMemory(new byte[700], "fw.bin");
            // version 4.2-1-3, EXOreal model 3021, variant 2, flags 0x11, model "EXOcompact"
            b.ExtraHeader = new byte[] { 4, 2, 1, 3, 0xCD, 0x0B, 0, 0, 2, 0x11, 0, 0, 0, (byte)'E', (byte)'X', (byte)'O', (byte)'c', (byte)'o', (byte)'m', (byte)'p', (byte)'a', (byte)'c', (byte)'t', 0 };
            b.StoreImageFile(file);

            var heard = new Heard();
            var u = new Upgrade { PartitionNumber = 2, ErrorCallback = heard, ProgressCallback = heard };
            u.UpgradeFile = file;
            // The address may follow the file: Load uses the one set last.
            u.PLA = 21;
            u.ELA = 1;
            // Deleting the file before the header values are read shows that setting UpgradeFile
            // already read them, and Load below still succeeds without the file.
            File.Delete(file);
            Assert.Equal("EXOcompact", u.ModelName);
            Assert.Equal("4.2-1-3", u.ImageVer);
            Assert.Equal(3021, u.EXOrealModel);
            Assert.Equal(2, u.HardwareVariant);
            Assert.Equal(0x11, u.CompatibilityFlags);
            Assert.Equal(-1, u.Load(0));
            Assert.Equal(-1, u.Commit(0));
            Assert.Empty(heard.Errors);
            // Committing marks partition 2 with attribute 6 set to started.
            Assert.Contains("6=started", File.ReadAllLines(Path.Combine(ctl, "part2", "partition.attrs")));
            u.Dispose();
        }

        [Fact]
        public void CommitBeforeLoadAndLoadWithoutFileFail()
        {
            Controllers.New(21, 2);
            var heard = new Heard();
            var u = new Upgrade { PLA = 21, ELA = 2, ErrorCallback = heard };
            // Commit before any Load fails with an error, and so does Load with no UpgradeFile,
            // one error each.
            Assert.Equal(0, u.Commit(0));
            Assert.Equal(0, u.Load(0));
            Assert.Equal(2, heard.Errors.Count);
        }
    }
}
