/*
 * Describes a field for the administrator screens. The field is either basic, set up by the name
 * and label constructors, or user-defined, loaded from a UdfDefinition by InitUDF. A third form is
 * marked reserved. IsBasic and FullFolder derive the field's category and display path from Type
 * and Class. MaxFieldComparerByName sorts fields by Label.
 */
using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Administrator
{
	/// <summary>
	/// Describes a basic or user-defined field.
	/// </summary>
	public class MaxField
	{
        private string m_key;
        private bool m_bIsDate;
        private bool m_bReserved;
        private bool m_bIsAbEntryKey;
        public int ID;
        /// <summary>
        /// Set to 0 by _MaxField and to 1 by InitUDF. IsBasic also treats 2 as basic.
        /// </summary>
        public int Type;
        public int Class;
        public int UdfTypeId;
        public int AssociatedIcon;
        public string Label;
        public string Folder;
        public string SortIndex;
        public UdfDefinition Definition;
        public bool NoLike;
        public bool IsNumeric;
        public bool DoMakeRangeFromPrevious;
        public bool IsNotRange;
        public string EntryPickerParameterString;

		/// <summary>
		/// When only one name is given, it serves as both the label and the key.
		/// </summary>
		public MaxField(string FieldName) 
		{
			_MaxField(FieldName, FieldName, false, false, false);
		}

		public MaxField(string FieldName, bool IsNotRangeValue) 
		{
			_MaxField(FieldName, FieldName, false, false, false);
			// This assignment must follow _MaxField, because _MaxField resets IsNotRange to false.
			IsNotRange = IsNotRangeValue;
		}
		public MaxField(string FieldLabel, string FieldName) 
        {
            _MaxField(FieldLabel, FieldName, false, false, false);
        }

		public MaxField(string FieldLabel, string FieldName, int iAssociatedIcon) 
		{
			_MaxField(FieldLabel, FieldName, false, false, false);
			AssociatedIcon = iAssociatedIcon;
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
        /// _MaxField is public and overwrites most state when called again. It leaves
        /// AssociatedIcon, DoMakeRangeFromPrevious, EntryPickerParameterString and the reserved
        /// flag untouched.
        /// </summary>
        public void _MaxField(string FieldLabel, string FieldName, bool isDate, bool noLike, bool bIsNumeric)
        {
            ID = -1;
            m_key = FieldName;
            Type = 0;
            Label = FieldLabel;
            Folder = "";
            Class = -1;
            m_bIsDate = isDate;
            NoLike = noLike;
			IsNumeric = bIsNumeric; 
            SortIndex = "";
            UdfTypeId = -1;
            Definition = null;
            IsAbEntryKey = false;
            IsNotRange = false;
        }

        public MaxField(UdfDefinition UDF)
        {
            InitUDF(UDF);
        }

        public void InitUDF(UdfDefinition UDF)
        {
            m_key = UDF.Key;
            Type = 1; //is UDF
            Label = UDF.FieldName;
            Folder = UDF.Folder;
            Class = UDF.UserClass;
            SortIndex = UDF.AlternateSortValue;
            Definition = UDF;
            UdfTypeId = UDF.TypeId;
            // A DataType of 2 makes the field numeric and sets NoLike. A DataType of 1 marks it as
            // a date. Any other value clears all three flags.
            NoLike = (UDF.DataType == 2) ? true : false;
            IsNumeric = (UDF.DataType == 2) ? true : false;
            m_bIsDate = (UDF.DataType == 1) ? true : false;
            // InitUDF clears the reserved flag, so calling it on a reserved field makes that field
            // unreserved.
            m_bReserved = false;
            IsAbEntryKey = false;
        }
        /// <summary>
        /// MaxField constructor used for reserved UDF fields (ex from AB_SEARCH)
        /// </summary>
        public MaxField(int udfTypeID)
        {
            // The other fields keep their defaults: Type 0, Class 0, Label and Key null. With Type
            // 0, IsBasic reports true for a reserved field.
            UdfTypeId = udfTypeID;
            m_bReserved = true;        
        }
        /// <summary>
        /// Indicates if this MaxField is based of a UDF typically associated with the CoyParam table.
        /// </summary>
        public bool IsReserved
        {
            get
            {
                return m_bReserved;
            }
        }
        public bool IsBasic
        {
            get
            {
                // A user-defined field, with Type 1, still counts as basic when its Class is 1.
                if (Class == 1 || Type == 0 || Type == 2)
                    return true;
                else
                    return false;
            }
        }
        public bool IsDate
        {
            get
            {
                return m_bIsDate;
            }
            set
            {
                m_bIsDate = value;
            }
        }
        public bool IsAbEntryKey
        {
            get
            {
                return m_bIsAbEntryKey;
            }
            set
            {
                m_bIsAbEntryKey = value;
            }
        }
        /// <summary>
        /// Folder path prefixed with the basic or user-defined category.
        /// </summary>
        public string FullFolder
        {
            get
            {
                // A user-defined field with Class 3 and Folder "Contact" yields "User-Defined
                // Fields\Contact". A null Folder yields just the prefix.
                string basic = (IsBasic == true) ? "Basic Fields\\" : "User-Defined Fields\\";
                return basic + Folder;
            }
        }
        /// <summary>
        /// Accessor for UDF Key
        /// </summary>
        public string Key
        {
            get
            {
                // Key holds the FieldName for basic fields, UDF.Key for user-defined ones, and
                // null for reserved ones.
                return m_key;
            }
        }
	}
}
