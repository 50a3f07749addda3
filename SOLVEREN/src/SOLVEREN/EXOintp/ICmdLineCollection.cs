using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;

namespace SOLVEREN.EXOintp {

   #region ICmdLineCollection
   /// <summary>
   ///   Manipulation with application command line
   /// </summary>
   public interface ICmdLineCollection : IntpBase, TCmdLine {
      /// <summary>
      /// Looks up a parameter by name. Pos is passed by reference so the lookup can report where
      /// the match sits, and a later call can start from that spot.
      /// </summary>
      CmdLineParam GetByName(string Name, ref ICmdLineEnumerator Pos);

      /// <summary>
      /// Each insert returns an enumerator at the new entry, ready to pass to the next
      /// InsertBefore, InsertAfter or RemoveAt.
      /// </summary>
      ICmdLineEnumerator InsertFirst(CmdLineParam p);

      ICmdLineEnumerator InsertLast(CmdLineParam p);

      ICmdLineEnumerator InsertBefore(ICmdLineEnumerator pos, CmdLineParam p);

      ICmdLineEnumerator InsertAfter(ICmdLineEnumerator pos, CmdLineParam p);

      /// <summary>
      /// Takes out the entry at pos and returns it, so the caller holds the removed parameter after
      /// the call.
      /// </summary>
      CmdLineParam RemoveAt(ICmdLineEnumerator pos);

      /// <summary>
      /// U1 marshals the result as a one-byte boolean for the C++/CLI side. Without it the default
      /// four-byte form would not match the native signature.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      /// <summary>
      /// InFlags carries the caller's options and OutFlags returns status bits. The text is written
      /// in the given Codepage, and ObjName names the object being written.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      /// <summary>
      /// Checks whether the content can be written in Codepage. It uses the same InFlags/OutFlags
      /// pair as WriteToFile, so a caller can check first and write second with the same flags.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      /// <summary>
      /// Checks whether every character fits in 7-bit ASCII.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);
   }
   #endregion ICmdLineCollection

   #region ICmdLineEnumerator
   /// <summary>
   /// Enumerator over the command line's parameters. It has the same Current/Reset/MoveNext shape
   /// as the other enumerators here.
   /// </summary>
   public interface ICmdLineEnumerator {
      //GetCurrent
      CmdLineParam Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }
   #endregion ICmdLineEnumerator
}

namespace SOLVEREN.EXOintp1 {

   //#region IntpBase
   //#region interface  IntpBase
   public interface IntpBase {
      /// <summary>
      /// Every object has this flag. The bool is one byte in both directions: the getter's return
      /// and the setter's value.
      /// </summary>
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param:MarshalAs(UnmanagedType.U1)]
         set;
      }

      /// <summary>
      ///   IntpBase.GetSize()
      /// <summary>
      int GetSize();
   }
   //#endregion interface  IntpBase
   //#endregion IntpBase

   #region CmdLineParamIterator

   //#region interface  CmdLineParamIterator
   public interface CmdLineParamIterator : ICmdLineParamEnumerator {
      //GetCurrent
      CmdLineParam Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }
   //#endregion interface CmdLineParamIterator

   #endregion CmdLineParamIterator

   #region CmdLineParam
   //#region interface  CmdLineParam
   public interface CmdLineParam : ICmdLineParamBase {
      /// <summary>
      /// The owner flag is declared again here alongside the one from IntpBase. The same U1
      /// marshaling applies.
      /// </summary>
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param:MarshalAs(UnmanagedType.U1)]
         set;
      }

      /// <summary>
      ///   CmdLineParam.GetSize() ─ 元数
      /// <summary>
      int GetSize();

      /// <summary>
      ///   CmdLineParam.GetByNum(int Index) ─ 取参数
      /// <summary>
      string GetByNum(int Index);

      /// <summary>
      ///   CmdLineParam.SetAt(int Index, String Value) ─ 設定参数
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      /// <summary>
      ///   CmdLineParam.ClearAt(int Index) ─ 参数消去
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);

      /// <summary>
      ///   CmdLineParam.Name ─ CmdLineParam参数の名
      /// <summary>
      string Name
      {
         // Read-only. Change it through SetAt with CmdLineParamName.
         get;
      }

      /// <summary>
      ///   CmdLineParam.Arg ─ CmdLineParamの引数
      /// <summary>
      string Arg
      {
         // Read-only. Change it through SetAt with CmdLineArg.
         get;
      }

      /// <summary>
      ///   CmdLineParam.GetEnumerator()
      /// <summary>
      StringIterator GetEnumerator();
   }
   //#endregion interface CmdLineParam
   #endregion CmdLineParam

   #region CmdLine

   //#region interface  CmdLine
   public interface CmdLine : ICmdLineParamList {
      /// <summary>
      /// CmdLine declares its own owner member. It marshals exactly like IntpBase.owner.
      /// </summary>
      bool owner
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param:MarshalAs(UnmanagedType.U1)]
         set;
      }

      /// <summary>
      /// Number of parameters on the command line.
      /// </summary>
      int GetSize();

      /// <summary>
      ///   CmdLine.GetByName(string Name, ref CmdLineParamIterator Pos)
      /// <summary>
      CmdLineParam GetByName(string Name, ref CmdLineParamIterator Pos);

      /// <summary>
      ///   CmdLine.InsertFirst(CmdLineParam p)
      /// <summary>
      CmdLineParamIterator InsertFirst(CmdLineParam p);

      /// <summary>
      ///   CmdLine.InsertLast(CmdLineParam p)
      /// <summary>
      CmdLineParamIterator InsertLast(CmdLineParam p);

      /// <summary>
      ///   CmdLine.InsertBefore(CmdLineParamIterator pos, CmdLineParam p)
      /// <summary>
      CmdLineParamIterator InsertBefore(CmdLineParamIterator pos, CmdLineParam p);

      /// <summary>
      ///   CmdLine.InsertAfter(CmdLineParamIterator pos, CmdLineParam p)
      /// <summary>
      CmdLineParamIterator InsertAfter(CmdLineParamIterator pos, CmdLineParam p);

      /// <summary>
      ///   CmdLine.RemoveAt(CmdLineParamIterator pos)
      /// <summary>
      CmdLineParam RemoveAt(CmdLineParamIterator pos);

      /// <summary>
      /// The text comes back through str. The bool return reports success as a single byte.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      /// <summary>
      /// Same flag and codepage contract as ICmdLineCollection.WriteToFile.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      /// <summary>
      ///   CmdLine.IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags)
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      /// <summary>
      ///   CmdLine.Is7bitAscii(uint InFlags, ref uint OutFlags)
      /// <summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      //GetEnumerator

      /// <summary>
      ///   CmdLine.GetEnumerator()
      /// <summary>
      CmdLineParamIterator GetEnumerator();
   }
   //#endregion interface CmdLine

   #endregion CmdLine
}
