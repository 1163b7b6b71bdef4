/*
 * Renders a field as a checkbox labelled with an icon and the HTML-encoded name, built from a
 * plain label, a UDF definition, or a MaxField choosing between them. On render, FolderName and
 * Title form a path passed with the ID to a client click handler.
 */
using System;
using Valraria.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Drawing;
using System.Web.UI;

namespace Valraria.External.Dialogs.AdvSearch
{
    public class TreeViewItem: CheckBox
    {
        public string Title;
        public string FolderName;

        public TreeViewItem(string _label, string _id) {
            SimpleItem(_label, _id);
        }

        public TreeViewItem(UdfDefinition udf) {
            UDFItem(udf);
        }

        private void SimpleItem(string _label, string _id) {
            Title = _label;
            
            string labelHTML = "<img src='"+ Images.UDF.AlphaNumeric +"'>";

            Text = labelHTML + "&nbsp;" + HttpUtility.HtmlEncode(_label);
        }

        private void UDFItem(UdfDefinition udf) {
            string udfImage = DefineImage(udf);
            string labelHTML = "<img src='" + udfImage + "'>";
            // A nonempty folder has each backslash doubled and joins the name with a doubled
            // backslash: folder A\B, field X gives A\\B\\X.
            string sep = (udf.Folder.CompareTo("") != 0) ? "\\\\" : "";
            this.Title = udf.Folder.Replace("\\", sep) + sep + udf.FieldName;

            // Mandatory fields show in teal with a trailing (*).
            this.ForeColor = (udf.Mandatory == true) ? Color.Teal : Color.Black;

            Text = labelHTML + "&nbsp;" + HttpUtility.HtmlEncode(udf.FieldName) + ((udf.Mandatory == true) ? " (*)" : "");
        }

        public TreeViewItem(MaxField field) {
            if (field.Type == MaxFieldType.Simple || field.Type == MaxFieldType.SimpleTable) {
                SimpleItem(field.Label, field.Key);
            }
            else {
                UDFItem(field.Definition);
            }

            // Only the MaxField constructor sets ID: an underscore plus the field's ID.
            this.ID = "_" + field.ID.ToString();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string jsVFolderName = JsEncode(FolderName);
            string jsVTitle = JsEncode(Title);
            // Values are read at render, so fields set after construction still count; the
            // literal's doubled backslash is one backslash in the script string.
            string jsFunctionOnClick = "__updateCaller(this, \"" + jsVFolderName + "\\\\" + jsVTitle + "\", \"" + this.ID + "\")";

            this.Attributes.Add("onclick", jsFunctionOnClick);
            this.CssClass = "toolbar_text_tahoma";

            base.Render(writer);
        }

        private static string JsEncode(string value) {
            // Path separators are already doubled; keep them as a single escaped backslash.
            return HttpUtility.JavaScriptStringEncode(value).Replace("\\\\\\\\", "\\\\");
        }


        /// <summary>
        /// Table, date and numeric types get their own icon; any other type gets the alphanumeric
        /// one.
        /// </summary>
        private string DefineImage(UdfDefinition udf) {
            switch (udf.DataType) {
                case (int)UdfDataType.Table:
                    return Images.UDF.Table;
                case (int)UdfDataType.Date:
                    return Images.UDF.Date;
                case (int)UdfDataType.Numeric:
                    return Images.UDF.Numeric;
            }

            return Images.UDF.AlphaNumeric;
        }
    }



}
