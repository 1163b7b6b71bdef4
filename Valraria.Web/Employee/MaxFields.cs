/*
 * Holds an ordered list of MaxField objects and keeps each field's ID equal to its position
 * whenever a field is added or removed through this class. Subclasses fill it in their
 * constructors through AddList in three steps: standard fields first, then reserved entries filled
 * from UDF definitions, then appended UDF fields. Callers read the list back filtered as basic
 * fields or UDFs, or look fields up by key, by UDF type id or by index. Key lookups compare
 * upper-cased strings and return the first match.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.Comparers;

namespace Valraria.Employee
{
	#region MaxFields
	/// <summary>
	/// Provides a short-circuit to MaxField methods.
	/// </summary>
	public class MaxFields
	{
		/// <summary>
		/// IDs equal positions only after Add, AddList and RemoveFromList; Sort reorders the list
		/// in place without renumbering any ID.
		/// </summary>
		private ArrayList	Fields;

		public MaxFields()
		{
			Fields = new ArrayList();
		}

		/// <summary>
		/// Returns an enumerator over a new list holding only the IsBasic fields, sorted by name
		/// when DoSort is true and kept in list order otherwise.
		/// </summary>
		public IEnumerator GetBasicFields(bool DoSort)
		{
			ArrayList BasicFields = new ArrayList();
			// A copy of Fields, so sorting here leaves the order of Fields and the field IDs
			// untouched.
			ArrayList FieldsToParse = new ArrayList(Fields);

			if (DoSort)
			{
				FieldsToParse.Sort(new MaxFieldComparerByName());
			}

			foreach(MaxField field in FieldsToParse)
			{
				if (field.IsBasic)
				{
					BasicFields.Add(field);
				}
			}

			return BasicFields.GetEnumerator();
		}

		/// <summary>
		/// Collects the fields that are not basic into a new list and sorts only that list, so
		/// Fields keeps its own order.
		/// </summary>
		public ArrayList GetUDFs()
		{
			ArrayList TempArray = new ArrayList();

			foreach (MaxField field in Fields)
			{
				if (!field.IsBasic)
				{
					TempArray.Add(field);
				}
			}

			TempArray.Sort(new MaxFieldUDFComparer());
			return TempArray;
		}

		public MaxField GetFieldByCleanCode(string FieldCode)
		{
			foreach(MaxField field in Fields)
			{
				// Matching is case-insensitive because both sides are upper-cased; a null
				// FieldCode, or a field with a null Key, throws here.
				if (field.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0)
				{
					return field;
				}
			}

			return null;
		}

		public string GetFieldLabelByCleanCode(string FieldCode)
		{
			foreach(MaxField field in Fields)
			{
				if (field.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0)
				{
					return field.Label;
				}
			}

			// An unknown code is returned as its own label, so FieldCode "Foo" with no match
			// yields "Foo".
			return FieldCode;
		}

		public MaxField GetFieldByIndex(int index)
		{
			// This is positional access: an index outside 0 to Count-1 throws
			// ArgumentOutOfRangeException.
			return (MaxField) Fields[index];
		}

		public MaxField GetFieldByID(string ID)
		{
			foreach(MaxField field in Fields)
			{
				if (field.Key.ToUpper().CompareTo(ID.ToUpper()) == 0)
				{
					return field;
				}
			}

			return null;
		}
        /// <summary>
        /// Unlike the string overload, this matches UdfTypeId rather than Key or ID, and returns
        /// the first match or null.
        /// </summary>
        public MaxField GetFieldByID(int UdfID)
        {
            foreach (MaxField field in Fields)
            {
                if (field.UdfTypeId == UdfID)
                {
                    return field;
                }
            }

            return null;
        }
		/// <summary>
		/// Returns the position of the first field whose upper-cased Key matches, so two fields
		/// sharing a key both resolve to the first one's index. A null field or key gives -1, and
		/// null entries in the list are skipped.
		/// </summary>
		private int GetFieldIndex(MaxField fieldToFind)
		{
			if (fieldToFind == null || fieldToFind.Key == null)
				return -1;

			string key = fieldToFind.Key.ToUpper();

			int index = 0;
			foreach(MaxField field in Fields) 
			{
				if (field != null && field.Key != null && field.Key.ToUpper().CompareTo(key) == 0)
				{
					return index;
				}
				index ++;
			}

			return -1;
		}

		public MaxField GetReservedFieldByTypeID(int typeID)
		{
			foreach(MaxField field in Fields)
			{
				if (field.IsReserved && field.UdfTypeId == typeID)
				{
					return field;
				}
			}

			return null;
		}

		public void Add(MaxField field)
		{
			AddFieldToArray(field);
		}

		public void AddList(MaxField[] fields)
		{
			foreach(MaxField field in fields)
			{
				if (field != null)
					AddFieldToArray(field);
			}
		}

		public void AddList(UdfDefinitionList fields, int Class, bool ReservedOnly)
		{
			foreach(UdfDefinition u in fields)
			{
				MaxField field;

				if (ReservedOnly)
				{
					// The existing field is updated in place and nothing is added.
					if ((field = GetReservedFieldByTypeID(u.TypeId)) != null)
					{
						field.InitUDF(u);
						field.Class = Class;
						field.ID = GetFieldIndex(field);
					}

				} else {

					field = new MaxField(u);
					field.Class = Class;
					AddFieldToArray(field);
				}
			}
		}

		public void Sort(IComparer comparer)
		{
			Fields.Sort(comparer);
		}

		private void AddFieldToArray(MaxField field)
		{
			// ArrayList.Add returns the new element's index, and that index becomes the field's
			// ID.
			int newItemIndex = Fields.Add (field);
			field.ID = newItemIndex;
		}

		protected void RemoveFromList( int iUdfTypeId )
		{
			foreach(MaxField field in Fields)
			{
				if (field.UdfTypeId == iUdfTypeId)
				{
					// The break is required, because continuing the foreach after Remove would
					// throw InvalidOperationException once the list has changed.
					Fields.Remove(field);
					break;
				}
			}

			// Every field after the removed one shifts down by one, so IDs are recomputed from
			// position: removing index 3 of 10 turns old ID 4 into 3.
			foreach(MaxField field in Fields) 
			{
				field.ID = GetFieldIndex(field);
			}

		}
	}
	#endregion
}
