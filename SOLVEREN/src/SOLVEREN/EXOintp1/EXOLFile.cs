/*
 * Declares the common base of EXOL files and their header section. EXOLFile carries only three
 * read-only one-byte flags: IsTask, IsBPac and IsVPac. EXOLHeader is a position-based list of
 * EXOLHeaderParam entries, reached through EXOLHeaderParamIterator, and it can also be read by
 * parameter name. Each header parameter has a fixed Name, a settable Value and indexed string
 * values inherited from IEXOLHeaderParamBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1 {

   #region interface EXOLFile

   /// <summary>
   /// BPac derives from this interface, so a BPac instance can be asked which of the three file
   /// kinds it is.
   /// </summary>
   public interface EXOLFile {
      bool IsTask {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
      }

      bool IsBPac {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
      }

      bool IsVPac {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
      }
   }

   #endregion interface EXOLFile

   #region interface EXOLHeader

   /// <summary>
   /// Redeclares the IntpBase and list members with identical signatures, so the inherited ones are
   /// hidden but share one implementation.
   /// </summary>
   public interface EXOLHeader : IEXOLHeaderParamList, EXOLSection {
      bool owner {
         [return: MarshalAs(UnmanagedType.U1)]
         get;
         [param: MarshalAs(UnmanagedType.U1)]
         set;
      }

      int GetSize();

      EXOLHeaderParam GetByName(string Name, ref EXOLHeaderParamIterator Pos);

      EXOLHeaderParamIterator InsertFirst(EXOLHeaderParam p);

      EXOLHeaderParamIterator InsertLast(EXOLHeaderParam p);

      EXOLHeaderParamIterator InsertBefore(EXOLHeaderParamIterator pos, EXOLHeaderParam p);

      EXOLHeaderParamIterator InsertAfter(EXOLHeaderParamIterator pos, EXOLHeaderParam p);

      EXOLHeaderParam RemoveAt(EXOLHeaderParamIterator pos);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Write(ref string str);

      [return: MarshalAs(UnmanagedType.U1)]
      bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

      [return: MarshalAs(UnmanagedType.U1)]
      bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

      [return: MarshalAs(UnmanagedType.U1)]
      bool Is7bitAscii(uint InFlags, ref uint OutFlags);

      EXOLHeaderParamIterator GetEnumerator();

      /// <summary>
      /// Compiles to a read-only ParamVal property keyed by parameter name, which is a shortcut
      /// beside GetByName.
      /// </summary>
      [IndexerName("ParamVal")]
      string this[string ParamName] { get; }
   }

   #endregion interface EXOLHeader

   #region interface EXOLHeaderParam

   /// <summary>
   /// Name can only be read while Value can be set, so a parameter can be renamed only by removing
   /// and inserting.
   /// </summary>
   public interface EXOLHeaderParam : IEXOLHeaderParamBase {
      string Name { get; }

      string Value { get; set; }

      StringIterator GetEnumerator();
   }

   #endregion interface EXOLHeaderParam

   #region interface EXOLHeaderParamIterator

   public interface EXOLHeaderParamIterator : IEXOLHeaderParamEnumerator {
      //GetCurrent
      EXOLHeaderParam Current { get; }

      //Reset
      void Reset();

      //MoveNext
      [return: MarshalAs(UnmanagedType.U1)]
      bool MoveNext();
   }

   #endregion interface EXOLHeaderParamIterator

   #region interface IEXOLHeaderParamBase

   public interface IEXOLHeaderParamBase : IntpBase, TEXOLHeaderParam {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface IEXOLHeaderParamBase
}
