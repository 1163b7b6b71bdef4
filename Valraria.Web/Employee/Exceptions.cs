/*
 * Defines the exceptions the employee pages throw. Two of them build their user-facing message
 * from the field name, and the integer-input exception also keeps that name in a public field for
 * the handler.
 */
using System;

namespace Valraria.Employee
{

	public class MasterKeyNotFoundException : Exception
	{
		public MasterKeyNotFoundException()
		{
		}
	}

	public class MandatoryFieldException : Exception
	{
		public MandatoryFieldException(string FieldName)
			: base("Entry cannot be saved. Field " + FieldName + " is mandatory and has to be filled.")
		{
		}
	}

	public class NoStrategyScheduledException : Exception
	{
		public NoStrategyScheduledException()
		{
		}
	}

	public class InvalidIntegerInputException : Exception
	{
		public string FieldName;

		public InvalidIntegerInputException(string sFieldName)
			: base("Field " + sFieldName + " can only accept integer values. Please check your input.")
		{
			FieldName = sFieldName;
		}
	}
}
