/*
 * Wraps native interpreter handles, held in the hIntp fields, in managed classes for profile
 * parameters, sections, profiles and control-directory entries. The layers run from abstract Impl
 * contracts, through Native classes that make the Module1 calls, and Owned classes that keep the
 * autonomus flag, to concrete Full classes. Leaf objects (parameters and control entries) use the
 * Module1 IntpObject calls, while containers (sections, profiles and control directories) use the
 * IntpHandle calls. Inserting a child first sets its owner to true, which may swap its handle for
 * a copy, then passes that handle to the native insert and clears the child's autonomus flag.
 * Enumerators carry the container wrapper and a native __POSITION pointer.
 */
using System;
using SOLVEREN.EXOintp;
using SOLVEREN.EXOintp1;

namespace IntpWrappers
{
   /// <summary>
   /// Base for parameter wrappers. Name, Value and Comment read native attributes 0, 1 and 2, and
   /// each falls back to Module1's undefined-attribute string when the native call returns a null
   /// pointer.
   /// </summary>
   public abstract class ImplProfileParam: ProfileParam
   {
      public abstract Boolean owner { get; set; }
      public virtual String Name
      {
         get {
             unsafe
             {
                // The double cast only works when the runtime object is a FullProfileParam; any
                // other subclass makes this getter, and likewise Value and Comment, throw
                // InvalidCastException.
                char* s = Module1.EXOintpGetAttributeByNumW(((NativeProfileParam)(FullProfileParam)this).hIntp, 0);
                if (s != null)
                    return new string(s);
                else
                    return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
             }
         }
      }
      public virtual String Value
      {
          get
          {
              unsafe
              {
                  char* s = Module1.EXOintpGetAttributeByNumW(((NativeProfileParam)(FullProfileParam)this).hIntp, 1);
                  if (s != null)
                      return new string(s);
                  else
                      return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
              }
          }
      }
      public virtual String Comment
      {
          get
          {
              unsafe
              {
                  char* s = Module1.EXOintpGetAttributeByNumW(((NativeProfileParam)(FullProfileParam)this).hIntp, 2);
                  if (s != null)
                      return new string(s);
                  else
                      return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
              }
          }
      }
      public abstract int GetSize();
      public abstract String GetByNum(int Index);
      public abstract Boolean SetAt(int Index, String Value);
      public abstract Boolean ClearAt(int Index);
      public abstract IStringEnumerator GetEnumerator();

   }

   public abstract class ImplSection: ProfileSection
   {
      public abstract Boolean owner { get; set; }
      public abstract int GetSize();
      public abstract ProfileParam GetByName(String Name, ref IProfileParamEnumerator Pos);
      public abstract IProfileParamEnumerator InsertFirst(ProfileParam p);
      public abstract IProfileParamEnumerator InsertLast(ProfileParam p);
      public abstract IProfileParamEnumerator InsertBefore(IProfileParamEnumerator pos, ProfileParam p);
      public abstract IProfileParamEnumerator InsertAfter(IProfileParamEnumerator pos, ProfileParam p);
      public abstract ProfileParam RemoveAt(IProfileParamEnumerator Pos);
      public abstract Boolean Write(ref String str);
      public abstract Boolean WriteToFile(String FileName, uint InFlags, ref uint OutFlags, String ObjName, uint Codepage);
      public abstract Boolean IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
      public abstract Boolean Is7bitAscii(uint InFlags, ref uint OutFlags);
      public abstract IProfileParamEnumerator GetEnumerator();

   }

