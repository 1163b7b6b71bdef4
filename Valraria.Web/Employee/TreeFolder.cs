using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Valraria.Dashboard.StaticClasses;

namespace Valraria.Employee
{
	/// <summary>
	/// Folder tree rendered as nested tables. Children go into ContentTable, and the client-side
	/// expand() toggles them using ids built from Postfix.
	/// </summary>
	public class TreeFolder : Table
	{
		protected Page page;
		protected TableCell headingCell;
		Table ContentTable;
		TableCell TitleCell;
		private Label TitleLabel;
		protected bool expanded;
		protected ArrayList Folders;

		protected string FolderUniqueID;
		protected int level;
		protected string title;
		protected TreeFolder top;

		/// <summary>
		/// Id suffix for the next child: level, current child count, and a random id. For example,
		/// level 1 with 2 children and id 4711 gives "1_2_4711". The count changes after
		/// Folders.Add, so every child gets a distinct suffix.
		/// </summary>
		private string Postfix
		{
			get
				{
					return level + "_" + Folders.Count + "_" + FolderUniqueID;
				}
		}

		private void GlobalStuff()
		{
			Folders = new ArrayList ();
			CellPadding = CellSpacing = 0;
			ContentTable = new SlimTable ();

			// Each folder gets its own random seed, so folders built within the same tick
			// still get independent ids.
			Random rnd = new Random(Guid.NewGuid().GetHashCode());
			FolderUniqueID =  rnd.Next(1,99999).ToString();
		}

		protected string FolderKey = "";



		// This is the base constructor
		public TreeFolder (Page _page)
		{
			GlobalStuff ();
			page = _page;
			level = 0;
			title = "";
			top = this;
			
			 TableRow	 row = new TableRow();
             row.Cells.Add (new TableCell ());
			 row.Cells[0].ColumnSpan = 2; 
			row.Cells[0].Controls.Add (ContentTable);
			this.Rows.Add (row);
            
		    page.Response.Write(SessionVars.ScriptEnclose("var fka_count=0;var FolderKeyArray = new Array(); function FolderInfo(id, key) { this.ID=id; this.Key=key; }"));
		}


		// derived constructors
		public TreeFolder (string Title, bool exp)
		{
			TreeFolderConstr (Title, exp, false, "");
		}

		public TreeFolder (string Title, bool exp, bool forDocs)
		{
			TreeFolderConstr (Title, exp, forDocs, "");
		}

		public TreeFolder (string folderKey, string Title, bool exp, bool forDocs)
		{
			FolderKey = folderKey;
			TreeFolderConstr (Title, exp, forDocs, "");
		}

		public TreeFolder (string Title, bool exp, bool forDocs, string imageUrl)
		{
			TreeFolderConstr (Title, exp, forDocs, imageUrl);
		}

		public TreeFolder (string folderKey, string Title, bool exp, bool forDocs, string imageUrl)
		{
			FolderKey = folderKey;
			TreeFolderConstr (Title, exp, forDocs, imageUrl);
		}

		// the real constructor
		public void TreeFolderConstr (string Title, bool exp, bool forDocs, string imageUrl)
		{
			GlobalStuff ();

			// add a row
			TableRow row = new TableRow ();

			TitleCell = new TableCell ();
			System.Web.UI.WebControls.Image statusImage = new Image ();
			if (!forDocs)
				statusImage.ImageUrl = Images.UDF.Folder;
			else
			{
				if (imageUrl == "")
				statusImage.ImageUrl = Images.CompanyLibrary.RootIcon;
				else
					statusImage.ImageUrl = imageUrl;
			}

			TitleLabel = new Label ();
			TitleLabel.Text = HttpUtility.HtmlEncode(Title);

			statusImage.Style ["cursor"] = "Hand";
			statusImage.Attributes ["align"] = "absmiddle";

			this.TitleCell.Controls.Add (statusImage);
			this.TitleCell.Controls.Add (TitleLabel);

			// set the title cell options
			TitleCell.ColumnSpan = 2;
			TitleLabel.CssClass = "docTreeViewFolderItem_Selected";
			if (FolderKey != String.Empty)
			{
				TitleLabel.Attributes ["fkey"] = FolderKey;
			}
			
			TitleCell.CssClass = "docTreeViewFolderItem_Selected";
			
			// save this title cell to our handy global headingCell
			headingCell = TitleCell;

			// add the cell to the row
			row.Cells.Add (TitleCell);
			this.expanded = exp;

			// A collapsed folder hides its content table on the server side; the client script
			// var_{Postfix} holds the matching state.
			if (!exp)
				ContentTable.Style.Add ("display", "none");

			// Set member fields
			title = Title;

			this.Rows.Add (row);
			TableRow	 contentrow = new TableRow();
			contentrow.Cells.Add (new TableCell ());
			contentrow.Cells[0].ColumnSpan = 2; 
			contentrow.Cells[0].Controls.Add (ContentTable);
			this.Rows.Add (contentrow);
		}

