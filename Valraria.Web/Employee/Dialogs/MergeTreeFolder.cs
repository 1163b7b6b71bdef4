/*
 * Renders a collapsible folder tree as nested ASP.NET tables. A root built with the Page
 * constructor has only a content row. A titled folder adds a heading row with a folder image and a
 * bold label, and its content table is hidden with display:none when it starts collapsed.
 * AddFolder puts a child into this folder's content table beside an expand/collapse icon, gives it
 * client ids and a script variable for its state, and passes down page, level and top-level
 * folder. CreateFolder builds folders from backslash paths and reuses children it finds by title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// A folder of MergeTreeViewItem objects
	/// </summary>
	public class MergeTreeFolder : Table
	{
		/// <summary>
		/// expanded is the starting state of a titled folder. level is 0 for the root and one more
		/// for each nesting step.
		/// </summary>
		protected bool					expanded;
		protected int					level;
		protected string				title;

		private Table					ContentTable;
		private ArrayList				Folders;

		protected Page					page;
		/// <summary>
		/// top is the first-level ancestor, and a level-1 folder is its own top; it stays null on
		/// the root.
		/// </summary>
		protected MergeTreeFolder		top;
		protected TableCell				headingCell; // cell containing the folder title

		private void GlobalStuff()
		{
			Folders	= new ArrayList();
			
			CellPadding  = 0;
			CellSpacing  = 0;
			Width        = Unit.Percentage(100.0);

			// Child folder and item rows go into ContentTable. Its ID, once a parent's AddFolder
			// sets it, supplies this folder's client id suffix.
			ContentTable = new SlimTable();		
			ContentTable.Width = Unit.Percentage(100.0);
		}
		
		public MergeTreeFolder(Page _page):base()
		{
			GlobalStuff();

			page		= _page;

			level		= 0;
			title		= "";

			TableRow	row	= new TableRow();
			row.Cells.Add(new TableCell());
			row.Cells[0].ColumnSpan	= 2;
			row.Cells[0].Controls.Add(ContentTable);

			Rows.Add(row);
		}

		/// <summary>
		/// A titled folder has no page or level until it is passed to AddFolder. It must be
		/// attached before AddFolder is called on it, because AddFolder reads page.Session.
		/// </summary>
		public MergeTreeFolder(string Title, bool exp):base()
		{
			GlobalStuff();

			TableRow	row	= new TableRow();

			TableCell	cell	= new TableCell();
			Image		img		= new Image();
			img.ImageUrl = Images.UDF.Folder;
			Label		lbl		= new Label();
			lbl.Text		= "&nbsp;" + Title;
			lbl.CssClass	= "toolbar_text_tahoma";
			lbl.Font.Bold	= true;
			cell.Controls.Add(img);
			cell.Controls.Add(lbl);
			cell.ColumnSpan		= 2;
			cell.Width			= Unit.Percentage(100.0);

			headingCell			= cell;

			row.Cells.Add(cell);

			expanded			= exp;
			ContentTable.Style.Add("display", exp ? "" : "none");

			this.title = Title;

			Rows.Add(row);

			TableRow	row2	= new TableRow();
			row2.Cells.Add(new TableCell());
			row2.Cells[0].ColumnSpan	= 2;
			row2.Cells[0].Controls.Add(ContentTable);

			Rows.Add(row2);
		}

		public MergeTreeFolder AddFolder(MergeTreeFolder folder)
		{
			Images.SetPortalFolderName(page.Session["PortalRootName"]);

			TableRow	row = new TableRow();

			// Client ids come from this folder's own suffix (its level at the root) and child count.
			// Example: the third child of the root gives "0_2" and ids fldr_0_2, icon_0_2 and var_var_0_2.
			string		vname		= (ContentTable.ID != null ? ContentTable.ID.Substring(5) : level.ToString()) + "_" + Folders.Count;
			// Deeper folders extend the suffix: the first child of fldr_0_2 gets 0_2_0.
			folder.ContentTable.ID	= "fldr_" + vname;
			string idn					= "icon_" + vname;

			TableCell	cell		= new TableCell();
			
			string		expClick	= "onclick='expand(\"" + vname + "\")'";
			// The local strings expanded and collapsed shadow the field; folder.expanded below
			// reads the child's own flag to pick the icon.
			string expanded		= 
							"<a name=anch_" + vname + "></a>" + 
							"<img id=" + idn +" src='" + Images.ABGrid.CollapseIcon + "' " + expClick + ">";
			string collapsed	= 
							"<img id=" + idn + " src='" + Images.ABGrid.ExpandIcon + "' " + expClick + ">";

			// Clicking the child's heading calls the same client expand function as its icon.
			folder.headingCell.Attributes.Add("onclick", "expand(\"" + vname + "\")");

			cell.Text				=  folder.expanded ? expanded : collapsed;
			
			// Each folder registers under its own key, so each gets a separate client variable
			// holding its starting state as true or false.
			page.RegisterClientScriptBlock( "code_" + vname, SessionVars.ScriptEnclose("var var_" + vname + " = " + folder.expanded.ToString().ToLower() + ";"));

			cell.Width				= Unit.Percentage(3.0);
			cell.CssClass			= "toolbar_text_tahoma";
			cell.VerticalAlign		= VerticalAlign.Top;

			TableCell	cell2	= new TableCell();
			cell2.Controls.Add(folder);
			cell2.Width				= Unit.Percentage(97.0);

			row.Width				= Unit.Percentage(100.0);

			row.Cells.Add(cell);
			row.Cells.Add(cell2);

			ContentTable.Rows.Add(row);

			// A child of the root gets level 1 and becomes its own top; deeper folders inherit
			// this folder's top.
			folder.level = level + 1;
			folder.page = page;

			if (folder.level > 0)
			{
				if (folder.level == 1)
				{
					folder.top		= folder;
				}
				else
				{
					folder.top		= this.top;
				}
			}

			Folders.Add(folder);
			return folder;
		}

		public MergeTreeViewItem AddItem(MergeTreeViewItem item)
		{
			TableRow	row = new TableRow();

			//Indentation
			TableCell	cell = new TableCell();
			cell.Text			     = "&nbsp;&nbsp;&nbsp;&nbsp;";
			cell.Wrap            = false;
			cell.Width			 = Unit.Percentage(3.0);
			// Indentation ends.

			TableCell	itemCell = new TableCell();
			itemCell.Controls.Add(item);

			// An item takes the title of its first-level ancestor as FolderName; items added
			// directly to the root leave it unset.
			if (top != null)
			{
				item.FolderName				 = top.title;
			}
			
			itemCell.Width           = Unit.Percentage(97.0);
			itemCell.Wrap            = false;

			row.Cells.Add(cell);
			row.Cells.Add(itemCell);

			ContentTable.Rows.Add(row);

			return item;

		}

		/// <summary>
		/// Searches depth-first, this folder before its children, with culture-sensitive CompareTo.
		/// The first match wins, and null means no match.
		/// </summary>
		public MergeTreeFolder FindFolderByName(string Title)
		{
			if(title.CompareTo(Title) == 0) 
			{ 
				return this; 
			}
			//Search the subfolders
			for(int i=0;i<Folders.Count;i++)
			{
				MergeTreeFolder newMFolder = ((MergeTreeFolder)Folders[i]).FindFolderByName(Title);
				if(newMFolder != null)
				{
					return newMFolder;
				}
			}
			return null;

		}

		/// <summary>
		/// Reuses or builds one path segment per level. For example, "A\B" on the root splits into
		/// "A" and "B": a child titled A is reused or created expanded, and the call recurses with
		/// "B" on it. An empty path, or one equal to this folder's own title, returns this folder.
		/// </summary>
		public MergeTreeFolder CreateFolder(string folderPath)
		{
			if(title.CompareTo(folderPath) == 0 || folderPath.CompareTo("") == 0) 
			{ 
				return this; 
			}
		
			string tryFolder = "";
			string trailFolder = "";
			//break folder path apart
			char[] pathChars = new char[]{'\\'};
			string []tryFolders;
			if(folderPath.IndexOf(pathChars[0]) >= 0)
			{
				// A count of 2 cuts only at the first backslash and keeps the rest of the path
				// whole for the recursive call.
				tryFolders = folderPath.Split(pathChars, 2);
				tryFolder = tryFolders[0];
				trailFolder = tryFolders[1];
			}
			else
			{
				tryFolder = folderPath;
			}

			MergeTreeFolder retFolder = null;
			
			//Check if our path begins with the path of a direct subfolder
			bool bFoundTryFolder = false;
			for(int i=0;i<Folders.Count;i++)
			{
				if(((MergeTreeFolder)Folders[i]).title.CompareTo(tryFolder) == 0)
				{
					//We found it!
					retFolder = ((MergeTreeFolder)Folders[i]);
					if(trailFolder.CompareTo("") != 0)
					{
						retFolder = retFolder.CreateFolder(trailFolder);
					}
					bFoundTryFolder = true;
					break;
				}
			}

			//We didn't find a direct subfolder that matched, so make one
			if(!bFoundTryFolder)
			{
				retFolder = AddFolder(new MergeTreeFolder(tryFolder, true));
				//And, if there is a trail, create branch on the new one
				if(trailFolder.CompareTo("") != 0)
				{
					retFolder = retFolder.CreateFolder(trailFolder);
				}
			}

			return retFolder;
			
		}
	}

}
