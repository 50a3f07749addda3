/*
 * Holds two uint flags, bits 22 and 23; the internal constructor blocks outside instantiation.
 */
namespace SOLVEREN
    {
    public sealed class WinProfile
        {
        public const uint PromptYesNoFileNotExists = 4194304u;
        public const uint IgnoreFileNotExists = 8388608u;

        internal WinProfile()
            {
            }
        }
    }
