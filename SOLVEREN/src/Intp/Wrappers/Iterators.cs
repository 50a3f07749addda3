/*
 * Each iterator class gives managed enumeration over the children of one kind of native container,
 * and all of them follow the same pattern. An iterator keeps the typed container wrapper in cont
 * and a raw native position in pos. MoveNext replaces pos with what WrapperSteps.Next returns for
 * the container's handle. Current wraps the native element at pos in a new Full* wrapper, and
 * Reset sets pos back to -1 and rewinds the handle's native position. The command-line and
 * control-directory GetEnumerator methods build these iterators with -1. Their insert methods
 * build them with the position returned by the native insert.
 */
namespace Intp.Wrappers
{
    /// <summary>
    /// Position -1 means before the first element and null means past the end; Current is only
    /// valid between the two.
    /// </summary>
    public class SectionParamIterator : SOLVEREN.EXOintp1.ProfileParamIterator
    {
        /// <summary>
        /// The handle is read from cont through a cast on every call and is never cached. If cont's
        /// hIntp is later replaced, for example by a copy taken when claiming ownership, the next
        /// step uses the new handle.
        /// </summary>
        public FullSection cont;
        /// <summary>
        /// pos is public because container insert methods read it directly. InsertBefore and
        /// InsertAfter pass an iterator's pos to native code, so changing it from outside changes
        /// where those inserts land.
        /// </summary>
        public unsafe __POSITION* pos;

