/*
 * Describes a field that a dashboard can list, filter or sort by: built-in fields, user-defined
 * fields built from a UdfDefinition, fields tied to an MxField, and address-book entry fields.
 * Most constructors funnel into _MaxField, which resets the descriptive fields, so any setting a
 * constructor adds must come after that call. InitUDF fills the same fields from a definition and
 * sets Type 1. The derived classes run the base constructor first and then overwrite Type and
 * flags. FullFolder and IsBasic read the Type and Class values these paths leave behind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Employee;
using Valraria.Data;


namespace Valraria.Dashboard
    {
    public class MaxField
        {
        string m_key;
        bool m_bReserved;

        public MaxField(string FieldName)
            {
            _MaxField(FieldName, FieldName, false, false, false);
            }
        public MaxField(string FieldName, bool IsNotRangeValue)
        {
            _MaxField(FieldName, FieldName, false, false, false);
            // Set after _MaxField because that method resets IsNotRange to false.
            IsNotRange = IsNotRangeValue;
        }
        public MaxField(string FieldLabel, string FieldName)
            {
            _MaxField(FieldLabel, FieldName, false, false, false);
            }
        public MaxField(string FieldLabel, string FieldName, int iAssociatedIcon)
            {
            _MaxField(FieldLabel, FieldName, false, false, false);
            // _MaxField does not touch AssociatedIcon, so it keeps this value; the other
            // constructors leave it at 0.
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
        /// Key and Label come from the arguments; ID, Class and UdfTypeId become -1, Type becomes
        /// 0, Folder and SortIndex become empty and Definition null. m_bReserved and AssociatedIcon
        /// are left as they are.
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
        public MaxField(Valraria.Data.UdfDefinition UDF)
            {
            InitUDF(UDF);
            }
        public void InitUDF(Valraria.Data.UdfDefinition UDF)
            {
            m_key = UDF.Key;
            Type = 1;
            // A label that is already set is kept; when called from the UDF constructor Label is
            // still null, so the definition's field name is used.
            if (string.IsNullOrEmpty(Label))
                Label = UDF.FieldName;
            Folder = UDF.Folder;
            Class = UDF.UserClass;
            SortIndex = UDF.AlternateSortValue;
            Definition = UDF;
            UdfTypeId = UDF.TypeId;
            // DataType 2 turns on both NoLike and IsNumeric and DataType 1 marks the field as a
            // date; any other value clears all three.
            NoLike = (UDF.DataType == 2);
            IsNumeric = (UDF.DataType == 2);
            m_bIsDate = (UDF.DataType == 1);
            m_bReserved = false;
            IsAbEntryKey = false;
            }
        /// <summary>
        /// Reserved fields carry only a UDF type ID and optionally a label; Key stays null and ID,
        /// Type and Class stay 0, which IsBasic counts as basic.
        /// </summary>
        public MaxField(int udfTypeID)
            {
            UdfTypeId = udfTypeID;
            m_bReserved = true;
            }
        public MaxField(string FieldLabel, int udfTypeID)
            {
            Label = FieldLabel;
            UdfTypeId = udfTypeID;
            m_bReserved = true;
            }

        public bool IsReserved
            {
            get { return m_bReserved; }
            }

        public bool IsBasic
            {
            get
                {
                // Class 1 counts as basic even for a UDF with Type 1, for example a definition
                // whose UserClass is 1.
                return (Class == 1 || Type == 0 || Type == 2);
                }
            }

        bool m_bIsDate;
        public bool IsDate
            {
            get { return m_bIsDate; }
            set { m_bIsDate = value; }
            }

        bool m_bIsAbEntryKey;
        public bool IsAbEntryKey
            {
            get { return m_bIsAbEntryKey; }
            set { m_bIsAbEntryKey = value; }
            }
        public string FullFolder
            {
            get
                {
                // For example, a basic field with Folder "Dates" gives "Basic Fields\Dates".
                string basicOrUser = (IsBasic) ? "Basic Fields\\" : "User-Defined Fields\\";
                return basicOrUser + Folder;
                }
            }
        public string Key
            {
            get { return m_key; }
            }

        public int ID;
        public int Type;
        public int Class;
        public int UdfTypeId;
        public int AssociatedIcon;
        public bool NoLike;
        public bool IsNumeric;
        public bool DoMakeRangeFromPrevious=false;
        public bool IsNotRange = false;

        public string Label;
        public string Folder;
        public string SortIndex;
        public Valraria.Data.UdfDefinition Definition;
        public string EntryPickerParameterString;
        } //Class

    public class MaxFieldUser : MaxField
        {
        public Valraria.Data.MxField mxField;
        public MaxFieldUser(string FieldLabel, string FieldName, Valraria.Data.MxField mxfield)
            : base(FieldLabel, FieldName)
            {
            mxField = mxfield;
            // Overrides the Type 0 set by the base constructor; Type 2 still counts as basic in
            // IsBasic.
            Type = 2;
            }
        public MaxFieldUser(string FieldLabel, string FieldName, Valraria.Data.MxField mxfield, bool DoMakeRange)
            : base(FieldLabel,FieldName)
            {
            mxField = mxfield;
            Type = 2;
            DoMakeRangeFromPrevious = DoMakeRange;
            }
        } //Class

    public class MaxFieldAbEntry : MaxField
        {
        public MaxFieldAbEntry(string FieldLabel, string FieldName, string ParameterString)
            :
            base(FieldLabel, FieldName)
            {
            // Type 0 and IsDate false repeat what the base constructor already set; NoLike,
            // IsAbEntryKey and the picker parameter string are what set this field apart.
            Type = 0;
            IsDate = false;
            NoLike = true;
            IsAbEntryKey = true;
            EntryPickerParameterString = ParameterString;
            }
        }

    }//namespace
