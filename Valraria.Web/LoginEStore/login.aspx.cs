/*
 * Logs a store customer into the address-book back end with a user ID and password, then copies
 * that user's address-book entry into session state. The click handler needs an AddressBookMaster
 * already stored in session under "AbMaster". It logs in, reads the entry named by the returned
 * key, and fills session values that depend on whether the entry is a company, an individual or a
 * contact. It then redirects to the user-details page or back to the store, and login errors show
 * an error page that points back here.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Valraria.Data;

namespace LoginEStore
{
	public class login : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.TextBox txtUserPwd;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.CheckBox cbEditUserInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
      get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{	
			string	sEntryKey = "";

			string	sLoginStr = "";

			// Without the master object nothing can be looked up, so the user is sent to
			// default.aspx instead.
			AddressBookMaster mstr = (AddressBookMaster)Session["AbMaster"];
			if (mstr == null)
			{
				error.Show(this, "Session expired", "default.aspx");
				return;
			}
			try
			{
				// EStoreLogin fills sEntryKey and sLoginStr through ref parameters. The login
				// string opens entry access, and the key picks out the user's own entry.
				mstr.EStoreLogin("MA_CUSTOMER","","", txtUserId.Text, txtUserPwd.Text, ref sEntryKey, ref sLoginStr);

				AbEntryAccess access = mstr.CreateAbEntryAccess(sLoginStr);

				// The key is quoted, so a key of 42 gives the selection KEY("42").
				string selection = "KEY(\"" + sEntryKey + "\")";

				AbEntryList allAbEntries = access.ReadList(selection, 1);

				// The read asks for at most one entry, and that entry is the logged-in user.
				AbEntry entry = allAbEntries[0];

				Session["UserAbEntryKey"] = sEntryKey;
				Session["LoginStr"] = sLoginStr;

				Type entryType = entry.GetType();

				// The exact type is compared, so only entries whose runtime type is one of these
				// three classes get name and company values.
				if(entryType == typeof(Company))
				{
					Session["UserTypeIsCompany"] = "1";
					Session["UserCompany"] = ((Company)entry).CompanyName.Value;
				}
				else if(entryType == typeof(Individual))
				{
					Session["UserTypeIsCompany"] = "0";
					Session["UserFirstName"] = ((Individual)entry).FirstName.Value;
					Session["UserLastName"] = ((Individual)entry).LastName.Value;
					Session["UserCompany"] = ((Individual)entry).CompanyName.Value;
				}
				else if(entryType == typeof(Contact))
				{
					// Contacts count as company users. Their company name comes from the parent
					// entry read by ParentKey, and it is stored only when that parent is a
					// Company.
					Session["UserTypeIsCompany"] = "1";
					Session["UserFirstName"] = ((Contact)entry).FirstName.Value;
					Session["UserLastName"] = ((Contact)entry).LastName.Value;

					AbEntryList contactsCompany = access.ReadList("KEY(" + ((Contact)entry).ParentKey.Value + ")", 1);
					if(contactsCompany.Count > 0)
					{
						AbEntry e1 = contactsCompany[0];
						if(e1.GetType() == typeof(Company))
						{
							Session["UserCompany"] = ((Company)e1).CompanyName.Value;
						}
					}
				}

				// These address and contact fields are copied for every entry type, while
				// UserWebSite is always set empty.
				Session["UserAddr1"] = entry.CurrentAddress.AddressLine1.Value;
				Session["UserAddr2"] = entry.CurrentAddress.AddressLine2.Value;
				Session["UserCity"] = entry.CurrentAddress.City.Value;
				Session["UserZip"] = entry.CurrentAddress.ZipCode.Value;
				Session["UserPhone"] = entry.Phone1.Value;
				Session["UserFax"] = entry.Phone2.Value;
				Session["UserEmail"] = entry.EmailAddress1.Value;
				Session["UserWebSite"] = "";
				Session["UserState"] = entry.CurrentAddress.StateProvince.Value;
				Session["UserCountry"] = entry.CurrentAddress.Country.Value;
				Session["UserClientId"] = entry.ClientId.Value;
				Session["UserContactNum"] = entry.ContactNumber.Value;

				// When session "EditCurrentUser" holds "1", the user goes on to edit their details
				// instead of returning to the store.
				if("1" == (string)Session["EditCurrentUser"])
				{
					// redirect to edit user info page
					Response.Redirect("getuserdetails.aspx");
				}
				else
				{
					HttpHelper.RedirectBackToEstore( this );
				}
			}
			catch(MxLoginException)
			{
				error.Show(this, "Failed to login to the portal due to an incorrect User ID or Password.", "login.aspx");
			}
			catch(MxLoginDisabledException)
			{
				error.Show(this, "Given User ID is disabled in this portal. Please see your Administrator for more details.", "login.aspx");
			}
			catch(MxExternalLoginResolveAbEntryException)
			{
				error.Show(this, "Unable to resolve Login, possible database corruption", "login.aspx");
			}
			catch(MxException)
			{
				// Any other MxException gets the same message as a failure to resolve the entry.
				error.Show(this, "Unable to resolve Login, possible database corruption", "login.aspx");
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
		}
		#endregion
	}
}
