/*
 * Works out the next sort expression for a DataGrid sort click from the previous expression and
 * the clicked column's expression.
 */
using System;
using System.Web.UI.WebControls;

namespace Valraria.Employee
{
    /// <summary>
    /// ASC|DESC manager,
    /// Reverse order if the sortExpression is the same.
    /// </summary>
    public class SortExpressionManager
    {
        private string _sortExpression;
        public string SortExpression
        {
            get { return _sortExpression; }
        }

        public SortExpressionManager(DataGridSortCommandEventArgs e, string sortExpression)
        {
            // A null previous expression leaves SortExpression empty, whatever column was clicked.
            _sortExpression = "";
            if (sortExpression == null)
            {
                return;
            }

            // Toggling happens only on an exact match: previous "Name" with a click on "Name"
            // gives "Name DESC", while previous "Name DESC" with a click on "Name" takes the else
            // branch and gives "Name".
            if (sortExpression == e.SortExpression.ToString())
            {
                //asc->desc
                if (sortExpression.EndsWith("ASC"))
                {
                    // Replace changes every "ASC" in the string, not just the suffix.
                    sortExpression = sortExpression.Replace("ASC", "DESC");
                }

                //desc->asc
                else if (sortExpression.EndsWith("DESC"))
                {
                    sortExpression = sortExpression.Replace("DESC", "ASC");
                }

                //default->desc
                else
                {
                    sortExpression += " DESC";
                }
            }
            else
            {
                sortExpression = e.SortExpression.ToString();
            }

          _sortExpression = sortExpression;

        }
    }
}//namespace
