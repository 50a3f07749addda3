namespace SOLVEREN.EXOintp
{
    public interface CmdLine : ICmdLineListBase
    {
        ICmdLineEnumerator GetEnumerator();
    }

    public interface CmdLineParam : ICmdLineParamAttributes
    {
        /// <summary>
        /// Attribute indices 0 (name) and 1 (argument) are what the Name and Arg getters read.
        /// </summary>
        public const uint CmdLineIntpObject = 2u;
        public const uint CmdLineParamName = 0u;
        public const uint CmdLineArg = 1u;

        string Name { get; }

        string Arg { get; }

        IStringEnumerator GetEnumerator();
    }

    public interface CtrlDir : ICtrlDirListBase
    {
        ICtrlDirEnumerator GetEnumerator();
    }

    public interface CtrlDirCntrl : ICtrlDirCntrlAttributes
    {
        /// <summary>
        /// Attributes take indices 0 to 5; the value 6 is a separate object-type constant, not a
        /// seventh attribute.
        /// </summary>
        public const uint CtrlDirIntpObject = 6u;
        public const uint CtrlDirName = 0u;
        public const uint CtrlDirPla = 1u;
        public const uint CtrlDirEla = 2u;
        public const uint CtrlDirComment = 3u;
        public const uint CtrlDirTitle = 4u;
        public const uint CtrlDirModel = 5u;

        string Name { get; }

        byte PLA { get; }

        byte ELA { get; }

        string Title { get; }

        string Model { get; }

        string Comment { get; }

        IStringEnumerator GetEnumerator();
    }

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
