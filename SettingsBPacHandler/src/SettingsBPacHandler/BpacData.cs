using System;
using CommonFunctions;

namespace SettingsBPacHandler
{
	/// <summary>
	/// This class should only be used inside the SettingsBpac class.
	/// There is one object for each variable in the BPAC.
	/// </summary>
	class BpacData
	{
		// Members
		private string Name;
		private short Ln;
		private short Cell;
		private Object Value;
		private Bpac_DataType DataType;
		private int data_size;
		private UInt16 MaxSizeStringValue;
		private Boolean Initialized;
		private Boolean noPack;
		private Boolean bitParam;
		private byte TypeMarkValue = 0x00;

		/// <summary>
		/// The constructor for a GET_TT_VARIABLE variable.
		/// </summary>
		/// <param name="name">The name of the variable.</param>
		/// <param name="ln">The LN where the value of the variable is to be found.</param>
		/// <param name="cell">The cell that contains the value.</param>
		/// <param name="dataType">The data type of the value.</param>
		/// <param name="value">The value of the variable.</param>
		/// <param name="init">If true the value of the variable should be initialized when the BPAC is later loaded.</param>
		/// <param name="noPack">Should not be compiled (packed) for a later generation of binary formatted code.</param>
		public BpacData(string name, short ln, short cell, Bpac_DataType dataType, Object value, bool init, bool noPack, bool bit_param)
		{
		    Name = name;
		    Ln = ln;
		    Cell = cell;
		    DataType = dataType;
		    Value = value;
		    Initialized = init;
		    this.noPack = noPack;
		    // Assigns through the BitParam property, which only stores the flag.
		    this.BitParam = bit_param;
		    

			// The type mark keeps its low three bits clear so getTypeMarkValue can add the noPack,
			// init and bit flags without carrying into the type bits.
			if (DataType == Bpac_DataType.Logic)
			{
				TypeMarkValue = 0x40;	/* *C2XA->ConvStringToNr04*/
				data_size = 6;
			}
			else if (DataType == Bpac_DataType.Integer)
			{
				TypeMarkValue = 0x08; /*D6XA->SetHex03*/
				data_size = 8;
			}
			else if (DataType == Bpac_DataType.Index)
			{
				TypeMarkValue = 0x20; /*C0XA->ConvStringToNr03*/
				data_size = 6;
			}
			else if (DataType == Bpac_DataType.String)
			{
				TypeMarkValue = 0x28; /*DEXA->ConvStringToHex10*/
				// Without an explicit maximum, the string's capacity is its current length, so
				// later longer values would not fit.
				if(value != null && value.ToString().Length > 0)
				{
					MaxSizeStringValue = (UInt16)value.ToString().Length;
				}
				else
				{
					MaxSizeStringValue = 0;
				}
				// A string takes 10 bytes plus one per character, so "ABC" uses 13 bytes.
				data_size = 10 + MaxSizeStringValue;
			}
			else if (DataType == Bpac_DataType.Huge)
			{
				TypeMarkValue = 0x18; /*DEXA->ConvStringToHex08*/
				data_size = 10;
			}
			else if (DataType == Bpac_DataType.Real)
			{
				TypeMarkValue = 0x10; /*D7XA->SetHex04*/
				data_size = 10;
			}
            else if (DataType == Bpac_DataType.Object)
            {
                TypeMarkValue = 0x30;
            }
            else if (DataType == Bpac_DataType.Ref)
            {
                TypeMarkValue = 0x38;
            }
            else if (DataType == Bpac_DataType.Proc)
            {
                TypeMarkValue = 0x48;
            }
		}

