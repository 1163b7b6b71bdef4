/*
 * Runs a dialog where the user reorders icon bar sections and chooses which ones are shown. On
 * first load it copies the saved order and hidden lists from session into working "_Local" copies,
 * and PopulateList builds the checkbox list from those copies. The move buttons rebuild the order
 * from the current items, swap the highlighted section with its neighbour, store the result in the
 * local keys and repopulate. Only OK writes the lists back to the saved session keys and closes
 * the window with a return value of "1". The highlighted section travels between requests in
 * hidSelectedSection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;
using Valraria.Data;
using Valraria.Employee.UserControls.Private.Interface;

namespace Valraria.Employee.Dialogs.Preferences
{
	public class IconBarProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Holds the id of the highlighted section; PopulateList sets it to the first listed id
        /// when empty, and the move handlers read it to know which item to shift.
        /// </summary>
        protected HiddenField hidSelectedSection;
        protected HiddenField hidFirstItem;
        protected HiddenField hidLastItem;
        protected CheckBoxList cklSections;
        protected Button btnMoveUp;
        protected Button btnMoveDown;
        protected Table Table1;
        protected Button OkButton;
        protected Button CancelButton;
        protected HtmlForm Form1;

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringInnerTitle = "";

        private StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Called from OnInit, so the button captions and titles are set before Page_Load and
		/// before any postback handler runs.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_ICONBARSECTION_TITLE");
            interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ICONBARSECTION_HEADER");
            btnMoveUp.Text = m_StrResMgr.GetString(-1, "GEN_ICONBARSECTION_MOVEUP");
            btnMoveDown.Text = m_StrResMgr.GetString(-1, "GEN_ICONBARSECTION_MOVEDOWN");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// DataBind comes after the title fields are assigned, so any binding expressions that
			// read them get the resource strings.
			DataBind();
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
        } 

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A missing "maxAb" entry is treated as an expired session: the script submits the
            // opener's form, returns 'sessionexpired' and closes, and the return skips all other
            // setup.
            if (Session["maxAb"] == null)
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
                return;
            }
            if (!this.IsPostBack)
            {
                ArrayList OrderList = new ArrayList();
                // Copies the saved lists into new lists, so moves change only the local copies and
                // the saved lists stay as they were until OK is clicked.
                foreach (string CurrentItem in (ArrayList)Session["iconBarPropertyToSave_Order"])
                    OrderList.Add(CurrentItem.ToString());
                ArrayList HiddenList = new ArrayList();
                foreach (string CurrentItem in (ArrayList)Session["iconBarPropertyToSave_Hidden"])
                    HiddenList.Add(CurrentItem.ToString());
                Session["iconBarPropertyToSave_Order_Local"] = OrderList;
                Session["iconBarPropertyToSave_Hidden_Local"] = HiddenList;
                this.PopulateList();
            }
            // The Cancel button runs the client function window_close, and no server code copies
            // the local lists back to the saved keys.
            CancelButton.Attributes.Add("onclick", " window_close(); ");
            Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        /// <summary>
        /// Populate the list
        /// </summary>
        private void PopulateList()
        {
            User loggedInUser = (User)Session["loggedInUser"];
            cklSections.Items.Clear();
            // The sections table feeds both passes below; only rows whose visibleInIconBar is
            // "Yes" (case-insensitive) are listed.
            DataTable T = IconBarSections.GetIconBarSections(this, false);
            Session["IconBarData"] = null;

            ArrayList HiddenList = (ArrayList)Session["iconBarPropertyToSave_Hidden_Local"];
            ArrayList OrderList = (ArrayList)Session["iconBarPropertyToSave_Order_Local"];
            // The copy takes only the column names, so values are carried over through ItemArray.
            DataTable OrderedData = new DataTable("shortcuts");
            foreach (DataColumn Col in T.Columns)
                OrderedData.Columns.Add(Col.ColumnName);
            // First pass adds visible rows in the order of OrderList; ids match case-sensitively,
            // and ids with no matching row are skipped.
            foreach (string CurrentItem in OrderList)
            {
                foreach (DataRow Row in T.Rows)
                    if (string.Compare(Row["visibleInIconBar"].ToString(), "Yes", true) == 0)
                    {
                        string ID = Row["id"] as string;
                        if (string.Compare(ID, CurrentItem) == 0)
                        {
                            DataRow NewRow = OrderedData.NewRow();
                            NewRow.ItemArray = Row.ItemArray;
                            OrderedData.Rows.Add(NewRow);
                        }
                    }
            }
            // Second pass appends visible rows missing from OrderList in table order: with
            // OrderList [B, A] and visible rows A, B, C the result is B, A, C.
            foreach (DataRow Row in T.Rows)
                if (string.Compare(Row["visibleInIconBar"].ToString(), "Yes", true) == 0)
                {
                    string ID = Row["id"] as string;
                    if (!OrderList.Contains(ID))
                    {
                        DataRow NewRow = OrderedData.NewRow();
                        NewRow.ItemArray = Row.ItemArray;
                        OrderedData.Rows.Add(NewRow);
                    }
                }
            foreach (DataRow Row in OrderedData.Rows)
            {
                string title = Row["title"].ToString();
                string id = Row["id"].ToString();
                // With no highlighted section yet, the first row becomes the highlighted one.
                if (hidSelectedSection.Value.Length == 0)
                    hidSelectedSection.Value = id;
                ListItem li = new ListItem(title, id);
                // An item starts checked unless its id is in the hidden list, so checked means
                // shown.
                li.Selected = HiddenList.Contains(id) ? false : true;
                // The highlighted section gets the inverted style; every other item is reset to
                // the plain style on each rebuild.
                if (hidSelectedSection.Value.CompareTo(id) == 0)
                    li.Attributes.Add("style","color:white;background-color:blue;font-weight:bold;");
                else
                    li.Attributes.Add("style","color:black;background-color:white;font-weight:normal;");
                // The id is written into the script call, so clicking an item sends its id to the
                // client function SelectItem.
                li.Attributes.Add("onclick", "SelectItem(\"" + id + "\")");
                cklSections.Items.Add(li);
            }
            if (cklSections.Items.Count > 0)
            {
                btnMoveUp.Enabled = btnMoveDown.Enabled = OkButton.Enabled = true;
                // When an order list exists, the first and last positions come from it rather than
                // from the displayed items.
                if (OrderList.Count > 0)
                {
                    hidFirstItem.Value = OrderList[0].ToString();
                    hidLastItem.Value = OrderList[OrderList.Count - 1].ToString();
                    if (hidSelectedSection.Value == hidFirstItem.Value)
                        this.btnMoveUp.Enabled = false;
                    if (hidSelectedSection.Value == hidLastItem.Value)
                        this.btnMoveDown.Enabled = false;
                }
                else
                {
                    hidFirstItem.Value = cklSections.Items[0].Value;
                    hidLastItem.Value = cklSections.Items[cklSections.Items.Count - 1].Value;
                    // CheckBoxList.SelectedIndex gives the lowest index of a checked item.
                    if (cklSections.SelectedIndex == 0)
                        btnMoveUp.Enabled = false;
                    if (cklSections.SelectedIndex == cklSections.Items.Count - 1)
                        btnMoveDown.Enabled = false;
                }
            }
            else
            {
                // With no visible sections, moving and OK are both turned off.
                btnMoveUp.Enabled = btnMoveDown.Enabled = OkButton.Enabled = false;
            }

        }

		#region OK Button Click
		/// <summary>
		/// The current item order becomes the saved order, and each unchecked item becomes hidden;
		/// the checked states come from the posted-back form.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
            //Get the list back.....
            ArrayList HiddenList = new ArrayList();
            ArrayList OrderList = new ArrayList();
            foreach (ListItem CurrentItem in cklSections.Items)
            {
                OrderList.Add(CurrentItem.Value);
                if (!CurrentItem.Selected)
                    HiddenList.Add(CurrentItem.Value);
            }
            Session["iconBarPropertyToSave_Order"] = OrderList;
            Session["iconBarPropertyToSave_Hidden"] = HiddenList;
            // This flag is set only on OK, so nothing sets it when the dialog is cancelled.
            Session["iconBarPropertyToSave_DialogActivated"] = "true";
            this.RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close();"));
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// The interface strings are set first, then handlers are wired so postbacks reach
		/// OkButton_Click and the move handlers, and base.OnInit runs last.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// 
			// SetInterfaceStrings and other initializers
			//
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
            this.btnMoveDown.Click += new EventHandler(btnMoveDown_Click);
            base.OnInit(e);

		}

        /// <summary>
        /// Both ref arguments are replaced with new lists, so whatever the caller passed in is
        /// discarded.
        /// </summary>
        private void GetLists(ref ArrayList hiddenList, ref ArrayList orderList)
        {
            hiddenList = new ArrayList();
            orderList = new ArrayList();
            foreach (ListItem el in cklSections.Items)
            {
                orderList.Add(el.Value);
                if (!el.Selected)
                    hiddenList.Add(el.Value);
            }
        }

        /// <summary>
        /// Moves the highlighted id one place later: when it is met it is held back, and the next
        /// id is added first with the held id after it. For [A, B, C] with B highlighted: A is
        /// added, B is held, then C and B are added, giving [A, C, B].
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            //Get the list back.....
            ArrayList hiddenList = new ArrayList();
            ArrayList orderList = new ArrayList();
            ArrayList newOrderList = new ArrayList();
            GetLists(ref hiddenList, ref orderList);
            // An empty string means nothing is held.
            string lastOne = "";
            foreach (string id in orderList)
            {
                if (id.CompareTo(hidSelectedSection.Value) == 0)
                {
                    lastOne = id;
                    continue;
                }
                newOrderList.Add(id);
                if (0 < lastOne.Length)
                {
                    newOrderList.Add(lastOne);
                    lastOne = "";
                }
            }
            // If the highlighted id was last, it is still held after the loop and goes back to the
            // end, so the order is unchanged.
            if (0 < lastOne.Length)
                 newOrderList.Add(lastOne);
            Session["iconBarPropertyToSave_Order_Local"] = newOrderList;
            // The hidden list comes from the current checkboxes, so check changes made before the
            // move are kept.
            Session["iconBarPropertyToSave_Hidden_Local"] = hiddenList;
            // PopulateList reads the local keys, so they must be written before this call.
            PopulateList();
        }

        /// <summary>
        /// Moves the highlighted id one place earlier by reversing the list, applying the same
        /// hold-and-swap as btnMoveDown_Click, and reversing back. For [A, B, C] with B
        /// highlighted: [C, B, A] becomes [C, A, B], which reverses to [B, A, C].
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            //Get the list back.....
            ArrayList hiddenList = new ArrayList();
            ArrayList orderList = new ArrayList();
            ArrayList newOrderList = new ArrayList();
            GetLists(ref hiddenList, ref orderList);
            orderList.Reverse();
            string lastOne = "";
            foreach (string id in orderList)
            {
                if (id.CompareTo(hidSelectedSection.Value) == 0)
                {
                    lastOne = id;
                    continue;
                }
                newOrderList.Add(id);
                if (0 < lastOne.Length)
                {
                    newOrderList.Add(lastOne);
                    lastOne = "";
                }
            }
            if (0 < lastOne.Length)
                newOrderList.Add(lastOne);
            // The second reverse puts the list back into display order.
            newOrderList.Reverse();
            // As in btnMoveDown_Click, the local keys are written before PopulateList reads them.
            Session["iconBarPropertyToSave_Order_Local"] = newOrderList;
            Session["iconBarPropertyToSave_Hidden_Local"] = hiddenList;
            PopulateList();
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
