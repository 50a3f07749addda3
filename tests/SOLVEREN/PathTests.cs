/*
 * Tests EXOfile path helpers and DomainCx virtual path translation. A path starting with
 * "DOMAIN:\" is mapped into the project folder of the context's domain, with '\' turned into '/',
 * and UnTransVirtPath maps it back. Each DomainCx has its own domain, while DefaultCx uses a
 * static one. Project sets _EXOlibpath to build a project domain for a given folder.
 */
using System.IO;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class PathTests
    {
        class Project : DomainCx.tProjectDomain { public Project(string p) { _EXOlibpath = p; } }

        [Fact]
        public void FileExistsAndPathParts()
        {
            string file = Path.GetTempFileName();
            Assert.True(EXOfile.FileExists(file));
            // A folder counts as existing too.
            Assert.True(EXOfile.FileExists(Path.GetTempPath()));
            Assert.False(EXOfile.FileExists(file + ".missing"));
            File.Delete(file);
            Assert.Equal("name.json", EXOfile.GetFilePart(@"C:\dir\sub\name.json"));
            Assert.Equal(@"C:\dir\sub\", EXOfile.GetDirPart(@"C:\dir\sub\name.json"));
            // MakeOSPath turns every '\' into '/'.
            Assert.Equal("dir/sub/name.json", (string)new FilePath(@"dir\sub\name.json").MakeOSPath());
        }

        [Fact]
        public void TranslatesVirtualPathsAgainstTheDomain()
        {
            uint of = 0;
            DomainCx cx = new DomainCx();
            cx.Domain = new DomainCx.tGlobalContext();
            // A global context has no project folder, so the path comes back unchanged and `of` is
            // set to 1.
            Assert.Equal(@"DOMAIN:\a.txt", cx.TransVirtPath(@"DOMAIN:\a.txt", 0, ref of));
            Assert.Equal(1u, of);
            string root = Path.Combine(Path.GetTempPath(), "prj");
            // root is given with a trailing '/', and the translated path below still has a single
            // '/' after root.
            cx.Domain = new Project(root + "/");
            DomainCx other = new DomainCx();
            other.Domain = new Project(root + "2");
            // The domain is set through a new DefaultCx instance, yet the static
            // DefaultCx.TransVirtPath uses it, so that domain is shared.
            new DefaultCx().Domain = new Project(root + "0");
            Assert.Equal("/plain/a.txt", cx.TransVirtPath("/plain/a.txt", 0, ref of));
            Assert.Equal(root + "/set/a.json", cx.TransVirtPath(@"DOMAIN:\set\a.json", 0, ref of));
            Assert.Equal(root + "2/set/a.json", other.TransVirtPath(@"DOMAIN:\set\a.json", 0, ref of));
            // The "domain:" prefix is matched regardless of case.
            Assert.Equal(root + "0/set/a.json", DefaultCx.TransVirtPath(@"domain:\set\a.json", 0, ref of));
            Assert.Equal(@"DOMAIN:\set\a.json", cx.UnTransVirtPath(root + "/set/a.json"));
            // root + "x/a" does not start with the default domain's folder root + "0", so it comes
            // back unchanged.
            Assert.Equal(root + "x/a", DefaultCx.UnTransVirtPath(root + "x/a", 0, ref of));
            // The description shows root without the trailing '/' it was given.
            Assert.Equal("project domain: " + root, cx.Description);
            Assert.Equal("project domain: " + root + "2", other.Description);
        }
    }
}
