namespace SOLVEREN
{
using System;


public partial class FileWatch : IDisposable
{
    internal uint hWatch;
    internal WeakReference itemReference;

    /// <summary>
    /// Change listeners run first, then the tracked item; an InvalidOperationException is swallowed
    /// only around the item.
    /// </summary>
    internal void FWCallback(uint tag)
    {
        WeakReference wr;
        // A local copy keeps an unsubscribe between the null check and the call from raising a
        // null delegate.
        FileWatchEventHandler fweh = OnChange;

        if (fweh != null)
            fweh(this, (UIntPtr)tag);

        try
        {
          wr = itemReference;

          if (wr != null && wr.IsAlive)
          {
            FileWatchedItem wi = (FileWatchedItem)wr.Target;
            if (wi != null)
              wi.OnFWChange(this, (UIntPtr)tag);
          }
        }
          catch (System.InvalidOperationException)
        {
        }

    }

    public event FileWatchEventHandler OnChange;

    public FileWatch(string path)
    {
        // The default tag is zero and no item is tracked.
        AddItem(path, (UIntPtr)0, null);
    }

    public FileWatch(string path, UIntPtr tag)
    {
        AddItem(path, tag, null);
    }

    public FileWatch(string path, UIntPtr tag, FileWatchedItem obj)
    {
        AddItem(path, tag, obj);
    }

    public string FileName
    {
        get
        {
            unsafe
            {
                sbyte* p = Module1.FileWatchGetFileName(hWatch);
                // A null native name gives a null FileName.
                if (p != null)
                    return new string(p);
            }

            return null;
        }
    }
    
    public UIntPtr GetNativeWatchHandle()
    {
        return (UIntPtr)hWatch;
    }

    protected virtual void Dispose(bool b)
    {
        // The item is removed only when called with true.
        if (b)
            RemoveItem();
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

}
}
