/*
 * Declares the indexed string access shared by command-line parameters: get, set and clear by
 * index, with set and clear returning one-byte bools. CmdLineParam builds on it.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1 {

   #region ICmdLineParamBase interface
   /// <summary>
   /// CmdLineParam
   /// </summary>
   public interface ICmdLineParamBase : IntpBase, TCmdLineParam
   {
      /// <summary>
      ///  GetByNum(Index)
      /// <summary>
      string GetByNum(int Index);


      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);


      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }
   #endregion ICmdLineParamBase interface
}
