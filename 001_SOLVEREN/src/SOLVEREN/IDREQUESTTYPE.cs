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
            global::IDREQUESTTYPE* reference = (global::IDREQUESTTYPE*)((void*)idrq.Handle);
            // Offsets 2, 4, 6 and 8 hold the version parts as 16-bit values, so each becomes an
            // int from 0 to 65535 and Version never gets a negative part.
            return new Version((int)(*(ushort*)((ulong)(UIntPtr)reference + 2uL)), (int)(*(ushort*)((ulong)(UIntPtr)reference + 4uL)), (int)(*(ushort*)((ulong)(UIntPtr)reference + 6uL)), (int)(*(ushort*)((ulong)(UIntPtr)reference + 8uL)));
        }

        public unsafe IDREQUESTTYPE()
        {
            // Fourteen bytes hold a 16-bit size at offset 0 (set to 14 below), four version parts,
            // then variant and language.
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
            // Clearing Handle means a second Dispose skips delete rather than freeing the block
            // again.
            Handle = IntPtr.Zero;
        }

        public unsafe ushort GetVariant()
        {
            // Reads need a non-zero Handle.
            return *(ushort*)((ulong)(UIntPtr)((void*)Handle) + 10uL);
        }

        public unsafe ushort GetLanguage()
        {
            return *(ushort*)((ulong)(UIntPtr)((void*)Handle) + 12uL);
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
