/*
 * Renders a MultiLineInput mobile control as an HTML textarea, sized by the control's Cols and
 * Rows and filled with its text, between the writer's layout enter and exit calls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.MobileControls.Adapters;

namespace MiveNex
{
    public class HtmlMultiLineInputAdapter : HtmlTextBoxAdapter {

        protected new MultiLineInput Control {
            get {
                return (MultiLineInput)base.Control;
            }
        }

        public override void Render(HtmlMobileTextWriter writer) {

            writer.EnterLayout(this.Style);
            writer.WriteBeginTag("textarea");

            String name;
            if (Device.RequiresAttributeColonSubstitution) {
                // Some devices need colons swapped, so a UniqueID like form1:notes is written as
                // form1,notes.
                name = Control.UniqueID.Replace(':', ',');
            }
            else {
                name = Control.UniqueID;
            }
            writer.WriteAttribute("name", name);
            writer.WriteAttribute("cols" , Control.Cols.ToString());
            writer.WriteAttribute("rows", Control.Rows.ToString());
            AddAttributes(writer);
            // WriteBeginTag leaves the tag open so AddAttributes can append attributes before it
            // is closed here.
            writer.Write(">");
            // The text is HTML-encoded before it is written.
            writer.WriteEncodedText(Control.TextValue);
            writer.WriteEndTag("textarea");
            writer.ExitLayout(this.Style, Control.BreakAfter);
        }
    }
}
