using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>A column that a grid shows: its header and width in pixels (0 hides it).</summary>
	public partial class MaxGrid2Column
	{
		public string Header;
		public int Width;
		/// <summary>Whether the column shows the row's type icon before its text.</summary>
		public bool IncludeIcon;

		public MaxGrid2Column(string header, int width) : this(header, width, false) { }

		public MaxGrid2Column(string header, int width, bool includeIcon)
		{
			Header = header;
			Width = width;
			IncludeIcon = includeIcon;
		}
	}

	/// <summary>The columns of a grid, in order.</summary>
	public class MaxGrid2ColumnSet
	{
		private readonly ArrayList columns = new ArrayList();
		/// <summary>Why the columns could not be read (empty when they could).</summary>
		public string ExceptionMessage = string.Empty;

		public bool IsEmpty() { return columns.Count == 0; }
		public void AddColumn(MaxGrid2Column column) { columns.Add(column); }
		public void Clear() { columns.Clear(); }
		public int Count { get { return columns.Count; } }
		public MaxGrid2Column this[int index] { get { return (MaxGrid2Column)columns[index]; } }
	}

	/// <summary>
	/// Feeds a MaxGrid2: its columns, its rows as a table (KEY, TYPE, then a sort and a data column a shown
	/// column), the deletion of rows and the page size. Subclasses read the address book.
	/// </summary>
	public abstract partial class MaxGrid2DataProvider
	{
		protected readonly AddressBookMaster Master;
		protected readonly string LoginString;
		protected User CurrentUser;
		public readonly MaxGrid2ColumnSet ColumnSet = new MaxGrid2ColumnSet();
		/// <summary>The keys that OnDeleteRecords removed; the grid drops their rows.</summary>
		public readonly ArrayList RecordsToRemove = new ArrayList();
		public const int DefaultPageSize = 20;

		protected MaxGrid2DataProvider(AddressBookMaster master, string loginString, User currentUser)
		{
			Master = master;
			LoginString = loginString;
			CurrentUser = currentUser;
		}

		protected HttpSessionState Session { get { return HttpContext.Current.Session; } }

		public abstract void OnColumnData();
		public abstract DataTable OnInitAll();

		public virtual void OnDeleteRecords(ArrayList keysToDelete) { }

		public virtual int OnGetDefaultPageSize()
		{
			object size = Session == null ? null : Session["__MaxGrid2PageSize"];
			return size is int ? (int)size : DefaultPageSize;
		}

		public virtual void OnPageSizeChange(int newPageSize)
		{
			if (Session != null) Session["__MaxGrid2PageSize"] = newPageSize;
		}
	}
}
