using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp1
{
    /// <summary>
    /// Token lists made by the interpreter's readers: each call of a reader gives the next token
    /// and moves the cursor on, null at the end.
    /// </summary>
    public partial class TokenLists
    {
        public static unsafe StringCollection TokenizeString(string s, [MarshalAs(UnmanagedType.U2)] char sep, uint InFlags)
        {
            StringCollection ret = new StringCollection();
            fixed (char* ps = s)
            {
                char* cur = ps, start = null, t;
                while (cur != null && (t = Module1.EXOintpGetNextEXObasicExpressionW(&cur, &start, sep, InFlags)) != null)
                    ret.Add(new string(t));
            }
            return ret;
        }

        public static unsafe StringCollection TokenizeLines(string s, uint InFlags)
        {
            StringCollection ret = new StringCollection();
            fixed (char* ps = s)
            {
                char* cur = ps, start = null, t;
                while (cur != null && (t = Module1.EXOintpGetNextLBreakListCompW(&cur, &start, InFlags)) != null)
                    ret.Add(new string(t));
            }
            return ret;
        }

        /// <summary>
        /// Splits a variable name such as A.B(3).C into its components and their indices (an
        /// empty string where a component has none); true when the whole name was read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool TokenizeSOLVEREN4Variable(string s, ref StringCollection components, ref StringCollection indicies, uint InFlags)
        {
            components = new StringCollection();
            indicies = new StringCollection();
            fixed (char* ps = s)
            {
                char* cur = ps, index = null, start = null, t;
                while (cur != null && (t = Module1.EXOintpGetNextCompoundVarCompW(&cur, &index, &start, InFlags)) != null)
                {
                    components.Add(new string(t));
                    indicies.Add(index != null ? new string(index) : "");
                }
                return cur != null && *cur == 0 && components.Count > 0;
            }
        }
    }
}
