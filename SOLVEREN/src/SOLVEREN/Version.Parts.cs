/*
 * Builds a native CVersion from four parts and formats one back into a managed string.
 */
namespace SOLVEREN
{
    public partial class Version
    {
        public unsafe Version(int generation, int version, int branch, int revision)
        {
            // The 16 bytes hold the four int parts at 4 bytes each.
            versionPointer = (CVersion*)Module1.@new(16u);
            versionPointer->generation = generation;
            versionPointer->version = version;
            versionPointer->branch = branch;
            versionPointer->revision = revision;
        }

        /// <summary>
        /// All four parts, as FormatVersion writes them with branch and revision.
        /// </summary>
        public static unsafe explicit operator System.String(Version v)
        {
            // A null Version converts to a null string.
            if ((object)v == null) return null;
            sbyte* text = stackalloc sbyte[64];
            Module1.FormatVersion(v.versionPointer, 1, 1, text);
            return new System.String(text);
        }
    }
}
