/// <summary>
/// Idle handler: while the checkpoint call returns nonzero, it pumps the library message queue once
/// per check.
/// </summary>
internal class CEXOlibOnIdle
{
    public System.EventHandler dOnIdle;

    public void OnIdle(object sender, System.EventArgs t)
    {
        while (Module1._EXOlib_ISM_CheckPoint() != 0)
            Module1.EXOlibDoMsgQueue();
    }
}
