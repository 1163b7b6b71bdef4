/*
 * An ASP.NET table that fills 100% of its container in both directions, with zero cell padding and
 * spacing. The two-int constructor also builds a grid of r rows, each with c empty cells.
 */
using System.Web.UI.WebControls;

namespace Valraria.Employee
{
    /// <summary>
    /// A table with no added/expected unit spacing between cells or around any
    /// part of the table 
    /// </summary>
    public class SlimTable : Table
    {
        public SlimTable()
        {
            this.CellPadding = 0;
            this.CellSpacing = 0;
            this.Width = Unit.Percentage(100);
            this.Height = Unit.Percentage(100);
        }

        public SlimTable(int r, int c)
        {
            this.CellPadding = 0;
            this.CellSpacing = 0;
            this.Width = Unit.Percentage(100);
            this.Height = Unit.Percentage(100);
            Arrange(r, c);
        }

        /// <summary>
        /// Clears existing rows first; a zero or negative count leaves the table with no rows or no
        /// cells.
        /// </summary>
        private void Arrange(int r, int c)
        {
            this.Rows.Clear();
            for (int rr = 0; rr < r; rr++)
            {
                TableRow row = new TableRow();
                for (int cc = 0; cc < c; cc++)
                    row.Cells.Add(new TableCell());
                this.Rows.Add(row);
            }
        }
    }
}
