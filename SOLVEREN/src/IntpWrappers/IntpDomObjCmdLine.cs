using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp;

namespace IntpWrappers
{
/**********************************************************************
 * .NET specific implementation class of object to DOM parameter
 **********************************************************************/

public abstract class ImplCmdLineParam : CmdLineParam
{
    /// <summary>
    /// Tells whether the container rather than this wrapper is responsible for the native object.
    /// Marshalled as one byte on both get and set.
    /// </summary>
    public abstract bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract int GetSize ();

    /// <summary>
    /// Index is the attribute number. Name is index 0 and Arg is index 1.
    /// </summary>
    public abstract string GetByNum ( int Index );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool SetAt ( int Index, string Value );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool ClearAt ( int Index );

    public abstract IStringEnumerator GetEnumerator ();

    /// <summary>
    /// Attribute 0 of the parameter. An unset attribute yields the interpreter's undefined-value
    /// string, never null. The cast to FullCmdLineParam throws for any other subclass.
    /// </summary>
    public virtual unsafe string Name
    {
        get
        {
            // get the value of the attribute with index 0 of
            // this parameter
            char* val = Module1.EXOintpGetAttributeByNumW ( ( ( FullCmdLineParam ) this ).hIntp, 0 );

            // if no value if not defined: return undefined value representation
            if ( val == null )
                return new string ( * ( char** ) ( Module1.__imp_EXOintp_UndefinedAttrW ) );

            // bring value data into a .net string and return it
            return new string ( val );
        }
    }
    /// <summary>
    /// Attribute 1 of the parameter, with the same undefined-value and cast rules as Name.
    /// </summary>
    public virtual unsafe string Arg
    {
        get
        {
            // get the value of the attribute with index 1 of
            // this parameter
            char* val = Module1.EXOintpGetAttributeByNumW ( ( ( FullCmdLineParam ) this ).hIntp, 1 );

            // if no value if not defined: return undefined value representation
            if ( val == null )
                return new string ( * ( char** ) ( Module1.__imp_EXOintp_UndefinedAttrW ) );

            // bring value data into a .net string and return it
            return new string ( val );
        }
    }
};

/**********************************************************************
 * .NET specific implementation class of command line
 **********************************************************************/

public abstract class ImplCmdLine : CmdLine
{
    /// <summary>
    /// Tells whether this command line's native handle belongs to a container, marshalled as one
    /// byte.
    /// </summary>
    public abstract bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract int GetSize ();

    /// <summary>
    /// Pos is passed by ref so the search can report the position of the match.
    /// </summary>
    public abstract CmdLineParam GetByName (string Name, ref ICmdLineEnumerator Pos);

    public abstract ICmdLineEnumerator InsertFirst ( CmdLineParam p );
    public abstract ICmdLineEnumerator InsertLast ( CmdLineParam p );
    public abstract ICmdLineEnumerator InsertBefore ( ICmdLineEnumerator pos, CmdLineParam p );
    public abstract ICmdLineEnumerator InsertAfter ( ICmdLineEnumerator pos, CmdLineParam p );

    public abstract CmdLineParam RemoveAt ( ICmdLineEnumerator Pos );

    /// <summary>
    /// Renders the whole command line as text into str.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Write ( ref string str );

    /// <summary>
    /// InFlags and OutFlags are passed through as bit flags. Codepage selects the output encoding.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool WriteToFile ( string FileName, uint InFlags, ref uint OutFlags,
                                       string ObjName, uint Codepage );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool IsConvertableToCodepage ( uint Codepage, uint InFlags, ref uint OutFlags );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Is7bitAscii ( uint InFlags, ref uint OutFlags );

    public abstract ICmdLineEnumerator GetEnumerator ();
};

/**********************************************************************
 * base implementation class of DOM parameter
 **********************************************************************/

public abstract class CmdLineParamBase : ImplCmdLineParam
{
    public uint hIntp;

    public abstract override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    /// <summary>
    /// With hIntp equal to 0 no copy is attempted and the result is false. A failing copy call,
    /// which returns 0, also yields false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    protected unsafe bool TakeOwnership ()
    {
        // if this wrapper owns an interpreter object
        // -> copy it and take ownership
        uint hIntp_copy = hIntp;

        if ( hIntp_copy != 0 )
        {
            hIntp_copy = Module1.EXOintpCopyIntpObject ( hIntp_copy, 0, null, null );
            if ( hIntp_copy == 0 )
                return false;
            hIntp = hIntp_copy;
        }

        return hIntp != 0;
    }

