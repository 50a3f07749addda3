using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp1;

namespace SOLVEREN.EXOintp {

   //ProfileParamオブジェクトインターフェース

   #region interface ProfileParam

   ///<summary>
   ///   ProfileParamは、ProfileSection に設定された任意のパラメーターをアクセスする。
   ///   GetByName(string, ref IProfileParamEnumerator) メソッドで取得する事ができる
   ///</summary>
   public interface ProfileParam : IProfileParamAttributes
   {
      ///<summary>
      ///   Nameのget.
      ///   ProfileParamのパラメータ名を返す.
      ///</summary>
      ///<returns>
      ///	 パラメータ名.
      ///</returns>
      string Name { get; }

      ///<summary>
      ///   Valueのget.
      ///   ProfileParamのパラメータ値を返す.
      ///</summary>
      ///<returns>
      ///	 パラメータ値.
      ///</returns>
      string Value
      {
         // Reads the parameter value as a string.
         get;

         // Replaces the parameter value.
         set;
      }

      ///<summary>
      ///   Commentのget.
      ///   ProfileParamのコメントを返す.
      ///</summary>
      ///<returns>
      ///	 コメント.
      ///</returns>
      string Comment
      {
         // Reads the comment attached to the parameter.
         get;

         // Replaces the comment attached to the parameter.
         set;
      }

      ///<summary>
      ///   GetEnumerator
      ///</summary>
      IStringEnumerator GetEnumerator();
   }
   #endregion interface ProfileParam
}

namespace SOLVEREN.EXOintp1 {

   #region interface IProfileParamValues

   /// <summary>
   /// Indexed slot access for a profile parameter.
   /// </summary>
   public interface IProfileParamValues : IntpBase, TProfileParam
   {
      ///<summary>
      ///   GetByNum.
      ///   Indexで指定したProfileParamのパラメータを文字列で取得する.
      ///</summary>
      string GetByNum(int Index);

      ///<summary>
      ///   SetAt.
      ///   Indexで指定したProfileParamのパラメータにValueを設定する.
      ///</summary>
      ///   Index  : 参照するパラメータを示すインデックス
      ///   Value  : 設定する値
      ///<returns>
      ///	 設定の成功時　: true.
      ///	 設定の失敗時　: false.
      ///</returns>
      [return: MarshalAs(UnmanagedType.U1)]
      bool SetAt(int Index, string Value);

      ///<summary>
      ///   ClearAt.
      ///</summary>
      ///   Index  : クリアするパラメータを示すインデックス
      ///<returns>
      ///	 成功時　: true.
      ///	 失敗時　: false.
      ///</returns>
      [return: MarshalAs(UnmanagedType.U1)]
      bool ClearAt(int Index);
   }
   #endregion interface IProfileParamValues
}
