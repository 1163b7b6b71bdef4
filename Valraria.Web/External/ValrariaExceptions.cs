namespace Valraria.External {
	using System;
	#region MasterKeyNotFoundException
	
	/// <summary>
	/// Summary description for MasterKeyNotFoundException.
	/// </summary>
	public class MasterKeyNotFoundException : Exception
	{
    /**
    * Constructor Method
    */
		public MasterKeyNotFoundException()
		{}
		#endregion

	}	//end class MasterKeyNotFoundException

  #region MandatoryFieldException

  /// <summary>
	/// Summary description for MandatoryFieldException.
	/// </summary>
	public class MandatoryFieldException : Exception
	{
    /**
    * Constructor Method
    */
		public MandatoryFieldException( String FieldName ) 
         : base ("Entry cannot be saved. Field " + FieldName + " is mandatory and has to be filled.")
		{}

	}	//end class MandatoryFieldException

  #endregion MandatoryFieldException

  #region NoStrategyScheduledException

	/// <summary>
	/// Summary description for NoStrategyScheduledException.
	/// </summary>
	public class NoStrategyScheduledException : Exception
	{
    /**
    * Constructor Method
    */
		public NoStrategyScheduledException()
    {}
    
	}	//end class NoStrategyScheduledException

  #endregion NoStrategyScheduledException

  #region InvalidIntegerInputException

	/// <summary>
	/// Summary description for InvalidIntegerInputException.
	/// </summary>
	public class InvalidIntegerInputException : Exception
	{
		/// <summary>
		/// The field name is also exposed here so callers can point to the bad input without
		/// parsing the message.
		/// </summary>
		public string FieldName;

    /**
    * Constructor Method
    *
    * @param sFieldName Name of the field to be displayed in the error message
    */
		public InvalidIntegerInputException( string sFieldName ) 
      : base ("Field " + sFieldName + " can only accept integer values. Please check your input.")
		{
			FieldName = sFieldName;
		}

	}	//end class InvalidIntegerInputException

  #endregion InvalidIntegerInputException

}	//end namespace Valraria.External
