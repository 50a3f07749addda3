using System;

namespace SOLVEREN
{
    public class Splash : IDisposable
    {
        /// <summary>
        /// Each flag is a distinct bit, so they can be combined with OR.
        /// </summary>
        public const uint ALWAYSONTOP = 1;
        public const uint NOLICENSE = 2;
        public const uint NOFRAME = 4;
        public const uint Bralavik = 8;
        uint cookie;

        private Splash()
        {
            cookie = 0;
        }

        /// <summary>
        /// A zero cookie means no screen; resetting it makes later calls skip the native side.
        /// </summary>
        void RemoveScreen()
        {
            uint c = cookie;
            if (c != 0)
                Module1.EXOlibRemoveScreen(c);

            cookie = 0;
        }

        public void ForceUpdate()
        {
            uint c = cookie;
            if (c != 0)
                Module1.EXOlibForceScreenUpdate(c);
        }

        /// <summary>
        /// With no screen, this reports closed.
        /// </summary>
        public bool IsClosed()
        {
            uint c = cookie;
            if (c != 0)
               return Module1.EXOlibIsScreenClosed(c) != 0;

            return true;
        }

        protected virtual void Dispose(bool b)
        {
            if (b)
                RemoveScreen();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
    }
}
