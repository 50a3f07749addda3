namespace Intp.Wrappers
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Steps the Full* wrappers share: the iterator step, attribute access, writing a text to a
	/// file, the codepage checks, taking a reader's handle and hErr, clearing a list and Dispose.
	/// </summary>
	internal static unsafe class WrapperSteps
	{
		/// <summary>
		/// The position after pos in list hIntp: -1 (before the first) gives the first, null (past
		/// the end) stays null.
		/// </summary>
		internal static __POSITION* Next(uint hIntp, __POSITION* pos)
		{
			if (pos == unchecked((__POSITION*)(-1)))
				return Module1.EXOintpSetIntpHandlePos(hIntp, 0);
			if (pos != null)
				Module1.EXOintpGetNextIntpObject(hIntp, &pos);
			return pos;
		}

		/// <summary>
		/// Attribute i of an object; an undefined one reads as the undefined marker.
		/// </summary>
		internal static string Get(uint hIntp, int i)
		{
			char* pc = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)i);
			return pc != null ? new string(pc) : new string(Module1.EXOintp_UndefinedAttrW);
		}

		/// <summary>
		/// s as a zero-terminated UTF-8 string (the interpreter's sbyte* text), null for null.
		/// </summary>
		internal static byte[] U8(string s)
		{
			return s != null ? System.Text.Encoding.UTF8.GetBytes(s + "\0") : null;
		}

		internal static bool Set(uint hIntp, int i, string Value)
		{
			fixed (char* pc = Value)
				return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)i, pc) != 0;
		}

		/// <summary>
		/// The element of list hIntp named Name (attribute 0), and its position.
		/// </summary>
		internal static uint ByName(uint hIntp, string Name, __POSITION** pos)
		{
			fixed (char* pc = Name)
				return Module1.EXOintpGetIntpObjectByNameW(hIntp, pc, pos);
		}

		/// <summary>
		/// Attribute 1 (the value) of the element named Name, null if there is none.
		/// </summary>
		internal static string ValueOf(uint hIntp, string Name)
		{
			uint h = ByName(hIntp, Name, null);
			return h != 0 ? Get(h, 1) : null;
		}

		/// <summary>
		/// Writes text as FullBPac.WriteToFile does, when written says the text was made.
		/// </summary>
		internal static bool ToFile(bool written, string text, string FileName, uint InFlags, ref uint OutFlags, string ObjName)
		{
			if (!written)
				return false;
			SOLVEREN.EXOfile f = SOLVEREN.EXOfile.OpenWrite(new SOLVEREN.FilePath(FileName).MakeOSPath(), InFlags | 0x08000000, ref OutFlags, ObjName);
			if (f == null)
				return false;
			bool retVal = f.IsOpenWrite;
			if (retVal)
				f.WriteString(text, InFlags, ref OutFlags);
			f.Close();
			return retVal;
		}

		internal static bool IsConvertableToCodepage(uint hIntp, uint Codepage, uint InFlags, ref uint OutFlags)
		{
			fixed (uint* po = &OutFlags)
				return Module1.EXOintpIsConvertableToCodepage(hIntp, Codepage, InFlags, po) != 0;
		}

		internal static bool Is7bitAscii(uint hIntp, uint InFlags, ref uint OutFlags)
		{
			fixed (uint* po = &OutFlags)
				return Module1.EXOintpIs7bitAscii(hIntp, InFlags, po) != 0;
		}

		/// <summary>
		/// Takes the handle h a reader made into a wrapper's hIntp and autonomus; true when the
		/// reader succeeded.
		/// </summary>
		internal static bool Take(uint h, int ok, out uint hIntp, out bool autonomus)
		{
			hIntp = h;
			autonomus = h != 0;
			return ok != 0;
		}

		/// <summary>
		/// Deletes every element of list hIntp.
		/// </summary>
		internal static void Clear(uint hIntp)
		{
			uint h;
			while ((h = Module1.EXOintpGetIntpObjectByNum(hIntp, 0, null)) != 0)
				Module1.EXOintpDeleteIntpObject(&h);
		}

		/// <summary>
		/// Dispose of a list wrapper: an autonomous one deletes its interpreter handle; one held
		/// by a container leaves it to the container.
		/// </summary>
		internal static void DeleteHandle(uint hIntp, ref bool autonomus)
		{
			if (autonomus && hIntp != 0)
				Module1.EXOintpDeleteIntpHandle(&hIntp);
			autonomus = false;
		}

		/// <summary>
		/// Dispose of an element wrapper, as DeleteHandle for an interpreter object.
		/// </summary>
		internal static void DeleteObject(uint hIntp, ref bool autonomus)
		{
			if (autonomus && hIntp != 0)
				Module1.EXOintpDeleteIntpObject(&hIntp);
			autonomus = false;
		}

		/// <summary>
		/// The native side of a reader's hErr, for the native read made inside its using: Ptr,
		/// null for a null hErr. The delegates behind the function pointers live until Dispose.
		/// </summary>
		internal sealed class Error : System.IDisposable
		{
			private delegate int PutErrorFn([MarshalAs(UnmanagedType.LPWStr)] string msg, uint attrs);
			private delegate void SetCurrentLineFn([MarshalAs(UnmanagedType.LPWStr)] string line);
			private readonly PutErrorFn put;
			private readonly SetCurrentLineFn line;
			internal readonly IIntpError* Ptr;

			internal Error(SOLVEREN.IEXOintpError hErr)
			{
				if (hErr == null)
					return;
				put = hErr.PutError;
				line = hErr.SetCurrentLine;
				Ptr = (IIntpError*)Marshal.AllocHGlobal(sizeof(IIntpError));
				Ptr->PutError = Marshal.GetFunctionPointerForDelegate(put);
				Ptr->SetCurrentLine = Marshal.GetFunctionPointerForDelegate(line);
			}

			public void Dispose()
			{
				Marshal.FreeHGlobal((System.IntPtr)Ptr);
				System.GC.KeepAlive(put);
				System.GC.KeepAlive(line);
			}
		}
	}
}
