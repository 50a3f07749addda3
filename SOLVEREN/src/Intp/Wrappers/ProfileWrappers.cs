using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{

/**********************************************************************
 * .NET specific implementation class of object to domain profile parameter
 **********************************************************************/

public abstract class ImplProfileParam : ProfileParam
{
    public abstract bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract int GetSize ();

    public abstract string GetByNum(int Index);

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool SetAt ( int Index, string Value );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool ClearAt ( int Index );

    public abstract StringIterator GetEnumerator();

    /// <summary>
    /// Attribute 0. An unset attribute gives the undefined-value string, never null. Any subclass
    /// that is not a ProfileParamBase fails the cast.
    /// </summary>
    public virtual unsafe string Name
    {
        get
        {
            // get the value of the attribute with index 0 of
            // this profile parameter
            char* val = Module1.EXOintpGetAttributeByNumW(((ProfileParamBase)this).hIntp, 0);

            // if no value if not defined: return undefined value representation
            if ( val == null )
                return new string (*(char**)(Module1.__imp_EXOintp_UndefinedAttrW));

            // bring value data into a .net string and return it
            return new string (val);
        }
    }
    /// <summary>
    /// Attribute 1, with the same undefined-value rule as Name.
    /// </summary>
    public virtual unsafe string Value
    {
        get
        {
            // get the value of the attribute with index 1 of
            // this profile parameter
            char* val = Module1.EXOintpGetAttributeByNumW(((ProfileParamBase)this).hIntp, 1);

            // if no value if not defined: return undefined value representation
            if ( val == null )
                return new string (*(char**)(Module1.__imp_EXOintp_UndefinedAttrW));

            // bring value data into a .net string and return it
            return new string (val);
        }
        set
        {
            WrapperSteps.Set(((ProfileParamBase)this).hIntp, 1, value);
        }
    }
    /// <summary>
    /// Attribute 2, with the same undefined-value rule as Name.
    /// </summary>
    public virtual unsafe string Comment
    {
        get
        {
            // get the value of the attribute with index 2 of
            // this profile parameter
            char* val = Module1.EXOintpGetAttributeByNumW(((ProfileParamBase)this).hIntp, 2);

            // if no value if not defined: return undefined value representation
            if ( val == null )
                return new string (*(char**)(Module1.__imp_EXOintp_UndefinedAttrW));

            // bring value data into a .net string and return it
            return new string (val);
        }
        set
        {
            WrapperSteps.Set(((ProfileParamBase)this).hIntp, 2, value);
        }
    }
};

/**********************************************************************
 * .NET specific implementation class of profile section
 **********************************************************************/

public abstract class ImplSection : ProfileSection
{
    public abstract bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract int GetSize ();

    /// <summary>
    /// Pos is passed by ref so the position of the found parameter can be reported.
    /// </summary>
    public abstract ProfileParam GetByName ( string Name, ref ProfileParamIterator Pos );

    public abstract ProfileParamIterator InsertFirst ( ProfileParam p );
    public abstract ProfileParamIterator InsertLast ( ProfileParam p );
    public abstract ProfileParamIterator InsertBefore ( ProfileParamIterator pos, ProfileParam p );
    public abstract ProfileParamIterator InsertAfter  ( ProfileParamIterator pos, ProfileParam p );

    public abstract ProfileParam RemoveAt ( ProfileParamIterator Pos );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Write ( ref string str );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool WriteToFile ( string FileName, uint InFlags, ref uint OutFlags,
                                       string ObjName, uint Codepage );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool IsConvertableToCodepage ( uint Codepage, uint InFlags, ref uint OutFlags );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Is7bitAscii ( uint InFlags, ref uint OutFlags );

    public abstract ProfileParamIterator GetEnumerator ();

    /// <summary>
    /// The section's name and comment, as the interpreter keeps them for the section handle.
    /// </summary>
    public virtual unsafe string Name
    {
        get
        {
            char* name = null, comment = null;
            Module1.EXOintpGetProfileSectionNameW(((ProfileSectionBase)this).hIntp, &name, &comment);
            return name != null ? new string (name) : new string (Module1.EXOintp_UndefinedAttrW);
        }
    }
    public virtual unsafe string Comment
    {
        get
        {
            char* name = null, comment = null;
            Module1.EXOintpGetProfileSectionNameW(((ProfileSectionBase)this).hIntp, &name, &comment);
            return comment != null ? new string (comment) : new string (Module1.EXOintp_UndefinedAttrW);
        }
    }
    /// <summary>
    /// The value of the parameter named ParamName, null if the section has none.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("ParamVal")]
    public virtual string this[string ParamName]
    {
        get { return WrapperSteps.ValueOf(((ProfileSectionBase)this).hIntp, ParamName); }
    }
};

/**********************************************************************
 * .NET specific implementation class of profile
 **********************************************************************/

public abstract class ImplProfile : Profile
{
    public abstract bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract int GetSize ();

    /// <summary>
    /// Pos is passed by ref so the position of the found section can be reported.
    /// </summary>
    public abstract ProfileSection GetByName ( string Name, ref ProfileSectionIterator Pos );

    public abstract ProfileSectionIterator InsertFirst ( ProfileSection p );
    public abstract ProfileSectionIterator InsertLast ( ProfileSection p );
    public abstract ProfileSectionIterator InsertBefore ( ProfileSectionIterator pos, ProfileSection p );
    public abstract ProfileSectionIterator InsertAfter  ( ProfileSectionIterator pos, ProfileSection p );

    public abstract ProfileSection RemoveAt ( ProfileSectionIterator Pos );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Write ( ref string str );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool WriteToFile ( string FileName, uint InFlags, ref uint OutFlags,
                                       string ObjName, uint Codepage );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool IsConvertableToCodepage ( uint Codepage, uint InFlags, ref uint OutFlags );

    [return: MarshalAs (UnmanagedType.U1)]
    public abstract bool Is7bitAscii ( uint InFlags, ref uint OutFlags );

    public abstract ProfileSectionIterator GetEnumerator ();
};

/**********************************************************************
 * base implementation class of profile parameter
 **********************************************************************/

public abstract class ProfileParamBase : ImplProfileParam
{
    public uint hIntp;

    public abstract override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    /// <summary>
    /// On success hIntp is replaced by the copy. If the copy fails hIntp is left unchanged and the
    /// result is false. With hIntp equal to 0 nothing is copied and the result is false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    protected unsafe bool TakeOwnership ()
    {
        // if this wrapper owns an interpreter object
        // -> copy it and take ownership
        uint hIntp_copy = hIntp;

        if (hIntp_copy != 0)
        {
            hIntp_copy = Module1.EXOintpCopyIntpObject(hIntp_copy, 0, null, null);
            if (hIntp_copy == 0)
                return false;
            hIntp = hIntp_copy;
        }

        return hIntp != 0;
    }

    public override int GetSize ()
    {
        // return number of attributes in this declaration
        return Module1.EXOintpGetIntpObjectSize(hIntp);
    }

    /// <summary>
    /// Index is narrowed to ushort, so values of 65536 and above wrap. An unset attribute gives
    /// null, unlike the Name, Value and Comment properties.
    /// </summary>
    public override unsafe string GetByNum(int Index)
    {
        // get the value of the attribute 
        char* val = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);

        // if no value if not defined: return undefined value representation
        if ( val == null )
            return null;

        // bring value data into a .net string and return it
        return new string (val);
    }

    [return: MarshalAs (UnmanagedType.U1)]
    public override unsafe bool ClearAt(int Index)
    {
        // clear the value of the attribute
        return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, *Module1.__imp_EXOintp_UndefinedAttrW) != 0;
    }

    public override StringIterator GetEnumerator()
    {
        return new ObjIterator(this.hIntp);
    }
};

