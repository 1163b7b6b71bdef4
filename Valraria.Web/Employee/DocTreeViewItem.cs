/*
 * Renders a document or note as a checkbox inside a clickable div for a document tree. The
 * constructors store the title, ID and type code. The caller must set FolderName before rendering,
 * because Render escapes both it and Title. Render writes the wrapping div with its client
 * attributes, lets the base checkbox render inside it, and then adds the icon chosen by
 * DefineImage and the encoded title.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;

using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee;

namespace Valraria.Employee
{
    public class DocTreeViewItem : CheckBox
    {
        /// <summary>
        /// Type codes matched by DefineImage; any other code falls back to the document icon.
        /// </summary>
        private const int ATTACHMENT_TYPE_DOCUMENT = 0;
        private const int ATTACHMENT_TYPE_NOTE = 1;

        public String Title;
        public String FolderName;
        public Int32 Type;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iType">type</param>
        /// <param name="_label">String document title</param>
        /// <param name="_id">String identifier</param>
        public DocTreeViewItem(Int32 iType, String _label, String _id)
        {
            Title = _label;
            ID = _id;
            Type = iType;
            
            // The padding goes through Attributes, so it is emitted with the base checkbox output
            // and not on the wrapping div that Render writes by hand.
            Attributes.Add("style", "padding-left:5px");
        }

        public DocTreeViewItem(Int32 iType, String _label, String _id, Boolean IsChecked)
        {
            Title = _label;
            ID = _id;
            Type = iType;
            Checked = IsChecked;

            Attributes.Add("style", "padding-left:5px");
        }

        
        /// <summary>
        /// Renders the item wrapped in a clickable container with its icon and title.
        /// </summary>
        /// <param name="writer">a writer in which to render the control</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Double quotes are backslash-escaped in both strings, so a"b becomes a\"b. FolderName
            // must be non-null here, since no constructor sets it.
            String sFolderName = FolderName.Replace("\"", "\\\"");
            String sTitle = Title.Replace("\"", "\\\"");

            String onClick = "__updateCallerEx(this)";
            Attributes.Add("onclick", onClick);
            CssClass = "docTreeViewItem";

            writer.WriteBeginTag("div");
            writer.WriteAttribute("id", "d" + this.ID);
            // Joins folder and title with two backslash characters, and the writer HTML-encodes
            // the value; FolderName Docs and Title Q1 give the raw value Docs\\Q1.
            writer.WriteAttribute("foldertitle", sFolderName + "\\\\" + sTitle, true);
            writer.WriteAttribute("realid", this.ID);

            writer.WriteAttribute("onclick", onClick);

            writer.WriteAttribute("class", this.CssClass);
            writer.WriteAttribute("style", "cursor:hand");
            // Checked is written in upper case, as TRUE or FALSE.
            writer.WriteAttribute("checked", this.Checked.ToString().ToUpper());
            writer.Write(">");

            // The base checkbox is rendered inside the div, before the icon and title, and carries
            // the onclick, CSS class and padding set through Attributes.
            base.Render(writer);
            
            writer.WriteFullBeginTag("span");
            writer.WriteBeginTag("img");
            writer.WriteAttribute("src", DefineImage());
            writer.Write(">");

            writer.WriteEndTag("span");

            writer.WriteBeginTag("span");
            writer.WriteAttribute("style", "padding-left:3px");
            writer.Write(">");
            // The escaped title is HTML-encoded before it is written as visible text.
            writer.WriteEncodedText(sTitle);
            writer.WriteEndTag("span");

            writer.WriteEndTag("div");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
        }
        /// <summary>
        /// Simply caters for the image selection process
        /// </summary>
        /// <returns>Returns the location of the icon for the attachment type</returns>
        private String DefineImage()
        {
            // Type 0 gives the document icon, 1 gives the note icon, and any other value gives the
            // document icon.
            switch (Type)
            {
                case ATTACHMENT_TYPE_DOCUMENT: return (Images.CompanyLibrary.DocumentIcon);
                case ATTACHMENT_TYPE_NOTE: return (Images.CompanyLibrary.NoteIcon);
                default: return (Images.CompanyLibrary.DocumentIcon);
            }
        }
    }
}
