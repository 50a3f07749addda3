/*
 * Pairs a thread-exception handler delegate, built once in the constructor, with a stored
 * main-loop pointer.
 */
using System.Threading;

internal class CNetEvHandler
{
    public ThreadExceptionEventHandler handler;
    public unsafe CHapOverload* mainloop;

    public unsafe CNetEvHandler(CHapOverload* pML)
    {
        handler = new ThreadExceptionEventHandler(OnThreadException);
        mainloop = pML;
    }

    /// <summary>
    /// Lets an instance stand in for its delegate wherever a ThreadExceptionEventHandler is
    /// expected.
    /// </summary>
    public static implicit operator ThreadExceptionEventHandler(CNetEvHandler netEvHandler)
    {
        return netEvHandler.handler;
    }

    public void OnThreadException(object sender, ThreadExceptionEventArgs t)
    {
        _ = t.Exception;
    }
}
