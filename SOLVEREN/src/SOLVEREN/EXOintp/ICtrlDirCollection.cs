using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;

namespace SOLVEREN.EXOintp {

   #region interface ICtrlDirCollection
   /// <summary>
   /// Collection of control directives. It mirrors ICmdLineCollection, with CtrlDirCntrl entries
   /// and ICtrlDirEnumerator positions.
   /// </summary>
   public interface ICtrlDirCollection : IntpBase, TCtrlDir {
      /// <summary>
      /// Pos is passed by reference so the lookup can report where the matching directive sits.
      /// </summary>
      CtrlDirCntrl GetByName(string Name, ref ICtrlDirEnumerator Pos);

      /// <summary>
      /// Inserts return an enumerator positioned at the new directive.
      /// </summary>
      ICtrlDirEnumerator InsertFirst(CtrlDirCntrl p);

      /// <summary>
      /// Appends the directive and returns its position.
      /// </summary>
      ICtrlDirEnumerator InsertLast(CtrlDirCntrl p);

      /// <summary>
      /// pos must come from this collection. The new directive goes in front of it.
      /// </summary>
      ICtrlDirEnumerator InsertBefore(ICtrlDirEnumerator pos, CtrlDirCntrl p);

      /// <summary>
      /// The new directive follows pos. The returned enumerator points to it.
      /// </summary>
      ICtrlDirEnumerator InsertAfter(ICtrlDirEnumerator pos, CtrlDirCntrl p);

      /// <summary>
      /// Returns the directive removed from pos.
      /// </summary>
      CtrlDirCntrl RemoveAt(ICtrlDirEnumerator pos);

      /// <summary>
      /// The text comes back through str. The bool is a one-byte U1 value.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      /// <summary>
      /// OutFlags is written back to the caller. Codepage selects the encoding of the written file.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(
          string FileName,
          uint InFlags,
          ref uint OutFlags,
          string ObjName,
          uint Codepage);

      /// <summary>
      /// A pre-check for WriteToFile with the same Codepage and flags.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(
          uint Codepage,
          uint InFlags,
          ref uint OutFlags);

      /// <summary>
      /// True when the content needs nothing outside 7-bit ASCII.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(
          uint InFlags,
          ref uint OutFlags);
   }
   #endregion interface ICtrlDirCollection

   #region interface ICtrlDirEnumerator
   /// <summary>
   /// Enumerator over the directives in the collection.
   /// </summary>
   public interface ICtrlDirEnumerator
   {
      //GetCurrent
      CtrlDirCntrl Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }
   #endregion interface ICtrlDirEnumerator
}

namespace SOLVEREN.EXOintp1 {

   #region interface CtrlDirCntrlIterator 一連Control Dir無構造列ア数
   /// <summary>
   /// Enumerator over the directives of a CtrlDir.
   /// </summary>
   public interface CtrlDirCntrlIterator : ICtrlDirCntrlEnumerator
   {
      //GetCurrent
      CtrlDirCntrl Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface CtrlDirCntrlIterator

   #region interface CtrlDirCntrl 一個のControl Directオブジェクト

   // 設定パラメータ数 6

   public interface CtrlDirCntrl : ICtrlDirCntrlBase {
      /// <summary>
      /// One-byte marshaling on both the getter and the setter.
      /// </summary>
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      //Common functions
      //size
      int GetSize();

      /// <summary>
      /// CtrlDirCntrl.GetByNum(int Index)　Index.の値を返す.
      /// <pare cref="Index">      参照index
      /// <returns>
      ///    Type: string
      ///    文字列を返す
      /// <summary>
      string GetByNum(int Index);

      /// <summary>
      /// CtrlDirCntrl.SetAt(int Index, string Value) Indexで指定したパラメータにValueを設定.
      /// <pare cref="Index">      参照index
      /// <pare cref="Value">      書き込むパラメータの値
      /// <returns>
      ///    Type: bool
      ///    true　成功
      ///    false　失敗
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      /// <summary>
      /// CtrlDirCntrl.ClearAt(int Index).
      /// <pare cref="Index">      参照index
      /// <returns>
      ///    Type: bool
      ///    true　成功
      ///    false　失敗
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);

      /// <summary>
      /// CtrlDirCntrl.Name.
      /// <returns>
      ///    Type: string
      ///    文字列を返す
      /// </summary>
      string Name
      {
         // Read-only. Change it through SetAt with CtrlDirName.
         get;
      }

