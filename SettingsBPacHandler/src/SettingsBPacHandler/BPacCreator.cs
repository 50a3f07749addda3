using System;
using System.Runtime.InteropServices;

namespace SettingsBPacHandler
{
	[Guid("4DD9713F-A418-4D87-81AB-1C2E1EBCBEAD")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("SettingsBPacHandler.BpacCreator")]
	public class BPacCreator : _BPacCreator
	{
		private SettingsBpac EXOrealC_BPac;

		/// <summary>
		/// Maps the COM-side data type number to the internal type by position: index 0 is invalid,
		/// 1 Logic, 2 Index, 3 Integer, 4 Real, 5 String, 6 Huge.
		/// </summary>
		private static Bpac_DataType[] dataTypeConvert = { Bpac_DataType.invalid, Bpac_DataType.Logic, Bpac_DataType.Index, 
														 Bpac_DataType.Integer, Bpac_DataType.Real, Bpac_DataType.String, Bpac_DataType.Huge };

		public BPacCreator()
		{
			// Every package created here starts with 122 as its load number until SetLoadNumber
			// changes it.
			EXOrealC_BPac = new SettingsBpac(122);
		}

		public Boolean AddNewVariable(string Name, Int16 Ln, Int16 Cell, Bpac_DataType DataType, Object Value, bool init, bool noPack)
		{
			// Only the upper bound is checked; a negative DataType value would index outside the
			// table and throw.
			if((int)DataType < dataTypeConvert.Length)
			{
				return EXOrealC_BPac.AddNewVariable(Name, Ln, Cell, dataTypeConvert[(int)DataType], Value, init, noPack, false);
			}
			return false;
		}
		public Boolean SaveBpacFile(string path)
		{
			return EXOrealC_BPac.GenerateBpacFile(path);
		}
		public void SetLoadNumber(int LoadNumber)
		{
			EXOrealC_BPac.SetLN(LoadNumber);
		}
		public Boolean AddNewVariableString(string keyName, Int16 Ln, Int16 Cell, string Value, int MaxSize, bool init, bool noPack)
		{
			if(MaxSize >= 0)
			{
				// The given Cell is ignored: strings are always stored at load number 127
				// with cell Ln*3, so Ln 5 gives cell 15.
				return EXOrealC_BPac.AddNewVariableString(keyName, 127, (Int16)(Ln*3), Value, (UInt16)MaxSize, init, noPack);
			}
			return false;
		}
		public Boolean AddNewVariableBit(string Name, Int16 Ln, Int16 Cell, Bpac_DataType DataType, Object Value, bool init, bool noPack)
		{
			if((int)DataType < dataTypeConvert.Length)
			{
				return EXOrealC_BPac.AddNewVariable(Name, Ln, Cell, dataTypeConvert[(int)DataType], Value, init, noPack, true);
			}
			return false;
		}
		// Callers that give five arguments (here and in the two forms below) write a settings package, which is loaded to set its values:
		// init defaults to true (type-mark bit 0x02) and noPack to false (bit 0x01).
		public bool AddNewVariableRightDataTypes(string Name, Int16 Ln, Int16 Cell, Bpac_DataType DataType, Object Value, bool init = true, bool noPack = false)
		{
			// Unlike AddNewVariable, DataType is passed through without the table mapping.
			return EXOrealC_BPac.AddNewVariable(Name, Ln, Cell, DataType, Value, init, noPack, false);
		}
		public Boolean AddNewVariableStringRightDataTypes(string keyName, Int16 Ln, Int16 Cell, string Value, int MaxSize, bool init = true, bool noPack = false)
		{
			// MaxSize is not checked here; a negative value wraps when cast to UInt16.
			return EXOrealC_BPac.AddNewVariableString(keyName, Ln, (Int16)(Cell*3), Value, (UInt16)MaxSize, init, noPack);
		}
		public Boolean AddNewVariableBitRightDataTypes(string Name, Int16 Ln, Int16 Cell, Bpac_DataType DataType, Object Value, bool init = true, bool noPack = false)
		{
			return EXOrealC_BPac.AddNewVariable(Name, Ln, Cell, DataType, Value, init, noPack, true);
		}
	}
}