		// add a folder
		public TreeFolder AddFolder (TreeFolder folder)
		{
            // Requires page, so it fails on a folder that has not been attached under the root.
            Images.SetPortalFolderName(page.Session["PortalRootName"]);

			// add a row
			TableRow row = new TableRow ();
			
			// icon id
			string iconid = "icon_"	+ Postfix;
			
			// add the folder content id
			folder.ContentTable.ID = "fldr_" + Postfix;
			
			// the image for expand and collapse
			TableCell expandcell = new TableCell ();
			string onclick = "expand(\"" + Postfix + "\")";
            
			string expandedimg = "<a name=\"anch_" + Postfix + "\"></a>"
				+ "<img id=\"" + iconid + "\" src='" + Images.ABGrid.CollapseIcon + "' onclick='" + onclick + "'>";
			string contractedimg  = "<img id=\"" + iconid + "\" src='" + Images.ABGrid.ExpandIcon + "' onclick='" + onclick + "'>";	
			// ondata attributes off the title row
			folder.headingCell.Attributes.Add ("onClick", onclick);

			expandcell.Text = folder.expanded ? expandedimg : contractedimg;

			// bring the client script for the expand/contract			
			page.RegisterClientScriptBlock("code_" + Postfix, 
				SessionVars.ScriptEnclose (String.Format ("var var_{0} = {1}; FolderKeyArray[fka_count++] = new FolderInfo(\"{0}\",\"{2}\");\n",  Postfix, folder.expanded.ToString().ToLower (), HttpUtility.JavaScriptStringEncode(folder.FolderKey))));                    

			expandcell.Width = Unit.Pixel (3);
			expandcell.CssClass = "toolbar_text_tahoma";
			expandcell.VerticalAlign = VerticalAlign.Top;
			
			// add the folder content
			TableCell content = new TableCell ();			
			content.Controls.Add (folder);

			row.Cells.Add (expandcell);
			row.Cells.Add (content);

			ContentTable.Rows.Add (row);

			// insure that Folder folder really is sons of this class
			folder.level = this.level + 1;
			folder.page = this.page;

			// the top folder
			if (folder.level > 0)
				if (folder.level == 1)
					folder.top = folder; // folder is the parent
				else
					folder.top = this.top;

			// remeber this folder is assiciated with this parent
			Folders.Add (folder);

			return folder;
		}

