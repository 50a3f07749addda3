using System.Security.Permissions;
namespace SOLVEREN
{
using System;
    
    public abstract class WebDebug : IDisposable
    {
        private unsafe WebDebugNativeHelper* native;

        public abstract bool OnHit(Hit req);
        /// <summary>
        /// Wraps the native request in a Hit and returns the override's result unchanged.
        /// </summary>
        internal unsafe bool OnHit(EXOlib.IEXOlibHTTPHit* req)
        {
            Hit h = new Hit(req);
            return OnHit(h);
        }
        unsafe void ReleaseNative()
        {
            WebDebugNativeHelper* du = native;
            if (du != null)
            {
                // The helper is destroyed before its memory is deleted, so this order must stay.
                Module1.DestroyWebDebugHelper(du);
                Module1.delete(du);
                native = null;
            }
        }
        /// <summary>
        /// Only a true argument releases the native helper; false does nothing.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
                ReleaseNative();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public sealed class Hit : IDisposable
        {
           internal unsafe EXOlib.IEXOlibHTTPHit* req;
           internal unsafe Hit(EXOlib.IEXOlibHTTPHit* req)
            {
               this.req = req;
            }
           unsafe void ClearRequest()
           { req = null; }
           /// <summary>
           /// Disposing a Hit only clears its pointer; the native request itself is not released
           /// here.
           /// </summary>
           protected unsafe void Dispose(bool b)
           {
              if (b)
                req = null;
           }
           public void Dispose()
           {
               Dispose(true);
               GC.SuppressFinalize(this);
           }
        }
    }
}
