using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Resources;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.Strings;

namespace Valraria.Employee.Dialogs.AdvSearch
{
   /// <summary>
   /// Dialog for choosing table values to search for in a field.
   /// </summary>
   public class ValueSetTableDlg : System.Web.UI.Page, IRequiresSessionState
   {
      // These are all of the strings that will appear on the interface
      protected string interfaceStringPageTitle = "";
      protected string interfaceStringFld = "";
      protected string interfaceStringSearchCondition = "";
      protected string interfaceStringValToSearch = "";
    
      private string OwnerType = "ABENTRY";
      private int maxIndex = -1;

      /// <summary>
      /// Typed accessor over Context.Profile; the "as" cast yields null when the profile is not a
      /// DefaultProfile.
      /// </summary>
      protected System.Web.Profile.DefaultProfile Profile
      {
        get
        {
          return Context.Profile as System.Web.Profile.DefaultProfile;
        }
      }

      /// <summary>
      /// Typed accessor over Context.ApplicationInstance; null when the application object is not
      /// the global_asax type.
      /// </summary>
      protected ASP.global_asax ApplicationInstance
      {
        get
        {
          return Context.ApplicationInstance as ASP.global_asax;
        }
      }

      protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
      /// <summary>
      /// The client script sets this to "true" or "false"; on postback the value is saved as the
      /// show-hidden preference for "SEARCH_ITM".
      /// </summary>
      protected System.Web.UI.HtmlControls.HtmlInputHidden dlgShowHidden;   // Used for performing toggle operation on list
      protected System.Web.UI.WebControls.Label FieldName;
      protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
      protected System.Web.UI.HtmlControls.HtmlGenericControl SearchConditionsLegend;
      protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
      protected System.Web.UI.HtmlControls.HtmlGenericControl SearchConditionsFieldset;
      protected System.Web.UI.WebControls.ListBox ValuesList;
      protected System.Web.UI.WebControls.CheckBox ckSearchNoVal;
      protected System.Web.UI.WebControls.Button OkButton;
      protected System.Web.UI.WebControls.Button CancelButton;
      protected System.Web.UI.HtmlControls.HtmlForm Form1;

      private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

      // Max Fields Object...declared at the class level for easy access.
      MaxFields Fields; 
      MaxField CurrentField; 
      AddressBookMaster m_maxAb = null;
      User    oUser;
      string  LoginString;
      int     index;



      /// <summary>
      /// Loads the resource manager from the session and fills the interface strings and button
      /// captions. OnInit calls this first, so every later handler treats a null m_StrResMgr as a
      /// failed or expired session.
      /// </summary>
      private void SetInterfaceStrings()
      {
         m_StrResMgr = Session["StringResourceManager"] as StrResourceMgr;

         // We are using the FieldName label to show which field is being edited.
         interfaceStringFld = 
            m_StrResMgr.GetString(-1,"GEN_VAL_SET_FLD");

         interfaceStringSearchCondition = 
            m_StrResMgr.GetString(-1,"FLD_VAL_SET_SEARCH_CONDITION");

         interfaceStringValToSearch = 
            m_StrResMgr.GetString(-1,"GEN_VAL_SET_VAL_TO_SEARCH");

         OkButton.Text =
            m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");

         CancelButton.Text = 
            m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");

         ckSearchNoVal.Text =
            m_StrResMgr.GetString(-1,"GEN_SearchForNoValue");

         // Binds the protected interfaceString fields into the markup expressions.
         DataBind();
      }

