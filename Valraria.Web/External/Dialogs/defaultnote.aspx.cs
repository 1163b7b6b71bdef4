using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Valraria.Data;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Dialog for editing the signed-in user's default note of one type. IRequiresSessionState
	/// gives the page the session that holds the "maxAb" master and "loggedInUser" user.
	/// </summary>
	public class DefaultNoteDlg : Page, IRequiresSessionState
	{
		/// <summary>
		/// Used when the query string has no "type" value.
		/// </summary>
		private string NoteType = "abentry";

		protected global::System.Web.UI.WebControls.TextBox noteText;
		protected global::System.Web.UI.WebControls.Button btnOk;
		protected global::System.Web.UI.WebControls.Button btnCancel;
		protected global::System.Web.UI.WebControls.Label NotePropertiesLabel;
		protected global::System.Web.UI.WebControls.Label OwnerLabel;
		protected global::System.Web.UI.WebControls.DropDownList OwnerDropdown;
		protected global::System.Web.UI.WebControls.Label CategoryLabel;
		protected global::System.Web.UI.WebControls.DropDownList CategoryDropdown;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	
		/// <summary>
		/// This single item holds all of the possible valid NoteTypes
		/// </summary>
		private System.Collections.ArrayList PossibleTypes;

		private string LoginString;
		private AddressBookMaster Master;
		private NoteAccess noteAccess;
		private OptionAccess optAccess;
		private User CurrentUser;


		/// <summary>
		/// ProfileAccess to access property bags.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Actually ApplicationInstance is of type ASP.global_asax. This expando
		/// property makes it so you only have to create a single instance of this
		/// class to hold all of your ApplicationState starting variables
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
                LoginString = UserAccess.CheckLogin(this);

                //access database
                if (Session["maxAb"] != null)
                    Master = (AddressBookMaster)Session["maxAb"];

                CurrentUser = Session["loggedInUser"] as User;

                noteAccess = Master.CreateNoteAccess(LoginString);
                optAccess = Master.CreateOptionAccess(LoginString);

			}
			catch(Exception)
			{
				TabbedDialogs.jscript.closeDialog(this,"sessionexpired");
			}

			// This runs after the try/catch, so an invalid type throws even when the login check
			// succeeded.
			GetNoteType();

            // The form is filled only on first load so that a postback keeps the user's edits.
            // btnOk_Click then reads those edits from the controls.
            if (!IsPostBack)
                FillForm();
		}

		/// <summary>
		/// Fills the form with the appropriate values, obtaining the default note out of the database
		/// </summary>
		private void FillForm()
		{
			DefaultNote note = this.GetDefaultNote();

			//Setup up parameters to pass down...
			int categoryArea = 0;
			// Each note type maps to a category area: abentry 1, cscase 2, opportunity 3, campaign
			// 4. GetNoteType has already rejected any other type, so the default of 0 is never
			// passed on.
			switch(NoteType)
			{
                case "opportunity":
					categoryArea = 3;
					break;
                case "cscase":
					categoryArea = 2;
					break;
                case "abentry":
					categoryArea = 1;
					break;
                case "campaign":
					categoryArea = 4;
					break;
			}

			MxString category = note.Category;
			OptionList category_list = this.optAccess.ReadList(category.OptionListId, category.FieldName, category.Value, categoryArea);

            // The owner choices come from the note's own Owner field, and the current owner is
            // preselected.
            FillDropdown(this.optAccess.ReadList(note.Owner), OwnerDropdown, note.Owner.Value);
			FillDropdown(category_list,CategoryDropdown,category.Value);

			//Next, fill the note itself!
			noteText.Text = note.Text.ToFriendlyString(MaxData.GetPortalCultureString(this));
		}

		/// <summary>
		/// Inefficiently fills the dropdown with the given option list and sets the default selected one to the one
		/// specified by defValue.
		/// </summary>
		/// <param name="optList">The option list to use in the dropdown</param>
		/// <param name="dropdown">The dropdown to use.</param>
		/// <param name="defValue">The value field to set as the default in the dropdown list (the item with this
		/// field will get the .Selected property of the ListItem set to true)</param>
		private void FillDropdown(OptionList optList, DropDownList dropdown, string defValue)
		{
			// With a null list the dropdown is left unbound and gets no blank item.
			if (optList == null)
				return;

			dropdown.DataTextField = "DisplayValue";
			dropdown.DataValueField = "FieldValue";
			dropdown.DataSource = optList;
			dropdown.DataBind();

			//Put a blank at the top for a None selection
			dropdown.Items.Insert(0, new ListItem("",""));

			// If defValue matches no item, nothing is marked selected and the blank top item
			// shows.
			if (dropdown.Items.FindByValue(defValue) != null)
				dropdown.Items.FindByValue(defValue).Selected = true;
		}


		/// <summary>
		/// Gets a DefaultNote object of the current note type for the current user.
		/// </summary>
		private DefaultNote GetDefaultNote()
		{
			switch(NoteType)
			{
                case "abentry":
                    return noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key);
                case "cscase":
                    return noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key);
                case "opportunity":
                    return noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key);
                case "campaign":
                    return noteAccess.ReadDefaultCampaignNote(CurrentUser.Key);
			}

			return null;
		}

		/// <summary>
		/// Writes the note under the current user's key, using the store for the current NoteType.
		/// A type outside the four cases writes nothing.
		/// </summary>
		private void SetDefaultNote(DefaultNote defNote)
		{
			switch(NoteType)
			{
				case "abentry":
                    noteAccess.SetDefaultAbEntryNote(defNote, CurrentUser.Key);
					break;
				case "cscase":
                    noteAccess.SetDefaultCSCaseNote(defNote, CurrentUser.Key);
					break;
				case "opportunity":
                    noteAccess.SetDefaultOpportunityNote(defNote, CurrentUser.Key);
					break;
				case "campaign":
                    noteAccess.SetDefaultCampaignNote(defNote, CurrentUser.Key);
					break;
			}


		}


		/// <summary>
		/// Checks the Query String and sets the NoteType variable accordingly. 
		/// </summary>
		private void GetNoteType()
		{
			this.PossibleTypes = new System.Collections.ArrayList();
			this.PossibleTypes.Add("abentry");
			this.PossibleTypes.Add("cscase");
			this.PossibleTypes.Add("opportunity");
			this.PossibleTypes.Add("campaign");

			if (Request.QueryString["type"] != null)
			{
                // Lowercasing makes the match case-insensitive, so "CSCase" is accepted as
                // "cscase".
                this.NoteType = this.Request.QueryString["type"].ToLower();
			}

			bool isType = false;
			for (int i = 0; i < this.PossibleTypes.Count; i++)
			{
				if (this.NoteType == this.PossibleTypes[i].ToString())
				{
					isType = true;
					break;
				}
			}

			if (!isType)
			{
				string postfix = "Allowed types: ";
				for (int i = 0; i < this.PossibleTypes.Count; i++)
				{
					postfix += this.PossibleTypes[i];
					if (i < this.PossibleTypes.Count - 1)
						postfix += ",";
				}

                // With the current list the message ends "Allowed types:
                // abentry,cscase,opportunity,campaign". The comma is added only between entries,
                // never after the last one.
                throw new Exception("Invalid NoteType parameter. " + postfix);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			TabbedDialogs.jscript.closeDialog(this);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The note is read again from storage and only text, owner and category are
				// overwritten. Its other fields are saved back with their stored values.
				DefaultNote note = this.GetDefaultNote();

				note.Text.Value = this.noteText.Text;
				note.Owner.Value = this.OwnerDropdown.SelectedValue;
				note.Category.Value = this.CategoryDropdown.SelectedValue;

				this.SetDefaultNote(note);

			}
			catch(Exception eEx)
			{
				// On failure the dialog stays open with the error shown. It closes only after a
				// successful save.
				TabbedDialogs.jscript.alert(this,"Exception while saving default note: " + eEx.ToString());
				return;
			}

			TabbedDialogs.jscript.closeDialog(this);
		}
	}
}
