/*
 * Runs a dialog page that either creates a favorite list or edits an existing one, depending on
 * the "mode" query value ("ADD" or "PROP"), with "key" naming the list to edit. On every request
 * DoGeneralSettingsOnLoad takes the login string and address book master from session, builds the
 * data-access objects, registers the client scripts and reads the query values. Only the first,
 * non-postback request fills the form. When OK is clicked, client script copies the opener's
 * selected keys and validates the name and description length. OkButton_Click then inserts or
 * updates the list, stores its description and calls JavaScript.CloseWindow with the list key.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Valraria.Data;

using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Implementing IRequiresSessionState gives the page the session, which every handler here
	/// reads.
	/// </summary>
	public class FavoriteListsProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Receives a "|"-separated key list copied from the opener window by copySelectedValues;
		/// when empty, OkButton_Click uses the session's address book keys instead.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList ddlOwner;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;

		/// <summary>
		/// These three fields are set on every request by DoGeneralSettingsOnLoad and stay null if
		/// it fails before reaching them.
		/// </summary>
		private AddressBookMaster addressBookMaster;
		private FavoriteListAccess oFavoriteListAccess;
		private OptionAccess oOptionAccess;

		/// <summary>
		/// Typed views of the current context's profile and application objects, cast directly from
		/// Context.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// PopulateForm runs only when setup succeeded and the request is not a postback, so posted
		/// edits are not overwritten by stored values.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (DoGeneralSettingsOnLoad())
			{
				if (!IsPostBack)
				{
					PopulateForm();
				}
			}
		}

		private void PopulateForm()
		{
			// Any mode other than "ADD" or "PROP" leaves the form empty.
			if (0 == m_sMode.CompareTo("ADD"))
			{
				StaticClasses.JavaScript.DialogCaption(this, "Add Favorite List");

				FavoriteList oFavorite = new FavoriteList();
				// A fresh FavoriteList supplies the Owner field whose options fill the owner
				// drop-down; the empty SelectedValue is set before DataBind.
				OptionList dtOptions = oOptionAccess.ReadList(oFavorite.Owner);

				ddlOwner.DataSource = dtOptions;
				ddlOwner.DataTextField="DisplayValue";
				ddlOwner.DataValueField="FieldValue";
				ddlOwner.SelectedValue = "";
				ddlOwner.DataBind();
				txtName.MaxLength = oFavorite.Name.MaximumCharacters;
				// 2047 matches the limit checked client side by checkForDescriptionCharacterCount.
				txtDescription.MaxLength = 2047;
			}
			else if (0 == m_sMode.CompareTo("PROP"))
			{
				StaticClasses.JavaScript.DialogCaption(this, "Favorite List Properties");

				FavoriteListList dtLists = oFavoriteListAccess.ReadList();
				FavoriteList oFavorite = null;
				// Linear scan over all lists; if no key matches m_sKey, every field stays blank.
				foreach (FavoriteList of in dtLists)
				{
					if (0 == of.Key.CompareTo(m_sKey))
					{
						oFavorite = of;
						txtName.Text = oFavorite.Name.ToString();
						txtDescription.Text = oFavoriteListAccess.GetDescription(oFavorite.Key);
						OptionList dtOptions = oOptionAccess.ReadList(oFavorite.Owner);
						ddlOwner.DataSource = dtOptions;
						ddlOwner.DataTextField="DisplayValue";
						ddlOwner.DataValueField="FieldValue";
						ddlOwner.SelectedValue = oFavorite.Owner.ToString();
						ddlOwner.DataBind();
						txtName.MaxLength = oFavorite.Name.MaximumCharacters;
						txtDescription.MaxLength = 2047;
						break;
					}
				}
			}
		}

		private bool DoGeneralSettingsOnLoad()
		{
			bool bOk = true;
			try
			{
				// A missing session entry throws here and is caught by the general handler, which
				// closes the window with "exception"; UnauthorizedAccessException closes it with
				// "sessionexpired" instead.
				string sBocLoginString = Session["loginString"].ToString();
				addressBookMaster = (AddressBookMaster)Session["maxAb"];
				oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sBocLoginString);
				oOptionAccess = addressBookMaster.CreateOptionAccess(sBocLoginString);

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				string allowPostbackScript =  "<script>\r\n" +
					"\t\t\t\t\tfunction allowPostback(v) {\r\n" +
					"\t\t\t\t\t\tif (!v && document.all)\r\n" +
					"\t\t\t\t\t\t\tevent.returnValue = false;\r\n" +
					"\t\t\t\t\t\treturn v;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t</script>";
				// When v is false, allowPostback also sets event.returnValue to false where
				// document.all exists, so the click does not post back.
				RegisterStartupScript("allowPostback", allowPostbackScript);

				// dialogArguments is the opener window passed to this modal dialog, whose own
				// hidSelectedValues is copied into this page's hidden field.
				string selectedValuesScript = "<script>\r\n" +
					"\t\t\t\t\tfunction copySelectedValues() {\r\n" +
					"\t\t\t\t\t\tvar callee = dialogArguments;\r\n" +
					"\t\t\t\t\t\tvar myhidden = callee.document.getElementById('hidSelectedValues').value;\r\n" +
					"\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = myhidden;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t</script>";
				RegisterStartupScript("selectedValues", selectedValuesScript);

				RegisterStartupScript("checkForMandatoryName", "<script>function checkForMandatoryName(){bOk = false; if ('' == document.getElementById('txtName').value){alert('The Name field is mandatory for a Favorite List.');} else {bOk = true;} return bOk;}</script>");
				RegisterStartupScript("checkForDescriptionCharacterCount", "<script>function checkForDescriptionCharacterCount(){bOk = false; if (2047 < document.getElementById('txtDescription').value.length){alert('The Description field cannot have a length greater than 2047 characters.');} else {bOk = true;} return bOk;}</script>");

				// The copy runs before validation, so the hidden field is filled whenever the post
				// goes ahead; both checks must pass for allowPostback to get true.
				RegisterStartupScript("onOkButton", "<script>function onOkButton(){bOk = false; copySelectedValues(); if (checkForMandatoryName() && checkForDescriptionCharacterCount()){bOk = true;} return allowPostback(bOk);}</script>");

				string strOK = "return onOkButton();";
				string strCancel = "window.close();";

				OkButton.Attributes.Add("onclick", strOK);
				CancelButton.Attributes.Add("onclick", strCancel);

				// Each query value is read in its own try, so a missing "mode" or "key" leaves
				// that field empty without aborting setup.
				m_sMode = "";
				m_sKey = "";
				try
				{
					m_sMode = Request.QueryString["mode"].ToString();
				}
				catch (Exception){}
				try
				{
					// The key arrives URL-encoded; after decoding, the literal "&plus;" is turned
					// back into "+" so the key can match FavoriteList.Key exactly in PopulateForm
					// and OkButton_Click.
					m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;", "+");
				}
				catch (Exception){}
			}
			catch (System.UnauthorizedAccessException)
			{
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (Exception)
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}
			return bOk;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Handlers are attached before base.OnInit so they are in place for postback event
			// dispatch.
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private string m_sMode = "";
		private string m_sKey = "";

		/// <summary>
		/// Returns false silently for an empty name; otherwise compares the trimmed text with each
		/// existing list's trimmed name and alerts on the first match. Only the ADD path calls
		/// this.
		/// </summary>
		private bool CheckName()
		{
			if (txtName.Text.Length < 1)
			{
				return false;
			}

			FavoriteListList dtList = this.oFavoriteListAccess.ReadList();
			foreach(FavoriteList oFavorite in dtList)
			{
				if (0 == txtName.Text.Trim().CompareTo(oFavorite.Name.Value.Trim()))
				{
					SessionVars.Alert(this, "A Favorite list with this name already exists. Each Favorite list must have a unique name. Please choose a unique name for this Favorite list.");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// The else branch handles every mode other than "ADD", including "PROP".
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (0 == m_sMode.CompareTo("ADD"))
			{
				if (this.CheckName())
				{
					System.Collections.ArrayList alStacks = new System.Collections.ArrayList();
					if (0 != hidSelectedValues.Value.Length)
					{
						string[] splitter = {"|"};
						// Splits the posted keys on '|', e.g. "k1|k2" gives two entries added in
						// order.
						string[] aKeys = hidSelectedValues.Value.Split(splitter[0].ToCharArray());
						foreach (string s in aKeys)
							alStacks.Add(s);
					}
					else
					{
						// With no posted keys, the list is seeded from the address book keys held
						// in session.
						alStacks = SessionVars.GetArrayListOfAddressBookKeys(Session);
					}

					FavoriteList oFavorite = new FavoriteList();

					oFavorite.Name.Value = txtName.Text;
					oFavorite.Owner.Value = ddlOwner.SelectedValue.ToString();
					// SetDescription and AddEntriesToFavoriteList both use oFavorite.Key after
					// Insert has run.
					this.oFavoriteListAccess.Insert(oFavorite);
					this.oFavoriteListAccess.SetDescription(oFavorite.Key, txtDescription.Text);
					// Entries are added only when there is at least one key.
					if (0 < alStacks.Count)
					{
						this.oFavoriteListAccess.AddEntriesToFavoriteList(oFavorite.Key, alStacks);
					}
					
					StaticClasses.JavaScript.CloseWindow(this, oFavorite.Key);
				}
			}
			else
			{
				FavoriteListList dtList = this.oFavoriteListAccess.ReadList();
				foreach(FavoriteList oFavorite in dtList)
				{
					if (0 == oFavorite.Key.CompareTo(m_sKey))
					{
						// An empty name box keeps the stored name; owner and description are
						// always overwritten.
						if (0 < txtName.Text.Length)
							oFavorite.Name.Value = txtName.Text;
						oFavorite.Owner.Value = ddlOwner.SelectedValue.ToString();
						this.oFavoriteListAccess.Update(oFavorite);
						this.oFavoriteListAccess.SetDescription(oFavorite.Key, txtDescription.Text);
						StaticClasses.JavaScript.CloseWindow(this, oFavorite.Key);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Cancel is handled in the browser by the window.close() onclick set in
		/// DoGeneralSettingsOnLoad; this handler does nothing.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}
	}
}
