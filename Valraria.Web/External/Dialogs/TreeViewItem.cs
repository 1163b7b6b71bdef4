/*
 * Shows one selectable entry of a field tree as a label with an icon and a name; a click passes
 * its title and ID to a page script. User-defined fields get an icon by data type and a
 * folder-qualified title.
 */
namespace Valraria.External.Dialogs {
  using System;
  using System.Drawing;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using Valraria.Data;

  using System.Web.UI.HtmlControls;
  using System.Security.Principal;

	public class TreeViewItem : Label
	{
		public string Title;
		public string FolderName;

		public TreeViewItem(string _label, string _id)
		{
			SimpleItem(_label, _id);
		}

		public TreeViewItem(UdfDefinition udf)
		{
			UDFItem(udf);
		}

		private void SimpleItem(string _label, string _id)
		{
			this.Title = _label;
			string img = "<img src='" + Images.UDF.AlphaNumeric + "'>";

      this.Text = img + "&nbsp;" + _label;
		}

    private void UDFItem(UdfDefinition udf)
    {    
      string imgSrc = DefineImage(udf);
      
      string img = "<img src='" + imgSrc + "'>";

      // With a folder, each backslash is doubled and a doubled pair joins folder and field name,
      // so Folder A\B and FieldName X give A\\B\\X; without a folder the title is the field name.
      string f = ((udf.Folder.CompareTo("") != 0)?"\\\\":"");

      Title = udf.Folder.Replace("\\", f) + f + udf.FieldName;

      this.ForeColor = ( udf.Mandatory ? Color.Teal : Color.Black );
      this.Text = img + "&nbsp;" + udf.FieldName + (udf.Mandatory ? " (*)" : "");      
  	}

    /// <summary>
    /// Simple and SimpleTable fields take the plain path and every other type is built from its
    /// UdfDefinition; either way the ID is the field ID with a leading underscore.
    /// </summary>
    public TreeViewItem(MaxField field)
    {
      if (field.Type == MaxFieldType.Simple || field.Type == MaxFieldType.SimpleTable)
      {
        SimpleItem(field.Label, field.Key);
      }
      else
      {
        UDFItem(field.Definition);
      }

      this.ID = "_" + field.ID.ToString();
    }
    
    protected override void Render(HtmlTextWriter writer)
    {
      FolderName.Replace("\"", "\\\"");
      string escTitle = Title.Replace("\"", "\\\"");

      // Double quotes in the title are escaped so it stays inside its quoted script argument.
      Attributes.Add("onclick", @"__updateCaller(this, """ + escTitle + @""", """ + this.ID + @""")");

      CssClass = "toolbar_text_tahoma";
      base.Render(writer);
    }

    private string DefineImage(UdfDefinition udf)
    {

      // Data types 0, 1 and 2 map to the table, date and numeric icons; any other value falls back
      // to the alphanumeric icon.
      switch (udf.DataType)
      {
        case 0: //Dic
          return Images.UDF.Table;

        case 1: //Date
          return Images.UDF.Date;

        case 2: //Numeric
          return Images.UDF.Numeric;

        default: //AlphaNumeric
          return Images.UDF.AlphaNumeric;
      }
    }


	}	// class TreeViewItem
}	// namespace Valraria.External.Dialogs
