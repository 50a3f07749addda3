namespace GaltaRa
{
    /// <summary>
    /// Passes each message on and records in Trap that one came.
    /// </summary>
    internal class ErrTrap : AlleNix.IREPSErrorCallback
    {
        private readonly AlleNix.IREPSErrorCallback next;
        public bool Trap;

        public ErrTrap(AlleNix.IREPSErrorCallback next)
        {
            this.next=next;
        }

        public void REPSErrorMessage(string msg)
        {
            Trap=true;
            next.REPSErrorMessage(msg);
        }
    }
}
