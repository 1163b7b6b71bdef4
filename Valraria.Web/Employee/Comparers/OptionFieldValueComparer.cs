using System;
using System.Collections;

namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// Orders options by FieldValue, numerically when both parse as integers, otherwise as strings.
	/// </summary>
	public class OptionFieldValueComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			Valraria.Data.Option xOption=(Valraria.Data.Option)x;
			Valraria.Data.Option yOption=(Valraria.Data.Option)y;

			try
			{
				try
				{
					//
					// Compare number values if they are stored as numbers
					//
					int xValue = Convert.ToInt32(xOption.FieldValue);
					// If either value fails to convert, the exception is swallowed and both are
					// compared as strings, so "10" sorts before "9" when one side isn't numeric.
					int yValue = Convert.ToInt32(yOption.FieldValue);

					return System.Collections.Comparer.DefaultInvariant.Compare(xValue, yValue);
				}
				catch
				{
				}

				//
				// Otherwise compare the field value as normal string
				//
				return System.Collections.Comparer.DefaultInvariant.Compare(xOption.FieldValue, yOption.FieldValue);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

	}
}
