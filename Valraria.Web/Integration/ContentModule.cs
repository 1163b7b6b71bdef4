using System;
using System.Collections;
using System.Web.UI;

namespace Valraria.Web.Integration.EmployeePortal.Content
{
	/// <summary>
	/// The selection of a content grid of a page: the keys that the user ticked in the grid named gridId
	/// (all grids of the page when gridId is empty), as posted by the grid, and locks of a selection kept
	/// in the session for a later step.
	/// </summary>
	public class ContentModule
	{
		private readonly Page page;
		private readonly string gridId;

		public ContentModule(Page page, string gridId)
		{
			this.page = page;
			this.gridId = gridId ?? "";
		}

		public ArrayList GetSelectedKeysList()
		{
			return Valraria.Web.UI.MaxGrid.MaxGrid2.SelectedKeysOf(page, gridId);
		}

		public void LockSelectedKeysList(string lockName)
		{
			page.Session["__SelectedKeysLock_" + lockName] = GetSelectedKeysList();
		}

		public ArrayList GetLockedSelectedKeysList(string lockName)
		{
			return page.Session["__SelectedKeysLock_" + lockName] as ArrayList ?? new ArrayList();
		}
	}
}