    /// <summary>
    /// This counts attributes of the single object, not child objects.
    /// </summary>
    public override int GetSize ()
    {
        // return number of attributes in this declaration
        return Module1.EXOintpGetIntpObjectSize ( hIntp );
    }

    /// <summary>
    /// Index is narrowed to ushort, so 65536 wraps to attribute 0 and -1 becomes 65535. Unlike Name
    /// and Arg, an unset attribute gives null here rather than the undefined-value string.
    /// </summary>
    public override unsafe string GetByNum ( int Index )
    {
        // get the value of the attribute 
        char* val = Module1.EXOintpGetAttributeByNumW ( hIntp, ( ushort ) Index );

        // if no value if not defined: return undefined value representation
        if ( val == null )
            return null;

        // bring value data into a .net string and return it
        return new string ( val );
    }

    [return: MarshalAs (UnmanagedType.U1)]
    public override unsafe bool ClearAt ( int Index )
    {
        // clear the value of the attribute
        return Module1.EXOintpSetAttributeAtW ( hIntp, ( ushort ) Index, * ( int* ) ( Module1.__imp_EXOintp_UndefinedAttrW ) ) != 0;
    }

    /// <summary>
    /// The iterator walks attribute indices 0 to GetSize()-1 of this handle.
    /// </summary>
    public override IStringEnumerator GetEnumerator ()
    {
        return new ObjIterator ( hIntp );
    }
};

/**********************************************************************
 * base implementation class of DOM parameter with destructor
 **********************************************************************/

public abstract partial class DisposableCmdLineParam : CmdLineParamBase, IDisposable
{
    /// <summary>
    /// True while this wrapper alone is responsible for the native object. The container insert
    /// methods clear it.
    /// </summary>
    public bool autonomus;

    /// <summary>
    /// owner simply reports autonomus. Only the getter is shown here.
    /// </summary>
    public override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)]
        get
        {
            return autonomus;
        }
    }

    /// <summary>
    /// Standard dispose pattern: release through Dispose(true), then skip finalization because
    /// cleanup is already done.
    /// </summary>
    public void Dispose ()
    {
        Dispose ( true );
        GC.SuppressFinalize ( this );
    }
};

/**********************************************************************
 * base implementation class of full qualified DOM parameter
 * (can be used in collections)
 **********************************************************************/

public sealed partial class FullCmdLineParam : DisposableCmdLineParam
{
    /// <summary>
    /// Returns the same attribute iterator as the base class. Sealing stops further overrides.
    /// </summary>
    public sealed override IStringEnumerator GetEnumerator ()
    {
        return new ObjIterator ( hIntp );
    }
};

/**********************************************************************
 * base implementation class of command line
 **********************************************************************/

public abstract class CmdLineBase : ImplCmdLine
{
    /// <summary>
    /// Native handle of the command line. A value of 0 means no object.
    /// </summary>
    public uint hIntp;

    public abstract override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract override ICmdLineEnumerator InsertFirst ( CmdLineParam p );
    public abstract override ICmdLineEnumerator InsertLast ( CmdLineParam p );
    public abstract override ICmdLineEnumerator InsertBefore ( ICmdLineEnumerator pos, CmdLineParam p );
    public abstract override ICmdLineEnumerator InsertAfter ( ICmdLineEnumerator pos, CmdLineParam p );

    public abstract override CmdLineParam GetByName ( string name, ref ICmdLineEnumerator i );
    public abstract override CmdLineParam RemoveAt ( ICmdLineEnumerator i );

    /// <summary>
    /// With hIntp equal to 0 no copy is attempted and the result is false. A failing handle copy,
    /// which returns 0, also yields false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    protected unsafe bool TakeOwnership ()
    {
        // if this wrapper owns an interpreter object
        // -> copy it and take ownership
        uint hIntp_copy = hIntp;

        if ( hIntp_copy != 0 )
        {
            hIntp_copy = Module1.EXOintpCopyIntpHandle ( hIntp_copy, 0, null, null );
            if ( hIntp_copy == 0 )
                return false;
            hIntp = hIntp_copy;
        }

        return hIntp != 0;
    }

    /// <summary>
    /// This counts the parameters contained in the command line.
    /// </summary>
    public override int GetSize ()
    {
        return Module1.EXOintpGetIntpHandleSize ( hIntp );
    }

