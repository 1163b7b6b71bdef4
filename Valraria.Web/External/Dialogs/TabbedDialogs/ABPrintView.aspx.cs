/*
 * Renders a read-only, printable view of one address-book entry, picked by the "key" request
 * value, as HTML strings placed into labels. OnInit takes the string resource manager from
 * session, and Page_Load uses it to set the localized text. Then, on a first request that carries
 * a key, LoadForm reads the entry and its two user-defined-field lists and runs each *_View method
 * in turn. Those methods share CurrentEntry, udfDefList, sysUdfDefList and the access objects, so
 * LoadForm must set them before any view runs. The chosen key-field list is kept in session, and
 * changing the dropdown stores the choice and rebuilds the whole form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Collections;
using System.Text;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Addins.Tags;
using System.Web.SessionState;
using Valraria.Web.UI;
using Valraria.Web;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// The IRequiresSessionState marker gives the page read-write session access, which the string
	/// manager lookup and the stored key-field selection need.
	/// </summary>
	public class ABPrintView : MaxData, IRequiresSessionState
	{

		public ABPrintView()
		{
		}

		#region Protected properties

		/// <summary>
		/// get hold of the current Session object without a warning deviating from C# naming convention.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			// Casts the context profile to DefaultProfile, so a profile of any other type raises
			// InvalidCastException here.
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// get hold of the current Application object without a warning deviating from C# naming convention.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				// Casts the running application instance to the site's global_asax type.
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}



		#endregion

		/// <summary>
		/// These are protected so the page's data-binding expressions can read them, and
		/// SetInterfaceStrings assigns them before it calls DataBind.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringPrintHint = "";
		protected string interfaceStringNameAdddr = "";
		protected string interfaceStringContactInfo = "";
        protected string interfaceStringKeyFld = "";

		/// <summary>
		/// Each of these labels receives a finished HTML string from one of the view methods, not
		/// plain text.
		/// </summary>
		protected HtmlGenericControl pageTitle;
		protected Label lblNameAndAddress;
		protected Label lblPhones;
		protected Label lblEmails;
        protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
        protected System.Web.UI.WebControls.DropDownList ddKeyFields;
        protected System.Web.UI.WebControls.Label lblKeyFields;
		protected Label EntryDetailsSectionHeader;
		protected Label lblContactDetails;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#region Variables

		/// <summary>
		/// IDs passed to UdfManager.GetMyUdfByID: the email and website IDs and the contact type ID
		/// are looked up in udfDefList, while refer-to status, refer-to type and customer-since are
		/// looked up in sysUdfDefList.
		/// </summary>
		private const int UdfIdEmailAddress1 = 58850;
		private const int UdfIdWebsite = 58851;
		private const int UdfIdEmailAddress2 = 58852;
		private const int UdfIdEmailAddress3 = 58853;
		private const int UdfIdReferToStatus = 60031;
		private const int UdfIdReferToType = 60030;
		private const int UdfIdContactType = 57998;
		private const int UdfIdCustomerSince = 59900;

		/// <summary>
		/// Set each time OtherInfo_View runs, from udfDefList.
		/// </summary>
		private MyUdf Em1, Em2, Em3, webSite;
		/// <summary>
		/// Both lists are read for CurrentEntry in LoadForm and are searched by
		/// GetUDFValueFromSession and the view methods.
		/// </summary>
		private UdfDefinitionList udfDefList, sysUdfDefList;
		private Valraria.External.Dialogs.TabbedDialogs.Tabs.DBRead dbRead;

		private Valraria.Data.UserAccess userAccess;
		private UdfAccess eUdfAccess;
		private GroupAccess groupAccess;
		private AbEntryAccess abEntryAccess;
		private AbEntry CurrentEntry;
		private StrResourceMgr m_StrMgr;
		/// <summary>
		/// A running counter added to the cell ids made by the UdfDefinition overloads of
		/// KeyFieldLine, so two rows with the same field name still get different ids; it only
		/// grows and is never reset.
		/// </summary>
		private int randomX = 0;
		#endregion

		#region string resources
		/// <summary>
		/// Needs m_StrMgr, which OnInit sets from session. DataBind comes last so binding
		/// expressions see the localized values rather than the empty defaults.
		/// </summary>
		private void SetInterfaceStrings() 
		{
			pageTitle.InnerText				=	m_StrMgr.GetString(StringResourceType.Portal, "GEN_ABOOK_PRINT_VIEW_DIALOG_TITLE");
			interfaceStringPrintHint		=	m_StrMgr.GetString(StringResourceType.Portal, "GEN_ABOOK_PRINT_VIEW_PRINT");
			interfaceStringNameAdddr		=	m_StrMgr.GetString(StringResourceType.Portal, "FLD_ABOOK_PRINT_VIEW_NAME_ADDR");
			interfaceStringContactInfo		=	m_StrMgr.GetString(StringResourceType.Portal, "FLD_ABOOK_PRINT_VIEW_CONTACT_INFO");
            interfaceStringKeyFld           =   m_StrMgr.GetString(StringResourceType.Portal, "GEN_ABOOK_PRINT_VIEW_KEY_FLD");

            this.DataBind();

		}

		#endregion

		/// <summary>
		/// The strings are set before the key check, so a request without a key still gets its
		/// static text but loads no entry. On postbacks the form is rebuilt by
		/// ddKeyFields_SelectedIndexChanged, which ASP.NET raises after Page_Load.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			// get the entry that this tab was opened from
			if (Request["key"]==null) 
			{
				return;
			}

			if (!IsPostBack)
			{
				// Load form
				LoadForm();				
			}
		}

		/// <summary>
		/// The order matters: the entry must be read before the UDF lists because they take
		/// CurrentEntry.Key, and FillKeyFieldDropdown must run before KeyFields_View, which reads
		/// the dropdown's selected value.
		/// </summary>
		private void LoadForm ()
		{
            OpenDB();
			abEntryAccess	= Master.CreateAbEntryAccess(this.LoginString);

			// ReadList returns a list for the key search, and only its first element is used as
			// the entry.
			CurrentEntry	= abEntryAccess.ReadList(Search.KEY(Request["key"]))[0];
			
			// Load the UDFs
			dbRead = new Tabs.DBRead(this, this.Master, LoginString, "AbUDFs");
		
			// Load the UDFs
			udfDefList		= dbRead.GetUdfDefList(CurrentEntry.Key, true, true);
			// Both lists are requested with the same two true flags, and key-field values are
			// later resolved against them.
			sysUdfDefList	= dbRead.GetSysUdfDefList(CurrentEntry.Key, true, true);

			eUdfAccess		= Master.CreateUdfAccess(LoginString);
			userAccess		= Master.CreateUserAccess(LoginString);
			groupAccess		= Master.CreateGroupAccess(LoginString);


            eUdfAccess		= Master.CreateUdfAccess(LoginString);

            FillKeyFieldDropdown();
			NameAndAddress_View();
			OtherInfo_View();
            KeyFields_View();
			EntryDetails_View();
		}

        /// <summary>
        /// Picks the key-field option list by the entry's exact runtime type, because Equals on
        /// Type does not match subclasses, and passes whether LeadStatus is 1. If none of the three
        /// types matches, optList stays null when it is bound. The stored selection is then
        /// reapplied, and the label and dropdown are handed to HideEmptyDropDownList together with
        /// the localized caption.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            this.ddKeyFields.Items.Clear();

            OptionList optList = null;
            if (this.CurrentEntry.GetType().Equals(typeof(Company)))
            {
                optList = ExternalSessionManagement.GetKeyFieldListListForCompanies(this, (1 == CurrentEntry.LeadStatus.Value));                
            }
            else if (this.CurrentEntry.GetType().Equals(typeof(Individual)))
            {
                optList = ExternalSessionManagement.GetKeyFieldListListForIndividuals(this, (1 == CurrentEntry.LeadStatus.Value));
            }
            else if (this.CurrentEntry.GetType().Equals(typeof(Contact)))
            {
                optList = ExternalSessionManagement.GetKeyFieldListListForContacts(this, (1 == CurrentEntry.LeadStatus.Value));
            }

            MaxData.BindOptionList(this.ddKeyFields, optList);

            // The same session key is written by ddKeyFields_SelectedIndexChanged.
            if (Session["LastSelectedKeyFieldList"] != null)
            {
                try
                {
                    // DropDownList throws ArgumentOutOfRangeException when the value is not among
                    // its items, and the catch then leaves the default selection in place.
                    this.ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                }
                catch
                {
                    // ignore, just default to the first item in the list
                }
            }
            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(StringResourceType.Portal, "FLD_ABOOK_PRINT_KEY_FLD") + " ", this.lblKeyFieldsLabel, this.ddKeyFields);
        }


        /// <summary>
        /// Reads the definitions of the key-field list whose id is the dropdown's selected value,
        /// which is an empty string when the list has no items. It then writes one table row per
        /// field, with the value taken from the entry's own loaded UDFs. If the read throws
        /// MxException, an alert is raised and an empty table is rendered.
        /// </summary>
        private void KeyFields_View()
        {
            // Show the keyfields in the selected UDF keyfield list
            StringBuilder s = new StringBuilder("");

            UdfDefinitionList keyFields = null;
            UdfAccess udfAccess = Master.CreateUdfAccess(this.LoginString);
            try
            {
                keyFields = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
            }
            catch (MxException ex)
            {
                SessionVars.Alert(this.Page, "KeyFields_View() exception: " + ex);
            }

            s = s.Append("<table width=\"100%\">");
            if (keyFields != null && keyFields.Count > 0)
            {
                foreach (UdfDefinition udfDef in keyFields)
                {
                    s = s.Append(
                        KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef))
                        );
                }
            }
            s = s.Append("</table>");
            this.lblKeyFields.Text =  s.ToString();
        }

        /// <summary>
        /// Despite the name, this reads the lists loaded by LoadForm, not session state. It returns
        /// the culture-formatted value of the first definition with the same key in udfDefList and
        /// only then searches sysUdfDefList. A match whose Field is null gives an empty string
        /// without checking the second list, and no match at all also gives an empty string.
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            foreach (UdfDefinition aDef in this.udfDefList)
            {
                if (aDef.Key == udfDef.Key)
                {
                    if (aDef.Field != null)
                    {
                        return aDef.Field.ToFriendlyString(GetPortalCultureString(this));
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            foreach (UdfDefinition aDef in this.sysUdfDefList)
            {
                if (aDef.Key == udfDef.Key)
                {
                    if (aDef.Field != null)
                    {
                        return aDef.Field.ToFriendlyString(GetPortalCultureString(this));
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            // we should never get here since the key field should match at least on of the fields we are holding from the database
            return "";
        }

		/// <summary>
		/// Company entries give a bold name. Individuals give name, position and a bold company
		/// name, and contacts give name, position and a bold Parent value. Any other entry type
		/// gets only the address. Every value is HTML-encoded before MakeBold wraps it, so the only
		/// markup in the result is the tags added here.
		/// </summary>
		private void NameAndAddress_View()
		{
			string s = "";
			if (IsCompany(CurrentEntry))
			{
				Company c = (Company)CurrentEntry;
				s = MakeBold(new Common().StringWithEnd(Server.HtmlEncode(c.FullName.Value), "<br>"));
			}
			else if (IsIndividual(CurrentEntry))
			{
				Individual i	= (Individual)CurrentEntry;
				s				= new Common().StringWithEnd(Server.HtmlEncode(i.FullName.Value), "<br>");
				s				+= new Common().StringWithEnd(Server.HtmlEncode(i.Position.Value), "<br>");
				s				+= MakeBold(new Common().StringWithEnd(Server.HtmlEncode(i.CompanyName.Value), "<br>"));
			}
			else if (IsContact(CurrentEntry))
			{
				Contact c	= (Contact)CurrentEntry;
				s			= new Common().StringWithEnd(Server.HtmlEncode(c.FullName.Value), "<br>");
				s			+= new Common().StringWithEnd(Server.HtmlEncode(c.Position.Value), "<br>");
				s			+= MakeBold(new Common().StringWithEnd(Server.HtmlEncode(c.Parent.Value), "<br>"));
			}

			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine1.Value), "<br>");
			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine2.Value), "<br>");
			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.City.Value), " ");
			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.StateProvince.Value), " ");
			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.ZipCode.Value), "<br>");
			s += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.Country.Value), "<br>");

			lblNameAndAddress.Text = s;
		}


		/// <summary>
		/// Builds two tables: a phone table with a localized header row and up to four phone rows,
		/// and an email and website table. In the second table the descriptions come from the
		/// entry's fields, but the address and website values come from the UDFs found by ID.
		/// </summary>
		private void OtherInfo_View()
		{
			string str = "";

			Em1		= UdfManager.GetMyUdfByID(udfDefList, UdfIdEmailAddress1);
			webSite = UdfManager.GetMyUdfByID(udfDefList, UdfIdWebsite);
			Em2		= UdfManager.GetMyUdfByID(udfDefList, UdfIdEmailAddress2);
			Em3		= UdfManager.GetMyUdfByID(udfDefList, UdfIdEmailAddress3);

			str = "<table width=\"100%\"><tr><td colspan=2> " + m_StrMgr.GetString(StringResourceType.Portal, "GEN_ABOOK_PHONE_NUM")+ " </td></tr>";
			// Phone display
			str += PhoneLine(CurrentEntry.Phone1Description.Value, 
								CurrentEntry.Phone1.Value, 
								CurrentEntry.Phone1Extension.Value);

			// PhoneLine returns an empty string for a slot whose three parts are all empty, so
			// unused slots add no row.
			str += PhoneLine(CurrentEntry.Phone2Description.Value, 
								CurrentEntry.Phone2.Value, 
								CurrentEntry.Phone2Extension.Value);

			str += PhoneLine(CurrentEntry.Phone3Description.Value, 
								CurrentEntry.Phone3.Value, 
								CurrentEntry.Phone3Extension.Value);

			str += PhoneLine(CurrentEntry.Phone4Description.Value, 
								CurrentEntry.Phone4.Value, 
								CurrentEntry.Phone4Extension.Value);
			str += "</table>";

			lblPhones.Text = str;

			
			str = "<table width=\"100%\"><tr><td colspan=2>" + m_StrMgr.GetString(StringResourceType.Portal, "GEN_ABOOK_EMAIL_WEB")	+ "</td></tr>";

			// Email & Website Display
			str += EmailLineBold(CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue);
			// Only the first email row has a bold description; the second and third use the plain
			// EmailLine.
			str += EmailLine(CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue);
			str += EmailLine(CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue);

			str += WebsiteLine(webSite.DisplayValue);

			str += "</table>";
			lblEmails.Text = str;
		}

		/// <summary>
		/// Row order is refer-to status, refer-to type, then either reports-to for contacts or
		/// account manager for others, then owner, read access, partner, lead, contact type and
		/// customer-since. The section header is the localized entry type followed by the localized
		/// word for details.
		/// </summary>
		private void EntryDetails_View()
		{
            StringBuilder s = new StringBuilder("");

            s = s.Append("<table width=\"100%\">");

            // export system udfs first - in the same order as shown in the web interface
            MyUdf status = UdfManager.GetMyUdfByID(sysUdfDefList, UdfIdReferToStatus);
            s = s.Append(
                KeyFieldLine(status.definition)
                );

		    MyUdf referTo = UdfManager.GetMyUdfByID(sysUdfDefList, UdfIdReferToType);
            s = s.Append(
                KeyFieldLine(referTo.definition)
                );

		    if (IsContact(CurrentEntry))
			{
				Contact c = (Contact)CurrentEntry;
				string reportingParent = "";

				// An empty ReportsTo skips the name lookup, and the row is still added with an
				// empty value.
				if (c.ReportsTo.Value.CompareTo(String.Empty) != 0)
				{
					reportingParent = getEntryName(getEntryByKey(abEntryAccess, c.ReportsTo.Value));
				}
                s = s.Append(
                    KeyFieldLine(c.ReportsTo, reportingParent) 
                    );
			}
			else if (!IsDefaultEntry(CurrentEntry))
			{
                s = s.Append(
                    KeyFieldLine(CurrentEntry.AccountManager, 
                        MaxData.GetUserDisplayNameByKey(this, userAccess, CurrentEntry.AccountManager.Value))
                    );
			}

			//Owner
			string ownerValue = GetUserDisplayName(CurrentEntry.Owner.Value);

            s = s.Append(
                KeyFieldLine(CurrentEntry.Owner, ownerValue)
                );

			//Read access
			string readAccessValue = GetUserDisplayName(CurrentEntry.ReadAccess.Value);
            s = s.Append(
                KeyFieldLine(CurrentEntry.ReadAccess, readAccessValue)
                );

			//Partner
			Hashtable userAccessByKey = new Hashtable();
            // Only the first partner's name is shown, and with no partners the row's value is
            // empty.
            AbEntryList partnersOfTheAbEntry = abEntryAccess.ReadPartnerList(CurrentEntry, ref userAccessByKey);

			string returnValue = "";
			// The plain-string KeyFieldLine overload adds no colon, so the colon is appended to
			// the label here.
			string fieldName = m_StrMgr.GetString(StringResourceType.Portal, "FLD_PARTNER")+ ":";
			if (partnersOfTheAbEntry.Count > 0 && returnValue == "")
			{
				returnValue = getEntryName(partnersOfTheAbEntry[0]);
			}
            s = s.Append(
                KeyFieldLine(fieldName, returnValue)
                );

			// With viewMode true this yields a span reading Yes or No, which the HtmlTag overload
			// inserts without encoding.
			s = s.Append(
                KeyFieldLine(CurrentEntry.LeadStatus, LeadCheckBoxCode(CurrentEntry, true))
                );

			// do contact 
			MyUdf contactType = UdfManager.GetMyUdfByID(this.udfDefList, UdfIdContactType);
			// The contact-type row is added only when the UDF is found and has a FieldKey.
			if (contactType != null && contactType.FieldKey != null)
			{
				s = s.Append(
                    KeyFieldLine(contactType.definition)
                    );
			}
			
			MyUdf customerSince = UdfManager.GetMyUdfByID(sysUdfDefList, UdfIdCustomerSince);
			// Contacts never get the customer-since row.
			if (!IsContact(CurrentEntry) && customerSince != null && customerSince.FieldKey != null)
			{
                s = s.Append(
                    KeyFieldLine(customerSince.definition)
                    );
			}

			s = s.Append("</table>"); // end

			EntryDetailsSectionHeader.Text = GetEntryTypeString(CurrentEntry, m_StrMgr) + " " + m_StrMgr.GetString(StringResourceType.Portal, "GEN_TXT_DETAILS");
			lblContactDetails.Text = s.ToString();
		}


		/// <summary>
		/// An empty key gives the literal "Public". Otherwise the key is classified by
		/// ObjectType.GetObjectType and resolved as a user or a group name. Any other object type
		/// throws, and the exception leaves EntryDetails_View and the page load unhandled. A null
		/// key throws NullReferenceException at the Length check.
		/// </summary>
		private string GetUserDisplayName(string aKey)
		{
			if (aKey.Length == 0)
			{
				return "Public";
			}
			else
			{
				int objType = ObjectType.GetObjectType(aKey);	
				if (objType == ObjectType.User)
				{
					return GetUserDisplayNameByKey(this.Page, userAccess, aKey);
				}
				else if (objType == ObjectType.Group)
				{
					return GetGroupDisplayNameByKey(groupAccess, aKey);
				}
				else
				{
					throw new Exception("GetUserDisplayName(): Unable to identify the object by a key. ");
				}
			}
		}

		// Returns an HTML string for the lead - just call .Code to get the HTML string.
		// Parameter: adopted from Individual.cs, replaced member variable for entry to use
		private HtmlTag LeadCheckBoxCode(AbEntry entry, bool viewMode)
		{
			// In view mode the method returns a span reading "Yes" when LeadStatus.Value is 1 and
			// "No" otherwise. In edit mode it returns a checkbox named and identified by the field
			// name, checked when the value is 1.
			HtmlTag inputTag = new HtmlTag("input");
			inputTag.AddAttribute("type", "checkbox");
		
			// this is only for view mode!!
			if (viewMode)
			{
				HtmlTag	view = new HtmlTag("span");
				if (entry.LeadStatus.Value == 1)
				{
					view.SetText("Yes");
				}
				else
				{
					view.SetText("No");
				}	
				return view;
			}
			
			// only for edit and new mode
			inputTag.AddAttribute("name", entry.LeadStatus.FieldName);
			inputTag.AddAttribute("id", entry.LeadStatus.FieldName);
			if (entry.LeadStatus.Value == 1)
			{
				inputTag.AddAttribute("checked", "checked");
			}
			return inputTag;
		}

        /// <summary>
        /// Formats the field with the portal culture and hands the result to the string overload,
        /// which encodes it; field must not be null here, because ToFriendlyString is called before
        /// that overload's null check.
        /// </summary>
        private string KeyFieldLine(MxField field)
        {
            return KeyFieldLine(field, field.ToFriendlyString(GetPortalCultureString(this)));
        }

        /// <summary>
        /// A null field yields no row. The label is encoded and gets a red superscript asterisk
        /// when the field is mandatory. The tag's Code is inserted unencoded, with
        /// checked="checked" shortened to checked.
        /// </summary>
        private string KeyFieldLine(MxField field, HtmlTag tag)
        {
            if (field == null)
            {
                return "";
            }
            string label = Server.HtmlEncode(field.FieldLabel);
            if (field.Mandatory)
            {
                label += "<sup><font color=red>*</font></sup>";
            }
            label += ":";

            string value = tag.Code.Replace("checked=\"checked\"", "checked");
            return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + label + "</td>" + 
                "<td class=fieldValue style=\"overflow:hidden\">" + value + "</td></tr>";
        }
		/// <summary>
		/// Unlike the HtmlTag overload, this adds no mandatory marker and no overflow style, and it
		/// encodes the value.
		/// </summary>
		private string KeyFieldLine(MxField field, string valueToDisplay)
		{
            if (field == null)
            {
                return "";
            }
            string label = Server.HtmlEncode(field.FieldLabel) + ":";
            // always HTML encode as anything coming in from genuine DB value is meant to be encoded first before inserting to the DB
            string value = Server.HtmlEncode(valueToDisplay);
			return "<tr><td class=fieldLabel>" + label + "</td><td class=fieldValue>" + value + "</td></tr>";
		}

        /// <summary>
        /// Encodes both the label and the value; the caller supplies any colon.
        /// </summary>
        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            string label = Server.HtmlEncode(fieldLabel);
            // always HTML encode as anything coming in from genuine DB value is meant to be encoded first before inserting to the DB
            string value = Server.HtmlEncode(valueToDisplay);
            return "<tr><td class=fieldLabel>" + label + "</td><td class=fieldValue>" + value + "</td></tr>";
        }

        /// <summary>
        /// The label comes from FieldName, and the value is the culture-formatted Field or empty
        /// when Field is null. The cell id joins the prefix, FieldName and randomX and then turns
        /// spaces into underscores. For example, "Customer Since" with randomX at 3 gives
        /// kudfviewFldCustomer_Since3, and the counter moves on to 4.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def)
        {
            string value = "";
            string fieldName = "";
            string label = "";

            if (def == null)
            {
                return "";
            }

            

            label = Server.HtmlEncode(def.FieldName) + ":";

            MxField fld = def.Field;
            if (fld != null)
            {
                value = Server.HtmlEncode(fld.ToFriendlyString(GetPortalCultureString(this)));
            }

            fieldName = string.Format("kudfviewFld{0}{1}", def.FieldName, randomX++);
            fieldName = fieldName.Replace(" ", "_");

            return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>", label, Server.HtmlEncode(fieldName), value);
        }

        /// <summary>
        /// Builds the same label and id as the overload above, but shows the caller's value (from
        /// GetUDFValueFromSession) encoded instead of reading Field.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string fieldName = "";
            string label = "";

            if (def == null)
            {
                return "";
            }



            label = string.Format("{0}:", Server.HtmlEncode(def.FieldName));

            MxField fld = def.Field;

            fieldName = string.Format("kudfviewFld{0}{1}", def.FieldName, randomX++);
            fieldName = fieldName.Replace(" ", "_");

            return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>", label, Server.HtmlEncode(fieldName), Server.HtmlEncode(valueToDisplay));
        }

        /// <summary>
        /// Does no encoding, so callers pass text that is already encoded.
        /// </summary>
        private string MakeBold(string str)
        {
            return string.Format("<b>{0}</b>", str);
        }

        /// <summary>
        /// Returns no row when all three parts are empty. For example, desc "Work", phone "123" and
        /// ext "45" give a row with "Work:" and "123 ext 45", and both cells are encoded.
        /// </summary>
        private string PhoneLine(string desc, string phone, string ext)
        {
            // nothin
            if (desc == "" && phone == "" && ext == "")
                return "";

            if (desc != "")
                desc += ":";

            if (ext != "")
                ext = " ext " + ext;

            return "<tr><td>" + Server.HtmlEncode(desc) + "</td><td>" + Server.HtmlEncode(phone + ext) + "</td></tr>";
        }

        /// <summary>
        /// Drops the row only when both description and address are empty; a description gains a
        /// trailing colon.
        /// </summary>
        private string EmailLine(string desc, string email)
        {
            // nothin
            if (desc == "" && email == "")
                return "";

            if (desc != "")
                desc += ":";

            return string.Format("<tr><td>{0}</td><td>{1}</td></tr>", Server.HtmlEncode(desc), Server.HtmlEncode(email));
        }

        /// <summary>
        /// Same rule as EmailLine, but the description cell is bold.
        /// </summary>
        private string EmailLineBold(string desc, string email)
        {
            // nothin
            if (desc == "" && email == "")
                return "";

            if (desc != "")
                desc += ":";

            return string.Format("<tr><td><b>{0}</b></td><td>{1}</td></tr>", Server.HtmlEncode(desc), Server.HtmlEncode(email));
        }

        /// <summary>
        /// An empty URL gives no row; otherwise the URL is shown as encoded text beside the
        /// localized website label, not as a link.
        /// </summary>
        private string WebsiteLine(string webUrl)
		{
            // nothin
            if ("" == webUrl)
                return "";

            return string.Format("<tr><td>" + m_StrMgr.GetString(StringResourceType.Portal, "FLD_AB_WEBSITE")+ ":</td><td>{0}</td></tr>", Server.HtmlEncode(webUrl));
		}

		#region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // Read here so it is available to SetInterfaceStrings in Page_Load; if session holds
            // no manager, the field is null and the string lookups there throw.
            this.m_StrMgr = (StrResourceMgr)this.Session["StringResourceManager"];

            //
            //CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
		}
		#endregion

        /// <summary>
        /// The choice is stored before LoadForm runs because FillKeyFieldDropdown clears and
        /// rebinds the dropdown and then restores the selection from session. LoadForm then
        /// rebuilds every section, not only the key fields.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = this.ddKeyFields.SelectedValue;
            LoadForm();
        }
    }
}
