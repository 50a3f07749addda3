namespace SOLVEREN
{
    /// <summary>
    /// Marker interfaces: each names the kind of an interpreter object in the base lists of the
    /// EXOintp and EXOintp1 interfaces.
    /// </summary>
    public interface TBPacBody { }
    public interface TBPacColumn { }
    public interface TBPacRow { }
    public interface TBPacRuler { }
    public interface TCmdLine { }
    public interface TCmdLineParam { }
    public interface TCtrlDir { }
    public interface TCtrlDirCntrl { }
    public interface TEXOLHeader { }
    public interface TEXOLHeaderParam { }
    public interface TEXOLRegFile { }
    public interface TEXOLRegSection { }
    public interface TEXOLRegister { }
    public interface TProfile { }
    public interface TProfileParam { }
    public interface TSection { }
    public interface TVarList { }
    public interface TVariable { }

    namespace EXOintp1
    {
        /// <summary>
        /// A section of an EXOL data file: header, ruler, body or variable list.
        /// </summary>
        public interface EXOLSection { }

        /// <summary>
        /// A texts file: a header and a list of string variables, read like a VPac.
        /// </summary>
        public interface TextFile : VPac { }
    }
}