   public abstract class ImplProfile: Profile
   {
      public abstract Boolean owner { get; set; }
      public abstract int GetSize();
      public abstract ProfileSection GetByName(String Name, ref IProfileSectionEnumerator Pos);
      public abstract IProfileSectionEnumerator InsertFirst(ProfileSection p);
      public abstract IProfileSectionEnumerator InsertLast(ProfileSection p);
      public abstract IProfileSectionEnumerator InsertBefore(IProfileSectionEnumerator pos, ProfileSection p);
      public abstract IProfileSectionEnumerator InsertAfter(IProfileSectionEnumerator pos, ProfileSection p);
      public abstract ProfileSection RemoveAt(IProfileSectionEnumerator Pos);
      public abstract Boolean Write(ref String str);
      public abstract Boolean WriteToFile(String FileName, uint InFlags, ref uint OutFlags, String ObjName, uint Codepage);
      public abstract Boolean IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
      public abstract Boolean Is7bitAscii(uint InFlags, ref uint OutFlags);
      public abstract IProfileSectionEnumerator GetEnumerator();

   }

   /// <summary>
   /// Implements the attribute operations directly on hIntp, and leaves the owner rules to
   /// OwnedProfileParam.
   /// </summary>
   public abstract class NativeProfileParam: ImplProfileParam
   {
      /// <summary>
      /// Handle of the native attribute object; 0 means no object, which TakeOwnership reports as
      /// failure.
      /// </summary>
      public UInt32 hIntp;

      public override abstract Boolean owner { get; set; }

      /// <summary>
      /// Replaces hIntp with the handle that EXOintpCopyIntpObject returns, and reports whether a
      /// nonzero handle results. For example, hIntp 5 with the copy returning 9 leaves hIntp at 9
      /// and returns true. A copy of 0 leaves hIntp at 5 and returns false, and hIntp 0 skips the
      /// copy and returns false.
      /// </summary>
      protected unsafe Boolean TakeOwnership()
      {
          if (hIntp != 0)
          {
              UInt32 copy = Module1.EXOintpCopyIntpObject(hIntp, 0, (int*)0, (int*)0);
              if (copy == 0)
                  return false;
              hIntp = copy;
          }
          return (hIntp != 0);
      }
	
      public override int GetSize()
      {
          return Module1.EXOintpGetIntpObjectSize(hIntp);
      }
	
      /// <summary>
      /// Unlike Name, Value and Comment, this returns null rather than the undefined-attribute
      /// string when the native call yields no string.
      /// </summary>
      public override String GetByNum(int Index)
      {
          unsafe
          {
              // The cast to ushort keeps only the low 16 bits, so Index -1 reads attribute 65535
              // and Index 70000 reads attribute 4464.
              char* s = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);
              if (s != null)
                  return new string(s);
              else
                  return null;
          }
      }

