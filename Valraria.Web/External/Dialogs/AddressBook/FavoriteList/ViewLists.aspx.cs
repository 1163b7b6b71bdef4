/*
 * Dialog page that shows how one address book entry, named by the "key" request value, relates to
 * the user's favorite lists, in a mode taken from the "mode" value. The first request shows a
 * placeholder and registers a script that posts back with the argument "Loading" after 500 ms.
 * That postback reads every favorite list and its entries. It fills the list box with the lists
 * that hold the entry (view and remove) or those that do not (add). Choosing a list shows its
 * entry count and description, and the add and remove buttons change membership and close the
 * dialog only on success.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.External.Dialogs.AddressBook.FavoriteList
{
	/// <summary>
	/// Implementing IRequiresSessionState gives the page session access, which OnInit needs to
	/// fetch the string resource manager.
	/// </summary>
	public class ViewLists : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label listTitle;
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
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Recreated from Master in each handler that uses it; no instance is carried between
		/// requests.
		/// </summary>
		private FavoriteListAccess oFavoriteListAccess;
		/// <summary>
		/// Read again from the request on every load, and Page_Load runs before click handlers, so
		/// the handlers see the current key.
		/// </summary>
		private string CurrentEntryKey;
		/// <summary>
		/// Lower-cased after defaulting to "view", so "Remove" and "remove" behave alike.
		/// </summary>
		private string CurrentMode;

		private StrResourceMgr m_StrMgr;

		protected new System.Web.Profile.DefaultProfile Profile	{ get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

		#region Web Form Designer generated code

		/// <summary>
		/// Setup the event handlers
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Fetched before the controls are wired up; the view and remove branches of Page_Load
			// look up their titles through it.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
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
			this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
			this.FavoriteListBox.SelectedIndexChanged += new EventHandler(this.FavoriteListBox_SelectedIndexChanged);
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If the database cannot be opened, the page stops here without reading key or
				// mode and without filling the list or registering the loading script.
				OpenDB();
			}
			catch
			{
				return;
			}

			CurrentEntryKey = Request["key"];
			CurrentMode = Request["mode"];
			
			if(CurrentMode == null)
			{
				CurrentMode = "view";
			}

			CurrentMode = CurrentMode.ToLower();
	
			// Only the script-driven postback rebuilds the list; button and selection postbacks
			// skip both branches and keep the items restored from view state.
			if(IsPostBack  && Request["__EVENTARGUMENT"] == "Loading")
			{
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				AbEntryAccess oAbEntryAccess = Master.CreateAbEntryAccess(LoginString);
				FavoriteListList AllFavoriteLists = oFavoriteListAccess.ReadList();
				
				FavoriteListBox.Items.Clear();

				switch(CurrentMode)
				{
					case "view":
					case "remove":
						listTitle.Text = m_StrMgr.GetString(-1, "FLD_FAVLIST_ASSIGNTO");
						btnAdd.Visible = false;
						// View mode shows the same lists but offers no action besides closing.
						btnRemove.Visible = (CurrentMode == "remove");
						if(btnRemove.Visible)
						{
							pageTitle.InnerText = m_StrMgr.GetString(-1, "FLD_FAVLIST_REMOVEFROM");
							CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
						}
						else
						{
							pageTitle.InnerText = m_StrMgr.GetString(-1, "FLD_FAVLIST_VIEW");
						}

						foreach(Valraria.Data.FavoriteList fl in AllFavoriteLists)
						{
							// One read per favorite list, using a filter built from the list key,
							// so five lists mean five entry reads.
							AbEntryList entries = oAbEntryAccess.ReadList("FLIST(" + fl.Key + ")");
							foreach(AbEntry entry in entries)
							{
								if(entry.Key == CurrentEntryKey)
								{
									// The break ends the scan at the first match, so each list is
									// added at most once.
									FavoriteListBox.Items.Add(new ListItem(fl.Name.Value, fl.Key));
									break;
								}
							}
						}
						break;

					case "add":
					// Any unrecognised mode, for example "edit", is treated as add.
					default:
						listTitle.Text = "Available Favorite Lists";
						btnAdd.Visible = true;
						btnRemove.Visible = false;
						CloseButton.Text = "Cancel";
						pageTitle.InnerText = "Add to Favorite List";

						foreach(Valraria.Data.FavoriteList fl in AllFavoriteLists)
						{
							AbEntryList entries = oAbEntryAccess.ReadList("FLIST(" + fl.Key + ")");
							bool Found = false;
							foreach(AbEntry entry in entries)
							{
								if(entry.Key == CurrentEntryKey)
								{
									Found = true;
									break;
								}
							}
							// Lists that already hold the entry are left out, so the add button
							// cannot offer a list the entry is already in.
							if(!Found)
							{
								FavoriteListBox.Items.Add(new ListItem(fl.Name.Value, fl.Key));
							}
						}
						break;
				}
			} 
			else if(!IsPostBack)
			{
				listTitle.Text = "Loading...";
				pageTitle.InnerText = "Loading...";
				FavoriteListBox.Items.Add(new ListItem("[Please wait...]", ""));
				// The placeholder item has an empty value; the delay lets the page render before
				// the slow list reads start.
				this.RegisterClientScriptBlock("", "<script>setTimeout(\"" + GetPostBackEventReference(this, "Loading") + "\", 500);</script>");
			}
		}
				
		private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDetailsForSelectedFavoriteList();
		}

		private void SetDetailsForSelectedFavoriteList()
		{
			string EntryCount = "Unknown";
			string Description = "";
			
			// With no selection (index -1), the boxes are reset to "Unknown" and an empty
			// description.
			if(-1 < FavoriteListBox.SelectedIndex)
			{
				string keyFL = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				
				try
				{
					// A failed count lookup leaves "Unknown" shown instead of stopping the page.
					EntryCount = oFavoriteListAccess.GetNumberOfVisibleEntries(keyFL).ToString();
				}
				catch(Exception)
				{
				}

				try
				{
					Description = oFavoriteListAccess.GetDescription(keyFL);
				}
				catch(Exception)
				{
				}
			}

			txtEntries.Text = EntryCount;
			txtDescription.Text = Description;
		}
		
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			TabbedDialogs.jscript.closeDialog(this);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the click does nothing and the dialog stays open.
			if(-1 < FavoriteListBox.SelectedIndex)
			{
				string keyFL = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				ArrayList EntriesToAdd = new ArrayList();
				// The access method takes a collection, and here it holds just the one entry key.
				EntriesToAdd.Add(CurrentEntryKey);
				try
				{
					oFavoriteListAccess.AddEntriesToFavoriteList(keyFL, EntriesToAdd);
				}
				catch(Exception ex)
				{
					// On failure the dialog stays open after the alert, so the user can pick again
					// or cancel.
					TabbedDialogs.jscript.alert(this, "Unable to add entry! Exception: " + ex.ToString());
					return;
				}

				TabbedDialogs.jscript.closeDialog(this);
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if(-1 < FavoriteListBox.SelectedIndex)
			{
				string keyFL = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				ArrayList EntriesToRemove = new ArrayList();
				EntriesToRemove.Add(CurrentEntryKey);
				try
				{
					// Mirrors the add path: one key, the selected list, and a close only after the
					// call succeeds.
					oFavoriteListAccess.RemoveEntriesFromFavoriteList(keyFL, EntriesToRemove);
				}
				catch(Exception ex)
				{
					TabbedDialogs.jscript.alert(this, "Unable to remove entry! Exception: " + ex.ToString());
					return;
				}

				TabbedDialogs.jscript.closeDialog(this);
			}
		}		
	}
}
