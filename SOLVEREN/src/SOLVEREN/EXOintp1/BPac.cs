/*
 * Models a BPac file as an EXOLFile with three parts: an EXOLHeader, a BPacRuler of BPacColumn
 * entries and a BPacBody of BPacRow entries. The ruler and the body are position-based lists, and
 * their Insert, GetByName and RemoveAt methods use typed iterators. Columns and rows hold indexed
 * string values that are read, set and cleared through GetByNum, SetAt and ClearAt, and are walked
 * with a StringIterator. The body can also create new rows with NewBPacRow, which can then be
 * placed with its Insert methods.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1 {

   #region interface BPac

   /// <summary>
   /// Exposes header, ruler and body as read-only properties. Write, WriteToFile and the codepage
   /// checks are declared here again at the level of the whole file.
   /// </summary>
   public interface BPac : EXOLFile {
      EXOLHeader Header { get; }

      BPacRuler Ruler { get; }

      BPacBody Body { get; }

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      void ClearBody();
   }

   #endregion interface BPac

   #region interface BPacBody

   /// <summary>
   /// Redeclares the members of IBPacBodyCollection and IntpBase with identical signatures, which
   /// hides the inherited ones. A single public method in an implementing class satisfies both
   /// declarations.
   /// </summary>
   public interface BPacBody : IBPacBodyCollection, EXOLSection {
      /// <summary>
      /// The getter's return and the setter's parameter are both marshaled as one byte, so owner
      /// has the same size in each direction.
      /// </summary>
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      /// <summary>
      /// Pos is by ref, so a position can go in and a different one can come back alongside the
      /// row.
      /// </summary>
      BPacRow GetByName(string Name, ref BPacRowIterator Pos);

      BPacRowIterator InsertFirst(BPacRow p);

      BPacRowIterator InsertLast(BPacRow p);

      BPacRowIterator InsertBefore(BPacRowIterator pos, BPacRow p);

      BPacRowIterator InsertAfter(BPacRowIterator pos, BPacRow p);

      BPacRow RemoveAt(BPacRowIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      BPacRowIterator GetEnumerator();

      /// <summary>
      /// OutFlags is by ref to return flags, and hErr is an IEXOintpError object passed in with the
      /// request. The returned row can be given to InsertFirst, InsertLast, InsertBefore or
      /// InsertAfter.
      /// </summary>
      BPacRow NewBPacRow(uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr);
   }

   #endregion interface BPacBody

   #region interface IBPacBodyCollection

   /// <summary>
   /// Base list contract for the body, combining IntpBase with TBPacBody; BPacBody redeclares every
   /// member of it.
   /// </summary>
   public interface IBPacBodyCollection : IntpBase, TBPacBody {
      BPacRow GetByName(string Name, ref BPacRowIterator Pos);

      BPacRowIterator InsertFirst(BPacRow p);

      BPacRowIterator InsertLast(BPacRow p);

      BPacRowIterator InsertBefore(BPacRowIterator pos, BPacRow p);

      BPacRowIterator InsertAfter(BPacRowIterator pos, BPacRow p);

      BPacRow RemoveAt(BPacRowIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);
   }

   #endregion interface IBPacBodyCollection

   #region interface BPacColumn

   /// <summary>
   /// A column has both a writable Name and a writable Type, unlike EXOLHeaderParam, whose Name is
   /// read-only.
   /// </summary>
   public interface BPacColumn : IBPacColumnBase {
      string Name { get; set; }

      string Type { get; set; }

      /// <summary>
      /// StringIterator walks the column's string values one at a time.
      /// </summary>
      StringIterator GetEnumerator();
   }

   #endregion interface BPacColumn

   #region interface BPacColumnIterator

   /// <summary>
   /// Redeclares Current with the element type BPacColumn, so callers get columns without casting.
   /// </summary>
   public interface BPacColumnIterator : IBPacColumnEnumerator {
      //GetCurrent
      BPacColumn Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface BPacColumnIterator

   #region interface IBPacColumnBase

   public interface IBPacColumnBase : IntpBase, TBPacColumn {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface IBPacColumnBase

   #region interface BPacRow

   /// <summary>
   /// Redeclares the three indexed accessors of IBPacRowBase with the same signatures, so one
   /// implementation covers both interfaces.
   /// </summary>
   public interface BPacRow : IBPacRowBase {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);

      /// <summary>
      /// Label, RowNo and Comment are all settable, so a row can be edited in place after it has
      /// been inserted.
      /// </summary>
      string Label { get; set; }

      /// <summary>
      /// Set it to -1 to leave the row unnumbered.
      /// </summary>
      int RowNo { get; set; }

      string Comment { get; set; }

      StringIterator GetEnumerator();
   }

   #endregion interface BPacRow

   #region interface BPacRowIterator

   public interface BPacRowIterator : IBPacRowEnumerator {
      //GetCurrent
      BPacRow Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface BPacRowIterator

   #region interface IBPacRowBase

   public interface IBPacRowBase : IntpBase, TBPacRow {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface IBPacRowBase

   #region interface BPacRuler

   /// <summary>
   /// Same list shape as BPacBody, but over BPacColumn entries with BPacColumnIterator positions.
   /// </summary>
   public interface BPacRuler : IBPacColumnList, EXOLSection {
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      BPacColumn GetByName(string Name, ref BPacColumnIterator Pos);

      BPacColumnIterator InsertFirst(BPacColumn p);

      BPacColumnIterator InsertLast(BPacColumn p);

      BPacColumnIterator InsertBefore(BPacColumnIterator pos, BPacColumn p);

      BPacColumnIterator InsertAfter(BPacColumnIterator pos, BPacColumn p);

      BPacColumn RemoveAt(BPacColumnIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      /// <summary>
      /// Lets a C# foreach walk the ruler's columns, because BPacColumnIterator has Current and a
      /// bool MoveNext.
      /// </summary>
      BPacColumnIterator GetEnumerator();
   }

   #endregion interface BPacRuler
}