      /// <summary>
      ///  CtrlDirCntrl.PLA　設定値を返す.
      ///  <returns>
      ///      Type: byte
      ///      指定値を返す
      /// </summary>
      byte PLA { get; }

      /// <summary>
      ///  CtrlDirCntrl.ELA　設定値を返す.
      ///  <returns>
      ///      Type: byte
      ///      指定値を返す
      /// </summary>
      byte ELA {
         // Read-only byte value stored in slot CtrlDirEla.
         get;
      }

      /// <summary>
      ///  CtrlDirCntrl.Title ─ 表題を返す.
      ///  <returns>
      ///      Type: string
      ///      指定値を返す
      /// </summary>
      string Title { get; }

      /// <summary>
      ///  CtrlDirCntrl.Model.
      ///  <returns>
      ///      Type: string
      ///      指定値を返す
      /// </summary>
      string Model { get; }

      /// <summary>
      ///  CtrlDirCntrl.Comment ─ 概説.
      ///  <returns>
      ///      Type: string
      ///      指定値を返す
      /// </summary>
      string Comment { get; }

      //Common functions B)
      //Iterator access
      //GetEnumerator
      StringIterator GetEnumerator();
   }

   #endregion interface CtrlDirCntrl

   #region interface CtrlDir 制御指示群の全体

   /// <summary>
   /// The whole set of control directives, reached by name or by position.
   /// </summary>
   public interface CtrlDir : ICtrlDirCntrlList {
      /// <summary>
      /// Same owner flag as IntpBase, marshaled as one byte.
      /// </summary>
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      /// <summary>
      /// Number of directives held.
      /// </summary>
      int GetSize();

      /// <summary>
      ///   CtrlDir.GetByName(string Name, ref CtrlDirCntrlIterator Pos)
      /// <summary>
      CtrlDirCntrl GetByName(string Name, ref CtrlDirCntrlIterator Pos);

      /// <summary>
      ///   CtrlDir.InsertFirst(CtrlDirCntrl p)
      /// <summary>
      CtrlDirCntrlIterator InsertFirst(CtrlDirCntrl p);

      /// <summary>
      ///   CtrlDir.InsertLast(CtrlDirCntrl p);
      /// <summary>
      CtrlDirCntrlIterator InsertLast(CtrlDirCntrl p);

      /// <summary>
      ///   CtrlDir.InsertBefore(CtrlDirCntrlIterator pos, CtrlDirCntrl p)
      /// <summary>
      CtrlDirCntrlIterator InsertBefore(CtrlDirCntrlIterator pos, CtrlDirCntrl p);

      /// <summary>
      ///   CtrlDir.InsertAfter(CtrlDirCntrlIterator pos, CtrlDirCntrl p)
      /// <summary>
      CtrlDirCntrlIterator InsertAfter(CtrlDirCntrlIterator pos, CtrlDirCntrl p);

      /// <summary>
      ///   CtrlDir.RemoveAt(CtrlDirCntrlIterator pos)
      /// <summary>
      CtrlDirCntrl RemoveAt(CtrlDirCntrlIterator pos);

      /// <summary>
      /// Writes the whole set into str and returns success as one byte.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      /// <summary>
      /// Same flag and codepage contract as the other WriteToFile members.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(
          string FileName,
          uint InFlags,
          ref uint OutFlags,
          string ObjName,
          uint Codepage);

      /// <summary>
      ///   CtrlDir.IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags)
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(
          uint Codepage,
          uint InFlags,
          ref uint OutFlags);

      /// <summary>
      ///   CtrlDir.Is7bitAscii(uint InFlags, ref uint OutFlags)
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(
          uint InFlags,
          ref uint OutFlags);

      //Common functions B)
      //Iterator access
      //GetEnumerator
      /// <summary>
      ///   CtrlDir.GetEnumerator()
      /// <summary>
      CtrlDirCntrlIterator GetEnumerator();
   }

   #endregion interface CtrlDir

   #region interface ICtrlDirCntrlBase

   /// <summary>
   /// Indexed access shared by CtrlDirCntrl. Index takes the CtrlDirCntrl slot constants, 0 to 5.
   /// </summary>
   public interface ICtrlDirCntrlBase : IntpBase, TCtrlDirCntrl {
      /// <summary>
      /// Returns the string in slot Index.
      /// </summary>
      string GetByNum(int Index);

      /// <summary>
      /// Returns false when the value is not stored.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      /// <summary>
      /// Clears one slot. The bool is one byte.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface ICtrlDirCntrlBase
}