    /// <summary>
    /// The native text is copied into a managed string. The result is always true.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public override unsafe bool Write ( ref string str )
    {
        char* val = Module1.EXOintpWriteToStringW ( hIntp );

        // return result
        str = new string ( val );
        return true;
    }

    /// <summary>
    /// Starts at the sentinel position -1, before the first parameter. Current throws until the
    /// enumerator has moved to a real element.
    /// </summary>
    public override unsafe ICmdLineEnumerator GetEnumerator ()
    {
        return new CmdLineEnumerator ( ( FullCmdLine ) this, ( __POSITION* ) - 1 );
    }
};

/**********************************************************************
 * base implementation class of command line with destructor
 **********************************************************************/

public abstract partial class DisposableCmdLine : CmdLineBase, IDisposable
{
    /// <summary>
    /// True while this wrapper alone owns the native command line.
    /// </summary>
    public bool autonomus;

    public override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)]
        get
        {
            return autonomus;
        }
    }

    public void Dispose ()
    {
        Dispose ( true );
        GC.SuppressFinalize ( this );
    }
};

/**********************************************************************
 * full qualified command line class
 **********************************************************************/

public abstract class CmdLineContainer : DisposableCmdLine
{
    /// <summary>
    /// Wraps the parameter at pos in a new FullCmdLineParam each time it is called.
    /// </summary>
    internal unsafe FullCmdLineParam GetSubObjAt ( __POSITION* pos )
    {
        // return a handle of an object of this container
        uint hIntp_Obj = Module1.EXOintpGetIntpObjectAt ( hIntp, pos );

        // wrap into a full CmdLineParam and return it
        return new FullCmdLineParam ( hIntp_Obj );
    }

