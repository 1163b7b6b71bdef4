/*
 * Renders a collapsible folder tree as nested HTML tables. A root built from a Page holds only a
 * content table, while a titled folder adds a heading row with an icon and label above its own
 * content table. AddFolder places a child in the parent's content table, derives the child's
 * client ids and expand script from the parent's path, and registers a script variable holding its
 * expanded state. CreateFolder walks backslash-separated paths and reuses or adds folders,
 * FindFolderByName searches depth-first, and AddItem appends indented items tagged with a folder
 * title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.DirectoryServices;

using Valraria.Data;
using Valraria.Structures;

namespace Valraria.External.Dialogs.AdvSearch
{
	public class TreeFolder : Table
	{
		/// <summary>
		/// Holds the child rows. Once the parent's AddFolder sets its ID, that ID encodes this
		/// folder's path and is what the client expand script targets.
		/// </summary>
		private Table ContentTable;

		protected bool expanded;
		protected int level;
		protected string title;
		protected Page page;
		protected TreeFolder top;
		protected TableCell headingCell;

		// store subfolders in an array to 
		// find folders by their name.
		private ArrayList Folders;

		/// <summary>
		/// Shared setup that must run first in both constructors, because it creates Folders and
		/// ContentTable, which the rest of each constructor uses.
		/// </summary>
		private void GlobalStuff()
		{
			Folders = new ArrayList();
			this.CellPadding = 0;
			this.CellSpacing = 0;
			this.Width = System.Web.UI.WebControls.Unit.Percentage( 100 );
			ContentTable = new SlimTable();
			ContentTable.Width = System.Web.UI.WebControls.Unit.Percentage( 100 );
		}

		/// <summary>
		/// Root folder: level 0, empty title and no heading row. It keeps the Page that AddFolder
		/// needs for the session and for script registration.
		/// </summary>
		public TreeFolder( Page _page ) : base()
		{
			GlobalStuff();

			page = _page;
			level = 0; // "root" level folder.
			title = "";

			TableRow tr = new TableRow();
			tr.Cells.Add( new TableCell() );
			tr.Cells[0].ColumnSpan = 2;
			tr.Cells[0].Controls.Add( ContentTable );
			Rows.Add( tr );
		}
		/// <summary>
		/// Titled folder that is not yet attached. Its page and level are assigned only when a
		/// parent's AddFolder takes it, so AddFolder must not be called on it before then.
		/// </summary>
		public TreeFolder( string Title, bool exp ) : base()
		{
			GlobalStuff();

			// construct the heading
			TableRow tr;
			TableCell tc;
			Image img;
			Label label;

			tr = new TableRow();
			tc = new TableCell();

			img = new Image();
			img.ImageUrl = Images.UDF.Folder;

			label = new Label();
			label.Text = "&nbsp;" + HttpUtility.HtmlEncode( Title );
			label.CssClass = "toolbar_text_tahoma";
			label.Font.Bold = true;

			tc.Controls.Add( img );
			tc.Controls.Add( label );

			tc.ColumnSpan = 2;
			tc.Width = System.Web.UI.WebControls.Unit.Percentage( 100 );
			headingCell = tc;
			tr.Cells.Add( tc );
			expanded = exp;
			// A folder created collapsed starts with its content table hidden by display:none.
			ContentTable.Style.Add( "display", exp ? "" : "none" );
			title = Title;
			Rows.Add( tr );

			// header ^ ; folder content v
			tr = new TableRow();
			tr.Cells.Add( new TableCell() );
			tr.Cells[ 0 ].ColumnSpan = 2;
			tr.Cells[0].Controls.Add(ContentTable);
			Rows.Add(tr);
		}

		public TreeFolder AddFolder( TreeFolder folder )
		{

			Images.SetPortalFolderName( page.Session[ "PortalRootName" ] );
			TableRow tr = new TableRow();
			string expandJScode;    // func call for click event and etc.
			string opened;
			string closed;

			// apply an "anchor" for folder expanding first.
			string iLevel = ( ContentTable.ID == null
				? level + "_" + Folders.Count
				: ContentTable.ID.Substring( 5 ) + "_" + Folders.Count );

			// Example: the root's ContentTable has no ID, so its first two children get 0_0 and
			// 0_1. A child of 0_0 strips the five-character fldr_ prefix from its parent's ID and
			// becomes 0_0_0.
			folder.ContentTable.ID = ( "fldr_" + iLevel );
			string iconId = ( "icon_" + iLevel );

			TableCell iconCell = new TableCell();
			expandJScode = ( "expand(\"" + iLevel + "\")" );
			opened = ( "<a name=anch_"
				+ iLevel
				+ "></a><img id="
				+ iconId
				+ " src='"
				+ Images.ABGrid.CollapseIcon
				+ "' onclick='"
				+ expandJScode
				+ "'>" );
			closed = ( "<img id="
				+ iconId
				+ " src='"
				+ Images.ABGrid.ExpandIcon
				+ "' onclick='"
				+ expandJScode
				+ "'>" );
			folder.headingCell.Attributes.Add( "onclick", expandJScode );
			iconCell.Text = folder.expanded ? opened : closed;
			// The script key is "code_{iLevel}"; iLevel carries the parent's path, so each folder
			// registers its own key.
			page.RegisterClientScriptBlock(
				"code_" + iLevel,
				SessionVars.ScriptEnclose(
				"var var_" + iLevel + " = "
			+ folder.expanded.ToString().ToLower()
			+ ";"
				) );
			iconCell.Width = System.Web.UI.WebControls.Unit.Percentage( 3 );
			iconCell.CssClass = "toolbar_text_tahoma";
			iconCell.VerticalAlign = VerticalAlign.Top;

			TableCell folderCell = new TableCell();
			folderCell.Controls.Add( folder );
			folderCell.Width = System.Web.UI.WebControls.Unit.Percentage( 97 );

			tr.Width = System.Web.UI.WebControls.Unit.Percentage( 100 );
			tr.Cells.Add( iconCell );
			tr.Cells.Add( folderCell );
			ContentTable.Rows.Add( tr );

			// The child inherits the parent's page here, which lets it accept children of its own
			// later.
			folder.level = level + 1;
			folder.page = this.page;

			// Level-1 folders are their own top, and deeper folders copy the parent's top, so
			// every folder below the root points at its level-1 ancestor.
			if ( folder.level > 0 )
				if ( folder.level == 1 )
					folder.top = folder;
				else
					folder.top = top;

			Folders.Add( folder );
			return folder;
		}

		public TreeViewItem AddItem( TreeViewItem item )
		{
			// indent the item
			TableRow tr = new TableRow();
			TableCell tc = new TableCell();
			tc.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
			tc.Wrap = false;
			tc.Width = System.Web.UI.WebControls.Unit.Percentage( 3 );

			TableCell itemCell = new TableCell();
			itemCell.Controls.Add( item );
			// The item's FolderName is the top-level folder title; the root has no top and uses
			// its own title.
			item.FolderName = ( top != null ) ? top.title : title;
			itemCell.Width = System.Web.UI.WebControls.Unit.Percentage( 97 );
			itemCell.Wrap = false;

			tr.Cells.Add( tc );
			tr.Cells.Add( itemCell );

			ContentTable.Rows.Add( tr );

			return item;
		}

		// Look through the folder's tree structure to find
		// a folder that contains the specified title.
		// Return null if not found.
		public TreeFolder FindFolderByName( string Title )
		{
			// Compares case-sensitively under the current culture. The root's empty title matches
			// an empty search, and when titles repeat, the first match in pre-order wins.
			if ( title.CompareTo( Title ) == 0 )
				return this;

			for ( int i = 0; i < Folders.Count; i++ )
			{
				TreeFolder item = ( ( TreeFolder )Folders[ i ] ).FindFolderByName( Title );
				if ( item != null )
					return item;
			}
			return null;
		}

		// Create a folder if does not exist
		public TreeFolder CreateFolder( string folderPath )
		{
			// An empty path, or one equal to this folder's own title, returns this folder without
			// creating anything.
			if ( title.CompareTo( folderPath ) == 0 || folderPath.CompareTo( "" ) == 0 )
				return this;

			string firstLevelName = "";
			string residualPath = "";
			TreeFolder retVal = null;

			// Split into first level folder name and the rest path
			char[] charEclipse = { '\\' };
			if ( folderPath.IndexOf( charEclipse[ 0 ] ) >= 0 )
			{
				// Splits only at the first backslash: A\B\C gives A and B\C, and the matching
				// child handles the remainder recursively.
				string[] s = folderPath.Split( charEclipse, 2 );
				firstLevelName = s[ 0 ];
				residualPath = s[ 1 ];
			}
			else
			{
				firstLevelName = folderPath;
			}

			bool exist = false;
			for ( int i = 0; i < Folders.Count; i++ )
			{
				if ( ( ( TreeFolder )Folders[ i ] ).title.CompareTo( firstLevelName ) == 0 )
				{
					retVal = ( TreeFolder )Folders[ i ];
					if ( residualPath.CompareTo( "" ) != 0 )
						retVal = retVal.CreateFolder( residualPath );
					exist = true;
					break;
				}
			}
			if ( !exist )
			{
				// Missing folders are created expanded, and the folder returned is the deepest one
				// on the path.
				retVal = AddFolder( new TreeFolder( firstLevelName, true ) );
				if ( residualPath.CompareTo( "" ) != 0 )
					retVal = retVal.CreateFolder( residualPath );
			}

			return retVal;
		}
	}
}
