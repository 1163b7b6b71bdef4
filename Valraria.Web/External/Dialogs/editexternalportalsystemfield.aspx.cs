/*
 * A dialog page for choosing which of a user-defined field definition's options are set on its
 * table-type field. Each request finds the definition in the session list by the defkey query
 * value and labels the controls from session string resources. On first load it renders one
 * checkbox row per option, a list box of the field's current items and a pipe-joined hidden copy
 * of their values. On OK, SaveData rebuilds the field from whatever value list is posted in that
 * hidden field. For dlgcontext 5 or 7 it also writes the field to the store, then hands the
 * field's string form to the opener through window.returnValue and closes; a missing definition or
 * a failure during load closes the window instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using Valraria.Data;

namespace Valraria.External.Dialogs
{
    public class EditExternalPortalSystemField : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// SaveData splits hidSelectedValues on this character and matches each piece whole against
        /// option values.
        /// </summary>
        private const string ValueSeparator = "|";

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        protected System.Web.UI.WebControls.TextBox udfName;
        protected System.Web.UI.WebControls.TableCell Tablecell3;
        protected System.Web.UI.WebControls.TableCell Tablecell5;
        protected System.Web.UI.WebControls.TableCell Tablecell6;
        protected System.Web.UI.WebControls.Table AvailableValues;
        protected System.Web.UI.WebControls.TableCell Tablecell7;
        protected System.Web.UI.WebControls.ListBox SelectedValues;
        protected System.Web.UI.WebControls.TableCell Tablecell8;
        protected System.Web.UI.WebControls.Table ValueTable;
        protected System.Web.UI.WebControls.TableCell Tablecell1;
        protected System.Web.UI.WebControls.TableRow Tablerow1;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Table ButtonsTable;
        protected System.Web.UI.WebControls.TableCell Tablecell2;
        protected System.Web.UI.WebControls.TableRow Tablerow2;
        protected System.Web.UI.WebControls.Table MainTable;
        protected System.Web.UI.HtmlControls.HtmlForm TableUDFForm;

        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        private string LoginString;

        protected string interfaceStringFld = "";
        /// <summary>
        /// True when dlgcontext is "5" or "7"; such dialogs show a fixed field name and make
        /// SaveData write straight to the store.
        /// </summary>
        private bool _bInstantUpdate;
        /// <summary>
        /// Key from the defkey query value that GetUDFDefinition matches against each definition's
        /// Key.
        /// </summary>
        private string _defkey;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");
            interfaceStringFld = m_StrMgr.GetString(-1, "GEN_UDF_EDIT_FLD") + " ";
            Tablecell5.Text = m_StrMgr.GetString(-1, "GEN_UDF_AVAILABLE_VAL");
            Tablecell6.Text = m_StrMgr.GetString(-1, "GEN_UDF_SEL_VAL");
            OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Cancel closes the window on the client, and returning false stops the button from
            // posting back.
            CancelButton.Attributes.Add("onclick", "window.close(); return false;");

            bool bClose = false;
            try
            {
                // OkButton_Click saves nothing when this is null.
                LoginString = ExternalSessionManagement.CheckMainLogin(this, "");
                Images.SetPortalFolderName(ExternalSessionManagement.GetFullPageUrl(this, ""));
                _defkey = Request.QueryString["defkey"];
                // CompareTo returns 0 only for an equal string; a missing dlgcontext is null,
                // compares unequal, and leaves this false.
                _bInstantUpdate = "7".CompareTo(Request.QueryString["dlgcontext"]) == 0 ||
                    "5".CompareTo(Request.QueryString["dlgcontext"]) == 0;

                // The lookup runs on postbacks too, because udfDef is not kept between requests
                // and SaveData needs it.
                if (!GetUDFDefinition())
                    bClose = true;
                else if (!this.IsPostBack)
                {
                    if (_bInstantUpdate)
                    {
                        // Contexts 5 and 7 display fixed English names instead of the definition's
                        // FieldName.
                        if ("5".CompareTo(Request.QueryString["dlgcontext"]) == 0)
                            udfName.Text = "Interests";
                        else if ("7".CompareTo(Request.QueryString["dlgcontext"]) == 0)
                            udfName.Text = "Do Not Solicit By";
                        else
                            udfName.Text = udfDef.FieldName;
                    }
                    else
                        udfName.Text = udfDef.FieldName;

                    FillForm();
                }
            }
            catch
            {
                bClose = true;
            }

            // The startup script closes the dialog once the page renders, whether the definition
            // was missing or an exception was caught.
            if (bClose)
                this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
        }

        /// <summary>
        /// Walks the session list "UDF_DEF_LIST", leaving udfDef on the entry whose Key equals
        /// _defkey. Returns false when the list is absent or no key matches; udfDef then holds the
        /// last entry visited, if any.
        /// </summary>
        private bool GetUDFDefinition()
        {
            UdfDefinitionList udfDefList = (Valraria.Data.UdfDefinitionList)(Session["UDF_DEF_LIST"]);
            if (udfDefList == null)
                return false;
            System.Collections.IEnumerator udfDefEnum = udfDefList.GetEnumerator();
            while (udfDefEnum.MoveNext())
            {
                udfDef = (UdfDefinition)udfDefEnum.Current;
                if (udfDef.Key == _defkey)
                    return true;
            }
            return false;
        }

        private Valraria.Data.UdfDefinition udfDef;


        /// <summary>
        /// True when any item already on the field has the same FieldValue, compared as exact
        /// strings; the field is cast to MxTable, so another field type throws here.
        /// </summary>
        private bool OptionChecked(Option item)
        {
            string value = item.FieldValue;
            if (udfDef.Field == null) return false;
            //Check if option is already selected
            MxTable fld = (MxTable)udfDef.Field;
            for (int i = 0; i < fld.Items.Count; i++)
            {
                if (fld.Items[i].FieldValue == value)
                {
                    return true;
                }
            }
            return false;
        }

        private void FillForm()
        {
            for (int i = 0; i < udfDef.Items.Count; i++)
            {
                Option item = udfDef.Items[i];
                // Encoded twice: JavaScriptStringEncode for the single-quoted script arguments,
                // then HtmlAttributeEncode because that script sits inside a double-quoted onclick
                // attribute; null values become empty.
                string jsValue = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.FieldValue ?? ""));
                string jsDisplay = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.DisplayValue ?? ""));
                string s;
                // The checkbox span passes false and the label span passes true to SelectOption;
                // both also pass the element id "Item" plus the value, the value and the display
                // text.
                s = "<span onclick=\"SelectOption(false,'Item" + jsValue + "','" + jsValue + "','" + jsDisplay + "');\">";
                s += "<input type=checkbox id=\"Item" + HttpUtility.HtmlAttributeEncode(item.FieldValue ?? "") + "\"";
                if (OptionChecked(item))
                    s += " checked";
                s += ">";
                s += "</span>";
                s += "<span onclick=\"SelectOption(true,'Item" + jsValue + "','" + jsValue + "','" + jsDisplay + "');\">";
                s += "<label>" + HttpUtility.HtmlEncode(item.DisplayValue) + "</label>";
                s += "</span>";

                // Each option gets its own row with a single cell; nRecentRow is the index of the
                // row just added.
                AvailableValues.Rows.Add(new TableRow());
                int nRecentRow = AvailableValues.Rows.Count - 1;
                AvailableValues.Rows[nRecentRow].Cells.Add(new TableCell());
                AvailableValues.Rows[nRecentRow].Cells[0].CssClass = "toolbar_text";
                AvailableValues.Rows[nRecentRow].Cells[0].Text = s;
            }

            FillSelectedValues();
        }

        /// <summary>
        /// Binds the list box to the field's items and rebuilds the hidden field in the same order,
        /// so items A, B, C give "A|B|C". With no field, both controls keep their prior contents.
        /// </summary>
        private void FillSelectedValues()
        {
            if (udfDef.Field != null)
            {
                MxTable fld = (MxTable)udfDef.Field;
                SelectedValues.DataSource = fld.Items;
                SelectedValues.DataTextField = "DisplayValue";
                SelectedValues.DataValueField = "FieldValue";
                SelectedValues.DataBind();
                hidSelectedValues.Value = "";
                for (int i = 0; i < SelectedValues.Items.Count; i++)
                {
                    // The separator goes only between entries, never before the first or after the
                    // last.
                    if (i > 0)
                        hidSelectedValues.Value += EditExternalPortalSystemField.ValueSeparator;
                    hidSelectedValues.Value += SelectedValues.Items[i].Value;
                }
            }
        }

        private string SaveData()
        {
            // An empty hidden value splits into one empty string, which matches only an option
            // whose FieldValue is "".
            string[] selectedValues = hidSelectedValues.Value.Split(EditExternalPortalSystemField.ValueSeparator.ToCharArray());
            if (udfDef.Field == null)
            {
                // UserInt gets bit 1 when the field had to be created and bit 2 when it already
                // existed; OR keeps any bits set earlier.
                udfDef.NewEmptyField(true);
                udfDef.UserInt = udfDef.UserInt | 1;
            }
            else
            {
                udfDef.UserInt = udfDef.UserInt | 2;
            }

            MxTable fld = (MxTable)udfDef.Field;
            // Items are re-added in the definition's option order, not the posted order; posted
            // "C|A" against options A, B, C yields A then C. A value posted twice adds its option
            // twice, since the inner loop does not stop at a match.
            fld.Items.Clear();
            for (int i = 0; i < udfDef.Items.Count; i++)
            {
                Option item = udfDef.Items[i];
                for (int j = 0; j < selectedValues.Length; j++)
                {
                    if (selectedValues[j] == item.FieldValue )
                    {
                        fld.Items.Add(item);
                    }
                }
            }

            // Tries Update first and falls back to Insert when Update throws; every exception,
            // including a missing "maxAb" or "visitorKey" session entry, is swallowed so the
            // dialog still returns its value.
            if (_bInstantUpdate)
            {
                //Update the underlying Udf.  Do not show any errors
                try
                {
                    UdfAccess udfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(LoginString);
                    try
                    {
                        udfAccess.Update(fld, Session["visitorKey"].ToString());
                    }
                    catch (System.Exception)
                    {
                        try
                        {
                            udfAccess.Insert(fld, Session["visitorKey"].ToString());
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }  
            
            return fld.ToString();
        }

        /// <summary>
        /// Escapes backslashes and double quotes so the text fits inside a double-quoted script
        /// literal; a"b\c becomes a\"b\\c.
        /// </summary>
        private string ProcessString(string sInput)
        {
            string s = "";
            char c;
            for (int i = 0; i < sInput.Length; i++)
            {
                c = sInput[i];
                if (c == '\\')
                    s += "\\\\";
                else if (c == '\"')
                    s += "\\\"";
                else
                    s += c.ToString();
            }
            return s;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (LoginString == null)
                return ;

            string jsCache = "";
            string s = "window.returnValue=\"" + ProcessString(SaveData()).Replace("<", "\\u003c") +"\"; " + jsCache + "window.close();";
            // The final true makes ASP.NET wrap the code in script tags; the key "closing"
            // registers the block once per page.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closing", s, true);
        }

        protected override void OnInit(EventArgs e)
        {
            // The string manager must come from session before Page_Load, which uses it before its
            // try block.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            // OkButton's handler is attached during init so the postback click event reaches
            // OkButton_Click.
            InitializeComponent();
            base.OnInit(e);

        }
        
        /// <summary>
        ///		Wires up the page's event handlers.
        /// </summary>
        private void InitializeComponent()
        {    
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }
    }
}