      /// <summary>
      /// Clears a slot by storing the same undefined-attribute string that Name, Value and Comment
      /// fall back to. The result is true when the native set call returns nonzero, and Index is
      /// truncated to ushort as in GetByNum.
      /// </summary>
      public override Boolean ClearAt(int Index)
      {
          unsafe
          {
              return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, *Module1.__imp_EXOintp_UndefinedAttrW) != 0;
          }
      }

      public override IStringEnumerator GetEnumerator()
      {
          // The iterator receives hIntp by value, so if TakeOwnership later swaps the handle, an
          // iterator made before that keeps the old one.
          return new ObjIterator(hIntp);
      }
   }

   public abstract partial class OwnedProfileParam: NativeProfileParam, IDisposable
   {
      /// <summary>
      /// Backing flag for owner. It is public so the section Insert methods can clear it directly,
      /// bypassing the setter.
      /// </summary>
      public Boolean autonomus;

      /// <summary>
      /// Only a change from false to true does anything: it runs TakeOwnership and stores the
      /// result, so a failed copy leaves owner false. Setting false, or setting true when owner is
      /// already true, is ignored.
      /// </summary>
      public override Boolean owner
      {
          get
          {
              return autonomus;
          }
          set
          {
              if (value && !autonomus)
                  autonomus = TakeOwnership();
          }
      }

      /// <summary>
      /// Runs Dispose(true) first, then tells the runtime not to call this object's finalizer,
      /// since disposal has already happened.
      /// </summary>
      public void Dispose()
      {
          Dispose(true);
          GC.SuppressFinalize(this);
      }
   }
	
   public sealed class FullProfileParam: OwnedProfileParam
   {
      /// <summary>
      /// Stores the handle as given. autonomus keeps its default of false, so the wrapper reports
      /// owner as false until owner is set to true.
      /// </summary>
      internal FullProfileParam(UInt32 hIntp)
      {
          this.hIntp = hIntp;
      }

      public sealed override IStringEnumerator GetEnumerator()
      {
          return new ObjIterator(hIntp);
      }
   }

   /// <summary>
   /// Section wrapper over a native container handle. It differs from NativeProfileParam in calling
   /// the IntpHandle copy and size functions rather than the IntpObject ones.
   /// </summary>
   public abstract class NativeSection: ImplSection
   {
      public UInt32 hIntp;

      public override abstract Boolean owner { get; set; }

      public override abstract IProfileParamEnumerator InsertFirst(ProfileParam p);
      public override abstract IProfileParamEnumerator InsertLast(ProfileParam p);
      public override abstract IProfileParamEnumerator InsertBefore(IProfileParamEnumerator pos, ProfileParam p);
      public override abstract IProfileParamEnumerator InsertAfter(IProfileParamEnumerator pos, ProfileParam p);
      public override abstract ProfileParam GetByName(String name, ref IProfileParamEnumerator i);
      public override abstract ProfileParam RemoveAt(IProfileParamEnumerator i);

      /// <summary>
      /// Same replace-on-success rule as the parameter version, but using EXOintpCopyIntpHandle:
      /// hIntp changes only when the copy is nonzero.
      /// </summary>
      protected unsafe Boolean TakeOwnership()
      {
          if (hIntp != 0)
          {
              UInt32 copy = Module1.EXOintpCopyIntpHandle(hIntp, 0, (int*)0, (int*)0);
              if (copy == 0)
                  return false;
              hIntp = copy;
          }
          return (hIntp != 0);
      }
      public override int GetSize()
      {
          return Module1.EXOintpGetIntpHandleSize(hIntp);
      }
      /// <summary>
      /// Always returns true. A null pointer from EXOintpWriteToStringW becomes an empty string,
      /// because that is how the String(char*) constructor treats null.
      /// </summary>
      public override Boolean Write(ref String str)
      {
          unsafe
          {
              char* s = Module1.EXOintpWriteToStringW(hIntp);
              str = new string(s);
              return true;
          }
      }
      /// <summary>
      /// Starts at position -1, unlike the enumerators the Insert methods return, which carry the
      /// position the native call gave back. The cast to FullSection needs this object to be a
      /// FullSection at runtime.
      /// </summary>
      public override IProfileParamEnumerator GetEnumerator()
      {
          unsafe
          {
              ProfileParamEnumerator i = new ProfileParamEnumerator((FullSection)this, (__POSITION*)-1);
              i.pos = (__POSITION*)-1;
              return (IProfileParamEnumerator)i;
          }
      }
   }

   public abstract partial class OwnedSection: NativeSection, IDisposable
   {
      /// <summary>
      /// Backing value for owner, which the profile Insert methods assign directly.
      /// </summary>
      public Boolean autonomus;

      public override Boolean owner
      {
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
   }

   /// <summary>
   /// Adds parameter insertion to sections. Each Insert method takes the same three steps and
   /// returns an enumerator at the new position.
   /// </summary>
   public abstract class ParamInsertingSection: OwnedSection
   {
      /// <summary>
      /// Each call makes a fresh FullProfileParam around the native child at pos; autonomus is left
      /// false, so the wrapper does not report ownership.
      /// </summary>
      internal unsafe FullProfileParam GetSubObjAt(__POSITION* pos)
      {
          unsafe
          {
              return new FullProfileParam(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
          }
      }
      /// <summary>
      /// Order matters here. Setting owner first may swap p's hIntp for a copy, and hIntp is read
      /// only after that, so the copy is what gets inserted; if the copy fails, p's original handle
      /// goes in. autonomus is then cleared so p no longer reports ownership. p must pass the
      /// IntpBase, NativeProfileParam and OwnedProfileParam casts, or InvalidCastException is
      /// thrown.
      /// </summary>
      public override IProfileParamEnumerator InsertFirst(ProfileParam p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* pos = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((NativeProfileParam)p).hIntp);
              ((OwnedProfileParam)p).autonomus = false;
              return new ProfileParamEnumerator((FullSection)this, pos);
          }
      }
      public override IProfileParamEnumerator InsertLast(ProfileParam p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* pos = Module1.EXOintpInsertIntpObjectLast(hIntp, ((NativeProfileParam)p).hIntp);
              ((OwnedProfileParam)p).autonomus = false;
              return new ProfileParamEnumerator((FullSection)this, pos);
          }
      }
      public override IProfileParamEnumerator InsertBefore(IProfileParamEnumerator pos, ProfileParam p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              // pos must be a ProfileParamEnumerator; its raw position goes to the native call,
              // and the position returned by that call, not pos, is wrapped in the result.
              __POSITION* _pos = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((ProfileParamEnumerator)pos).pos, ((NativeProfileParam)p).hIntp);
              ((OwnedProfileParam)p).autonomus = false;
              return new ProfileParamEnumerator((FullSection)this, _pos);
          }
      }
      public override IProfileParamEnumerator InsertAfter(IProfileParamEnumerator pos, ProfileParam p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              // Same steps as InsertBefore, placing p after the native position taken from pos.
              __POSITION* _pos = Module1.EXOintpInsertIntpObjectAfter(hIntp, ((ProfileParamEnumerator)pos).pos, ((NativeProfileParam)p).hIntp);
              ((OwnedProfileParam)p).autonomus = false;
              return new ProfileParamEnumerator((FullSection)this, _pos);
          }
      }

   }

   /// <summary>
   /// Profile counterpart of NativeSection: it holds sections rather than parameters and uses the
   /// same IntpHandle copy, size and write calls.
   /// </summary>
   public abstract class NativeProfile: ImplProfile
   {
      public UInt32 hIntp;

      public override abstract Boolean owner { get; set; }

      public override abstract IProfileSectionEnumerator InsertFirst(ProfileSection p);
      public override abstract IProfileSectionEnumerator InsertLast(ProfileSection p);
      public override abstract IProfileSectionEnumerator InsertBefore(IProfileSectionEnumerator pos, ProfileSection p);
      public override abstract IProfileSectionEnumerator InsertAfter(IProfileSectionEnumerator pos, ProfileSection p);
      public override abstract ProfileSection GetByName(String name, ref IProfileSectionEnumerator i);
      public override abstract ProfileSection RemoveAt(IProfileSectionEnumerator i);

      protected unsafe Boolean TakeOwnership()
      {
          if (hIntp != 0)
          {
              UInt32 copy = Module1.EXOintpCopyIntpHandle(hIntp, 0, (int*)0, (int*)0);
              if (copy == 0)
                  return false;
              hIntp = copy;
          }
          return (hIntp != 0);
      }
      public override int GetSize()
      {
          return Module1.EXOintpGetIntpHandleSize(hIntp);
      }
      public override Boolean Write(ref String str)
      {
          unsafe
          {
              char* s = Module1.EXOintpWriteToStringW(hIntp);
              str = new string(s);
              return true;
          }
      }
      /// <summary>
      /// Starts at position -1 like NativeSection.GetEnumerator, and needs this object to be a
      /// FullProfile at runtime.
      /// </summary>
      public override IProfileSectionEnumerator GetEnumerator()
      {
          unsafe
          {
              ProfileSectionEnumerator i = new ProfileSectionEnumerator((FullProfile)this, (__POSITION*)-1);
              i.pos = (__POSITION*)-1;
              return (IProfileSectionEnumerator)i;
          }
      }
   }

   public abstract partial class OwnedProfile: NativeProfile, IDisposable
   {
      public Boolean autonomus ;

      public override Boolean owner
      {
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
   }

   /// <summary>
   /// Section inserts mirror ParamInsertingSection: owner is set to true first so that any copied
   /// handle is the one inserted, then autonomus is cleared on the inserted section.
   /// </summary>
   public abstract class SectionedProfile: OwnedProfile
   {
      /// <summary>
      /// Each call makes a fresh FullSection around the native handle at pos, with autonomus left
      /// false.
      /// </summary>
      internal unsafe FullSection GetSubObjAt(__POSITION* pos)
      {
          unsafe
          {
              return new FullSection(Module1.EXOintpGetIntpHandleAt(hIntp, pos));
          }
      }
      public override IProfileSectionEnumerator InsertFirst(ProfileSection p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* pos = Module1.EXOintpInsertIntpHandleFirst(hIntp, ((NativeSection)p).hIntp);
              ((OwnedSection)p).autonomus = false;
              return new ProfileSectionEnumerator((FullProfile)this, pos);
          }
      }
      public override IProfileSectionEnumerator InsertLast(ProfileSection p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* pos = Module1.EXOintpInsertIntpHandleLast(hIntp, ((NativeSection)p).hIntp);
              ((OwnedSection)p).autonomus = false;
              return new ProfileSectionEnumerator((FullProfile)this, pos);
          }
      }
      public override IProfileSectionEnumerator InsertBefore(IProfileSectionEnumerator pos, ProfileSection p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* _pos = Module1.EXOintpInsertIntpHandleBefore(hIntp, ((ProfileSectionEnumerator)pos).pos, ((NativeSection)p).hIntp);
              ((OwnedSection)p).autonomus = false;
              return new ProfileSectionEnumerator((FullProfile)this, _pos);
          }
      }
      public override IProfileSectionEnumerator InsertAfter(IProfileSectionEnumerator pos, ProfileSection p)
      {
          unsafe
          {
              ((IntpBase)p).owner = true;
              __POSITION* _pos = Module1.EXOintpInsertIntpHandleAfter(hIntp, ((ProfileSectionEnumerator)pos).pos, ((NativeSection)p).hIntp);
              ((OwnedSection)p).autonomus = false;
              return new ProfileSectionEnumerator((FullProfile)this, _pos);
          }
      }

   }

   /// <summary>
   /// Contract for control directories; it matches ImplProfile, with CtrlDirCntrl entries in place
   /// of sections.
   /// </summary>
   public abstract class ImplCtrlDir: CtrlDir
   {
      public abstract Boolean owner { get; set; }
      public abstract int GetSize();
      public abstract CtrlDirCntrl GetByName(String Name, ref ICtrlDirEnumerator Pos);
      public abstract ICtrlDirEnumerator InsertFirst(CtrlDirCntrl p);
      public abstract ICtrlDirEnumerator InsertLast(CtrlDirCntrl p);
      public abstract ICtrlDirEnumerator InsertBefore(ICtrlDirEnumerator pos, CtrlDirCntrl p);
      public abstract ICtrlDirEnumerator InsertAfter(ICtrlDirEnumerator pos, CtrlDirCntrl p);
      public abstract CtrlDirCntrl RemoveAt(ICtrlDirEnumerator Pos);
      public abstract Boolean Write(ref String str);
      public abstract Boolean WriteToFile(String FileName, uint InFlags, ref uint OutFlags, String ObjName, uint Codepage);
      public abstract Boolean IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
      public abstract Boolean Is7bitAscii(uint InFlags, ref uint OutFlags);
      public abstract ICtrlDirEnumerator GetEnumerator();

   }

   /// <summary>
   /// Control-directory entry wrapper whose attribute code matches NativeProfileParam, including
   /// the ushort truncation of Index and the null result from GetByNum.
   /// </summary>
   public abstract class NativeCtrlDirCntrl: ImplCtrlDirCntrl
   {
      public UInt32 hIntp;

      public override abstract Boolean owner { get; set; }

      /// <summary>
      /// Same copy-then-replace rule as NativeProfileParam.TakeOwnership: hIntp changes only when
      /// EXOintpCopyIntpObject returns nonzero.
      /// </summary>
      protected unsafe Boolean TakeOwnership()
      {
          if (hIntp != 0)
          {
              UInt32 copy = Module1.EXOintpCopyIntpObject(hIntp, 0, (int*)0, (int*)0);
              if (copy == 0)
                  return false;
              hIntp = copy;
          }
          return (hIntp != 0);
      }
	
      public override int GetSize()
      {
          return Module1.EXOintpGetIntpObjectSize(hIntp);
      }
	
      public override String GetByNum(int Index)
      {
          unsafe
          {
              char* s = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);
              if (s != null)
                  return new string(s);
              else
                  return null;
          }
      }

      public override Boolean ClearAt(int Index)
      {
          unsafe
          {
              return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, *Module1.__imp_EXOintp_UndefinedAttrW) != 0;
          }
      }

      public override IStringEnumerator GetEnumerator()
      {
          return new ObjIterator(hIntp);
      }
   }

   public abstract partial class OwnedCtrlDirCntrl: NativeCtrlDirCntrl, IDisposable
   {
      public Boolean autonomus;

      /// <summary>
      /// Same rule as OwnedProfileParam.owner: only a false-to-true change runs TakeOwnership, and
      /// setting false is ignored.
      /// </summary>
      public override Boolean owner
      {
          get
          {
              return autonomus;
          }
          set
          {
              if (value && !autonomus)
                  autonomus = TakeOwnership();
          }
      }

      public void Dispose()
      {
          Dispose(true);
          GC.SuppressFinalize(this);
      }
   }
	
   public sealed class FullCtrlDirCntrl: OwnedCtrlDirCntrl
   {
      public sealed override IStringEnumerator GetEnumerator()
      {
          return new ObjIterator(hIntp);
      }
   }

   /// <summary>
   /// Container wrapper for control directories, using the same IntpHandle copy, size and write
   /// calls as NativeSection.
   /// </summary>
   public abstract class NativeCtrlDir: ImplCtrlDir
   {
      public UInt32 hIntp;

      public override abstract Boolean owner { get; set; }

      public override abstract ICtrlDirEnumerator InsertFirst(CtrlDirCntrl p);
      public override abstract ICtrlDirEnumerator InsertLast(CtrlDirCntrl p);
      public override abstract ICtrlDirEnumerator InsertBefore(ICtrlDirEnumerator pos, CtrlDirCntrl p);
      public override abstract ICtrlDirEnumerator InsertAfter(ICtrlDirEnumerator pos, CtrlDirCntrl p);
      public override abstract CtrlDirCntrl GetByName(String name, ref ICtrlDirEnumerator i);
      public override abstract CtrlDirCntrl RemoveAt(ICtrlDirEnumerator i);

      protected unsafe Boolean TakeOwnership()
      {
          if (hIntp != 0)
          {
              UInt32 copy = Module1.EXOintpCopyIntpHandle(hIntp, 0, (int*)0, (int*)0);
              if (copy == 0)
                  return false;
              hIntp = copy;
          }
          return (hIntp != 0);
      }
      public override int GetSize()
      {
          return Module1.EXOintpGetIntpHandleSize(hIntp);
      }
      public override Boolean Write(ref String str)
      {
          unsafe
          {
              char* s = Module1.EXOintpWriteToStringW(hIntp);
              str = new string(s);
              return true;
          }
      }
      public override ICtrlDirEnumerator GetEnumerator()
      {
          unsafe
          {
              // Needs this object to be a FullCtrlDir at runtime, and starts at position -1 like
              // the other container enumerators.
              CtrlDirEnumerator i = new CtrlDirEnumerator((FullCtrlDir)this, (__POSITION*)-1);
              i.pos = (__POSITION*)-1;
              return (ICtrlDirEnumerator)i;
          }
      }
   }

   public abstract partial class OwnedCtrlDir: NativeCtrlDir, IDisposable
   {
      public Boolean autonomus;

      public override Boolean owner
      {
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
   }
}
