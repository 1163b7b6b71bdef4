/*
 * Renders a page layout read from an XML setup file. Page_Load parses the file into an AutoForms
 * model. When the first form's object type is "Company", it writes an HTML table with one cell per
 * column, a nested table per block, and field ids laid out in rows. All markup is written directly
 * with Response.Write rather than through server controls.
 */
namespace Valraria.External.Dialogs {
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml;

    public class AutoForm : System.Web.UI.Page, IRequiresSessionState {
        private AutoForms forms;
        protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        protected void Page_Load(object sender, System.EventArgs e) {
            forms = new AutoForms();
            XmlTextReader xmlReader = new XmlTextReader(Server.MapPath("../Config/FormsSetup.xml"));
            // A null XmlResolver keeps the reader from fetching external DTDs or entities that the
            // file references.
            xmlReader.XmlResolver = null;
            // MoveToContent skips any declaration, whitespace and comments, so loading starts at
            // the root element.
            xmlReader.MoveToContent();
            Response.Write("<div class=formDiv>");

            XmlDocument doc = new XmlDocument();
            // Load failures are written into the page as text, and execution still continues to
            // forms.Load afterwards.
            try {
                doc.Load(xmlReader);
            } catch (Exception ex) {
                Response.Write("Exception: " + ex.ToString());
            } finally {
                // The finally block closes the reader and its file handle whether or not loading
                // succeeded.
                xmlReader.Close();
            }
            // Because the reader started on the root element, FirstChild is that element rather
            // than an XML declaration.
            forms.Load(doc.FirstChild);

            // Only the first form is rendered, and only when its ObjectType equals "Company".
            if (forms.Forms[0].ObjectType == "Company") {
                Response.Write("<table width=\"100%\"><tr>");
                for (int ncols = 0; ncols < forms.Forms[0].Columns.Length; ncols++) {
                    AutoColumn col =      forms.Forms[0].Columns[ncols];
                    Response.Write("<td valign=top>");
                    for (int nblocks = 0; nblocks < col.Blocks.Length; nblocks++) {
                        AutoBlock block = col.Blocks[nblocks];
                        Response.Write("<table width=\"100%\" class=block><tr><td valign=top  class=blockHeader>");
                        Response.Write(block.Title + "</td></tr>");
                        // Dynamic blocks get their header row only, and none of their fields are
                        // written here.
                        if (!block.Dynamic) {
                            Response.Write("<tr>");
                            for (int nfields = 0; nfields < block.Fields.Length; nfields++) {
                                Response.Write("<td valign=top>");
                                Response.Write(block.Fields[nfields].Id);
                                Response.Write("</td>");                              
                                // EndOfRow closes the current row and opens a new one unless this
                                // is the last field. For example, three fields with EndOfRow set
                                // on the second and third produce <tr>f1 f2</tr><tr>f3</tr>.
                                if (block.Fields[nfields].EndOfRow) {
                                    if (nfields == block.Fields.Length - 1) {
                                        Response.Write("</tr>");
                                    } else {
                                        Response.Write("</tr><tr>");
                                    }
                                }
                            }
                        }
                        Response.Write("</table>");
                    }
                    Response.Write("</td>");
                }
                Response.Write("</tr></table>");
                Response.Write("</div>");
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(System.EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //

            InitializeComponent();
            // InitializeComponent runs first so designer wiring is in place before the base class
            // raises Init.
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }
        #endregion
    }
}