/**********************************************************************
 * base implementation class of profile parameter with destructor
 **********************************************************************/

public abstract partial class DisposableProfileParam : ProfileParamBase, IDisposable
{
    /// <summary>
    /// True while this wrapper alone owns the native parameter. The section insert methods clear
    /// it.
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
        Dispose (true);
        GC.SuppressFinalize(this);
    }
};

/**********************************************************************
 * base implementation class of full qualified profile parameter
 * (can be used in collections)
 **********************************************************************/

public sealed partial class FullProfileParam : DisposableProfileParam
{
    public sealed override StringIterator GetEnumerator()
    {
        return new ObjIterator(this.hIntp);
    }
};

/**********************************************************************
 * base implementation class of profile section
 **********************************************************************/

public abstract class ProfileSectionBase : ImplSection
{
    public uint hIntp;

    public abstract override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract override ProfileParamIterator InsertFirst ( ProfileParam p );
    public abstract override ProfileParamIterator InsertLast ( ProfileParam p );
    public abstract override ProfileParamIterator InsertBefore ( ProfileParamIterator pos, ProfileParam p );
    public abstract override ProfileParamIterator InsertAfter ( ProfileParamIterator pos, ProfileParam p );

    public abstract override ProfileParam GetByName ( string name, ref ProfileParamIterator i );
    public abstract override ProfileParam RemoveAt ( ProfileParamIterator i );

