/*
 * Registers file watches with the native FileWatch client and routes its notifications back to the
 * FileWatch that owns each item. One client is registered lazily for the whole process. AddItem
 * maps each native item handle to its instance in a static, locked dictionary. Notify looks the
 * handle up there and calls FWCallback, and RemoveItem drops the mapping.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SOLVEREN
{
    public partial class FileWatch
    {
        /// <summary>
        /// The stand-in of EXOintp calls this from its own thread instead of posting a window
        /// message; it holds the watch list meanwhile, so a removed item is never reported.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void FWNotify(uint hItem, uint tag);

        /// <summary>
        /// The static field keeps the delegate reachable, so the function pointer handed to native
        /// code stays valid for the life of the process.
        /// </summary>
        private static readonly FWNotify notify = Notify;
        private static readonly Dictionary<uint, FileWatch> watches = new Dictionary<uint, FileWatch>();
        private static uint hClient;

        private static void Notify(uint hItem, uint tag)
        {
            FileWatch fw;
            lock (watches)
                watches.TryGetValue(hItem, out fw);
            // FWCallback runs after the lock is released, so a callback can add or remove watches
            // without blocking on watches.
            if (fw != null)
                fw.FWCallback(tag);
        }

        private unsafe void AddItem(string path, UIntPtr tag, FileWatchedItem obj)
        {
            if (obj != null)
                itemReference = new WeakReference(obj);
            uint client = 0, item = 0;
            lock (watches)
            {
                if (hClient == 0)
                {
                    Module1.FileWatchRegClient(&client, 0, (uint*)Marshal.GetFunctionPointerForDelegate(notify), 0, 0, null, null);
                    hClient = client;
                }
            }
            fixed (char* p = path)
                Module1.FileWatchAddItemW(hClient, &item, p, (FWMode)0, 0, (uint)tag, null, null);
            hWatch = item;
            lock (watches)
                watches[item] = this;
        }

        private void RemoveItem()
        {
            Module1.FileWatchRemoveItem(hWatch);
            lock (watches)
                watches.Remove(hWatch);
        }
    }
}
