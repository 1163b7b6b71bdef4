using System;
using System.Collections;
using Valraria.Data;


namespace Valraria.Employee.Comparers
{
	//Sort UDFs
	public class MaxFieldUDFComparer : IComparer
	{
		/// <summary>
		/// SortIndex is a string, so indexes compare by character, not by number.
		/// </summary>
		public int Compare(object x, object y)
		{
			MaxField xField = (MaxField)x;
			MaxField yField = (MaxField)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(xField.SortIndex,yField.SortIndex);
		}
	}

	//Sort UDFs
	public class UDFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition xUDFItem = (UdfDefinition)x;
			UdfDefinition yUDFItem = (UdfDefinition)y;

			// Orders definitions by AlternateSortValue using invariant culture, not the current
			// user's culture.
			return System.Collections.Comparer.DefaultInvariant.Compare(xUDFItem.AlternateSortValue,yUDFItem.AlternateSortValue);
		}
	}

	//Sorter to sort UDF Items by Sort Index
	public class UDFItemComparerBySortIndex : IComparer
	{
		public int Compare(object x, object y)
		{
			Option firstOption=(Option)x;
			Option secondOption=(Option)y;


			try
			{		
				// Orders options by AlternateSortValue.
				return System.Collections.Comparer.DefaultInvariant.Compare(firstOption.AlternateSortValue, secondOption.AlternateSortValue);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
	//Sort UDFs
	public class UDFComparerByLabel : IComparer
	{
		public int Compare(object x, object y)
		{
			//Added bug checking to prevent an exception from being raised
			//because of a mismatch in sort index between the UDf list items and definition
			//This should be fixed on the server. This is a clean up measure on the client-side
			//which wont affect users using the updated WS
			MaxField xField = (MaxField)x;
			MaxField yField = (MaxField)y;

			// An empty SortIndex on either field falls back to comparing labels, so mismatched
			// sort data never reaches the definition lookup.
			if(xField.SortIndex.Length == 0 || yField.SortIndex.Length == 0)
			{
				return System.Collections.Comparer.DefaultInvariant.Compare(xField.Label,yField.Label);
			}
			else if(xField.Definition!=null && yField.Definition!=null)
			{
				// With both definitions present the definition's AlternateSortValue wins over the
				// field's own SortIndex.
				return System.Collections.Comparer.DefaultInvariant.Compare(xField.Definition.AlternateSortValue,yField.Definition.AlternateSortValue);
			}
			else
			{
				// Reached only when both have a SortIndex but at least one definition is null.
				return System.Collections.Comparer.DefaultInvariant.Compare(xField.SortIndex,yField.SortIndex);
			}
		}
	}

	//Sort UDFs
	public class UDFComparerByKey : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition xUDFItem = (UdfDefinition)x;
			UdfDefinition yUDFItem = (UdfDefinition)y;

			// Orders definitions by Key using invariant culture.
			return System.Collections.Comparer.DefaultInvariant.Compare(xUDFItem.Key,yUDFItem.Key);
		}
	}
} 
