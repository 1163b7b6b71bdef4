using System;
using System.Collections;
using System.Web;

using Valraria.Employee;
using Valraria.Dashboard.Comparers;
using Valraria.Web.Integration.UI;

namespace Valraria.Dashboard
{
    /**
    * This class is a list of MaxFields.
    */
    public class MaxFields
    {
        private ArrayList Fields;

        public MaxFields()
        {
            Fields = new ArrayList();
        }

        /*
        * This method allows control over sequence of basic fields.
        */
        public IEnumerator GetBasicFields(bool DoSort)
        {
            ArrayList OutList = new ArrayList();
            ArrayList InList = new ArrayList(Fields);

            if (DoSort) { InList.Sort(new MaxFieldComparerByName()); }

            foreach (MaxField Field in InList) { if (Field.IsBasic) { OutList.Add(Field); } }

            return OutList.GetEnumerator();
        }

        public ArrayList GetUDFs()
        {
            ArrayList UDFs = new ArrayList();

            foreach (MaxField Field in Fields) { if (!Field.IsBasic) { UDFs.Add(Field); } }
            // The UDF list is a copy; sorting it leaves the field list and the IDs unchanged.
            UDFs.Sort(new MaxFieldUDFComparer());

            return UDFs;
        }

        /**
        * Finds MaxField in list based on a clean CRM field code supplied from the block.
        */
        public MaxField GetFieldByCleanCode(string FieldCode)
        {
			foreach (MaxField Field in Fields)
			{
				// Keys are compared without case. The first match wins, and a null FieldCode
				// throws.
				if (Field.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0)
				{
					return Field;
				}
			}

            return null;
        }

        public string GetFieldLabelByCleanCode(string FieldCode)
        {
            foreach (MaxField mField in Fields)
            { if (mField.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0) { return mField.Label; } }

            // When no field matches, the code itself is returned, so callers always get a
            // printable label.
            return FieldCode;
        }

        /**
        * Finds MaxField at particular index in list.
        */
        public MaxField GetFieldByIndex(int index)
        {
            return (MaxField)Fields[index];
        }

        /**
        * Finds MaxField in list based on a clean CRM field code supplied from the block.
        */
        public MaxField GetFieldByID(string ID)
        {
			foreach (MaxField Field in Fields)
			{
				if (Field.Key.ToUpper().CompareTo(ID.ToUpper()) == 0)
				{
					return Field;
				}
			}

            return null;
        }

        /**
        * Finds MaxField in list by matching UDF type IDs.
        */
        public MaxField GetFieldByID(int UdfID)
        {
			foreach (MaxField Field in Fields)
			{
				if (Field.UdfTypeId == UdfID)
				{
					return Field;
				}
			}

            return null;
        }

		/**
		* Finds the index of a field in list by matching keys.
		*/
		private int GetFieldIndex(MaxField fieldToFind)
		{
			// Returns the position of the first field with the same key ignoring case, or -1 when
			// nothing matches.
			if (fieldToFind == null || fieldToFind.Key == null)
			{
				return -1;
			}
			string FindField = fieldToFind.Key.ToUpper();
			int counter = 0;
			foreach (MaxField Field in Fields)
			{
				if (Field != null && Field.Key != null &&
					Field.Key.ToUpper().CompareTo(FindField) == 0)
				{
					return counter;
				}
				counter++;
			}

			return -1;
		}

        /**
        * Finds reserved MaxField in list whose UDF type ID matches typeID.
        */
        public MaxField GetReservedFieldByTypeID(int typeID)
        {
			foreach (MaxField Field in Fields)
			{
				if (Field.IsReserved && Field.UdfTypeId == typeID)
				{
					return Field;
				}
			}

            return null;
        }

		/**
		* Adds field to end of list.
		*/
		public void Add(MaxField field)
		{
			AddFieldToArray(field);
		}

		/**
		* Adds list of fields.
		* Made public for XCHANGE MaxPortal.
		*/
		public void AddList(MaxField[] fields)
		{
			foreach (MaxField aField in fields)
			{
				if (aField != null)
				{
					AddFieldToArray(aField);
				}
			}
		}
		
		/**
		* Adds list of UDFs, or initializes matching reserved fields only.
		* Made public for XCHANGE MaxPortal.
		*/
		public void AddList(Valraria.Data.UdfDefinitionList fields, int Class, bool ReservedOnly)
		{
			Valraria.Dashboard.MaxField m_MxField = null;

			foreach (Valraria.Data.UdfDefinition aUdf in fields)
			{
				// only add UDFs specified in fields UdfTypeIDs
				if (ReservedOnly)
				{
					// In reserved mode, only fields that already exist are filled in. No fields
					// are added, and definitions without a matching reserved field are ignored.
					m_MxField = this.GetReservedFieldByTypeID(aUdf.TypeId);
					if (m_MxField != null)
					{
						m_MxField.InitUDF(aUdf);
						m_MxField.Class = Class;
						m_MxField.ID = GetFieldIndex(m_MxField);
					}
				}
				else
				{
					m_MxField = new MaxField(aUdf);
					m_MxField.Class = Class;
                    AddFieldToArray(m_MxField);
				}
			}
		}
		
		/**
		* Sorts by given comparer.
		*/
		public void Sort(IComparer comparer)
		{
			// After a sort, the stored IDs no longer match positions; only RemoveFromList
			// renumbers them.
			Fields.Sort(comparer);
		}

        /**
        * Adds field to end of list and sets its ID to its index.
        */
		private void AddFieldToArray(MaxField field)
		{
			// The ID is the position at insertion, which holds only until a sort or a removal.
			int newIndex = Fields.Add(field);
			field.ID = newIndex;
		}

        /**
        * Removes the first MaxField that matches the passed Udf ID.
        * This is very useful for removing previous fields that were
        * erroneously added to our list, or for removing reserved fields that
        * should be skipped over for UDFs like AbEntry Stage and Type.
        */
		protected void RemoveFromList(int iUdfTypeId)
		{
			foreach (MaxField Field in Fields)
			{
				if (Field.UdfTypeId == iUdfTypeId)
				{
					// The loop breaks right after removing, because changing an ArrayList during
					// foreach makes the enumerator throw.
					Fields.Remove(Field);
					break;
				}
			}
			// Update the indexes to be in sync with Fields list
			foreach (MaxField Field in Fields)
			{
				// Renumbering goes through the key lookup, so fields with duplicate keys all take
				// the first one's index.
				Field.ID = GetFieldIndex(Field);
			}
		}
	}
}
