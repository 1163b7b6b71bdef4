/*
 * Works out the next DataGrid sort expression from the previous one and the clicked column's
 * expression.
 */
using System;

namespace Valraria.External
{
	/// <summary>
	/// Summary description for SortExpressionManager.
	/// </summary>
	public class SortExpressionManager
	{
		private string _sortExpression;

		public string SortExpression
		{
			get
			{
				return _sortExpression;
			}
		}

		public SortExpressionManager(System.Web.UI.WebControls.DataGridSortCommandEventArgs e, string sortExpression)
		{
			_sortExpression = "";

			if(sortExpression == null)
				return;

			// Clicking the same column toggles and a new column starts fresh. With column "Name",
			// a previous "" gives "Name", then "Name" gives "Name DESC", then "Name DESC" differs
			// from "Name" and gives "Name" again. A null previous value gives "".
			if(sortExpression == e.SortExpression.ToString())
			{
				if(sortExpression.EndsWith("ASC"))
					sortExpression = sortExpression.Replace("ASC", "DESC");
				
				else if(sortExpression.EndsWith("DESC"))
					sortExpression = sortExpression.Replace("DESC", "ASC");

				else
					sortExpression += " DESC";
				
			}
			else
			{
				sortExpression = e.SortExpression.ToString();
			}

			_sortExpression = sortExpression;
		}
	}
}