    /// <summary>
    /// Replaces hIntp with a copy of the handle only when the copy succeeds. Otherwise hIntp is
    /// unchanged and the result is false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    protected unsafe bool TakeOwnership ()
    {
        // if this wrapper owns an interpreter object
        // -> copy it and take ownership
        uint hIntp_copy = hIntp;

        if (hIntp_copy != 0)
        {
            hIntp_copy = Module1.EXOintpCopyIntpHandle(hIntp_copy, 0, null, null);
            if (hIntp_copy == 0)
                return false;
            hIntp = hIntp_copy;
        }

        return hIntp != 0;
    }

    /// <summary>
    /// This counts the parameters in the section.
    /// </summary>
    public override int GetSize()
    {
        return Module1.EXOintpGetIntpHandleSize(hIntp);
    }

    /// <summary>
    /// str receives the text even on failure. The result is false only when the text equals the
    /// fixed marker the comparison checks.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public override unsafe bool Write(ref string str)
    {
        string val = new string (Module1.EXOintpWriteToStringW(hIntp));

        // return result
        str = val;

        // success when write was successful and does not contains an error message
        return val.CompareTo (flgIntp.UndefinedAttr) != 0;
    }

    /// <summary>
    /// Starts at the -1 sentinel, before the first parameter.
    /// </summary>
    public override unsafe ProfileParamIterator GetEnumerator()
    {
        return new SectionParamIterator ( ( FullSection ) this, unchecked ( ( __POSITION* ) ( - 1 ) ) );
    }
};

/**********************************************************************
 * base implementation class of profile section with destructor
 **********************************************************************/

public abstract partial class DisposableProfileSection : ProfileSectionBase, IDisposable
{
    public bool autonomus;

