/*
 * Callback contracts: a file-watch change delegate with a matching item interface, plus an error
 * sink that also tracks the current line.
 */
namespace SOLVEREN
{
    public delegate void FileWatchEventHandler(FileWatch pFW, System.UIntPtr tag);

    public interface FileWatchedItem
    {
        void OnFWChange(FileWatch fw, System.UIntPtr tag);
    }

    public interface IEXOintpError
    {
        int PutError(string msg, uint attrs);

        void SetCurrentLine(string line);
    }
}
