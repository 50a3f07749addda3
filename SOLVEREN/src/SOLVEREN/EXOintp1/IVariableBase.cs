/*
 * Declares index-based get, set and clear of string values for a variable, joining IntpBase with
 * TVariable; set and clear return one-byte bools.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1 {

   #region interface IVariableBase

   public interface IVariableBase : IntpBase, TVariable {
      string GetByNum(int Index);

      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }

   #endregion interface IVariableBase
}
