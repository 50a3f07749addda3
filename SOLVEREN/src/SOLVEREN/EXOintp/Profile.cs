/*
 * Declares the profile object model as two nested lists: a Profile holds ProfileSection items, and
 * each ProfileSection holds ProfileParam items. Each level has its own enumerator with Current,
 * Reset and MoveNext, and each collection takes and returns those enumerators as positions.
 * GetByName returns an item and takes a position by ref, the Insert methods return a position, and
 * RemoveAt takes one. Text output and codepage checks are declared again at both the profile and
 * the section level.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;

namespace SOLVEREN.EXOintp {
   #region interface IProfileSectionEnumerator 一連Profileオブジェクト系列

   /// <summary>
   /// Has Current and a bool MoveNext, so a C# foreach over a Profile binds to this interface
   /// through Profile.GetEnumerator.
   /// </summary>
   public interface IProfileSectionEnumerator
   {
      //GetCurrent
      ProfileSection Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface IProfileSectionEnumerator

   #region interface ProfileSection 一つのProfile section

   public interface ProfileSection : IProfileParamCollection
   {
      string Name { get; }

      string Comment { get; }

      /// <summary>
      /// IndexerName makes this read-only indexer compile to a property named ParamVal instead of
      /// Item. The name of that property is what other .NET languages see.
      /// </summary>
      [IndexerName("ParamVal")]
      string this[string ParamName] { get; }

      /// <summary>
      /// Lets foreach walk a section's ProfileParam entries.
      /// </summary>
      IProfileParamEnumerator GetEnumerator();
   }
   #endregion interface ProfileSection

   #region interface IProfileParamEnumerator

   public interface IProfileParamEnumerator
   {
      //GetCurrent
      ProfileParam Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface IProfileParamEnumerator

   #region interface IStringEnumerator

   public interface IStringEnumerator
   {
      //GetCurrent
      string Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface IStringEnumerator

   #region interface Profile プロファイル文書全体

   /// <summary>
   /// Adds only section enumeration; the list operations come from IProfileCollection.
   /// </summary>
   public interface Profile : IProfileCollection
   {
      // iterator access

      IProfileSectionEnumerator GetEnumerator();
   }
   #endregion interface Profile

   #region interface IProfileCollection

   public interface IProfileCollection : IntpBase, TProfile
   {
      /// <summary>
      /// Pos is passed by ref, so an implementation can both read a starting position and hand one
      /// back beside the returned section.
      /// </summary>
      ProfileSection GetByName(string Name, ref IProfileSectionEnumerator Pos);

      IProfileSectionEnumerator InsertFirst(ProfileSection p);

      IProfileSectionEnumerator InsertLast(ProfileSection p);

      /// <summary>
      /// The pos argument is an enumerator from an earlier GetByName, Insert or GetEnumerator call
      /// on the same collection.
      /// </summary>
      IProfileSectionEnumerator InsertBefore(IProfileSectionEnumerator pos, ProfileSection p);

      IProfileSectionEnumerator InsertAfter(IProfileSectionEnumerator pos, ProfileSection p);

      ProfileSection RemoveAt(IProfileSectionEnumerator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      /// <summary>
      /// OutFlags is by ref so flags can flow back to the caller, while InFlags, ObjName and
      /// Codepage are input only. The bool result is marshaled as one byte.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);
   }

   #endregion interface IProfileCollection

   #region interface IProfileParamCollection

   public interface IProfileParamCollection : IntpBase, TSection
   {
      /// <summary>
      /// Mirrors IProfileCollection.GetByName one level down, with ProfileParam items and
      /// IProfileParamEnumerator positions.
      /// </summary>
      ProfileParam GetByName(string Name, ref IProfileParamEnumerator Pos);

      IProfileParamEnumerator InsertFirst(ProfileParam p);

      IProfileParamEnumerator InsertLast(ProfileParam p);

      IProfileParamEnumerator InsertBefore(IProfileParamEnumerator pos, ProfileParam p);

      IProfileParamEnumerator InsertAfter(IProfileParamEnumerator pos, ProfileParam p);

      ProfileParam RemoveAt(IProfileParamEnumerator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);
   }

   #endregion interface IProfileParamCollection
}