      /// <summary>
      /// A null m_StrResMgr means OnInit failed and already queued window.close(), so the page does
      /// nothing. Initialize must run before any field lookup because it builds Fields and
      /// OwnerType.
      /// </summary>
      protected void Page_Load(object sender, System.EventArgs e)
      {
        if (m_StrResMgr == null)
          return;

        bool isNew = false;
        string qsDetected = "";

        Initialize();

        // Retrieve the field from the MaxFields collection using the 'fc' key.
         try
         {

            if ( Request.QueryString["fc"] != null )
            {
              string fcValue = Request.QueryString["fc"].ToString();

              // The "fc" value carries one leading character before the number, so "f12" gives
              // maxIndex 12. Anything non-numeric after that throws and is reported by the catch
              // below.
              maxIndex = int.Parse( fcValue.Substring(1) );
               
              // And now get the current field
              if ((CurrentField = Fields.GetFieldByIndex(maxIndex)) == null)
              {
                SessionVars.Alert( this , string.Format( m_StrResMgr.GetString(-1,"MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD"), maxIndex));
                return;
              }

              SetFieldNameLabel();

              // An "fc" request describes a new value set; the edit branch below resets this to
              // false when "i" is also present on first load.
              isNew = true;
            }
         }
         catch (System.Exception ex)
         {
            Response.Write(
               m_StrResMgr.GetString(-1,"MSG_EXP_VAL_SET_1") + ex.Message );
            return;
         }

         try
         {
            if ( Request.QueryString["i"] != null &&
               Request.QueryString["i"].ToString() != "" )
            {
               // Passed on to the iframe URL so the child page works on the same value set.
               qsDetected = "&i=" + Server.UrlEncode(Request.QueryString["i"].ToString());

               if (! IsPostBack )
               {

                  // Index into Session["advSearchValuesToChange"]; it must be within that list or
                  // the indexer throws and MSG_EXP_VAL_SET_2 is written.
                  index = int.Parse(Request.QueryString["i"].ToString());
                   
                  // Populate dialog fields from existing valueset object.
                  ArrayList valuesToChange = 
                     (ArrayList) Session["advSearchValuesToChange"];

                  ValueSet valSet = (ValueSet) valuesToChange[index];

                  try
                  {
                    // A null result is turned into an exception so that both a null and a thrown
                    // lookup lead to the same fallback below.
                    CurrentField = Fields.GetFieldByCleanCode(valSet.FieldCodeClean);
                    if (CurrentField == null)
                      throw new Exception();
                  }
                  catch
                  {
                    // swap between CS Case, Opp and AB entry
                    // CS Cases and Opps are parts of AB entries and their fields are stored
                    // in the AB entry metadata. finding the wrong CodeClean Field will
                    // result in a Null pointer exception
                    // we swap metadata and re-try here
                    if (OwnerType == "CSCASE" || OwnerType == "OPPORTUNITY")
                    {
                      // The retry only happens for CSCASE and OPPORTUNITY; for other owner types
                      // CurrentField stays null.
                      OwnerType = "ABENTRY";
                      Fields    = new MaxAbEntryFields( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_" );
                      CurrentField = Fields.GetFieldByCleanCode(valSet.FieldCodeClean);
                    }
                  }

                  SetFieldNameLabel();

                  // Now match all / match one or more
                  SearchConditions.SelectedIndex = (valSet.DoMatchAll ? 0 : 1);

                  for (int iValues = 0; iValues < valSet.Count; iValues++)
                  {
                    // Each range becomes a list item with From as the text and To as the value.
                    ValuesList.Items.Add( new ListItem( ((ValueRange)valSet.Values[iValues]).NonQuotedFrom.ToString() , ((ValueRange)valSet.Values[iValues]).NonQuotedTo.ToString() ) );
                    // A To equal to the no-value code marks a stored "search for no value", so the
                    // checkbox is restored as checked.
                    if ( ((ValueRange)valSet.Values[iValues]).NonQuotedTo.ToString() == MxSearchString.NoValueAssignedCode )
                      ckSearchNoVal.Checked = true;
                  }

                  isNew = false;
               }
               else
               {
                  // On postback only the index is read back; the list and conditions come from
                  // view state.
                  index = int.Parse(Request.QueryString["i"].ToString());
               }
            }
         }
         catch (System.Exception ex)
         {
            Response.Write( m_StrResMgr.GetString(-1,"MSG_EXP_VAL_SET_2") + ex.Message );
            return;
         }

         // Neither "fc" nor a loaded value set supplied a field. The value set at "index" is
         // emptied so a second "new" click starts clean, and its field is looked up from
         // FieldCodeClean.
         if (CurrentField == null)
         {
            // If there's no SessionVar initialized then the user clicked the NEW link
            // if there are values it means the "new" link has been pressed twice
            // we need to clean up the previous instane to leave things in a clean state
            // for the new Dialog window displayed by the ListOfTableCodes iFrame
            ArrayList valuesToChange = (ArrayList) Session["advSearchValuesToChange"];
            // Here index is whatever the "i" parsing left, which is 0 when "i" was not given.
            ValueSet v = (ValueSet) valuesToChange[index];
            if (v.Count > 0)
               v.Values.Clear();

            // Build the UdfRead instance to access the UDF fields
            try
            {
              CurrentField = Fields.GetFieldByCleanCode( v.FieldCodeClean );
              if (CurrentField == null)
                throw new Exception();
            }
            catch
            {
              // swap between CS Case and AB entry
              // CS Cases are parts of AB entries and their fields are stored
              // in the AB entry metadata. finding the wrong CodeClean Field will
              // result in a Null pointer exception
              // we swap metadata and re-try here
              if (OwnerType == "CSCASE" || OwnerType == "OPPORTUNITY")
              {
                OwnerType = "ABENTRY";
                Fields    = new MaxAbEntryFields( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_" );
                CurrentField = Fields.GetFieldByCleanCode( v.FieldCodeClean );
              }
            }
         }

         // Condition choice only matters for multi-select fields, so it is hidden and greyed out
         // for single-select ones. CurrentField must be non-null by now or this line throws.
         if (CurrentField.Definition != null)
         {
           SearchConditionsFieldset.Visible = !CurrentField.Definition.SingleSelect;
           SearchConditions.Enabled =!CurrentField.Definition.SingleSelect;
           SearchConditions.Style["color"] = !CurrentField.Definition.SingleSelect ? "black":"#999";
           SearchConditionsFieldset.Disabled = CurrentField.Definition.SingleSelect;
           SearchConditionsLegend.Style["color"] = CurrentField.Definition.SingleSelect ? "black":"#999";
         }


         if (CurrentField.Definition != null && CurrentField.Definition.YesNoStyle)
         {
           interfaceStringPageTitle = m_StrResMgr.GetString(-1,"GEN_VAL_SET_YESNO_PAGE_TITLE");
           // Both branches show the checkbox; only the page title differs between yes/no and table
           // fields.
           ckSearchNoVal.Visible = true; 
         }
         else
         {
           interfaceStringPageTitle = m_StrResMgr.GetString(-1,"GEN_VAL_SET_TBL_PAGE_TITLE");
           ckSearchNoVal.Visible = true;
         }

         // Binds again because interfaceStringPageTitle was set after the first DataBind in
         // OnInit.
         DataBind();

        // The iframe is added only on first load; on postback the placeholder is left without it.
        if (!IsPostBack)
        {
          // Postback not occuring:
          // Performed initial load, so populate the list:

          IFramePlaceHolder.Controls.Add( new System.Web.UI.LiteralControl(
            "<iframe style=\"width:100%;height:180px;border-width:0px\" marginwidth=\"0\" marginheight=\"0\" frameborder=\"0px\" src=\"ListOfTableCodes.aspx?udfkey=" 
            + Server.UrlEncode(CurrentField.Key.Replace("+", "&plus;"))
            + "&ownertype=" + Server.UrlEncode(OwnerType) 
            + "&fc=" + maxIndex 
            + "&new=" + isNew + qsDetected + "\"></iframe>" ));
        }
        else
        {
          // Postback is occuring, so we received a signal from iFrame
          // that we need to somehow propagate to the child frame (ListOfTableCodes.aspx)
          // Since we cannot access child-frame's controls directly, we need to look
          // at this frame's hidden fields that were populated with choice so do:
          // show/hide-hidden...
         
          Valraria.Employee.Preferences prefs = new Valraria.Employee.Preferences(this);
          // Prefs are loaded first so SaveShowHidden writes the toggle into the current
          // preferences of this user.
          prefs.Load(this.m_maxAb, this.LoginString, this.oUser, false);

          Common common = new Common();
          common.SaveShowHidden( m_maxAb, LoginString, "SEARCH_ITM" , prefs, dlgShowHidden.Value == "true");
        }

        //Register buttons to perform click when Enter is pressed
        StaticClasses.JavaScript.SetDefaultButton ( this, OkButton.ID );
        }

      /// <summary>
      /// setfieldnamelabel places the field label in the "Field" label.  Due to inconsistencies 
      /// in the default field names, checks ensure
      /// that the field names will be consistently named based on the language spec defined 
      /// in the resource files.
      /// </summary> 
      private void SetFieldNameLabel()
      {
        // CurrentField must be set before this is called; a null Label would throw on ToUpper.
        string fieldLabelString=CurrentField.Label;

        // Compare against strings in PRODUCTS/SERVICES field of Scheduler
        // as well as PRODUCTS / SERVICES field in default CSC Request.  If the
        // field name is either of those two, override the string with that from
        // the resource file.
        if  (( fieldLabelString.ToUpper() == "PRODUCTS/SERVICES") || ( fieldLabelString.ToUpper() == "PRODUCTS / SERVICES"))
        {
        // Both spellings, with and without spaces around the slash, map to the same resource
        // string.
        fieldLabelString = m_StrResMgr.GetString(-1,"FLD_APPT_PROD_SERV");
        }

        // Compare against hardcoded field name that has changed.
        else if (fieldLabelString.ToUpper() == "CATEGORIES") 
        {
          fieldLabelString = m_StrResMgr.GetString(-1,"FLD_APPT_CATEGORY");
        }
      
     
        FieldName.Text = fieldLabelString;
     }

      /// <summary>
      /// Value "true" or "false" is what OkButton_Click compares against, case-insensitively.
      /// "Match one or more" is the default.
      /// </summary>
      private void SetListItems()
      {
         SearchConditions.Items.Add( 
            new ListItem(
               m_StrResMgr.GetString(-1,"GEN_VAL_SET_MATCH_ALL"),"true"));

         SearchConditions.Items.Add( 
            new ListItem(
                m_StrResMgr.GetString(-1,"GEN_VAL_SET_MATCH_ONE_MORE"),"false"));

         SearchConditions.Items[1].Selected = true;
      }

      private void Initialize()
      {
        // The client routine receives false when an "fc" field index is present and true
        // otherwise.
        OkButton.Attributes.Add("onclick","return prepareResultString(" + ( ( Request.QueryString["fc"] != null ) ? "false" : "true" ) + ");");

        // Setup UI event handlers
        //
        // Check No Value that is supported in table based UDFs
        ckSearchNoVal.Attributes.Add("onclick",
           string.Format(@"ckSearchNoVal_Click('{0}', '{1}', '{2}');",
              ckSearchNoVal.ClientID,
              MxSearchString.NoValueAssignedCode, 
              Server.HtmlDecode( MxSearchString.NoValueAssignedValue ) ) );

        // Initialization boilerplate            
         
        if (Session["maxAb"] != null)
        {
          LoginString = UserAccess.CheckLogin( this ); 
          m_maxAb = Session["maxAb"] as AddressBookMaster;
        }
        else
        {
          // Without "maxAb" the window closes and the rest of the setup is skipped, so Fields
          // stays unset.
          Valraria.Employee.StaticClasses.JavaScript.CloseWindow( this , "sessionexpired");
          return;
        }

        oUser   =  Session["loggedInUser"] as User;

        // Throws if "PortalRootName" is missing from the session.
        Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

        SetOwnerType();
        // Populate list info all of this is done in preparaton for 
        // the ListOfTableCodes.aspx
        if (!IsPostBack)
        {
          SetListItems();
        }
      }

      /// <summary>
      /// Chooses the field metadata set from the "ownertype" query value. An "_A" suffix means a
      /// contact field used from another record type; it is read through the AB entry fields with
      /// the "ABENTRY_" prefix. Unknown types leave Fields null.
      /// </summary>
      private void SetOwnerType()
      {

         try
         {
            if ( Request.QueryString["ownertype"] != null )
            {
               OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            }

            // Build the UdfRead instance to access the UDF fields
            if (-1 < OwnerType.IndexOf("_A"))
            {
               // This assignment is overwritten two lines below; only the final "ABENTRY" is kept.
               OwnerType = OwnerType.Replace("_A","");
               Fields    = new MaxAbEntryFields( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_" );
               OwnerType = "ABENTRY";
            }
            else
            {
               switch (OwnerType)
               {
                  case "ABENTRY":
                     Fields    = new MaxAbEntryFields ( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "" );
                     break;

                  case "CSCASE":
                     Fields    = new MaxCSCaseFields  ( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value );
                     break;

                  case "OPPORTUNITY":
                     Fields    = new MaxOpportunityFields ( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value );
                     break;

                  case "CAMPAIGN":
                     Fields    = new MaxCampaignFields ( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value   );
                     break;

                  default:
                     break;
               }
            }
         }
         catch (System.Exception ex)
         {
            Response.Write( 
              string.Format( m_StrResMgr.GetString(-1,"MSG_EXP_SET_OWNER_TYPE"), OwnerType, ex.Message) );
         }
      }

      private void CancelButton_Click(object sender, System.EventArgs e)
      {
        if (m_StrResMgr == null)
          return;

        this.Page.RegisterStartupScript(
          "", "<script language=javascript> window_close(); </script>");
      }

      /// <summary>
      /// With a field from "fc", a fresh value set is built. Otherwise the existing set at "index"
      /// is cleared and refilled in place. In both cases the set is then appended to
      /// Session["advSearchValues"].
      /// </summary>
      private void OkButton_Click(object sender, System.EventArgs e)
      {
         if (m_StrResMgr == null)
           return;

         ValueSet valSet= null;

         // First case:  Initially empty custom field.  In this case, create
         // new value set based on the field and language strings.
         if (CurrentField != null)
         {
            // Create new ValueSet to contian range values
            valSet = new ValueSet( CurrentField, m_StrResMgr );
         }
         else
         {
            // Second case, pre/during search for existing empty field or re-search
            // on an existing field.
            //
            // Update the valueset " valuesToChange[index] ".
            // Remove any existing range value pairs " valSet.Values.Clear() "
            ArrayList  valuesToChange = 
               (ArrayList) Session["advSearchValuesToChange"];

            valSet = (ValueSet) valuesToChange[index];
            if ( valSet.Count > 0 )
               valSet.Values.Clear();


            try
            {
              // Try to correspond to the FieldCleanCode of the particular field
              CurrentField = Fields.GetFieldByCleanCode( valSet.FieldCodeClean );
              if (CurrentField == null)
                throw new Exception();
            }
            catch (Exception)
            {
              // swap between CS Case, Opp, and AB entry
              // CS Cases and Opps are a part of AB entries and their fields are stored
              // in the AB entry metadata. Finding the wrong CodeClean Field will
              // result in a Null pointer exception
              //
              // We swap metadata and re-try here, i.e., we test the contacts fields
              if (OwnerType == "CSCASE" || OwnerType == "OPPORTUNITY")
              {
                OwnerType = "ABENTRY";
                Fields    = new MaxAbEntryFields( Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_" );
                CurrentField = Fields.GetFieldByCleanCode( valSet.FieldCodeClean );
              }
            }

            // Make range details
            valSet.IsRange = CurrentField.DoMakeRangeFromPrevious;
         }
            
        
         // Need to toggle results for Match any value / ALL values
         valSet.SetConditions( SearchConditions.SelectedItem.Value.ToString().ToUpper() == "TRUE");

         // The result string will be empty if either
         // the OK or Cancel JS routine was not used to submit the form
         if (dlgResult.Value != String.Empty)
         {
            // Parse the dialog result string in full:
            // Format is:  "from~to|from~to"
            string checkedItem = dlgResult.Value; 

            // Each pair must contain a '~'; a pair without one makes nameToFrom[1] throw. For
            // "A~A|B~B", two ranges (A,A) and (B,B) are added.
            string[]  nameToFrom;
            string    rangeFrom;
            string    rangeTo;
                
            // Split apart individual value pairs
            string[]  valuePairs  = checkedItem.Split('|');

            foreach( string valueItem in valuePairs)
            {   
               // Split apart the key,value
               nameToFrom = valueItem.Split('~');

               rangeFrom = nameToFrom[0];
               rangeTo   = nameToFrom[1];
                  
               // Add to the the value set those values that were checked:
               valSet.Add( rangeFrom, rangeTo );
            }
         }
         else
         {
            // An empty result means nothing was chosen, so the set keeps no values.
            valSet.RemoveAll();
         }

         // Dialog returns the multiple range value sets to the Query form,
         // so add to the collection
         ArrayList valuesToSend;
            
         // If the object already exists, use it
         if (Session["advSearchValues"] != null)
         {
            valuesToSend = (ArrayList) Session["advSearchValues"];
         }
         else // otherwise create a new one and add to the session vars
         {
            valuesToSend = new ArrayList();
         }
            
         // Add the new value set
         valuesToSend.Add( valSet );

         // Removing the key and adding it again replaces the session entry with the same list plus
         // the new set.
         Session.Remove("advSearchValues");
         Session.Add("advSearchValues", valuesToSend);

         this.Page.RegisterStartupScript(
           "", "<script language=javascript> window_close(); </script>");
      }

     #region Web Form Designer generated code

      /// <summary>
      /// A missing logged-in user id, or any failure in string setup, nulls m_StrResMgr and queues
      /// window.close(). The handlers check that null, and in that case the button events are never
      /// wired.
      /// </summary>
      protected override void OnInit(EventArgs e)
      {
        try
        {
          if (Session["loggedInUserID"] == null)
          {
            throw new Exception("Session Expired");
          }

          SetInterfaceStrings();

          //
          // CODEGEN: This call is required by the ASP.NET Web Form Designer.
          //
          InitializeComponent();
          base.OnInit(e);
        }
        catch
        {
          m_StrResMgr = null;
            this.Page.RegisterStartupScript(
              "", "<script language=javascript>window.close();</script>");
        }
      }
        	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
         this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
         this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
		}
		#endregion
   }
}