		/// <summary>
		/// Alternative constructor for a BpacData object representing a string type variable.
		/// </summary>
		/// <param name="name">The name of the variable.</param>
		/// <param name="ln">The LN where the value of the variable is to be found.</param>
		/// <param name="cell">The cell that contains the value.</param>
		/// <param name="dataType">The data type of the value.</param>
		/// <param name="value">The value of the variable.</param>
		/// <param name="Maxsize">The max size allowed for this string.</param>
		/// <param name="init">If true the value of the variable should be initialized when the BPAC is later loaded.</param>
		/// <param name="noPack">Should not be compiled (packed) for a later generation of binary formatted code.</param>
		public BpacData(string name, short ln, short cell, Bpac_DataType dataType, string value, ushort MaxSize, bool init, bool noPack)
		{
			Name = name;
			Ln = ln;
			Cell = cell;
			DataType = dataType;
			Initialized = init;
			this.noPack = noPack;
			MaxSizeStringValue = MaxSize;
			// The OEM conversion result is not used; Value keeps the original text.
			string ansiString = Common.ConvAnsiToOem(value);
			this.Value = value;
			
			TypeMarkValue = 0x28; /*DEXA->ConvStringToHex10*/
			// Size comes from the requested maximum, not the value's length, so a MaxSize of 20
			// gives 30 bytes regardless of the text.
			data_size = 10 + MaxSizeStringValue;
		}

		/// <summary>
		/// Returns the name of the variable.
		/// </summary>
		/// <returns>The name of the variable.</returns>
		public string getName()
		{
			return Name;
		}

		/// <summary>
		/// Returns the LN where the value of the variable is found.
		/// </summary>
		/// <returns>The LN of the variable value.</returns>
		public short getLN()
		{
			return Ln;
		}

		/// <summary>
		/// Returns the cell containing the value of the variable.
		/// </summary>
		/// <returns>The cell containing the value of the variable.</returns>
		public short getCell()
		{
			return Cell;
		}

		/// <summary>
		/// Returns the data type specifier from an Bpac_DataType value.
		/// </summary>
		/// <returns>The data type specifier.</returns>
		public Bpac_DataType getDataType()
		{
			return DataType;
		}

		/// <summary>
		/// Returns the type marker for the variable to be used when generating the BPAC file.
		/// </summary>
		/// <returns>The type marker value.</returns>
		public byte getTypeMarkValue()
		{
			// Flags are added to the base mark: noPack 0x01, init 0x02, bit 0x04. For example an
			// initialized Integer gives 0x08 + 0x02 = 0x0A.
			byte typeMark = TypeMarkValue;
			if (noPack)
			{
				typeMark += 0x01;
			}
			if (Initialized)
			{
				typeMark += 0x02;
			}

			if( BitParam )
			{
				typeMark += 0x04;
			}

			return typeMark;
		}

		/// <summary>
		/// Returns the value of the variable or null if it was not set this far.
		/// </summary>
		/// <returns>The value of the variable.</returns>
		public Object getValue()
		{
			return Value;
		}

		/// <summary>
		/// Returns the max size allowed for a string type variable, 0 if it is not a string type variable.
		/// </summary>
		/// <returns>Max string size.</returns>
		public UInt16 getMaxSizeStr()
		{
			return MaxSizeStringValue;
		}

		/// <summary>
		/// Returns true if the variable should be initialized in the settings, otherwise false.
		/// </summary>
		/// <returns>True if the variable should be initialized.</returns>
		public Boolean getInitialized()
		{
			return Initialized;
		}

		/// <summary>
		/// Change the boolean value for the variable to initialized.
		/// </summary>
		/// <param name="init">true to initialize</param>
		public void setInitialized(Boolean init)
		{
			Initialized = init;
		}

		/// <summary>
		/// Returns true if the variable should discard in the code-packing settings, otherwise false.
		/// </summary>
		/// <returns>True if the variable should discard.</returns>
		public Boolean getNoPack()
		{
			return noPack;
		}

		/// <summary>
		/// Change the boolean value for the variable to noPack.
		/// </summary>
		/// <param name="noPack">true to don't pack.</param>
		public void setNoPack(Boolean noPack)
		{
			this.noPack = noPack;
		}

		/// <summary>
		/// Return the number of bytes the variable use in the settings.
		/// </summary>
		/// <returns>Number of bytes.</returns>
		public int getDataSize()
		{
			return data_size;
		}

		/// <summary>
		/// Print variable information
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			// Value may be null and then appears empty in the output.
			return Name + ", " + Ln + ", " + Cell + ", " + Value + " (" + DataType.ToString() + ", init: " + Initialized + ")";
		}

		/// <summary>
		/// BitParam property
		/// </summary>
		public bool BitParam
		{
			get { return bitParam; }
			set { bitParam = value; }
		}
	}
}
