using SOLVEREN.EXOintp;

namespace IntpWrappers
{
/**********************************************************************
 * base implementation class of control directive container
 **********************************************************************/

public abstract class ControlDirectoryBase : OwnedCtrlDir
{
    /// <summary>
    /// Wraps the object at pos in a new FullCtrlDirCntrl. Each call gives a fresh wrapper around
    /// the same native handle, so comparing results by reference says nothing.
    /// </summary>
    internal unsafe FullCtrlDirCntrl GetSubObjAt ( __POSITION* pos )
    {
        // return a handle of an object of this container
        uint hIntp_Obj = Module1.EXOintpGetIntpObjectAt ( hIntp, pos );

        // wrap into a full CtrlDirCntrl and return it
        return new FullCtrlDirCntrl ( hIntp_Obj );
    }

    /// <summary>
    /// The steps run in this order: mark the wrapper as owned, insert its handle, then clear
    /// autonomus. After this the container holds the handle and the wrapper no longer counts as its
    /// owner. The returned enumerator points at the new element.
    /// </summary>
    public override unsafe ICtrlDirEnumerator InsertFirst ( CtrlDirCntrl p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectFirst ( hIntp, ( ( NativeCtrlDirCntrl ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( OwnedCtrlDirCntrl ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CtrlDirEnumerator ( ( FullCtrlDir ) this, pos );
    }

    /// <summary>
    /// Same ownership steps as InsertFirst, but appends at the end. The returned enumerator points
    /// at the appended element.
    /// </summary>
    public override unsafe ICtrlDirEnumerator InsertLast ( CtrlDirCntrl p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectLast ( hIntp, ( ( NativeCtrlDirCntrl ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( OwnedCtrlDirCntrl ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CtrlDirEnumerator ( ( FullCtrlDir ) this, pos );
    }

    /// <summary>
    /// pos must be a CtrlDirEnumerator of this container. Any other ICtrlDirEnumerator fails the
    /// cast inside the insert call, after owner has already been set to true.
    /// </summary>
    public override unsafe ICtrlDirEnumerator InsertBefore ( ICtrlDirEnumerator pos, CtrlDirCntrl p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* I = Module1.EXOintpInsertIntpObjectBefore ( hIntp,
            ( ( CtrlDirEnumerator ) pos ).pos, ( ( NativeCtrlDirCntrl ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( OwnedCtrlDirCntrl ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CtrlDirEnumerator ( ( FullCtrlDir ) this, I );
    }

    /// <summary>
    /// Same contract as InsertBefore, but places the object after pos. The result points at the new
    /// element.
    /// </summary>
    public override unsafe ICtrlDirEnumerator InsertAfter ( ICtrlDirEnumerator pos, CtrlDirCntrl p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* I = Module1.EXOintpInsertIntpObjectAfter ( hIntp,
            ( ( CtrlDirEnumerator ) pos ).pos, ( ( NativeCtrlDirCntrl ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( OwnedCtrlDirCntrl ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CtrlDirEnumerator ( ( FullCtrlDir ) this, I );
    }
}
}