    public override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)]
        get
        {
            return autonomus;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

/**********************************************************************
 * full qualified profile section class
 **********************************************************************/

public abstract class ProfileSectionContainer : DisposableProfileSection
{
    /// <summary>
    /// Wraps the parameter at pos in a new FullProfileParam on every call.
    /// </summary>
    internal unsafe FullProfileParam GetSubObjAt(__POSITION* pos)
    {
        // return a handle of an object of this container
        uint hIntp_Obj = Module1.EXOintpGetIntpObjectAt(hIntp, pos);

        // wrap into a full ProfileParam and return it
        return new FullProfileParam ( hIntp_Obj );
    }

    /// <summary>
    /// Ownership moves to the section in this order: owner set, handle inserted, autonomus cleared.
    /// p must be a DisposableProfileParam or the last cast throws after the insert has already been
    /// done.
    /// </summary>
    public override unsafe ProfileParamIterator InsertFirst(ProfileParam p)
    {
        // set ownership to the container
        p.owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectFirst(hIntp, ( ( ProfileParamBase ) p ).hIntp);

        // the wrapper is no more the owner
        ( ( DisposableProfileParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new SectionParamIterator ( ( FullSection ) this, pos);
    }

    public override unsafe ProfileParamIterator InsertLast(ProfileParam p)
    {
        // set ownership to the container
        p.owner = true;

        // insert the object
        __POSITION* pos = Module1.EXOintpInsertIntpObjectLast(hIntp, ( ( ProfileParamBase ) p ).hIntp);

        // the wrapper is no more the owner
        ( ( DisposableProfileParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new SectionParamIterator ( ( FullSection ) this, pos);
    }

    /// <summary>
    /// pos must be a SectionParamIterator from this section, because its raw position is passed
    /// straight to the native insert.
    /// </summary>
    public override unsafe ProfileParamIterator InsertBefore(ProfileParamIterator pos, ProfileParam p)
    {
        // set ownership to the container
        p.owner = true;

        // insert the object
        __POSITION* it = Module1.EXOintpInsertIntpObjectBefore(hIntp,
            ( ( SectionParamIterator ) pos).pos, ( ( ProfileParamBase ) p ).hIntp);

        // the wrapper is no more the owner
        ( ( DisposableProfileParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new SectionParamIterator ( ( FullSection ) this, it);
    }

    /// <summary>
    /// Same contract as InsertBefore, but the object is placed after pos.
    /// </summary>
    public override unsafe ProfileParamIterator InsertAfter(ProfileParamIterator pos, ProfileParam p)
    {
        // set ownership to the container
        p.owner = true;

        // insert the object
        __POSITION* it = Module1.EXOintpInsertIntpObjectAfter(hIntp,
            ( ( SectionParamIterator ) pos).pos, ( ( ProfileParamBase ) p ).hIntp);

        // the wrapper is no more the owner
        ( ( DisposableProfileParam ) p ).autonomus = false;

        // return a wrapper class of this iterator
        return new SectionParamIterator ( ( FullSection ) this, it);
    }
};

/**********************************************************************
 * base implementation class of profile
 **********************************************************************/

public abstract class ProfileBase : ImplProfile
{
    public uint hIntp;

    public abstract override bool owner
    {
        [return: MarshalAs (UnmanagedType.U1)] get;
        [param: MarshalAs (UnmanagedType.U1)] set;
    }

    public abstract override ProfileSectionIterator InsertFirst ( ProfileSection p );
    public abstract override ProfileSectionIterator InsertLast ( ProfileSection p );
    public abstract override ProfileSectionIterator InsertBefore ( ProfileSectionIterator pos, ProfileSection p );
    public abstract override ProfileSectionIterator InsertAfter ( ProfileSectionIterator pos, ProfileSection p );

    public abstract override ProfileSection GetByName ( string name, ref ProfileSectionIterator i );
    public abstract override ProfileSection RemoveAt ( ProfileSectionIterator i );

    /// <summary>
    /// Copies the handle and adopts the copy only on success. A zero handle or a failed copy gives
    /// false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    protected unsafe bool TakeOwnership ()
    {
        // if this wrapper owns an interpreter object
        // -> copy it and take ownership
        uint hIntp_copy = hIntp;

        if (hIntp_copy != 0)
        {
            hIntp_copy = Module1.EXOintpCopyIntpHandle(hIntp_copy, 0, null, null);
            if (hIntp_copy == 0)
                return false;
            hIntp = hIntp_copy;
        }

        return hIntp != 0;
    }

    public override int GetSize()
    {
        return Module1.EXOintpGetIntpHandleSize(hIntp);
    }

    /// <summary>
    /// str always receives the text. The result is false only when the text equals the fixed
    /// marker.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public override unsafe bool Write(ref string str)
    {
        string val = new string (Module1.EXOintpWriteToStringW(hIntp));
        str = val;

        // success when write was successful and does not contains an error message
        return val.CompareTo (flgIntp.UndefinedAttr) != 0;
    }

    /// <summary>
    /// Starts at the -1 sentinel, before the first section.
    /// </summary>
    public override unsafe ProfileSectionIterator GetEnumerator()
    {
        return new ProfileSectionsIterator ( ( FullProfile ) this, unchecked ( ( __POSITION* ) ( - 1 ) ) );
    }
};

/**********************************************************************
 * base implementation class of profile with destructor
 **********************************************************************/

public abstract partial class DisposableProfile : ProfileBase, IDisposable
{
    /// <summary>
    /// True while this wrapper alone owns the native profile.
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

public abstract class ProfileWithSections : DisposableProfile
{
    /// <summary>
    /// Wraps the handle stored at pos in a new FullSection. Sections hold nested handles, so
    /// the Handle family of native calls is used here, not the Object one.
    /// </summary>
    internal unsafe FullSection GetSubObjAt(__POSITION* pos)
    {
        return new FullSection(Module1.EXOintpGetIntpHandleAt(hIntp, pos));
    }

    /// <summary>
    /// Insertion follows the same order as the other containers. The owner property is set
    /// first, the handle is inserted natively, and then autonomus is cleared. After that, owner
    /// reads false and this profile holds the handle.
    /// </summary>
    public override unsafe ProfileSectionIterator InsertFirst(ProfileSection p)
    {
        p.owner = true;
        __POSITION* it = Module1.EXOintpInsertIntpHandleFirst(hIntp, ((ProfileSectionBase)p).hIntp );
        ((DisposableProfileSection)p).autonomus = false;
        return new ProfileSectionsIterator((FullProfile)this, it);
    }
    
    public override unsafe ProfileSectionIterator InsertLast(ProfileSection p)
    {
        p.owner = true;
        __POSITION* it = Module1.EXOintpInsertIntpHandleLast(hIntp, ((ProfileSectionBase)p).hIntp );
        ((DisposableProfileSection)p).autonomus = false;
        return new ProfileSectionsIterator((FullProfile)this, it);
    }
    
    public override unsafe ProfileSectionIterator InsertBefore(ProfileSectionIterator pos, ProfileSection p)
    {
        p.owner = true;
        // pos must be a ProfileSectionsIterator whose position comes from this profile. Any
        // other iterator type makes the cast throw.
        __POSITION* it = Module1.EXOintpInsertIntpHandleBefore(hIntp, ((ProfileSectionsIterator)pos).pos, ((ProfileSectionBase)p).hIntp );
        ((DisposableProfileSection)p).autonomus = false;
        return new ProfileSectionsIterator((FullProfile)this, it);
    }
    
    public override unsafe ProfileSectionIterator InsertAfter(ProfileSectionIterator pos, ProfileSection p)
    {
        p.owner = true;
        __POSITION* it = Module1.EXOintpInsertIntpHandleAfter(hIntp, ((ProfileSectionsIterator)pos).pos, ((ProfileSectionBase)p).hIntp );
        ((DisposableProfileSection)p).autonomus = false;
        return new ProfileSectionsIterator((FullProfile)this, it);
    }
}
}
