/*
 * Lists the data types a settings variable can have; each member's number equals the
 * SOLVEREN_TYPE_MARK byte constant named beside it.
 */
using System;

namespace SettingsBPacHandler
{
    public enum Bpac_DataType
    {
        invalid = 0,    // SOLVEREN_TYPE_MARK_INVALID
        /// <summary>
        /// Declaration order differs from numeric order; for example, Logic is 8 although it is
        /// listed second.
        /// </summary>
        Logic   = 8,    // SOLVEREN_TYPE_MARK_LOGIC
        Index   = 4,    // SOLVEREN_TYPE_MARK_INDEX
        Integer = 1,    // SOLVEREN_TYPE_MARK_INTEGER
        Real    = 2,    // SOLVEREN_TYPE_MARK_REAL
        String  = 5,    // SOLVEREN_TYPE_MARK_STRING
        Huge    = 3,    // SOLVEREN_TYPE_MARK_HUGE   



        Object  = 6,    // SOLVEREN_TYPE_MARK_OBJECT
        Ref     = 7,    // SOLVEREN_TYPE_MARK_REF
        
      
        Proc    = 9,    // SOLVEREN_TYPE_MARK_PROC
       
    };
}
