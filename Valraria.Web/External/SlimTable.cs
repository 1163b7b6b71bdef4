/*
 * A table that fills its container at 100% width and height with no cell padding or spacing; the
 * two-argument constructor also builds an r by c grid of empty cells.
 */
namespace Valraria.External {
  using System.Web.UI;
  using System.Web.UI.WebControls;
  
	public class SlimTable : Table
  {
		public SlimTable()
    {
			this.CellPadding = 0;
			this.CellSpacing = 0; 
			this.Width= Unit.Percentage(100);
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
    /// Existing rows are cleared first; an r of zero or less gives no rows, and a c of zero or less
    /// gives rows with no cells.
    /// </summary>
    private void Arrange(int r, int c)
    {
		this.Rows.Clear();
			
		for(int i=0; i<r; i++)
		{
			TableRow row = new TableRow();
			for(int j=0; j < c; j++)
      {
			row.Cells.Add(new TableCell());

      }

			this.Rows.Add(row);
		}
    }
  }
}
