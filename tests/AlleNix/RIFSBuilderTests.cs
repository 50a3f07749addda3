/*
 * Tests RIFSBuilder, which gathers files, their attributes and partition data into an image that
 * it stores or hands to a loader. The tests cover reading a stored image back, the size margins,
 * file numbering and naming, and building from a configuration file. Heard and TwoFiles serve the
 * other AlleNix tests too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleNix;
using RenriRix;
using Xunit;

namespace Tests.AlleNix_
{
    /// <summary>Records what the callbacks hear; OnProgress runs at each progress report.</summary>
    class Heard : IREPSErrorCallback, IREPSProgressCallback
    {
        public readonly List<string> Errors = new List<string>();
        public readonly List<double> Progress = new List<double>();
        /// <summary>
        /// Runs after the report is recorded, so Progress.Count already includes the current
        /// report.
        /// </summary>
        public Action OnProgress;
        public void REPSErrorMessage(string msg) { Errors.Add(msg); }
        public void REPSProgress(double ZeroToOne) { Progress.Add(ZeroToOne); OnProgress?.Invoke(); }
    }

    public class RIFSBuilderTests
    {
        /// <summary>Two files with attributes, partition attributes and metadata: the image built in a temp folder.</summary>
        internal static RIFSBuilder TwoFiles(string dir)
        {
            File.WriteAllBytes(Path.Combine(dir, "app.dpe"), new byte[] { 1, 2, 3, 0, 10, 255 });
            var b = new RIFSBuilder { PartitionNumber = 3, SemanticType = 7, Name = "Settings", ExtraHeader = new byte[] { 9, 8 } };
            // Each include returns the new file's index, counting from 0 in the order files are
            // added.
            Assert.Equal(0, b.IncludeFile(Path.Combine(dir, "app.dpe")));
            Assert.Equal(1, b.IncludeFileFromMemory(new byte[300], "texts.ctx"));
            b.AddFileAttribute(RIFSBuilder.AttrEXOLLn, 0, 122);
            b.AddFileAttributeString(RIFSBuilder.AttrFileDescription, 1, "Texts");
            b.set_Attribute(109, "4.2-1-3");
            b.AddPartitionAttribute(7001, 55);
            return b;
        }

        [Fact]
        public void StoredImageReadsBackWithItsMetadata()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                RIFSBuilder b = TwoFiles(dir);
                b.StoreImageFile(Path.Combine(dir, "part.rifs"));
                IREPSLoader built = b.CreateLoaderObject();

                var l = new REPSLoader();
                l.InitializeFromFile(Path.Combine(dir, "part.rifs"));
                Assert.Equal(3, l.PartitionNumber);
                Assert.Equal(1, l.SyntacticType);
                Assert.Equal(7, l.SemanticType);
                Assert.Equal("Settings", l.Name);
                Assert.Equal(new byte[] { 9, 8 }, l.ExtraHeader);
                Assert.Equal(built.ReservedSize, l.ReservedSize);
                Assert.Equal(built.ImageSize, l.ImageSize);
                // 306 is the 6 bytes of app.dpe plus the 300 of texts.ctx, so the image is larger
                // than the file data alone.
                Assert.True(l.ImageSize > 306);
                Assert.Equal("4.2-1-3", b.get_Attribute(109));
                // Neither attribute was set, so the builder made them from the included path: its
                // file part, then its extension.
                Assert.Equal("app.dpe", b[RIFSBuilder.AttrFileName, 0]);
                Assert.Equal("dpe", b[RIFSBuilder.AttrEXOLType, 0]);
                Assert.Equal(122, b[RIFSBuilder.AttrEXOLLn, 0]);
                b.Dispose();
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void MarginsGiveFileMaxSizeAndReservedSize()
        {
            var b = new RIFSBuilder { GenerateFileName = false, GenerateEXOLAttributes = false };
            b.IncludeFileFromMemory(new byte[1000]);
            IREPSLoader l = b.CreateLoaderObject();
            // file: 1000 + 10% + 256; attributes: "1356" (4) + 10% + 256; partition: 1356 + 260 + 10% + 10000, to 4 KiB
            Assert.Equal(1356, b[RIFSBuilder.AttrFileMaxSize, 0]);
            // 1356 + 260 = 1616; plus 10% is 1777.6; plus 10000 is 11777.6, which rounds up to
            // three 4096-byte blocks, 12288.
            Assert.Equal(12288, l.ReservedSize);
            b.FileSizeMarginPercent = 0; b.FileSizeMarginAbsolute = 0; b.PartitionSizeMarginAbsolute = 20000;
            b.IncludeFileFromMemory(new byte[10]);
            // files 1356 + 10; attributes "1356", "10" (6) + 256; partition 1628 + 10% + 20000, to 4 KiB
            Assert.Equal(24576, b.CreateLoaderObject().ReservedSize);
            Assert.Equal(10, b[RIFSBuilder.AttrFileMaxSize, 1]);
        }

        [Fact]
        public void FilesAreNumberedInOrderAndNamedByTheirFilePart()
        {
            var heard = new Heard();
            var b = new RIFSBuilder { ErrorCallback = heard };
            // Either a backslash or a slash ends the folder part, and only what follows is kept as
            // the name.
            Assert.Equal(0, b.IncludeFileFromMemory(new byte[1], @"C:\proj\a.dpe"));
            Assert.Equal(1, b.IncludeFileFromMemory(new byte[1], "dir/b.ctx"));
            Assert.Equal(2, b.IncludeFileFromMemory(new byte[1]));
            // A name set through the indexer before the build is kept.
            b[RIFSBuilder.AttrFileName, 1] = "kept.ctx";
            Assert.NotNull(b.CreateLoaderObject());
            Assert.Equal("a.dpe", b[RIFSBuilder.AttrFileName, 0]);
            Assert.Equal("kept.ctx", b[RIFSBuilder.AttrFileName, 1]);
            Assert.Null(b[RIFSBuilder.AttrFileName, 2]);
            // File 2 has no name, which costs only a warning: the build above still gave a loader.
            Assert.StartsWith("Warning: No filename", Assert.Single(heard.Errors));
            Assert.Equal(-1, b.IncludeFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".none")));
            // After a failed include the build gives null, and two more messages have been heard
            // by now.
            Assert.Null(b.CreateLoaderObject());
            Assert.Equal(3, heard.Errors.Count);
        }

        [Fact]
        public void ConfigurationBuildsTheSameImage()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                File.WriteAllBytes(Path.Combine(dir, "app.dpe"), new byte[] { 1, 2, 3 });
                File.WriteAllLines(Path.Combine(dir, "part.cfg"), new[] {
                    "# partition 3", "Partition=3", "SemanticType=7", "Name=Settings", "109=4.2-1-3",
                    "File=" + Path.Combine(dir, "app.dpe"), "EXOLLn=122", "FileDescription=App" });
                var b = new RIFSBuilder();
                // The # line is skipped, File= adds a file, and the EXOLLn and FileDescription
                // lines after it land on that file, index 0.
                b.LoadFromConfig(Path.Combine(dir, "part.cfg"));
                Assert.Equal(3, b.PartitionNumber);
                Assert.Equal("Settings", b.Name);
                Assert.Equal("4.2-1-3", b.get_Attribute(109));
                // Values from the configuration stay strings, unlike the int 122 that TwoFiles
                // passes to AddFileAttribute.
                Assert.Equal("122", b[RIFSBuilder.AttrEXOLLn, 0]);
                Assert.Equal("App", b[RIFSBuilder.AttrFileDescription, 0]);
                Assert.Equal(7, b.CreateLoaderObject().SemanticType);
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
