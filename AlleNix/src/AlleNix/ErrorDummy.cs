namespace AlleNix
{
    /// <summary>
    /// The error callback that does nothing; Me() is the shared instance that stands for "none".
    /// </summary>
    public class ErrorDummy : IREPSErrorCallback
    {
        private static readonly ErrorDummy me = new ErrorDummy();

        public static ErrorDummy Me() { return me; }

        public void REPSErrorMessage(string msg) { }
    }
}