		// add a folder for docs
		public TreeFolder AddDocFolder (TreeFolder folder, bool isEmpty)
		{
            Images.SetPortalFolderName(page.Session["PortalRootName"]);

			// icon id
			string iconid = "icon_"	+ Postfix;
			string onclick;
			string expandedimg;
			string contractedimg;
			string emptyimg;
	
			// add a row
			TableRow row = new TableRow ();
			
			// add the folder content id

			folder.ContentTable.ID = "fldr_" + Postfix;
			// Only doc folders give the title label an id, so scripts can reach it as
			// "fldr_ttl_{Postfix}".
			folder.TitleLabel.ID = "fldr_ttl_" + Postfix;
			// the image for expand and collapse
			TableCell expandcell = new TableCell ();
			onclick = "expand(\"" + Postfix + "\");";			
			expandedimg = "<a name=anch_" + Postfix + "></a><img id=" + iconid + " src='" + Images.ABGrid.CollapseIcon + "' onclick='" + onclick + "'>";
			contractedimg = "<img id=" + iconid + " src='" + Images.ABGrid.ExpandIcon + "' onclick='" + onclick + "'>";	
			emptyimg = "<img id=" + iconid + " src='" + Images.Common.SpacerImage + "' width='16px' >";	
			// ondata attributes off the title row
			if (!isEmpty)
			{
				folder.headingCell.Attributes.Add ("onclick", onclick);
				expandcell.Text = folder.expanded ? expandedimg : contractedimg;
				expandcell.Style ["cursor"] = "Hand";
			}
			else
			{
				expandcell.Text = emptyimg;
			}
	
			// bring the client script for the expand/contract
			page.RegisterClientScriptBlock("code_" +  Postfix, 
				SessionVars.ScriptEnclose (String.Format (@"
		var var_{0} = {1};
		FolderKeyArray[fka_count++] = new FolderInfo(""{0}"",""{2}"");
	", Postfix, folder.expanded.ToString().ToLower(), HttpUtility.JavaScriptStringEncode(folder.FolderKey))));
			

			expandcell.Width = Unit.Pixel (20);
			expandcell.CssClass = "toolbar_text_tahoma";
			expandcell.VerticalAlign = VerticalAlign.Top;
			
			// add the folder content
			TableCell content = new TableCell ();			
			content.Controls.Add (folder);

			row.Cells.Add (expandcell);
			row.Cells.Add (content);
			ContentTable.Rows.Add (row);
			

			// insure that Folder folder really is sons of this class
			folder.level = this.level + 1;
			folder.page = this.page;

			// the top folder
			if (folder.level > 0)
				if (folder.level == 1)
					folder.top = folder; // folder is the parent
				else
					folder.top = this.top;

			// remeber this folder is assiciated with this parent
			Folders.Add (folder);

			return folder;
		}

		// add a udf item
		public UDFTreeViewItemLabel AddUDFItemLabel (UDFTreeViewItemLabel item)
		{
			// add a row
			TableRow row = new TableRow ();
			
			// add the filler
			TableCell filler = new TableCell ();
			filler.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
			filler.Wrap = false;
			filler.Width = Unit.Percentage (3);

			TableCell content = new TableCell ();			
			content.Controls.Add (item);
			item.FolderName = this.top.title;			
			content.Width = Unit.Percentage (97);
			content.Wrap = false;

			row.Cells.Add (filler);
			row.Cells.Add (content);

			ContentTable.Rows.Add (row);

			return item;
		}

		// add a udf item
		public UDFTreeViewItemCheckBox AddUDFItemCheckBox (UDFTreeViewItemCheckBox item)
		{
			// add a row
			TableRow row = new TableRow ();
			
			// add the filler
			TableCell filler = new TableCell ();
			filler.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
			filler.Wrap = false;
			filler.Width = Unit.Percentage (3);

			TableCell content = new TableCell ();			
			content.Controls.Add (item);
			item.FolderName = this.top.title;			
			content.Width = Unit.Percentage (97);
			content.Wrap = false;

			row.Cells.Add (filler);
			row.Cells.Add (content);

			ContentTable.Rows.Add (row);

			return item;
		}

		// add a udf item
		public UDFTreeViewItemRadioButton AddUDFItemRadioButton (UDFTreeViewItemRadioButton item)
		{
			// add a row
			TableRow row = new TableRow ();
			
			// add the filler
			TableCell filler = new TableCell ();
			filler.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
			filler.Wrap = false;
			filler.Width = Unit.Percentage (3);

			TableCell content = new TableCell ();			
			content.Controls.Add (item);
			item.FolderName = this.top.title;		
			content.Width = Unit.Percentage (97);
			content.Wrap = false;

			row.Cells.Add (filler);
			row.Cells.Add (content);

			ContentTable.Rows.Add (row);

			return item;
		}

		// add a doc item
		public DocTreeViewItem AddDocTreeViewItem (DocTreeViewItem item)
		{
			// add a row
			TableRow row = new TableRow ();
			// A leading "* " marks the item for highlighting. TrimStart removes every leading '*'
			// and space, not only the first pair.
			if (item.Text.StartsWith ("* "))
			{
				item.Text = item.Text.TrimStart ("* ".ToCharArray ());
				item.Title = "<i><b><font color=#5F8A4D>" + item.Title + "</font></b></i>";
			}


			// add the filler
			TableCell filler = new TableCell ();
			filler.Text = "";
			filler.Wrap = false;
			filler.Width = Unit.Pixel (1);

			TableCell content = new TableCell ();			

            item.Attributes.Add("style", "padding-top: 2; padding-bottom: 1;");

            content.Controls.Add(item);
			item.FolderName = this.top.title;		

			content.Attributes.Add ("style", "padding-left:8px");
			content.Wrap = false;
			content.ColumnSpan = 2;
			
			row.Cells.Add (content);

			ContentTable.Rows.Add (row);

			return item;
		}


	
		// FindFolderByName for the specified title,
		// return the object nearest possible, dens first
		public TreeFolder FindFolderByName (string Title)
		{
			// match this one first
			if (title.CompareTo (Title) == 0)
				return this;

			// otherwise process the children
			for (int i = 0; i < Folders.Count; i++)
			{
				TreeFolder aFolder = ((TreeFolder)Folders [i]).FindFolderByName (Title);
				if (aFolder != null)
					return aFolder;
			}

			return null;
		}

		// Create a folder
		// given a folder path, if the path does not exist, create it in ts entirety
		public TreeFolder CreateFolder (string folderPath)
		{
			if (title.CompareTo (folderPath) == 0 || folderPath.CompareTo ("") == 0)
				return this;

			string subFolderName = "";
			string remainingFolderPath = "";
			TreeFolder containingFolder = null;

			// break the foldePath in two parts (\ is the deilimiter)
			char [] delimPath = {'\\'};
			if (folderPath.IndexOf (delimPath [0]) >= 0)
			{
				// The split is limited to two parts, so only the first segment is consumed here
				// and the rest recurses.
				string [] folderNames = folderPath.Split (delimPath, 2);
				subFolderName = folderNames [0];
				remainingFolderPath = folderNames [1];
			}
			else
			{
				subFolderName = folderPath;
			}

			// otherwise process the children
			bool found = false;
			for (int i = 0; i < Folders.Count; i++)
			{
				if (((TreeFolder)Folders [i]).title.CompareTo (subFolderName) == 0)
				{
					containingFolder =((TreeFolder)Folders [i]);
					if (remainingFolderPath.CompareTo ("") != 0)
					{
						containingFolder = containingFolder.CreateFolder (remainingFolderPath);
					}
					found = true;
					break;
				}
			}

			if (!found)
			{
				containingFolder = this.AddFolder (new TreeFolder(subFolderName, true));
				if (remainingFolderPath.CompareTo ("") != 0)
				{
					containingFolder = containingFolder.CreateFolder (remainingFolderPath);
				}
			}
			
			return containingFolder;
		}

	}
}
