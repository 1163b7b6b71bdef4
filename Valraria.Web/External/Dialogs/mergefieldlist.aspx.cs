/*
 * Builds a page that shows merge fields as a tree. Page_Load first requires an address book object
 * in session, then reads the owner type from the query string. SetupFields fills Fields with that
 * owner type's basic fields, each wrapped in square brackets, followed by its user-defined field
 * definitions. The sorted list is then split into a "Basic Fields" folder and, if the user may
 * read user-defined fields, a "User-Defined Fields" folder. A null Fields marks an unknown owner
 * type, and an alert is shown instead of the tree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;

namespace Valraria.External.Dialogs
{
	public class MergeFieldList : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.PlaceHolder placeholder;
		protected global::System.Web.UI.HtmlControls.HtmlForm FieldsList;
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected new global::ASP.global_asax ApplicationInstance
		{
			get { return (global::ASP.global_asax)this.Context.ApplicationInstance; }
		}

		/// <summary>
		/// Defaults to 1 and is always overwritten by SetOwnerType before it is used.
		/// </summary>
		int OwnerType = 1;
		TreeFolder theTree;

		AddressBookMaster m_maxAb;
		string LoginString;
		MaxFields Fields;
		private Valraria.Data.User oUser;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without "maxAb" in session the request ends with UnauthorizedAccessException, so
			// nothing below runs.
			if (Session["maxAb"] != null)
			{
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster) Session["maxAb"];
				oUser = (Valraria.Data.User) Session["loggedInUser"];
			}
			else
			{
				throw new UnauthorizedAccessException();
			}

			Images.SetPortalFolderName(Session["PortalRootName"]);
			// Must come after LoginString and m_maxAb are assigned, because SetupFields calls into
			// m_maxAb with LoginString.
			SetOwnerType();
			
			// Declares the global script variables colBtnUrl and expBtnUrl, holding the collapse
			// and expand icon URLs.
			Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" + Images.ABGrid.ExpandIcon + "'; </script>");

			theTree = new TreeFolder(this);

			if (Fields != null) 
			{
				// Sorting happens before either tree is built, so both folders list items in the
				// comparer's order.
				Fields.Sort(new UdfComparer());

				BuildBasicFieldsTree(theTree.AddFolder(new TreeFolder("Basic Fields", true)));

				// Basic fields are always shown, but user-defined fields appear only when the user
				// has the UdfRead right.
				if (oUser.Rights.UdfRead.Value)
				{
					BuildUDFFieldsTree(theTree.AddFolder(new TreeFolder("User-Defined Fields", false)));
				}
				
				placeholder.Controls.Add(theTree);
			}
			else
			{
				SessionVars.Alert(this, "OwnerType is unknown!");
			}
		}
		
		void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
			{
				// int.Parse throws FormatException if the query value is not numeric.
				OwnerType = int.Parse(Request.QueryString["ownertype"].ToString());
			}
			else
			{
				OwnerType = (int) View.AddressBook;
			}

			SetupFields();
		}
	
		void SetupFields()
		{
			Fields = new MaxFields();
			
			m_maxAb.CreateColumnSetupAccess(LoginString);
			OptionList basicFields = null;
			string udfOwnerType = "";
			// Each known view picks its basic merge field list and the key used to look up its
			// user-defined fields.
			switch (OwnerType)
			{
				case (int) View.AddressBook:
					basicFields = Column.GetAbEntryMergeFieldList();
					udfOwnerType = new AbEntry().Key;
					break;
				case (int) View.Opportunities:
					basicFields = Column.GetOpportunityMergeFieldList();		
					udfOwnerType = new Opportunity().Key;
					break;
				case (int) View.Cases:
					basicFields = Column.GetCSCaseMergeFieldList();
					udfOwnerType = new CSCase().Key;
					break;
				case (int) View.Campaigns:
					basicFields = Column.GetCampaignMergeFieldList();
					udfOwnerType = new AutomatedCampaign().Key;
					break;

				default:
					// Page_Load checks for null, not for an empty list, so this assignment is what
					// triggers the alert.
					Fields = null;
					return; // we don't know this ownertype, abort!
			}

			foreach (Option o in basicFields)
			{
				// A FieldValue of X becomes the merge token "[X]", shown under its DisplayValue.
				MaxField f = new MaxField(o.DisplayValue, "[" + o.FieldValue + "]");
				Fields.Add(f);
			}

			// User-defined definitions are appended after the basic fields already added.
			Fields.AddList(m_maxAb.CreateUdfAccess(LoginString).ReadUdfDefinitionList(udfOwnerType), 0, false);
		}

		void BuildBasicFieldsTree(TreeFolder tf)
		{
			IEnumerator fields = Fields.GetBasicFields();
		
			while (fields.MoveNext())
			{
				tf.AddItem(new TreeViewItem((MaxField)fields.Current));
			}			
		}

		void BuildUDFFieldsTree(TreeFolder tf)
		{
			IEnumerator udfs = Fields.GetUDFs();

			while (udfs.MoveNext())
			{
				MaxField f = (MaxField) udfs.Current;
				// Each user-defined field is placed in the subfolder named by its Folder value,
				// not directly under tf.
				TreeFolder udfFolder = tf.CreateFolder(f.Folder);
				udfFolder.AddItem(new TreeViewItem(f));
			}
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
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
