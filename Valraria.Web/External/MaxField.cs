/*
 * Describes a searchable field: a basic field made from a label and name, or a UDF made from its
 * definition. The basic constructors all go through _MaxField, the UDF constructor goes through
 * InitUDF, and the int constructor only sets UdfTypeId and marks the field reserved. FullFolder
 * builds a display path from IsBasic and Folder.
 */
using System;
using System.Web;
using Valraria.Data;

namespace Valraria.External
{
	public class MaxField
	{
		private bool bReserved;

		private string key;
		public int Type;

		/// <summary>
		/// The UDF class (Valraria.Data.UdfDefinition.UserClass)
		/// </summary>
		public int Class;

		public string SortIndex;

		public UdfDefinition Definition;

		/// <summary>
		/// The UDF type id (Valraria.Data.UdfDefinition.TypeId) for UDFs; for Basic Fields, see Valraria.Data.AbEntryDataTypes.
		/// </summary>
		public int UdfTypeId;

		public string Label;

		public string Folder;

		public int ID;

		public bool _IsDate;
		public bool NoLike;

		public MaxField(String FieldName)
		{
			_MaxField(FieldName, FieldName, false, false);
		}

		public MaxField(String FieldLabel, String FieldName)
		{
			_MaxField(FieldLabel, FieldName, false, false);
		}

		public MaxField(String FieldLabel, String FieldName, bool IsDate)
		{
			_MaxField(FieldLabel, FieldName, IsDate, false);
		}

		public MaxField(String FieldLabel, String FieldName, bool IsDate, bool bNoLike)
		{
			_MaxField(FieldLabel, FieldName, IsDate, bNoLike);
		}

		public void _MaxField(String FieldLabel, String FieldName, bool isDate, bool noLike)
		{
			Type = MaxFieldType.Simple;
			key = FieldName;
			Label = FieldLabel;
			Folder = "";
			Class = MaxFieldUDFClass.None;// UDF only
			Definition = null;//UDF only
			SortIndex = "";//UDF only
			ID = -1;
			UdfTypeId = -1;
			_IsDate = isDate;
			NoLike = noLike;
		}

		public MaxField(UdfDefinition UDF)
		{
			InitUDF(UDF);
		}

		public void InitUDF(UdfDefinition UDF)
		{
			Type = MaxFieldType.UDF;
			key = UDF.Key;
			Label = UDF.FieldName;
			Folder = UDF.Folder;
			Class = UDF.UserClass;
			SortIndex = UDF.AlternateSortValue;
			Definition = UDF;
			UdfTypeId = UDF.TypeId;
			// Binary UDFs take no LIKE matching, and Date UDFs count as dates.
			NoLike = (UDF.DataType == (int)UdfDataType.Binary);
			_IsDate = (UDF.DataType == (int)UdfDataType.Date);
			bReserved = false;
		}

		/// <summary>
		/// Type and Class keep their default 0, Simple and Common, so IsBasic is true and Key is
		/// null.
		/// </summary>
		public MaxField(int udfTypeID)
		{
			UdfTypeId = udfTypeID;
			bReserved = true;
		}

		public bool IsReserved
		{
			get { return bReserved; }
		}

		public bool IsBasic
		{
			// A UDF of class Details counts as basic, just like Simple and SimpleTable fields.
			get { return (Class == MaxFieldUDFClass.Details || Type == MaxFieldType.Simple || Type == MaxFieldType.SimpleTable); }
		}

		public bool IsDate
		{
			get { return _IsDate; }
		}

		public string FullFolder
		{
			get
			{
				// Example: a UDF in folder Sales gives User-Defined Fields\Sales, and a basic
				// field with no folder gives Basic Fields\.
				string sPath = (this.IsBasic ? "Basic Fields\\" : "User-Defined Fields\\");
				return sPath + Folder;
			}
		}

		public string Key
		{
			get { return key; }
		}
	}

	public class MaxFieldUser : MaxField
	{
		public MxField mxField;

		public MaxFieldUser(String FieldLabel, String FieldName, MxField mxfield): base(FieldLabel, FieldName)
		{
			mxField = mxfield;
			// Set after the base constructor sets Simple, so this field counts as a basic table
			// field.
			this.Type = MaxFieldType.SimpleTable;
		}
	}
}
