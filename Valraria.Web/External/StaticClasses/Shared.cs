/*
 * Collects small helpers shared by the portal pages: string constants for date filters and
 * tooltips, a lookup of the logged-in user in session state, and helpers that emit client script
 * or title tags into a page. It also defines an enum of email parameter kinds and two comparers
 * that sort blank entries first and bracketed names last.
 */
namespace Valraria.External.StaticClasses {
  using System;
  using System.Collections;
  using System.Web.UI;
  using Valraria.Administrator;
  using Valraria.Data;
  using System.Data.SqlClient;
  
  #region FilterValue class

  public class FilterValue
  {
    public const string All       = "All";
    public const string Today     = "Today";
    public const string Tomorrow     = "Tomorrow";
    public const string Yesterday     = "Yesterday";
    public const string ThisWeek  = "ThisWeek";
    public const string NextWeek  = "NextWeek";
    public const string Custom    = "Custom";
  }	//end class FilterValue

  #endregion FilterValue class

  #region SessionShortcut class

	public class SessionShortcut 
	{
	  /// <summary>
	  /// Returns the User stored under the loggedInUser session key; with nothing stored the result
	  /// is null, and a value of another type throws InvalidCastException.
	  /// </summary>
	  public static User whoami(System.Web.UI.Page page) 
    {
      return (User)page.Session["loggedInUser"];
    }
	}	//end class SessionShortcut

  #endregion SessionShortcut class

	/// <summary>
	/// Summary description for ToolTips.
	/// </summary>
	public class ToolTips
	{

    #region Tool Tips

    public const string CancelEditMode = "Cancel Edit mode";

    #endregion Tool Tips
	}	//end class ToolTips

  #region JavaScript class

	/// <summary>
	/// Summary description for JavaScript.
	/// </summary>
	public class JavaScript
	{
		/// <summary>
		/// Both overloads register under the same closeWindow key, so once one has run on a page
		/// the other's script is not added again.
		/// </summary>
		public static void CloseWindow(System.Web.UI.Page page)
		{
        page.RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose(@"window.close();"));
		}

		public static void CloseWindow(System.Web.UI.Page page, string retValue)
		{
			// Double quotes in retValue are escaped so the value stays inside the quoted script
			// literal.
			page.RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose(@"window.returnValue="""+retValue.Replace("\"", "\\\"")+@"""; window.close();"));
		}

		public static void SetFocusOn(System.Web.UI.Page page, string setFocusOn)
		{
            // An empty id adds nothing; otherwise the setFocus call is appended as a literal at
            // the end of the page's controls.
            if (setFocusOn != "")
                page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format("setFocus('{0}');",  setFocusOn))));
		}

    public static void SelectContent(System.Web.UI.Page page, string sTextBoxClientID)
    {
        // The select call is wrapped in try and catch so a missing element raises no script error.
        if (sTextBoxClientID != string.Empty)
            page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format(@"try {{ document.getElementById (""{0}"").select();}} catch(e){{}}",  sTextBoxClientID))));
    }

    public static void AppCaption(System.Web.UI.Page page, string Caption)
    {
      // Writes the title straight into the response, combining the workspace name from session
      // state with the caption.
      page.Response.Write(string.Format("<title>Valraria External Portal [{0}] - [{1}]</title>",
          page.Session["WorkspaceName"], Caption));
    }

    public static void DialogCaption(System.Web.UI.Page page, string Caption)
    {
      page.Response.Write(string.Format("<title>{0}</title>", Caption));
    }

    public static void SetDefaultButton(System.Web.UI.Page page, string ControlID)
    {
      // Stores the element in a script-level submitButton variable.
      page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format(@"submitButton = document.getElementById (""{0}"" );", ControlID))));
    }
    
	}	//end class JavaScript

  #endregion JavaScript class

  #region UserComparer

  public class UserComparer : IComparer
	{

		/// <summary>
		/// Options with an empty FieldValue come first and those whose DisplayValue starts with [
		/// come after all others; the rest are ordered by DisplayValue with the invariant comparer.
		/// For example, blank, Anna, Bob and [Group] sort in that order.
		/// </summary>
		public int Compare(Object x, Object y)
		{
			try
			{
				if (((Option)x).FieldValue == "" && ((Option)y).FieldValue != "")
				{
					return -1;
				}
				else if (((Option)x).FieldValue != "" && ((Option)y).FieldValue == "")
				{
					return 1;
				}
				else if (((Option)x).DisplayValue.StartsWith("[") && !((Option)y).DisplayValue.StartsWith("["))
				{
					return 1;
				}
				else if (!((Option)x).DisplayValue.StartsWith("[") && ((Option)y).DisplayValue.StartsWith("["))
				{
					return -1;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return Comparer.DefaultInvariant.Compare(((Option)x).DisplayValue, ((Option)y).DisplayValue);
		}
	}	//end class UserComparer
  
  #endregion UserComparer

	public class Email
	{
		public enum EmailParameterType
		{
			NothingSelected = 0,
			OneKey = 1,
			BunchOfKeys = 2,
			KeyAndEmail = 3,
			/// <summary>
			/// None, SingleKey and MultipleKeys are aliases with the values of the first three
			/// members.
			/// </summary>
			None = NothingSelected,
			SingleKey = OneKey,
			MultipleKeys = BunchOfKeys,
			EmailAddress = 4,
		}
	}

	#region UDFComparer

  public class UDFComparer : IComparer
  {

    public int Compare(Object x, Object y)
    {
      try
      {

        // Each definition is keyed by folder and field name joined with no separator, and the keys
        // are ordered by the same rules as UserComparer.
        string fx = ((UdfDefinition)x).Folder + ((UdfDefinition)x).FieldName;
        string fy = ((UdfDefinition)y).Folder + ((UdfDefinition)y).FieldName;

        if ( fx == "" && fy != "" )
          return -1;
        if (fx != "" && fy == "")
          return 1;
        if (fx.StartsWith("[") && !fy.StartsWith("["))
          return 1;
        if (!fx.StartsWith("[") && fy.StartsWith("["))
          return -1;

      }
      catch (Exception ex)
      {
        throw ex;
      }
      return Comparer.DefaultInvariant.Compare(((UdfDefinition)x).Folder + ((UdfDefinition)x).FieldName, ((UdfDefinition)y).Folder + ((UdfDefinition)y).FieldName);
    }
  }  //end class UDFComparer

  #endregion UDFComparer


}
