namespace Valraria.External.Dialogs
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Valraria.External.StaticClasses;
	using Valraria.Data;

	/// <summary>
	///		Summary description for FavoriteListsModify.
	/// </summary>
	public class FavoriteListsModify : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageCaption;
		protected System.Web.UI.WebControls.Label lbTopCaption;
		protected System.Web.UI.WebControls.RadioButtonList rdClientList;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox FavoriteListBox;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtEntries;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;

		private AddressBookMaster		addressBookMaster = null;
		private FavoriteListAccess		oFavoriteListAccess = null;
		private AbEntryAccess			oAbEntryAccess	= null;
		private bool					m_bIsAdd = false;
		private bool					m_bIsOkToShowSelectedOption = false;

		#region Generated Code

		//
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
		//
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// Details refresh only when the page posts back on a selection change.
			this.FavoriteListBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteListBox_SelectedIndexChanged);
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

		#endregion


		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// Run this on every page_load
				string loginString			= Session["loginString"].ToString();
				// A missing session value or login string raises a null reference here, which the
				// general catch turns into the "exception" close.
				addressBookMaster			= (Valraria.Data.AddressBookMaster) Session["maxAb"];
				oFavoriteListAccess			= addressBookMaster.CreateFavoriteListAccess(loginString);
				oAbEntryAccess				= addressBookMaster.CreateAbEntryAccess(loginString);
				Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch (UnauthorizedAccessException)
			{
				// Passes the reason to the opener as the window's return value.
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (Exception)
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}
			return true;
		}

		private void PopulateList()
		{
			// On postback the list items and the user's selection come back from view state;
			// binding again would reset the selection.
			if (IsPostBack)
				return;

			// Read in the data set
			FavoriteListList fList		= oFavoriteListAccess.ReadList();
			FavoriteListBox.DataSource	= SortFavoriteListList(fList);
			FavoriteListBox.DataTextField  = "DisplayName";
			FavoriteListBox.DataValueField = "Key";
			FavoriteListBox.DataBind();

			// Iterate the entire list over to unselect any selected item(s).
			// While doing this, look for the last entry with the accending sorting
			// the Determination is dependent on the server's culture settings.
			// Note that this technique was used in order to cover the case of a "completely empty" server
			// that would have previously had a certain favorite list selected from a different web server
			// where this page is being remoted to over via firewall stealth port 80
			// The characters Z-7 were chosen based on the search order of the server at the time of the writing

			string sText = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
			
			foreach (ListItem li in FavoriteListBox.Items)
			{
				li.Selected = false;
				// CompareTo uses the server's current culture, so the item kept is the one sorting
				// after the sentinel and after every earlier match; if no item sorts after the
				// sentinel, the first item is selected instead.
				if (0 < li.Text.CompareTo(sText))
					sText = li.Text;
			}

			// Select the last one found
			if (0 != sText.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ"))
				FavoriteListBox.Items.FindByText(sText).Selected = true;
			// Else, select the first thing else
			else if (0 < FavoriteListBox.Items.Count)
				FavoriteListBox.Items[0].Selected = true;
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// When setup fails, a close-window script has already been emitted, but Cancel and the
			// default button are still wired below.
			if (DoGeneralSettingsOnLoad())
			{
				// populate the list with favorite list items
				PopulateList();

				// get the page option info
				m_bIsAdd					= true;
				m_bIsOkToShowSelectedOption	= true;

				// A missing "mode" makes ToString throw, which is swallowed and leaves add mode;
				// only the exact value "REM" switches to remove.
				try { m_bIsAdd					= !( 0	== Request.QueryString["mode"].ToString().CompareTo("REM") ); } catch(Exception) {}
				// Only "emp" equal to "1" clears the flag; a missing or any other value keeps the
				// "Selected entries" option available.
				try { m_bIsOkToShowSelectedOption	= !( 0	== Request.QueryString["emp"].ToString().CompareTo("1")   ); } catch(Exception) {}

				if (m_bIsAdd)
				{
					lbTopCaption.Text	= "Add to Favorite List";
					PageCaption.InnerText = "Add to Favorite List";
				}
				else
				{
					lbTopCaption.Text	= "Remove from Favorite List";
					PageCaption.InnerText	= "Remove from Favorite List";
				}


				// populate the radio button list on the page
				if (0 == rdClientList.Items.Count)
				{
					// The radio items survive postbacks in view state, so they are added only when
					// the list is empty.
					rdClientList.Items.Add(new ListItem("Selected entries", "SELECTED"));
					rdClientList.Items.Add(new ListItem("Current entry", "CURRENT"));
					rdClientList.Items.Add(new ListItem("All entries", "ALL"));

					if (m_bIsOkToShowSelectedOption)
					{
						rdClientList.SelectedValue	= "SELECTED";
					}
					else
					{
						rdClientList.SelectedValue	= "CURRENT";
						// Disables the first radio button on the client by its generated id,
						// leaving only "Current entry" and "All entries"; this runs only when the
						// items are first added.
						string s = "var blah = document.getElementById('rdClientList_0'); if (blah) blah.disabled = true; else alert('cannot get blah!');";
						this.Controls.Add(
							new LiteralControl(String.Format("<script>{0}</script>", s) ));
					}
				}

				// Runs on every load so the entry count and description match the current
				// selection.
				SetDetailsForSelectedFavoriteList();
				EnableAndDisableButtons();
			}
			CancelButton.Attributes.Add("onclick", "window.close();");
			JavaScript.SetDefaultButton(this, OkButton.ID);
		}


		void EnableAndDisableButtons()
		{
			// With no favorite lists there is nothing to apply, so OK stays disabled and only
			// Cancel remains.
			bool bNothingToFavorite = (0 == FavoriteListBox.Items.Count);
			OkButton.Enabled		= !bNothingToFavorite;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// delegate the information back to the parent and close the page
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string sFavoriteListKey = FavoriteListBox.SelectedValue.ToString();
				string sKeyMode = rdClientList.SelectedValue.ToString( );

				// The opener reads these two session values after the window closes; the key mode
				// is "SELECTED", "CURRENT" or "ALL".
				Session["favoriteListModifyListKey"] = sFavoriteListKey;
				Session["favoriteListModifyKeyMode"] = sKeyMode;
				// Also passes the list key back directly as the close value.
				JavaScript.CloseWindow( this, FavoriteListBox.SelectedValue );
			}
		}

		private FavoriteListList SortFavoriteListList( FavoriteListList fList )
		{
			// Copies into an ArrayList so the comparer sort can run, then rebuilds a typed list in
			// sorted order.
			ArrayList oArrayList = new ArrayList(fList);
			// FavoriteListComparer decides the order the lists appear in the box.
			oArrayList.Sort(new FavoriteListComparer());
			
			FavoriteListList oList = new FavoriteListList();
			for (int i=0; i < oArrayList.Count; i++)
				oList.Add( (FavoriteList) oArrayList[i] );
			return(oList);
		}

		private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDetailsForSelectedFavoriteList();
		}

		private void SetDetailsForSelectedFavoriteList()
		{
			string sEntry		= "Unknown";
			string sDescription = "";
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string sFavoriteListKey = FavoriteListBox.SelectedValue.ToString();
				// A failed lookup leaves "Unknown" as the count, and a failed description lookup
				// leaves it empty, so one bad list does not break the page.
				try { sEntry		= oFavoriteListAccess.GetNumberOfVisibleEntries(sFavoriteListKey).ToString(); }
				catch (Exception) { }
				try { sDescription	= oFavoriteListAccess.GetDescription(sFavoriteListKey); }
				catch (Exception) { }
			}
			txtEntries.Text		= sEntry;
			txtDescription.Text = sDescription;
		}
		protected System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				return (System.Web.Profile.DefaultProfile) Context.Profile;
			} 
		}
		
		protected ASP.global_asax ApplicationInstance  
		{ 
			get 
			{
				return (ASP.global_asax) Context.ApplicationInstance;
			}
		}


	}
}
