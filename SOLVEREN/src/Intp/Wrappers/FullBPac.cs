/*
 * Wraps a native interpreter handle as a BPac made of a header, a ruler and a body. The first call
 * to Header, Ruler or Body splits the handle into its three sub-handles and caches a wrapper for
 * each, so every later call returns the cached wrapper. Write and WriteToFile serialize the whole
 * handle to text. The codepage and ASCII checks ask the header first and then the body. ClearBody
 * uses the ruler's size to rebuild the body's row template, and disposal hands the handle and the
 * autonomus flag to WrapperSteps.DeleteHandle.
 */
namespace Intp.Wrappers
{

	using System;
	using System.Runtime.InteropServices;

	public sealed unsafe partial class FullBPac: SOLVEREN.EXOintp1.BPac, IDisposable
	{
		/// <summary>
		/// Zero means no handle: Header, Ruler and Body then return null, and Write fails.
		/// </summary>
		internal uint hIntp=0;
		/// <summary>
		/// Set to false by the constructor and passed by reference to WrapperSteps.DeleteHandle on
		/// disposal.
		/// </summary>
		internal bool autonomus=false;
		/// <summary>
		/// These three are filled together by whichever of the Header, Ruler or Body getters runs
		/// first.
		/// </summary>
		internal FullEXOLHeader pHeader=null;
		internal FullBPacRuler pRuler=null;
		internal FullBPacBody pBody=null;

		internal FullBPac(uint hIntp)
		{
			this.hIntp = hIntp;
			autonomus = false;
		}

		public bool IsTask
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public bool IsBPac
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}
    
		public bool IsVPac
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public SOLVEREN.EXOintp1.EXOLHeader Header
		{
			get
			{
				if (pHeader!=null) return pHeader;

				// The handle is split only if it holds exactly three items; with any other count
				// nothing is cached, so this check runs again on every access.
				if ((hIntp!=0) && (Module1.EXOintpGetIntpHandleSize(hIntp) == 3))
				{
					uint hHeaderIntp, hBodyIntp, hRulerIntp;
                
					// The reads are sequential, so the position goes back to 0 first. The
					// sub-handles are then taken in the fixed order header, ruler, body, whatever
					// was iterated before.
					Module1.EXOintpResetIntpHandlePos(this.hIntp, 0, null);

					hHeaderIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pHeader = new FullEXOLHeader(hHeaderIntp);

					hRulerIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pRuler=new FullBPacRuler(hRulerIntp);

					hBodyIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pBody = new FullBPacBody(hBodyIntp);

					return pHeader;
				}
				return null;
			}
		}

		public SOLVEREN.EXOintp1.BPacRuler Ruler
		{
			get
			{
				if (pRuler!=null) return pRuler;

				// This is the same split as in Header, so any getter fills all three caches.
				if ((hIntp!=0) && (Module1.EXOintpGetIntpHandleSize(hIntp) == 3))
				{
					uint hHeaderIntp, hBodyIntp, hRulerIntp;
                
					Module1.EXOintpResetIntpHandlePos(this.hIntp, 0, null);

					hHeaderIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pHeader = new FullEXOLHeader(hHeaderIntp);

					hRulerIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pRuler=new FullBPacRuler(hRulerIntp);

					hBodyIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pBody = new FullBPacBody(hBodyIntp);

					return pRuler;
				}
				return null;
			}
		}

		public SOLVEREN.EXOintp1.BPacBody Body
		{
			get
			{
				if (pBody!=null) return pBody;

				if ((hIntp!=0) && (Module1.EXOintpGetIntpHandleSize(hIntp) == 3))
				{
					uint hHeaderIntp, hBodyIntp, hRulerIntp;
                
					Module1.EXOintpResetIntpHandlePos(this.hIntp, 0, null);

					hHeaderIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pHeader = new FullEXOLHeader(hHeaderIntp);

					hRulerIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pRuler = new FullBPacRuler(hRulerIntp);

					hBodyIntp = Module1.EXOintpGetNextIntpHandle(this.hIntp, null);
					pBody = new FullBPacBody(hBodyIntp);

					return pBody;
				}
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Write(ref string str)
		{
			if (hIntp==0)
			{
				str=null;
				return false;
			}

			// A null result means serialization failed; otherwise the native text is copied up to
			// its terminating zero byte.
			sbyte* p = Module1.EXOintpWriteToString(hIntp);

			if (p!=null)
			{
				str=new string(p);
				return true;
			}

			str=null;
			return false;
		}
    
		[return: MarshalAs(UnmanagedType.U1)]
		public bool WriteToFile(string FileName , uint InFlags, ref uint OutFlags, string ObjName, uint Codepage)
		{
			string sOut=null;

			// Serializing first means no file is opened when there is nothing to write.
			if (!Write(ref sOut))
				return false;

			SOLVEREN.FilePath fp = new SOLVEREN.FilePath(FileName);
			fp=fp.MakeOSPath();

			// The caller's flags are passed on with the 0x08000000 bit also set; a null result
			// ends the call with false.
			SOLVEREN.EXOfile f= SOLVEREN.EXOfile.OpenWrite(fp, InFlags | 0x08000000, ref OutFlags, ObjName);
			if (f==null)
				return false;

			bool retVal;

			if (!f.IsOpenWrite)
				retVal=false;
			else
			{
				f.WriteString(sOut, InFlags, ref OutFlags);
				retVal=true;
			}

			// The file is closed even when it did not open for writing.
			f.Close();
			return retVal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags)
		{
			// The body is checked only if the header passes, so OutFlags may be updated by one or
			// both checks.
			if (Header.IsConvertableToCodepage(Codepage, InFlags, ref OutFlags))
				return Body.IsConvertableToCodepage(Codepage, InFlags, ref OutFlags);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Is7bitAscii(uint InFlags, ref uint OutFlags)
		{
			if (Header.Is7bitAscii(InFlags, ref OutFlags))
				return Body.Is7bitAscii(InFlags, ref OutFlags);
			return false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Deletes every row. The body gets a new row template (item 0) as wide as the ruler, so
		/// rows made afterwards by NewBPacRow fit the ruler.
		/// </summary>
		public void ClearBody()
		{
			FullBPacBody b = (FullBPacBody)Body;
			if (b == null)
				return;
			// The cast is needed to reach the body's internal handle.
			WrapperSteps.Clear(b.hIntp);
			// The template is sized from the ruler plus 3. For example, a ruler of size 5 gives an
			// 8-item object, and inserting it first makes it item 0.
			Module1.EXOintpInsertIntpObjectFirst(b.hIntp, Module1.EXOintpNewIntpObject((ushort)(Ruler.GetSize() + 3)));
		}

		~FullBPac()
		{
			Dispose(false);
		}

		/// <summary>
		/// An autonomous file deletes its interpreter handle with all its sections.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// The disposing argument is not consulted, so the finalizer and Dispose() take the
			// same path.
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}

	}

}