        /// <summary>
        /// Any position other than -1 is stored without touching the native cursor. Insert methods
        /// rely on this to return an iterator already on the new element, so Current works there
        /// without a prior MoveNext, provided the returned position is not null.
        /// </summary>
        public unsafe SectionParamIterator(FullSection cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            // A -1 start rewinds the shared native cursor. Because the cursor belongs to the
            // container's handle, two iterators over one container share it.
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        /// <summary>
        /// Each read builds a new wrapper around the native object, so successive reads never
        /// return the same managed instance.
        /// </summary>
        public virtual unsafe SOLVEREN.EXOintp1.ProfileParam Current
        {
            // Current never advances. Two reads at one pos wrap the same native element in two
            // separate wrappers, and a fresh -1 iterator throws here until MoveNext has been
            // called.
            get
            {
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullProfileParam(Module1.EXOintpGetIntpObjectAt(((ProfileSectionBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        /// <summary>
        /// Resets both the managed position and the native handle position; resetting only one
        /// would desynchronise them.
        /// </summary>
        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((ProfileSectionBase)cont).hIntp, 1u, null);
        }

        /// <summary>
        /// If Next yields positions A, B and then null, MoveNext returns true, true, false. pos
        /// stays null after that, so Current throws until Reset sets pos back to -1.
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((ProfileSectionBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Sections are handles, not objects, so Current uses the handle accessor rather than the
    /// object accessor.
    /// </summary>
    public class ProfileSectionsIterator : SOLVEREN.EXOintp1.ProfileSectionIterator
    {
        public FullProfile cont;
        public unsafe __POSITION* pos;

        /// <summary>
        /// The -1 rewind acts on the profile's handle, so creating a new iterator this way also
        /// restarts any enumeration of that profile already in progress.
        /// </summary>
        public unsafe ProfileSectionsIterator(FullProfile cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.ProfileSection Current
        {
            get
            {
                // The returned FullSection wraps a handle obtained from the profile handle at pos.
                // Each read gives a new FullSection over the same section.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullSection(Module1.EXOintpGetIntpHandleAt(((ProfileBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            // pos is set before the native rewind, so even if that call has no effect the managed
            // side reads as before the start.
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((ProfileBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            // The profile's handle is passed on each step, so an interleaved Reset from another
            // iterator over the same profile changes what this step sees.
            pos = WrapperSteps.Next(((ProfileBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Same position rules as SectionParamIterator: -1 is before the start, null is past the end.
    /// </summary>
    public class RegSectionFileIterator : SOLVEREN.EXOintp1.EXOLRegFileIterator
    {
        public FullEXOLRegSection cont;
        public unsafe __POSITION* pos;

        /// <summary>
        /// A null pos is kept as given. Current then throws at once, the same as after the last
        /// MoveNext.
        /// </summary>
        public unsafe RegSectionFileIterator(FullEXOLRegSection cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.EXOLRegFile Current
        {
            get
            {
                // Both sentinels are checked before the native read, so no position value of -1 or
                // null ever reaches EXOintpGetIntpObjectAt.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullEXOLRegFile(Module1.EXOintpGetIntpObjectAt(((RegSectionHandleBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((RegSectionHandleBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            // The result of Next is stored before the null test, so a false return also leaves the
            // iterator past the end rather than on the last element.
            pos = WrapperSteps.Next(((RegSectionHandleBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Sections of a register are handles and are read with EXOintpGetIntpHandleAt.
    /// </summary>
    public class RegisterSectionIterator : SOLVEREN.EXOintp1.EXOLRegSectionIterator
    {
        public FullEXOLRegister cont;
        public unsafe __POSITION* pos;

        public unsafe RegisterSectionIterator(FullEXOLRegister cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            // As with the other iterators, only the exact -1 sentinel triggers Reset. Any other
            // position, including null, is trusted as it stands.
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.EXOLRegSection Current
        {
            get
            {
                // Register sections come back as FullEXOLRegSection handle wrappers. Each of these
                // can itself be enumerated with RegSectionFileIterator.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullEXOLRegSection(Module1.EXOintpGetIntpHandleAt(((RegisterHandleBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((RegisterHandleBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((RegisterHandleBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Header params are objects read with EXOintpGetIntpObjectAt; -1 and null are invalid for
    /// Current.
    /// </summary>
    public class HeaderParamIterator : SOLVEREN.EXOintp1.EXOLHeaderParamIterator
    {
        public FullEXOLHeader cont;
        public unsafe __POSITION* pos;

        public unsafe HeaderParamIterator(FullEXOLHeader cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.EXOLHeaderParam Current
        {
            get
            {
                // The header handle comes from cont through HeaderHandleBase. If cont is null,
                // this cast-and-read fails before the native call.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullEXOLHeaderParam(Module1.EXOintpGetIntpObjectAt(((HeaderHandleBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((HeaderHandleBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((HeaderHandleBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// cont is cast to IntpRulerBase for its handle, so the FullBPacRuler passed in must derive
    /// from it.
    /// </summary>
    public class RulerColumnIterator : SOLVEREN.EXOintp1.BPacColumnIterator
    {
        public FullBPacRuler cont;
        public unsafe __POSITION* pos;

        public unsafe RulerColumnIterator(FullBPacRuler cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.BPacColumn Current
        {
            get
            {
                // Each column read creates a new FullBPacColumn over the element at pos, and
                // nothing here caches it between reads.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullBPacColumn(Module1.EXOintpGetIntpObjectAt(((IntpRulerBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((IntpRulerBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((IntpRulerBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// cont is cast to IntpBodyBase for its handle, so the FullBPacBody passed in must derive from
    /// it.
    /// </summary>
    public class BodyRowIterator : SOLVEREN.EXOintp1.BPacRowIterator
    {
        public FullBPacBody cont;
        public unsafe __POSITION* pos;

        public unsafe BodyRowIterator(FullBPacBody cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.BPacRow Current
        {
            get
            {
                // Rows come from the body handle by object accessor. The -1 and null checks are
                // the only guard, so any other stale position goes straight to native code.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullBPacRow(Module1.EXOintpGetIntpObjectAt(((IntpBodyBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((IntpBodyBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((IntpBodyBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// cont is cast to IntpVarList for its handle; Reset rewinds that variable list's native
    /// cursor.
    /// </summary>
    public class VariableListIterator : SOLVEREN.EXOintp1.VariableIterator
    {
        public FullVarList cont;
        public unsafe __POSITION* pos;

        public unsafe VariableListIterator(FullVarList cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.Variable Current
        {
            get
            {
                // Variables are read by object accessor. Each call returns a fresh FullVariable
                // wrapper around the element at pos.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullVariable(Module1.EXOintpGetIntpObjectAt(((IntpVarList)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((IntpVarList)cont).hIntp, 1u, null);
        }

        /// <summary>
        /// Enumeration state is split between pos here and the native cursor of the list's handle.
        /// Both must stay in step, which is why Reset updates both.
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            pos = WrapperSteps.Next(((IntpVarList)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Constructing with -1 rewinds the control directory's native cursor, which affects any other
    /// iterator over it.
    /// </summary>
    public class CtrlDirEntryIterator : SOLVEREN.EXOintp1.CtrlDirCntrlIterator
    {
        public FullCtrlDir cont;
        public unsafe __POSITION* pos;

        public unsafe CtrlDirEntryIterator(FullCtrlDir cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.CtrlDirCntrl Current
        {
            get
            {
                // The returned FullCtrlDirCntrl is a different managed object from the
                // control-directory entry that was inserted, even when both refer to one native
                // element.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullCtrlDirCntrl(Module1.EXOintpGetIntpObjectAt(((CtrlDirBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((CtrlDirBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            // The step uses CtrlDirBase's hIntp, the same field that the control directory's
            // TakeOwnership replaces with a copy.
            pos = WrapperSteps.Next(((CtrlDirBase)cont).hIntp, pos);
            return pos != null;
        }
    }

    /// <summary>
    /// Constructing with -1 rewinds the command line's native cursor, which affects any other
    /// iterator over it.
    /// </summary>
    public class CmdLineParamsIterator : SOLVEREN.EXOintp1.CmdLineParamIterator
    {
        public FullCmdLine cont;
        public unsafe __POSITION* pos;

        public unsafe CmdLineParamsIterator(FullCmdLine cont, __POSITION* pos)
        {
            this.cont = cont;
            this.pos = pos;
            if (pos == unchecked((__POSITION*)(-1)))
                Reset();
        }

        public virtual unsafe SOLVEREN.EXOintp1.CmdLineParam Current
        {
            get
            {
                // Wrapping the element at pos matches what CmdLineContainer.GetSubObjAt does. Both
                // give a new FullCmdLineParam for each call.
                if (pos != unchecked((__POSITION*)(-1)) && pos != null)
                    return new FullCmdLineParam(Module1.EXOintpGetIntpObjectAt(((CmdLineBase)cont).hIntp, pos));
                throw new System.InvalidOperationException("EXOintp .NET IEnumerator is out of bounds");
            }
        }

        public virtual unsafe void Reset()
        {
            pos = unchecked((__POSITION*)(-1));
            Module1.EXOintpResetIntpHandlePos(((CmdLineBase)cont).hIntp, 1u, null);
        }

        public virtual unsafe bool MoveNext()
        {
            // When this returns false, pos is null. CmdLineContainer.InsertBefore and InsertAfter
            // would then pass that null position to native code if this iterator were used as pos.
            pos = WrapperSteps.Next(((CmdLineBase)cont).hIntp, pos);
            return pos != null;
        }
    }
}
