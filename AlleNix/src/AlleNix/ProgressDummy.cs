namespace AlleNix
{
    /// <summary>
    /// The progress callback that does nothing; Me() is the shared instance that stands for "none".
    /// </summary>
    public class ProgressDummy : IREPSProgressCallback
    {
        private static readonly ProgressDummy me = new ProgressDummy();

        public static ProgressDummy Me() { return me; }

        public void REPSProgress(double ZeroToOne) { }
    }
}
