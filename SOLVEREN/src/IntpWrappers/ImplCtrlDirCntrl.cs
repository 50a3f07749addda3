using System;
using System.Runtime.InteropServices;
using SOLVEREN.EXOintp;

namespace IntpWrappers
{
	// ===============================================================================
	// == полная реализация контроллера пользователя в объектной модели интерпретатора
	// == замечание: все методы  в этом классе изначально искуственные и виртуальные, 
	// ==	чтобы пользователь при их перегрузке в производном классе при необходимости 
	// ==	всегда мог вызвать стдартные реализации через ненавязчивое слово base
	// ===============================================================================
	public abstract class ImplCtrlDirCntrl:SOLVEREN.EXOintp.CtrlDirCntrl
	{
		/// <summary>
		/// _wtoi parses the leading decimal digits of a null-terminated wide string, stops at the
		/// first other character and returns 0 when no digits are found.
		/// </summary>
		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		private static extern unsafe int _wtoi(char* str);

		/// <summary>
		/// The cast through object leaves the type check to run time, so an instance that is not
		/// also a FullCtrlDirCntrl and NativeCtrlDirCntrl throws InvalidCastException on every
		/// attribute read.
		/// </summary>
		private uint hIntp { get { return ((NativeCtrlDirCntrl)(FullCtrlDirCntrl)(object)this).hIntp; } }

		/// <summary>
		/// bool crosses the native boundary as a single byte, both ways for owner and as the return
		/// value of SetAt and ClearAt.
		/// </summary>
		public abstract bool owner {
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		public abstract int GetSize();
		public abstract string GetByNum(int Index);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool SetAt(int Index, string Value);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ClearAt(int Index);
		public abstract SOLVEREN.EXOintp.IStringEnumerator GetEnumerator();

		// ===============================================================
		// == свойства, реализующие интефейс базового класса. Замечани: 
		// == приводим данные к стандартным .Net-овским типам
		// ===============================================================
		public virtual unsafe String Name { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.ctrlName);
					// A null pointer means the attribute is absent. Otherwise the characters up to
					// the terminating null are copied into a managed string.
					if(w != null) return new String(w);

					// 2 Если нет - то используём неопределенное значение атрибута
					//		Замечание: EXOintpHelperClass.EXOintp_UndefinedAttrW - указатель на строку, содержащую
					//				неопределенное значение атрибута
					return new String((char*)EXOintpHelperClass.EXOintp_UndefinedAttrW);
				} }
		public virtual unsafe Byte PLA { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.ctrlPLA);
					// The int is narrowed without a check and keeps only its low byte: "300" gives
					// 44 and "-1" gives 255. Text that _wtoi cannot parse yields 0, the same as a
					// missing attribute.
					if(w != null) return (Byte)_wtoi(w);

					// 2 Если нет - то используем 0
					//		Замечание: в качестве неопределенного значения атрибута 
					//		должен обычно подходить 0
					return 0;
				} }
		public virtual unsafe Byte ELA { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.ctrlELA);
					// ELA is narrowed the same way as PLA, so values outside 0 to 255 wrap to
					// their low byte.
					if(w != null) return (Byte)_wtoi(w);

					// 2 Если нет - то используем 0
					//		Замечание: в качестве неопределенного значения атрибута 
					//		должен обычно подходить 0
					return 0;
				} }
		public virtual unsafe String Title { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.ctrlTitle);
					if(w != null) return new String((char*)w);

					// 2 Если нет - то используём неопределенное значение атрибута
					//		Замечание: EXOintpHelperClass.EXOintp_UndefinedAttrW - указатель на строку, содержащую
					//				неопределенное значение атрибута
					return new String((char*)EXOintpHelperClass.EXOintp_UndefinedAttrW);
				} }
		public virtual unsafe String Model { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.modelName);
					if(w != null) return new String(w);

					// 2 Если нет - то используём неопределенное значение атрибута
					//		Замечание: EXOintpHelperClass.EXOintp_UndefinedAttrW - указатель на строку, содержащую
					//				неопределенное значение атрибута
					return new String((char*)EXOintpHelperClass.EXOintp_UndefinedAttrW);
				} } 
		public virtual unsafe String Comment { get {
					// 1. Пытаемся получить информацию из атрибута
					char *w = EXOintpHelperClass.EXOintpGetAttributeByNumW(this.hIntp, (int)SOLVEREN.EXOintp.CtrlAttrs.ctrlComment);
					if(w != null) return new String((char*)w);

					// 2 Если нет - то используем неопределенное значение атрибута
					//		Замечание: EXOintpHelperClass.EXOintp_UndefinedAttrW - указатель на строку, содержащую
					//				неопределенное значение атрибута
					return new String((char*)EXOintpHelperClass.EXOintp_UndefinedAttrW);
				} }

		public ImplCtrlDirCntrl() { }
	}
}
