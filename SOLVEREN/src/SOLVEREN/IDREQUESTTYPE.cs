/*
 * Wraps a 14-byte native block that the constructor allocates and that is read as seven ushort
 * fields: the first holds the block's length, the next four form a Version, then come variant and
 * language. Callers read it through the Version conversion and the two getters, and release it
 * with Dispose, which leaves Handle zero.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace SOLVEREN
{
    public class IDREQUESTTYPE : IDisposable
    {
        public IntPtr Handle;

        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public static unsafe implicit operator Version(IDREQUESTTYPE idrq)
        {
            global::IDREQUESTTYPE* reference = (global::IDREQUESTTYPE*)idrq.Handle;
            // Reads the ushorts at byte offsets 2, 4, 6 and 8 as major, minor, build and revision,
            // in that order.
            return new Version(*(ushort*)((byte*)reference + 2), *(ushort*)((byte*)reference + 4), *(ushort*)((byte*)reference + 6), *(ushort*)((byte*)reference + 8));
        }

        public unsafe IDREQUESTTYPE()
        {
            // Allocates 14 bytes, room for ushorts at offsets 0 through 12; the first is then set
            // to that length.
            global::IDREQUESTTYPE* ptr = (global::IDREQUESTTYPE*)Module1.@new(14u);
            Handle = (IntPtr)ptr;
            *((short*)ptr) = 14;
        }

        private void DisposeManaged()
        {
            FreeNative();
        }

        private unsafe void FreeNative()
        {
            if ((void*)Handle != null)
            {
                Module1.delete((void*)Handle);
            }
            // Zeroing Handle makes a repeated call skip the delete.
            Handle = IntPtr.Zero;
        }

        public unsafe ushort GetVariant()
        {
            return *(ushort*)((byte*)Handle + 10);
        }

        public unsafe ushort GetLanguage()
        {
            return *(ushort*)((byte*)Handle + 12);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
