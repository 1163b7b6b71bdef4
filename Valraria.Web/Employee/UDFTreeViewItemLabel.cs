/*
 * Builds a label item for a field tree that shows an icon and text and, when clicked, passes the
 * field's path and ID to the client function __updateCaller. Plain fields go through SimpleItem,
 * which always uses the alphanumeric icon. UDF fields go through UDFItem, where DefineImage picks
 * the icon from the data type and style flags. Render needs Title, which the constructors set, and
 * FolderName, which the caller sets; both must be non-null.
 */
using System;

using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing;

using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee
{
	public class UDFTreeViewItemLabel : Label
    {
        /// <summary>
        /// Codes compared against UdfDefinition.DataType in DefineImage; other codes take the
        /// alphanumeric or formula branch.
        /// </summary>
        private const int DATA_TYPE_YESNO = 0;
        private const int DATA_TYPE_DATE = 1;
        private const int DATA_TYPE_NUMBER = 2;

        public String Title;
        public String FolderName;

        #region Constructors

        /// <summary>
        /// Simple Constructor for a non-udf based control.
        /// </summary>
        /// <param name="_label">The string label used</param>
        /// <param name="_id">The identifier within page</param>
        public UDFTreeViewItemLabel(String _label, String _id)
        {
            SimpleItem(_label, _id);
        }

        /// <summary>
        /// Constructor for a UDF based control. 
        /// </summary>
        /// <param name="udf">The definition of the UDF needed for display</param>
        public UDFTreeViewItemLabel(UdfDefinition udf)
        {
            UDFItem(udf);
        }

        public UDFTreeViewItemLabel(MaxField field)
        {
            // Simple and Table fields both get the alphanumeric icon. Every other field, including
            // date and numeric ones, is built from Definition, which must be non-null.
            if (field.Type == ACCSortOrderType.Simple || field.Type == ACCSortOrderType.Table)
                SimpleItem(field.Label, field.Key);
            else
                UDFItem(field.Definition);

            // This runs after SimpleItem, so it replaces the ID taken from field.Key; field ID 7
            // yields _7.
            ID = "_" + field.ID.ToString();
        }

        #endregion


        #region Simple Item - allows non-udf attributes to be listed in a control

        /// <summary>
        /// Constructs a simple AlphaNumeric attribute item from input string
        /// </summary>
        /// <param name="_label">The label for the AlphaNumeric attribute</param>
        private void SimpleItem(String _label, String _id)
        {
            // Besides the label and icon, this route also sets the control ID from its second
            // argument.
            Title = _label;
            String img = "<img src='" + Images.UDF.AlphaNumeric + "'>";
            Text = img + "&nbsp;" + _label;
            ID = _id;
        }
        #endregion

        #region UDF Item - allows udf-based attributes to be listed in a control

        /// <summary>
        /// Alters UDFTreeViewItem control's display to repect UDF item attributes
        /// </summary>
        /// <param name="udf">The definition of the UDF attribute to displayed</param>
        private void UDFItem(UdfDefinition udf)
        {
            String imageSrc = DefineImage(udf);
            String img = "<img src='" + imageSrc + "'>";

            // Two backslash characters join folder and field only when Folder is non-empty, and
            // single backslashes inside Folder are doubled too. For example, Folder A\B with
            // FieldName C gives A\\B\\C, while an empty Folder gives C.
            String backslash = (udf.Folder.CompareTo("") != 0) ? "\\\\" : "";
            Title = udf.Folder.Replace("\\", backslash) + backslash + udf.FieldName;

            // Mandatory fields are drawn in teal and marked with a (*) suffix.
            ForeColor = (udf.Mandatory) ? Color.Teal : Color.Black;

            Text = img + "&nbsp;" + System.Web.HttpUtility.HtmlEncode(udf.FieldName) + ((udf.Mandatory) ? " (*)" : "");
        }

        /// <summary>
        /// Overrides the render process so that the onclick event for this control 
        /// represents the correct UDF definition (Title).
        /// </summary>
        /// <param name="writer">a writer in which to render the control</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Quotes are backslash-escaped so that they cannot close the double-quoted script
            // strings built below.
            String sFolderName = FolderName.Replace("\"", "\\\"");
            String sTitle = Title.Replace("\"", "\\\"");

            // The browser reads each doubled backslash as one, so FolderName F and Title A\\B\\C
            // reach __updateCaller as F\A\B\C, along with the ID.
            Attributes.Add("onclick", "__updateCaller(this, \"" + sFolderName + "\\\\" + sTitle + "\", \"" + ID + "\")");
            CssClass = "toolbar_text_tahoma";

            base.Render(writer);
        }

        /// <summary>
        /// Simply caters for the image selection process
        /// </summary>
        /// <param name="udf">The UDF definition to be displayed</param>
        /// <returns>Returns the location of the image required in the UDF attribute /user custom_images</returns>
        private String DefineImage(UdfDefinition udf)
        {
            // Yes/no fields show the yes/no icon when YesNoStyle is set and the table icon
            // otherwise. The other types show the formula icon when FormulaStyle is set, and their
            // own icon otherwise.
            switch (udf.DataType)
            {
                case DATA_TYPE_YESNO: return (udf.YesNoStyle ? Images.UDF.YesNo : Images.UDF.Table);
                case DATA_TYPE_DATE: return (udf.FormulaStyle ? Images.UDF.Formula : Images.UDF.Date);
                case DATA_TYPE_NUMBER: return (udf.FormulaStyle ? Images.UDF.Formula : Images.UDF.Numeric);
                default: return (udf.FormulaStyle ? Images.UDF.Formula : Images.UDF.AlphaNumeric);
            }
        }
        #endregion        
    }
}
