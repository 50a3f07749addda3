/*
 * Checks that a loader made from the TwoFiles image writes partition 3 and its files into a
 * controller, reports progress from 0.0 to 1.0, and reports a missing image or address, an unknown
 * controller, or a cancel as errors.
 */
using System;
using System.IO;
using AlleNix;
using Xunit;

namespace Tests.AlleNix_
{
    public class REPSLoaderTests
    {
        static IREPSLoader Built(Heard heard)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            IREPSLoader l = RIFSBuilderTests.TwoFiles(dir).CreateLoaderObject();
            // The folder is gone before the loader is used, so the loader already holds the files'
            // bytes.
            Directory.Delete(dir, true);
            l.ErrorCallback = heard;
            l.ProgressCallback = heard;
            return l;
        }

        [Fact]
        public void LoadWritesThePartitionAndItsFiles()
        {
            string ctl = Controllers.New(20, 1);
            var heard = new Heard();
            IREPSLoader l = Built(heard);
            l.PLA = 20; l.ELA = 1;
            l.Load();
            Assert.Empty(heard.Errors);
            Assert.Equal(0.0, heard.Progress[0]);
            Assert.Equal(1.0, heard.Progress[heard.Progress.Count - 1]);
            string part = Path.Combine(ctl, "part3");
            string[] attrs = File.ReadAllLines(Path.Combine(part, "partition.attrs"));
            // Attribute 2 carries SemanticType 7 and attribute 3 the reserved size; 109 and 7001
            // come from the builder's partition attributes.
            Assert.Contains("2=7", attrs);
            Assert.Contains("3=" + l.ReservedSize, attrs);
            Assert.Contains("103=Settings", attrs);
            Assert.Contains("109=4.2-1-3", attrs);
            Assert.Contains("7001=55", attrs);
            Assert.Contains("6102=122", File.ReadAllLines(Path.Combine(part, "file0.attrs")));
            Assert.Contains("104=Texts", File.ReadAllLines(Path.Combine(part, "file1.attrs")));
            Assert.Equal(300, File.ReadAllBytes(Path.Combine(part, "file1.bin")).Length);
        }

        [Fact]
        public void LoadWithoutImageOrAddressIsReported()
        {
            Controllers.New(20, 2);
            var heard = new Heard();
            var l = new REPSLoader { PLA = 20, ELA = 2, ErrorCallback = heard };
            l.Load();
            IREPSLoader b = Built(heard);
            b.Load();
            // One error comes from the loader with no image, and one from the built loader with no
            // PLA or ELA set.
            Assert.Equal(2, heard.Errors.Count);
            b.PLA = 20; b.ELA = 9;
            b.Load();
            Assert.Equal(3, heard.Errors.Count);
            // None of the failed loads made a partition folder under controller 20.2.
            Assert.Empty(Directory.GetDirectories(Path.Combine(Controllers.Root, "20.2")));
        }

        [Fact]
        public void CancelledLoadStopsAndIsReported()
        {
            string ctl = Controllers.New(20, 3);
            var heard = new Heard();
            IREPSLoader l = Built(heard);
            l.PLA = 20; l.ELA = 3;
            // Heard records a report before OnProgress runs, so the cancel comes at the second
            // report.
            heard.OnProgress = () => { if (heard.Progress.Count == 2) l.CancelLoad(); };
            l.Load();
            Assert.Equal("Load cancelled.", Assert.Single(heard.Errors));
            // The load stopped before file 1's data was written.
            Assert.False(File.Exists(Path.Combine(ctl, "part3", "file1.bin")));
        }
    }
}
