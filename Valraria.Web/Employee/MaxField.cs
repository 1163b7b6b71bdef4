/*
 * Describes a field through its label, key, folder and type flags. The string constructors all run
 * _MaxField, which resets the shared fields, and then set any extra value. InitUDF builds a Type 1
 * field from a UdfDefinition, and the subclasses set Type 2 for MxField-backed fields and Type 3
 * for two-state fields. IsBasic and FullFolder derive the field's grouping from Type and Class.
 */
using System;
using Valraria.Data;

namespace Valraria.Employee
{
	public class MaxField
	{
		public MaxField(string FieldName)
		{
			_MaxField(FieldName, FieldName, false, false, false);
		}
		public MaxField(string FieldName, bool IsNotRangeValue)
		{
			_MaxField(FieldName, FieldName, false, false, false);
			// This must follow _MaxField, because that call resets IsNotRange to false.
			IsNotRange = IsNotRangeValue;
		}
		public MaxField(string FieldLabel, string FieldName)
		{
			_MaxField(FieldLabel, FieldName, false, false, false);
		}
		public MaxField(string FieldLabel, string FieldName, int iAssociatedIcon)
		{
			_MaxField(FieldLabel, FieldName, false, false, false);
			this.AssociatedIcon = iAssociatedIcon;
		}
		public MaxField(string FieldLabel, string FieldName, bool IsDate)
		{
			_MaxField(FieldLabel, FieldName, IsDate, false, false);
		}
		public MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike)
		{
			_MaxField(FieldLabel, FieldName, IsDate, bNoLike, false);
		}
		public MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike, bool bIsNumeric)
		{
			_MaxField(FieldLabel, FieldName, IsDate, bNoLike, bIsNumeric);
		}
        /// <summary>
        /// Calling this again resets ID, Type, Class, the flags, SortIndex and Definition. It
        /// leaves AssociatedIcon, DoMakeRangeFromPrevious, EntryPickerParameterString and
        /// m_bReserved unchanged.
        /// </summary>
        public void _MaxField(string FieldLabel, string FieldName, bool isDate, bool noLike, bool bIsNumeric)
        {
			ID = -1;
			m_key = FieldName;
			Type = 0;
			Label = FieldLabel;
			Folder = "";
			Class = -1;
			IsDate = isDate;
			NoLike = noLike;
			IsNumeric = bIsNumeric;
			SortIndex = "";
			UdfTypeId = -1;
			Definition = null;
			IsAbEntryKey = false;
			IsNotRange = false;
		}
		private string m_key;
		private bool m_bReserved;
		public int ID;
		public int Type;
		public int Class;
		public int UdfTypeId;
		public int AssociatedIcon;
		public bool NoLike;
        public bool IsNumeric;
		public bool DoMakeRangeFromPrevious = false;
		public bool IsNotRange = false;
		public string Label;
		public string Folder;
		public string SortIndex;
		public UdfDefinition Definition;
		public string EntryPickerParameterString;
		//Only for DateTime fields
		private bool m_bIsDate;

        public MaxField(UdfDefinition UDF)
        {
			InitUDF(UDF);
        }
		/// <summary>
		/// DataType 2 sets both NoLike and IsNumeric, and DataType 1 sets the date flag. ID,
		/// IsNotRange and AssociatedIcon keep the values they already held.
		/// </summary>
		public void InitUDF(UdfDefinition UDF)
		{
			m_key = UDF.Key;
			Type = 1;
			Label = UDF.FieldName;
			Folder = UDF.Folder;
			Class = UDF.UserClass;
			SortIndex = UDF.AlternateSortValue;
			Definition = UDF;
			UdfTypeId = UDF.TypeId;
			NoLike = UDF.DataType == 2;
			IsNumeric = UDF.DataType == 2;
			m_bIsDate = UDF.DataType == 1;
			m_bReserved = false;
			IsAbEntryKey = false;
		}
		/// <summary>
		/// Sets only UdfTypeId and the reserved flag: Key and Label stay null and ID stays 0.
		/// IsReserved is true only for fields built here.
		/// </summary>
		public MaxField(int udfTypeID)
		{
			UdfTypeId = udfTypeID;
			m_bReserved = true;
		}
		
		public bool IsReserved
		{
			get
			{
				return m_bReserved;
			}
		}

		public bool IsBasic
		{
			// A field is non-basic only when Class is not 1 and Type is not 0, 2 or 3, for example
			// Type 1 with Class 2.
			get { return (Class == 1 || Type == 0 || Type == 2 || Type == 3); }
		}

		public bool IsBoolean
		{
			get { return (Type == 3); }
		}

		public bool IsDate
		{
			get { return this.m_bIsDate; }
			set { this.m_bIsDate = value; }
		}

		//Field is a string field that is for AB entries only and is by the user to select ab entries only- this is item.
		private bool m_bIsAbEntryKey = false;
		public bool IsAbEntryKey
		{
			get { return this.m_bIsAbEntryKey; }
			set { this.m_bIsAbEntryKey = value; }
		}

		public string FullFolder
		{
			get
			{
				// For example, a basic field with Folder "Dates" yields Basic Fields\Dates, and a
				// null Folder yields just the prefix.
				string fld = (IsBasic)? "Basic Fields\\" : "User-Defined Fields\\";
				return fld + Folder;
			}
		}
		public string Key
		{
			get { return m_key; }
		}
	}

	public class MaxFieldUser : MaxField
	{
		public MxField mxField;
		/// <summary>
		/// Type is set after the base constructor, which had set it to 0.
		/// </summary>
		public MaxFieldUser(string FieldLabel, string FieldName, MxField mxfield) : base(FieldLabel, FieldName) { mxField = mxfield; Type = 2; }
		public MaxFieldUser(string FieldLabel, string FieldName, MxField mxfield, bool DoMakeRange) : base(FieldLabel, FieldName) { mxField = mxfield; Type = 2; DoMakeRangeFromPrevious = DoMakeRange; }
	}
	public class MaxFieldAbEntry : MaxField
	{
		public MaxFieldAbEntry(string FieldLabel, string FieldName, string ParameterString) : base(FieldLabel, FieldName)
		{
			Type = 0;
			IsDate = false;
			NoLike = true;
			IsAbEntryKey = true;
			EntryPickerParameterString = ParameterString;
		}
	}
	
	public class MaxBooleanField : MaxField
	{
		public string[] Items = new string[2] {"Incomplete", "Completed"};
		public MaxBooleanField(string FieldLabel, string FieldName) : base(FieldLabel, FieldName) { Type = 3; }
		public MaxBooleanField(string FieldLabel, string FieldName, string[] items) : base(FieldLabel, FieldName)
		{
			Type = 3;
			// Exactly two labels are required. They are copied into this field's own array, so
			// later changes to the caller's array do not affect it.
			if (items.Length != 2) { throw new Exception("Invalid items parameter in MaxBooleanField constructor. Must have exactly two strings in this string [] array."); }
			Items[0] = items[0];
			Items[1] = items[1];
		}

		public string GetDisplayValue(string stringValue)
		{
			// For example, "1" gives Items[1], while "5" or "abc" fails the conversion or the
			// index and leaves Items[0]. A null string converts to 0.
			string val = this.Items[0];
			try
			{
				val = this.Items[Convert.ToInt32(stringValue)];
			}
			catch
			{
			}
			return val;
		}
	}
}
