/*
 * Maps uint handles to Comm objects through weak references, so an entry never keeps its Comm
 * alive. Add overwrites any entry for the same handle, and Remove drops the entry by handle alone,
 * ignoring obj.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using SOLVEREN;
using System.Collections.Generic;

internal class WeakHandleRegistry
    {
    protected readonly Dictionary<uint, WeakReference> handltoobj = new Dictionary<uint, WeakReference>(new handleeq());
    public WeakHandleRegistry()
        {
        }
    public void Add(SOLVEREN.EXOcom.Comm obj, uint h)
        {
        handltoobj[h] = new WeakReference(obj);
        }
    public void Remove(SOLVEREN.EXOcom.Comm obj, uint h)
        {
        handltoobj.Remove(h);
        }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool TryGetValue(uint h, ref SOLVEREN.EXOcom.Comm obj)
        {
        bool retval;


        WeakReference objref = null;
        retval = handltoobj.TryGetValue(h, out objref);
        // TryGetValue can return true while setting obj to null once the Comm has been collected,
        // so callers must check obj as well.
        obj = objref != null ? (SOLVEREN.EXOcom.Comm)objref.Target : null;
        return retval;
        }
    public class handleeq : IEqualityComparer<uint>
        {
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(uint x, uint y) => x == y;

        public virtual int GetHashCode(uint h) => (int)h;
        }
    }
