/*
 * Exception types for the administrator pages; each one only passes a fixed or caller-supplied
 * message to the Exception base constructor.
 */
using System;
using System.Web;

namespace Valraria.Administrator 
{
  public class LoginInputException : Exception
  {
    public LoginInputException(string sMessage) : base(sMessage){}
  }

  public class SessionExpiredException : Exception
  {
    public SessionExpiredException() : base("Your session has timed out.") { }
  }

  public class InvalidEntryTypeException : Exception
  {
    public InvalidEntryTypeException() : base("Unable to determine the current EntryType value in GetParentKeyByEntryType method.") { }
  }

  public class KeyFieldListIsFullException : Exception
  {
    /// <summary>
    /// The limit is joined into the text, so a limit of 20 reads "...a maximum of 20 user-defined
    /// fields."
    /// </summary>
    public KeyFieldListIsFullException(int Limit) : base("Each key fields list " +
      "can contain a maximum of " + Limit + " user-defined fields.") { }
  }

  public class InvalidAlarmLeadValueException : Exception
  {
    public InvalidAlarmLeadValueException(string errMsg) : base(errMsg) { }
  }
}