    /// <summary>
    /// Ownership moves to the container in this order: owner set, handle inserted, autonomus
    /// cleared. p must derive from both CmdLineParamBase and DisposableCmdLineParam or the casts
    /// throw.
    /// </summary>
    public override unsafe ICmdLineEnumerator InsertFirst ( CmdLineParam p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectFirst ( hIntp, ( ( CmdLineParamBase ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( DisposableCmdLineParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CmdLineEnumerator ( ( FullCmdLine ) this, pos );
    }

    /// <summary>
    /// Same ownership transfer as InsertFirst, but appends at the end.
    /// </summary>
    public override unsafe ICmdLineEnumerator InsertLast ( CmdLineParam p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectLast ( hIntp, ( ( CmdLineParamBase ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( DisposableCmdLineParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CmdLineEnumerator ( ( FullCmdLine ) this, pos );
    }

    /// <summary>
    /// pos must be a CmdLineEnumerator. Its raw position is handed to the native insert, so it must
    /// come from this same container.
    /// </summary>
    public override unsafe ICmdLineEnumerator InsertBefore ( ICmdLineEnumerator pos, CmdLineParam p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* I = Module1.EXOintpInsertIntpObjectBefore ( hIntp,
                        ( ( CmdLineEnumerator ) pos ).pos, ( ( CmdLineParamBase ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( DisposableCmdLineParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CmdLineEnumerator ( ( FullCmdLine ) this, I );
    }

    /// <summary>
    /// Same contract as InsertBefore, but the object is placed after pos.
    /// </summary>
    public override unsafe ICmdLineEnumerator InsertAfter ( ICmdLineEnumerator pos, CmdLineParam p )
    {
        // set ownership to the container
        ( ( IntpBase ) p ).owner = true;

        // insert the object
        __POSITION* I = Module1.EXOintpInsertIntpObjectAfter ( hIntp,
                        ( ( CmdLineEnumerator ) pos ).pos, ( ( CmdLineParamBase ) p ).hIntp );

        // the wrapper is no more the owner
        ( ( DisposableCmdLineParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new CmdLineEnumerator ( ( FullCmdLine ) this, I );
    }
};

/**********************************************************************
 * full qualified profile parameter iterator class
 **********************************************************************/

public class ProfileParamEnumerator : IProfileParamEnumerator
{
    /// <summary>
    /// The section whose handle the position belongs to.
    /// </summary>
    public FullSection cont;
    /// <summary>
    /// A null position means past the end. The sentinel -1 means before the first element.
    /// </summary>
    public unsafe __POSITION* pos;

    public unsafe ProfileParamEnumerator ( FullSection cont, __POSITION* pos )
    {
        this.cont = cont;
        this.pos = pos;
    }

    /// <summary>
    /// Every access builds a new wrapper. It throws InvalidOperationException on null (end) and on
    /// -1 (before start).
    /// </summary>
    public virtual unsafe ProfileParam Current
    {
        get
        {
            // check for a valid iterator
            if ( pos == null || ( int ) pos == -1 )
                throw new InvalidOperationException ( "EXOintp .NET IEnumerator is out of bounds" );

            // return the DOM parameter
            return new FullProfileParam
                   ( Module1.EXOintpGetIntpObjectAt ( cont.hIntp, pos ) );
        }
    }

    /// <summary>
    /// Returns to the before-first sentinel and does not touch the section.
    /// </summary>
    public virtual unsafe void Reset ()
    {
        pos = ( __POSITION * ) - 1;
    }
};

/**********************************************************************
 * full qualified section iterator class
 **********************************************************************/

public class ProfileSectionEnumerator : IProfileSectionEnumerator
{
    public FullProfile cont;
    public unsafe __POSITION* pos;

    public unsafe ProfileSectionEnumerator ( FullProfile cont, __POSITION* pos )
    {
        this.cont = cont;
        this.pos = pos;
    }

    /// <summary>
    /// Builds a new FullSection from the handle at pos. It throws for null and for the -1 sentinel.
    /// </summary>
    public virtual unsafe ProfileSection Current
    {
        get
        {
            // check for a valid iterator
            if ( pos == null || ( int ) pos == -1 )
                throw new InvalidOperationException ( "EXOintp .NET IEnumerator is out of bounds" );

            // return the DOM section
            return new FullSection
                   ( Module1.EXOintpGetIntpHandleAt ( cont.hIntp, pos ) );
        }
    }

    /// <summary>
    /// Returns to the before-first sentinel.
    /// </summary>
    public virtual unsafe void Reset ()
    {
        pos = ( __POSITION * ) - 1;
    }
};

/**********************************************************************
 * full qualified control directive iterator class
 **********************************************************************/

public class CtrlDirEnumerator : ICtrlDirEnumerator
{
    public FullCtrlDir cont;
    public unsafe __POSITION* pos;

    public unsafe CtrlDirEnumerator ( FullCtrlDir cont, __POSITION* pos )
    {
        this.cont = cont;
        this.pos = pos;
    }

    /// <summary>
    /// Builds a new FullCtrlDirCntrl from the object at pos. It throws for null and for the -1
    /// sentinel.
    /// </summary>
    public virtual unsafe CtrlDirCntrl Current
    {
        get
        {
            // check for a valid iterator
            if ( pos == null || ( int ) pos == -1 )
                throw new InvalidOperationException ( "EXOintp .NET IEnumerator is out of bounds" );

            // return the DOM parameter
            return new FullCtrlDirCntrl
                   ( Module1.EXOintpGetIntpObjectAt ( cont.hIntp, pos ) );
        }
    }

    /// <summary>
    /// Returns to the before-first sentinel.
    /// </summary>
    public virtual unsafe void Reset ()
    {
        pos = ( __POSITION * ) - 1;
    }
};

/**********************************************************************
 * full qualified command line parameter iterator class
 **********************************************************************/

public class CmdLineEnumerator : ICmdLineEnumerator
{
    public FullCmdLine cont;
    public unsafe __POSITION* pos;

    public unsafe CmdLineEnumerator ( FullCmdLine cont, __POSITION* pos )
    {
        this.cont = cont;
        this.pos = pos;
    }

    /// <summary>
    /// Builds a new FullCmdLineParam from the object at pos. It throws for null and for the -1
    /// sentinel.
    /// </summary>
    public virtual unsafe CmdLineParam Current
    {
        get
        {
            // check for a valid iterator
            if ( pos == null || ( int ) pos == -1 )
                throw new InvalidOperationException ( "EXOintp .NET IEnumerator is out of bounds" );

            // return the DOM parameter
            return new FullCmdLineParam
                   ( Module1.EXOintpGetIntpObjectAt ( cont.hIntp, pos ) );
        }
    }

    /// <summary>
    /// Returns to the before-first sentinel.
    /// </summary>
    public virtual unsafe void Reset ()
    {
        pos = ( __POSITION * ) - 1;
    }
};
}
