/*
 * Builds a clickable label for one field in a merge tree, showing a type icon, the HTML-encoded
 * field name and, for mandatory user-defined fields, a teal colour and a " (*)" mark. One
 * constructor takes a UdfDefinition directly; the other takes a MaxField and either uses its own
 * label and icon or hands its Definition to the same UDF path. Render then wires an onclick that
 * passes the script-escaped Title and the control ID to __updateCaller.
 */
using System;
using System.Text;
using System.Web;

namespace Valraria.Employee.Dialogs
{
	public class MergeTreeViewItem : System.Web.UI.WebControls.Label
	{
		public string Title;
		public string FolderName;
		public MergeTreeViewItem(Valraria.Data.UdfDefinition udf)
			: base()
		{
			Title = "";
			UDFItem(udf);
		}
		private void UDFItem(Valraria.Data.UdfDefinition udf)
		{
			string sImage = DefineImage(udf);
			string sImgTag = "<img src='" + sImage + "'>";

			// A non-empty folder has each single backslash doubled and a doubled one appended
			// before the name: folder A\B, field F gives Title A\\B\\F; an empty folder gives just
			// F.
			string folderFlag = udf.Folder.CompareTo("") != 0 ? @"\\" : "";
			Title = udf.Folder.Replace("\\", folderFlag) + folderFlag + udf.FieldName;

			this.ForeColor = udf.Mandatory == true ? System.Drawing.Color.Teal : System.Drawing.Color.Black;
			this.Text = sImgTag + "&nbsp;" + HttpUtility.HtmlEncode(udf.FieldName) + (udf.Mandatory == true ? " (*)" : "");

		}

		public MergeTreeViewItem(MaxField field)
		{
			// Only NORMAL and RELATED_UDF fields take their label and icon from MaxField; every
			// other type is shown through its UdfDefinition.
			if(field.Type == MaxField.NORMAL || field.Type == MaxField.RELATED_UDF)
			{
				Title = field.Label;
				if(Title == null)
				{
					Title = field.Key;
				}

				string sImage = "";
				switch(field.AssociatedIcon)
				{
					case MaxField.STRING_TABLE:
						sImage = Valraria.Employee.Images.UDF.AlphaNumeric;
						break;
					case MaxField.NUMERIC_TABLE:
						sImage = Valraria.Employee.Images.UDF.Numeric;
						break;
					case MaxField.DATE_TABLE:
						sImage = Valraria.Employee.Images.UDF.Date;
						break;
					case MaxField.FOLDER:
						sImage = Valraria.Employee.Images.UDF.Table;
						break;
					case MaxField.YESNO_TABLE:
						sImage = Valraria.Employee.Images.UDF.YesNo;
						break;
					case MaxField.FORMULA_TABLE:
						sImage = Valraria.Employee.Images.UDF.Formula;
						break;
					default:
						sImage = Valraria.Employee.Images.UDF.AlphaNumeric;
						break;
				}


				string sImgTag = "<img src='" + sImage + "'>";
				this.Text = sImgTag + "&nbsp;" + HttpUtility.HtmlEncode(field.Label);
			}
			else
			{
				UDFItem(field.Definition);

			}

			// Set after either branch; Render sends this ID to __updateCaller, so it identifies
			// the field on the client.
			this.ID = "_" + field.ID;
		}
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			string sTmpName = FolderName.Replace("\"", "\\\"");
			string sTmpTitle = EscapeScriptText(Title);
			this.Attributes.Add("onclick", "__updateCaller(this, \"" + sTmpTitle + "\", \"" + this.ID + "\")");
			this.CssClass = "toolbar_text";

			base.Render(writer);
		}

		/// <summary>
		/// Makes text fit inside a double-quoted script string; a backslash pair counts as one, so
		/// A\\B\\F becomes the script value A\B\F, while quotes, CR, LF and the two Unicode line
		/// separators get escapes.
		/// </summary>
		private static string EscapeScriptText(string value)
		{
			StringBuilder sb = new StringBuilder(value.Length);
			for(int i = 0; i < value.Length; i++)
			{
				char ch = value[i];
				if(ch == '\\')
				{
					sb.Append("\\\\");
					if(i + 1 < value.Length && value[i + 1] == '\\')
						i++;
				}
				else if(ch == '"')
					sb.Append("\\\"");
				else if(ch == '\r')
					sb.Append("\\r");
				else if(ch == '\n')
					sb.Append("\\n");
				else if(ch == '\u2028' || ch == '\u2029')
					sb.Append("\\u" + ((int)ch).ToString("x4"));
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		private string DefineImage(Valraria.Data.UdfDefinition udf)
		{
			string sImage;
			// TABLE fields pick between the YesNo and Table icons by YesNoStyle; every other type
			// shows the Formula icon when FormulaStyle is set.
			switch(udf.DataType)
			{
				case Valraria.Data.UdfDefinitionFieldType.TABLE:
					if(udf.YesNoStyle)
					{
						sImage = Valraria.Employee.Images.UDF.YesNo;
					}
					else
					{
						sImage = Valraria.Employee.Images.UDF.Table;
					}
					break;
				case Valraria.Data.UdfDefinitionFieldType.DATE:
					if(udf.FormulaStyle)
					{
						sImage = Valraria.Employee.Images.UDF.Formula;
					}
					else
					{
						sImage = Valraria.Employee.Images.UDF.Date;
					}
					break;
				case Valraria.Data.UdfDefinitionFieldType.NUMERIC:
					if(udf.FormulaStyle)
					{
						sImage = Valraria.Employee.Images.UDF.Formula;
					}
					else
					{
						sImage = Valraria.Employee.Images.UDF.Numeric;
					}
					break;
				default:
					if(udf.FormulaStyle)
					{
						sImage = Valraria.Employee.Images.UDF.Formula;
					}
					else
					{
						sImage = Valraria.Employee.Images.UDF.AlphaNumeric;
					}
					break;
			}

			return sImage;
		}
	}
}
