using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;


namespace Intp.Wrappers
{
/**********************************************************************
 * .NET specific implementation class of object iterator
 **********************************************************************/

public class ObjIterator : StringIterator
{
    /// <summary>
    /// Handle whose attributes are iterated.
    /// </summary>
    protected uint hIntp;
    /// <summary>
    /// Attribute index. -1 means before the first attribute.
    /// </summary>
    protected int pos;

    public ObjIterator ( uint hIntp )
    {
        this.hIntp = hIntp;
        Reset ();
    }

    /// <summary>
    /// The attribute at the current index; an undefined one reads as the undefined marker.
    /// </summary>
    public virtual unsafe string Current
    {
        get { return WrapperSteps.Get ( hIntp, pos ); }
    }

    /// <summary>
    /// After Reset the first MoveNext lands on index 0.
    /// </summary>
    public virtual void Reset ()
    {
        pos = -1;
    }

    /// <summary>
    /// The size is read again on every step, so changes to the attribute count during iteration
    /// take effect at once. For an object with 3 attributes, MoveNext returns true for indices 0, 1
    /// and 2, then false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public virtual bool MoveNext ()
    {
        // increment index
        pos++;

        // return false if this is the end of the container
        return pos < Module1.EXOintpGetIntpObjectSize ( hIntp );
    }
}
}
