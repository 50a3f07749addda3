/*
 * Describes a register as three nested lists: EXOLRegister holds EXOLRegSection entries, and each
 * section holds EXOLRegFile entries. Every level has its own typed iterator with Current, Reset
 * and MoveNext. Each list uses those iterators as positions for GetByName, the Insert methods and
 * RemoveAt, and each also declares text output and codepage checks. Sections add a Name and a
 * read-only ParamVal indexer. Files add a read-only FileName, settable Switches and Comment, and
 * indexed string values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1 {

   #region interface EXOLRegister

   /// <summary>
   /// Top of the tree; GetEnumerator returns EXOLRegSectionIterator, so foreach over a register
   /// yields sections.
   /// </summary>
   public interface EXOLRegister : IEXOLRegSectionList {
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      /// <summary>
      /// Pos is by ref, so a search can start from and report back a position in the section list.
      /// </summary>
      EXOLRegSection GetByName(string Name, ref EXOLRegSectionIterator Pos);

      EXOLRegSectionIterator InsertFirst(EXOLRegSection p);

      EXOLRegSectionIterator InsertLast(EXOLRegSection p);

      EXOLRegSectionIterator InsertBefore(EXOLRegSectionIterator pos, EXOLRegSection p);

      EXOLRegSectionIterator InsertAfter(EXOLRegSectionIterator pos, EXOLRegSection p);

      EXOLRegSection RemoveAt(EXOLRegSectionIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      EXOLRegSectionIterator GetEnumerator();
   }

   #endregion interface EXOLRegister

   #region interface EXOLRegSection

   /// <summary>
   /// A section is itself a list of EXOLRegFile entries with the same Insert, RemoveAt and output
   /// members as the register above it.
   /// </summary>
   public interface EXOLRegSection : IEXOLRegFileList {
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      EXOLRegFile GetByName(string Name, ref EXOLRegFileIterator Pos);

      EXOLRegFileIterator InsertFirst(EXOLRegFile p);

      EXOLRegFileIterator InsertLast(EXOLRegFile p);

      EXOLRegFileIterator InsertBefore(EXOLRegFileIterator pos, EXOLRegFile p);

      EXOLRegFileIterator InsertAfter(EXOLRegFileIterator pos, EXOLRegFile p);

      EXOLRegFile RemoveAt(EXOLRegFileIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      EXOLRegFileIterator GetEnumerator();

      string Name { get; }

      /// <summary>
      /// IndexerName renames this read-only string indexer to ParamVal in compiled metadata; the
      /// key is a parameter name.
      /// </summary>
      [IndexerName("ParamVal")]
      string this[string ParamName] { get; }
   }

   #endregion interface EXOLRegSection

   #region interface EXOLRegSectionIterator

   /// <summary>
   /// Redeclares Current typed as EXOLRegSection, so foreach over a register needs no casts.
   /// </summary>
   public interface EXOLRegSectionIterator : IEXOLRegSectionEnumerator {
      //GetCurrent
      EXOLRegSection Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface EXOLRegSectionIterator

   #region interface EXOLRegFile

   /// <summary>
   /// Redeclares owner, GetSize and the indexed accessors from its base interfaces with the same
   /// signatures, so one implementation satisfies both.
   /// </summary>
   public interface EXOLRegFile : IEXOLRegFileBase {
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);

      /// <summary>
      /// FileName has no setter, so a file entry keeps its name while Switches and Comment stay
      /// editable.
      /// </summary>
      string FileName { get; }

      string Switches { get; set; }

      string Comment { get; set; }

      StringIterator GetEnumerator();
   }

   #endregion interface EXOLRegFile

   #region interface EXOLRegFileIterator

   /// <summary>
   /// EXOLRegSection.GetEnumerator returns this type, which enables foreach over a section's files.
   /// </summary>
   public interface EXOLRegFileIterator : IEXOLRegFileEnumerator {
      //GetCurrent
      EXOLRegFile Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface EXOLRegFileIterator

   #region interface IEXOLRegFileBase

   public interface IEXOLRegFileBase : IntpBase, TEXOLRegFile {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface IEXOLRegFileBase
}
