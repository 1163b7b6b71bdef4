using System;
using System.Collections;
using Valraria.Data;
using System.Web.SessionState;


namespace Valraria.External
{
	/// <summary>
	/// Ordered list of fields. Each field's ID is its position in the list at the time it was
	/// added.
	/// </summary>
	public class MaxFields
	{
		private ArrayList Fields;

		public MaxFields()
		{
			Fields = new ArrayList();
		}

		/// <summary>
		/// Gets an enumerator of the basic fields from a field list.
		/// </summary>
		/// <returns>An enumerator of the basic fields.</returns>
		public IEnumerator GetBasicFields()
		{
			ArrayList Result = new ArrayList();

			foreach(MaxField myField in Fields)
			{
				if (myField.IsBasic)
					Result.Add(myField);
			}

			return Result.GetEnumerator();
		}
		
		/// <summary>
		/// Gets an enumerator of the udf fields from a field list.
		/// </summary>
		/// <returns>An enumerator of the udf fields.</returns>
		public IEnumerator GetUDFs()
		{
			ArrayList Result = new ArrayList();
			
			foreach (MaxField myField in Fields)
			{
				if(!myField.IsBasic)
					Result.Add(myField);
			}

			return Result.GetEnumerator();
		}

		/// <summary>
		/// Gets a MaxField object at the specified index, from the array of fields.
		/// </summary>
		/// <param name="index">index of the field to return.</param>
		/// <returns>The MaxField object at the specified index.</returns>
		public MaxField GetFieldByIndex(int index)
		{
			// Throws ArgumentOutOfRangeException for an index outside 0 to Count-1. After Sort,
			// the index no longer matches field.ID.
			return (MaxField)Fields[index];
		}

		/// <summary>
		/// Gets a MaxField object by the key.
		/// </summary>
		/// <param name="ID">The key of the field.</param>
		/// <returns>A MaxField object.</returns>
		public MaxField GetFieldByID(string ID)
		{
			foreach(MaxField myField in Fields)
			{
				if (string.Compare(myField.Key, ID)==0)
				{
					return myField;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the index of the field 
		/// </summary>
		/// <param name="fieldToFind">the field to search for</param>
		/// <returns>the index of the field or -1 if not found.</returns>
		private int GetFieldIndex(MaxField fieldToFind)
		{
			int index = 0;
			foreach(MaxField myField in Fields)
			{
				if (string.Compare(myField.Key, fieldToFind.Key)==0)
				{
					return index;
				}
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Gets a MaxField by the TypeID. Only reserved fields are compared.
		/// </summary>
		/// <param name="typeID">The typeid of the field.</param>
		/// <returns>A MaxField object.</returns>
		public MaxField GetReservedFieldByTypeID(int typeID)
		{
			//returns the reserved field, null if it is not found
			foreach(MaxField myField in Fields)
			{
				if(myField.IsReserved && myField.UdfTypeId == typeID)
				{
					return myField;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a new MaxField object to the list.
		/// </summary>
		/// <param name="field">The MaxField object to add.</param>
		public void Add(MaxField field)
		{
			AddFieldToArray(field);
		}

		/// <summary>
		/// Adds a list of MaxField objects to the list.
		/// </summary>
		/// <param name="fields">An array of MaxField objects to add.</param>
		public void AddList(MaxField[] fields)
		{
			//adds a list of fields
			foreach (MaxField myField in fields)
			{
				AddFieldToArray(myField);
			}
		}

		/// <summary>
		/// Adds a list of udfs to the list.
		/// </summary>
		/// <param name="fields">The udf list to add.</param>
		/// <param name="Class">The class of the udfs.</param>
		/// <param name="ReservedOnly">Determines whether regular udfs should be added.</param>
		public void AddList(UdfDefinitionList fields, int Class, bool ReservedOnly)
		{
			MaxField tempField;
			foreach (UdfDefinition udf in fields)
			{
				if(ReservedOnly == true)
				{
					if((tempField=GetReservedFieldByTypeID(udf.TypeId)) != null)
					{
						tempField.InitUDF(udf);
						tempField.Class = Class;
						// InitUDF may change the Key, so the index is looked up again afterwards.
						// A duplicate key earlier in the list would return that field's position
						// instead.
						tempField.ID = GetFieldIndex(tempField);	//get the index of the current ReservedField
					}
				}
				else
				{
					tempField = new MaxField(udf);
					tempField.Class = Class;
					AddFieldToArray(tempField);
				}
			}
		}

		/// <summary>
		/// Sorts the list.
		/// </summary>
		/// <param name="comparer">An IComparer to use for sorting.</param>
		public void Sort(System.Collections.IComparer comparer)
		{
			// Sorting does not renumber ID, so IDs stop matching positions after a sort.
			Fields.Sort(comparer);
		}

		/// <summary>
		/// Adds a field to the array.
		/// </summary>
		/// <param name="field">The MaxFIeld to add.</param>
		private void AddFieldToArray(MaxField field)
		{
			// ArrayList.Add returns the new index, which becomes the field's ID.
			int fieldListIndex = Fields.Add(field);
			field.ID = fieldListIndex;
		}
	}
}
