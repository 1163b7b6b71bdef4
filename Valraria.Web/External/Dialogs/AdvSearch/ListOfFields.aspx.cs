/*
 * Builds a tree of the fields a user can pick from in the advanced search dialog. On load the page
 * needs an address book object in session, chooses a field set from the "ownertype" query value
 * (ABENTRY by default, or CSCASE), and sorts it. It then fills a "Basic Fields" folder and, if the
 * logged-in user has the UdfRead right, a "User-Defined Fields" folder grouped by each field's
 * Folder value. The tree goes into the placeholder; an unknown owner type leaves Fields null and
 * shows an alert.
 */
namespace Valraria.External.Dialogs.AdvSearch
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;

	using Valraria.Data;
	using Valraria.External;

	public class ListOfFields : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.PlaceHolder placeholder;
		protected System.Web.UI.HtmlControls.HtmlForm FieldsList;
		private TreeFolder theTree;

		Valraria.Data.AddressBookMaster m_maxAb;
		string LoginString;
		private string OwnerType = "ABENTRY";
		private MaxFields Fields;
		private Valraria.Data.User oUser;

		protected System.Web.Profile.DefaultProfile	Profile{ get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The session check comes first, so a request without maxAb throws
            // UnauthorizedAccessException before anything is built.
            if (Session["maxAb"] != null)
            {
                LoginString = Valraria.External.UserAccess.CheckLogin(this);
                m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                oUser = (Valraria.Data.User)Session["loggedInUser"];
            }
            else
            {
                throw new UnauthorizedAccessException();
            }

            Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"]);
			SetOwnerType();
			
			// Passes the collapse and expand icon URLs to client script as the globals colBtnUrl
			// and expBtnUrl.
			Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" 
				+ Valraria.External.Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" 
				+ Valraria.External.Images.ABGrid.ExpandIcon + "'; </script>");

			theTree = new TreeFolder(this);

			if(Fields != null)
			{
				// Sorting happens before the folders are filled, so both folders list their items
				// in UdfComparer order.
				Fields.Sort(new UdfComparer());

				TreeFolder fBasic = theTree.AddFolder(new TreeFolder("Basic Fields", false));
				BuildBasicFieldsTree(fBasic);

				if(oUser.Rights.UdfRead.Value == true)
				{
					TreeFolder fUDF = theTree.AddFolder(new TreeFolder("User-Defined Fields", true));
					BuildUDFFieldsTree(fUDF);
				}
				placeholder.Controls.Add(theTree);
			}
			else
			{
				SessionVars.Alert(this, "OwnerType is unknown!");
			}
		}

		private void SetOwnerType()
		{
			// The query value is upper-cased, so "csCase" matches CSCASE. Any value other than the
			// two cases below leaves Fields null.
			if(Request.QueryString["ownertype"] != null)
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			else
				OwnerType = "ABENTRY";

			switch(OwnerType)
			{
				case "ABENTRY":
					Fields = new AbEntryFields(m_maxAb, LoginString, 
						oUser.Rights.UdfRead.Value, Session);
					break;
				case "CSCASE":
					Fields = new CSCaseFields(m_maxAb, LoginString, 
						oUser.Rights.UdfRead.Value, Session);
					break;
				default:
					break;
			}
		}

		private void BuildBasicFieldsTree(TreeFolder tf)
		{
			System.Collections.IEnumerator fIter = Fields.GetBasicFields();
			
			while(fIter.MoveNext() == true)
			{
				MaxField mf = (MaxField)fIter.Current;

				tf.AddItem(new TreeViewItem(mf));
			}
		}

		private void BuildUDFFieldsTree(TreeFolder tf)
		{
			System.Collections.IEnumerator fIter = Fields.GetUDFs();

			while(fIter.MoveNext() == true)
			{
				MaxField mf = (MaxField)fIter.Current;

				// Encrypted UDFs and annually recurring UDF types are
				// filtered out of the list.
				if(mf.Definition.Encrypted == false && 
                    mf.Definition.AnnuallyRecurringNoYear == false && 
                    mf.Definition.AnnuallyRecurringWithYear == false)
                {
                    // Each listed UDF is placed under a folder named by its own Folder value, not
                    // directly under tf.
                    TreeFolder udfFolder = tf.CreateFolder(mf.Folder);

					udfFolder.AddItem(new TreeViewItem(mf));
				}
			}
		}
	
		override protected void OnInit(EventArgs e)
		{
			// Runs the empty designer hook before the base Page initialization.
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{

		}

	}
}
