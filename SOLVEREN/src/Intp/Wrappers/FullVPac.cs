/*
 * Presents a native interpreter handle as a VPac, which keeps a header as its first child and a
 * variable list as its second. Both child wrappers are created together by the first read of
 * Header or Variables and cached afterwards. Every list wrapper created or accepted here is tagged
 * with the VPac data class. Assigning Variables swaps the second child for the new list's handle
 * and leaves the old list owning its own node. Text output, file output and the character checks
 * all go through Write, Header and Variables.
 */
using System;
using System.Runtime.InteropServices;
using SOLVEREN;
using EXOintp1 = SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullVPac
		: EXOintp1.VPac,System.IDisposable
	{
		/// <summary>
		/// Native handle; a zero value makes Write and WriteToFile fail, and makes Header and
		/// Variables return null unless already cached.
		/// </summary>
		internal System.UInt32 hIntp;
		internal bool autonomus;
		/// <summary>
		/// Lazily filled caches, set together by whichever accessor loads first.
		/// </summary>
		internal FullEXOLHeader pHeader;
		internal FullVarList pBody;

		internal FullVPac(System.UInt32 hIntp)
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
			// Exactly two children are required; for any other count, null is returned and nothing
			// is cached.
			if (Module1.EXOintpGetIntpHandleSize(h)!=2)
				return null;
			// Resets to the first child because the two reads below depend on reading header then
			// body in order.
			Module1.EXOintpResetIntpHandlePos(hIntp,0,null);
			pHeader=new FullEXOLHeader(Module1.EXOintpGetNextIntpHandle(hIntp,null));
			h=Module1.EXOintpGetNextIntpHandle(hIntp,null);
			// The body wrapper is created with the VPac class, matching what the Variables setter
			// assigns.
			pBody=new FullVarList(h,EXOcom.DataClass.VPac);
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
			pBody=new FullVarList(Module1.EXOintpGetNextIntpHandle(hIntp,null),EXOcom.DataClass.VPac);
			return pBody;
					}
			}
			set
			{
				FullVarList p;
				System.UInt32 h;
				p=value as FullVarList;
				// Only a FullVarList is accepted; anything else, including null, changes nothing.
				if (p != null) {
			if (pBody == null)
				_ = Variables;
					unsafe {
			__POSITION* pos;
			// Removes the second child, the existing list, after the call above has made sure
			// pBody wraps it.
			pos=Module1.EXOintpSetIntpHandlePos(hIntp,1);
			Module1.EXOintpRemoveAt(hIntp,pos);
					}
			// The removed list becomes autonomous and owner because this pack no longer holds its
			// node.
			pBody.autonomus=true;
			pBody.owner=true;
			h=p.hIntp;
			// Tags the incoming list as VPac before appending it as the last child, after the
			// header.
			p.ClassInfo=EXOcom.DataClass.VPac;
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
			// Null native text is treated like a zero handle: str becomes null and false is
			// returned.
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
			// Content is produced before the file is opened, so a render failure leaves the file
			// system untouched.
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
			// Closes on success and when IsOpenWrite is false, so an opened file is never left
			// open here.
			pEXOfile.Close();
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsConvertableToCodepage(System.UInt32 Codepage,System.UInt32 InFlags,ref System.UInt32 OutFlags)
		{
			if (Header.IsConvertableToCodepage(Codepage,InFlags,ref OutFlags)== false)
				return false;
			if (Variables.IsConvertableToCodepage(Codepage,InFlags,ref OutFlags)== false)
				return false;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Is7bitAscii(System.UInt32 InFlags,ref System.UInt32 OutFlags)
		{
			// The header is tested first and short-circuits; the Header read also loads Variables
			// as a side effect.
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

		~FullVPac()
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
