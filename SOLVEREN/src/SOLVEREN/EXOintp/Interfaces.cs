/*
 * Declares the contracts for command lines, command-line parameters, control directories and their
 * entries. The collection interfaces add only GetEnumerator to their collection base. The element
 * interfaces add read-only named properties and a string enumerator to an attribute interface.
 * Each attribute interface extends IntpBase, which carries owner and GetSize.
 */
namespace SOLVEREN.EXOintp
{
    public interface CmdLine : ICmdLineCollection
    {
        ICmdLineEnumerator GetEnumerator();
    }

    public interface CmdLineParam : ICmdLineParamAttributes
    {
        string Name { get; }

        string Arg { get; }

        IStringEnumerator GetEnumerator();
    }

    public interface CtrlDir : ICtrlDirCollection
    {
        ICtrlDirEnumerator GetEnumerator();
    }

    public interface CtrlDirCntrl : ICtrlDirCntrlAttributes
    {
        string Name { get; }

        byte PLA { get; }

        byte ELA { get; }

        string Title { get; }

        string Model { get; }

        string Comment { get; }

        IStringEnumerator GetEnumerator();
    }

    /// <summary>
    /// The three attribute interfaces share one shape. Attributes are addressed by an integer index
    /// for read, write and clear, and SetAt and ClearAt report success as a bool.
    /// </summary>
    public interface ICmdLineParamAttributes : IntpBase, TCmdLineParam
    {
        string GetByNum(int Index);

        bool SetAt(int Index, string Value);

        bool ClearAt(int Index);
    }

    public interface ICtrlDirCntrlAttributes : IntpBase, TCtrlDirCntrl
    {
        string GetByNum(int Index);

        bool SetAt(int Index, string Value);

        bool ClearAt(int Index);
    }

    public interface IProfileParamAttributes : IntpBase, TProfileParam
    {
        string GetByNum(int Index);

        bool SetAt(int Index, string Value);

        bool ClearAt(int Index);
    }

    public interface IntpBase
    {
        /// <summary>
        /// owner true means the wrapper holds its own handle; after insertion into a container it
        /// reads false.
        /// </summary>
        bool owner { get; set; }

        int GetSize();
    }
}
