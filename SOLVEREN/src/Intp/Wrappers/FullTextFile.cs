/*
 * Presents a native interpreter handle as a text file, and requires that handle to have two
 * children: a header, then a variable list. Header and Variables share one loader. Whichever is
 * read first rewinds the handle and builds both FullEXOLHeader and FullVarList wrappers, and later
 * reads return the cached objects. Replacing Variables detaches the current list node, marks that
 * list as self-owning and appends the new list's handle. Write renders the whole handle to text,
 * and WriteToFile and the codepage and ASCII checks are built on Write, Header and Variables.
 */
using System;
using System.Runtime.InteropServices;
using SOLVEREN;
using EXOintp1 = SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullTextFile
		: EXOintp1.TextFile,System.IDisposable
	{
		/// <summary>
		/// Native interpreter handle; when it is 0, Write and WriteToFile return false, and Header
		/// and Variables return null unless already cached.
		/// </summary>
		internal System.UInt32 hIntp;
		/// <summary>
		/// False after construction; Dispose(bool) passes it by reference to
		/// WrapperSteps.DeleteHandle, which may change it.
		/// </summary>
		internal bool autonomus;
		/// <summary>
		/// Both caches stay null until Header or Variables first loads them, and that first load
		/// fills both.
		/// </summary>
		internal FullEXOLHeader pHeader;
		internal FullVarList pBody;

		internal FullTextFile(System.UInt32 hIntp)
		{
			this.hIntp=hIntp;
			autonomus=false;
		}

		public bool IsTask
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return false; }}

		public bool IsBPac
		{
			[return: MarshalAs (UnmanagedType.U1)]
			get { return false; }}

		public bool IsVPac
		{
			[return: MarshalAs (UnmanagedType.U1)]
			get { return true; }}

		public EXOintp1.EXOLHeader Header
		{
			get
			{
				System.UInt32 h;
				unsafe {
			if (pHeader != null)
				return pHeader;
			h=hIntp;
			if (h==0)
				return null;
			// A handle whose child count is not two yields null and leaves both caches empty.
			if (Module1.EXOintpGetIntpHandleSize(h)!=2)
				return null;
			// Rewinds to the first child, so the next two reads give the header and then the
			// variable list, in that order.
			Module1.EXOintpResetIntpHandlePos(hIntp,0,null);
			pHeader=new FullEXOLHeader(Module1.EXOintpGetNextIntpHandle(hIntp,null));
			// Builds the body as well, so a later Variables read returns the cache without
			// repositioning the handle.
			h=Module1.EXOintpGetNextIntpHandle(hIntp,null);
			pBody=new FullVarList(h);
			return pHeader;
					}
			}
		}

		public EXOintp1.VarList Variables
		{
			get
			{
				System.UInt32 h;
				unsafe {
			if (pBody != null)
				return pBody;
			h=hIntp;
			if (h==0)
				return null;
			if (Module1.EXOintpGetIntpHandleSize(h)!=2)
				return null;
			Module1.EXOintpResetIntpHandlePos(hIntp,0,null);
			pHeader=new FullEXOLHeader(Module1.EXOintpGetNextIntpHandle(hIntp,null));
			pBody=new FullVarList(Module1.EXOintpGetNextIntpHandle(hIntp,null));
			return pBody;
					}
			}
			set
			{
				FullVarList p;
				System.UInt32 h;
				p=value as FullVarList;
				// A value that is not a FullVarList, null included, is ignored.
				if (p != null) {
			// Loads the current body so that pBody below is the list being replaced.
			if (pBody == null)
				_ = Variables;
					unsafe {
			__POSITION* pos;
			// Position 1 is the second child, the current variable list; removing it takes that
			// node out of this file.
			pos=Module1.EXOintpSetIntpHandlePos(hIntp,1);
			Module1.EXOintpRemoveAt(hIntp,pos);
					}
			// The detached old list is marked autonomous and owner, since it is no longer a child
			// of this file.
			pBody.autonomus=true;
			pBody.owner=true;
			h=p.hIntp;
			// The new list is tagged as Text and appended last, which keeps the header-then-body
			// order.
			p.ClassInfo=EXOcom.DataClass.Text;
			pBody=p;
			unsafe
							{Module1.EXOintpInsertIntpHandleLast(hIntp,h);}
		}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Write(ref string str)
		{
			sbyte* text;
			System.UInt32 h;
			h=hIntp;
			if (h==0)
			{
				str=null;
				return false;
			}
			// A zero handle or null native text are the two failures; both set str to null and
			// return false.
			text=Module1.EXOintpWriteToString(h);
			if (text == null)
			{
				str=null;
				return false;
			}
			str=new string(text);
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool WriteToFile(string FileName,System.UInt32 InFlags,ref System.UInt32 OutFlags,string ObjName,System.UInt32 Codepage)
		{
			System.String content = null;
			EXOfile pEXOfile;
			System.Boolean result;
			// Renders first, so no file is opened when the content cannot be produced.
			if (Write(ref content)== false)
				return false;
			pEXOfile=EXOfile.OpenWrite((string)new FilePath(FileName).MakeOSPath(),InFlags | 0x08000000u,ref OutFlags,ObjName);
			if (pEXOfile == null)
				return false;
			if (pEXOfile.IsOpenWrite== false)
				result = false;
			else
			{
				pEXOfile.WriteString(content,InFlags,ref OutFlags);
				result = true;
			}
			// Once opened, the file is closed on both branches; OutFlags collects status from
			// OpenWrite and WriteString.
			pEXOfile.Close();
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsConvertableToCodepage(System.UInt32 Codepage,System.UInt32 InFlags,ref System.UInt32 OutFlags)
		{
			// Header is checked before Variables, and the first failure stops; reading Header here
			// also loads both wrappers.
			if (Header.IsConvertableToCodepage(Codepage,InFlags,ref OutFlags)== false)
				return false;
			if (Variables.IsConvertableToCodepage(Codepage,InFlags,ref OutFlags)== false)
				return false;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Is7bitAscii(System.UInt32 InFlags,ref System.UInt32 OutFlags)
		{
			if (Header.Is7bitAscii(InFlags,ref OutFlags)== false)
				return false;
			if (Variables.Is7bitAscii(InFlags,ref OutFlags)== false)
				return false;
			return true;
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Deletes every variable; the header stays.
		/// </summary>
		public void ClearVariables()
		{
			FullVarList v = (FullVarList)Variables;
			if (v != null)
				WrapperSteps.Clear(v.hIntp);
		}

		~FullTextFile()
		{
			Dispose(false);
		}

		/// <summary>
		/// An autonomous file deletes its interpreter handle with all its sections.
		/// </summary>
		private void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
