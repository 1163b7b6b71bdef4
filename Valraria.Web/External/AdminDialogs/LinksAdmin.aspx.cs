/*
 * Runs an administration dialog for link groups and their links, kept in a DataSet in the session:
 * table 0 holds groups (id, name) and table 1 holds links (group id, link id, display text, URL).
 * Each request checks the admin login, wraps the DataSet in a fresh ExtLinkAccess, and reloads it
 * from storage only on the first request. It then draws the group pane and an IFRAME showing
 * LinkList.aspx, and dispatches on the hidden editAction and curMode fields. The client function
 * switchLeftMenu writes those hidden fields and resubmits the form, so most actions take two
 * posts. The first post, in Add, Edit or Del mode, shows the edit panel; the second, in View mode,
 * applies the change, saves it through oLinksAcc and resets editAction to "None".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Summary description for LinksAdmin.
	/// </summary>
	public class LinksAdmin : System.Web.UI.Page, IRequiresSessionState
	{
        /// <summary>
        /// Hidden inputs carry the dialog state between posts; switchLeftMenu finds groupID,
        /// groupName, editAction, curMode and linkID by element id, so their ids must stay as they
        /// are.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden selKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden linkID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden groupID;
        /// <summary>
        /// Holds the group name in its EncodeJS form; every reader passes it through DecodeJS
        /// before showing it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden groupName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden currAction;
        protected System.Web.UI.HtmlControls.HtmlInputHidden selTopMenu;
        /// <summary>
        /// Holds one of the action constants below; DisplayContent switches on it, and a value that
        /// matches none of them shows the view panel.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden editAction;
        protected System.Web.UI.HtmlControls.HtmlInputHidden leadPos;
        /// <summary>
        /// Holds "Add", "Edit", "Del" or "View"; the action methods use it to tell the first post,
        /// which shows the edit panel, from the second, which applies the change.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden curMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden linkIDlist;

        protected System.Web.UI.WebControls.TableCell TopLeftCell;
        protected System.Web.UI.WebControls.TableCell TopMenuCell;
        protected System.Web.UI.WebControls.TableRow TopRow;
        protected System.Web.UI.WebControls.TableCell MenuTableLeftCell;
        protected System.Web.UI.WebControls.Image btnAddLink;
        protected System.Web.UI.WebControls.Image btnDelLink;
        protected System.Web.UI.WebControls.TableCell CornerMenuCell;
        protected System.Web.UI.WebControls.TableRow MenuRow;
        protected System.Web.UI.WebControls.TableCell GridHeader;
        protected System.Web.UI.WebControls.TableCell LeftMenuCell;
        protected System.Web.UI.WebControls.TableCell Content;
        protected System.Web.UI.WebControls.TableRow MainRow;
        protected System.Web.UI.WebControls.TableCell BottomLeft;
        protected System.Web.UI.WebControls.TableCell BottomRightCell;
        protected System.Web.UI.WebControls.TableRow BottomRow;
        protected System.Web.UI.WebControls.Table MainTable;
        protected System.Web.UI.WebControls.Panel panelView;
        protected System.Web.UI.WebControls.ImageButton btnClose;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label txtLabel;
        protected System.Web.UI.WebControls.Label txtURLLabel;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.Image btnSave;
        protected System.Web.UI.WebControls.Image btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel panelEdit;
        private string PortalRootName;
        protected System.Data.DataView dataView1;
        protected System.Web.UI.WebControls.Label chkLabel;
        /// <summary>
        /// Built by PrepareLinksDataGrid only while still null, so within one request the first
        /// table built is the one kept.
        /// </summary>
        private DataView dvView;
        protected DataGrid dgGroups = new DataGrid();
        private ConfigSettingAccess oCfgAcc;
        private AddressBookMaster m_Ab;
        private string LoginString;
        /// <summary>
        /// Set by DisplayLeftPane, either from the first group row or from the posted hidden
        /// fields; _groupName holds the decoded name, used when building the group buttons.
        /// </summary>
        private string _groupID = "";
        private string _groupName = "";
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        /// <summary>
        /// These values must match the action strings that callers of switchLeftMenu pass in,
        /// because DisplayContent dispatches on them by plain string comparison.
        /// </summary>
        const string actionNone = "None";
        const string actionAddGroup = "addGroup";
        const string actionDelGroup = "delGroup";
        const string actionEditGroup = "editGroup";
        const string actionAddLink = "addLink";
        const string actionDelLink = "delLink";
        const string actionEditLink = "editLink";

        // The links and their access are kept in the administrator's session, where the links list
        // (LinkList) reads them too.
        public static DataSet ds { get { return (DataSet)(HttpContext.Current.Session["_linksAdminDS"] ?? (HttpContext.Current.Session["_linksAdminDS"] = new DataSet())); } }
        /// <summary>
        /// Replaced on every Page_Load with a new ExtLinkAccess over ds, so it always wraps the
        /// current session DataSet.
        /// </summary>
        public static ExtLinkAccess oLinksAcc { get { return (ExtLinkAccess)HttpContext.Current.Session["_linksAcc"]; } set { HttpContext.Current.Session["_linksAcc"] = value; } }

        //used for string resources used in calls to java script
        private Valraria.Administrator.StrResourceMgr m_StrMgr = null;


/// <summary>
/// The order matters here. The login check comes first, and the session items must be read before
/// oLinksAcc is built. LoadLinks must fill ds before DisplayLeftPane reads table 0. DisplayLeftPane
/// runs before DisplayContent, so the group pane shows the state from before the action; actions
/// that change groups register a resubmit to redraw it.
/// </summary>
protected void Page_Load(object sender, System.EventArgs e)
{
    //load the strings we need
    m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

    // Sends the user to the timeout popup when there is no admin login, before any session value
    // is read.
    ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
    ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
    PortalRootName = ExternalSessionManagement.GetFullPageUrl(this, "");


    // Built from the hidden values as they were posted, before DisplayLeftPane may fill in the
    // first group. groupName is already in EncodeJS form, so it only gets JsString escaping here.
    btnAddLink.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+JsString(groupName.Value.ToString())+"','addLink','Add')");
    btnAddLink.Style.Add("cursor","pointer");
    btnDelLink.Attributes.Add("onclick","deleteLinks();");
    btnDelLink.Style.Add("cursor","pointer");

    btnSave.Style.Add("cursor","pointer");
    btnCancel.Style.Add("cursor","pointer");			

    // Requires "loginString" and "maxAb" in the session; if "loginString" is missing, ToString on
    // null throws.
    LoginString = Session["loginString"].ToString();
    m_Ab = (AddressBookMaster)Session["maxAb"];
    oCfgAcc = m_Ab.CreateConfigSettingAccess(LoginString);

    // Created before LoadLinks because LoadLinks reads the stored links through it.
    oLinksAcc = new ExtLinkAccess(ds,Session,this);

    // On the first request the session DataSet is rebuilt from storage; postbacks work on the copy
    // already in the session.
    if(!IsPostBack) //first time
    {
        LoadLinks();
    } 
                     
    DisplayLeftPane();
    DisplayContent();

    //add/del buttons
    //always make them vissible at first
    foreach(string key in btnDelLink.Style.Keys) {
        if (key.CompareTo("display")==0) {
            btnDelLink.Style.Remove("display");
            break;
        }
    }

    foreach(string key in btnAddLink.Style.Keys) {
        if (key.CompareTo("display")==0) {
            btnAddLink.Style.Remove("display");
            break;
        }
    }

    // An empty groupID means no group exists, for example when table 0 is empty, so links can be
    // neither added nor deleted.
    if(groupID.Value.ToString().Length==0) {
        btnDelLink.Style.Add("display","none");
        btnAddLink.Style.Add("display","none");
    }
    
    if(0<groupName.Value.ToString().Length)
    {
        // The hidden field holds the EncodeJS form, so the name is decoded first and then
        // HTML-encoded before going into the header text.
        GridHeader.Text = m_StrMgr.GetString(-1,"GEN_ADMIN_LINKS_INNER_TITLE") + " " + m_StrMgr.GetString(-1,"GEN_TXT_FOR") + " " +
            Server.HtmlEncode(ExternalSessionManagement.DecodeJS(this,groupName.Value.ToString()));
    }
    else
    {
        GridHeader.Text = m_StrMgr.GetString(-1,"GEN_ADMIN_LINKS_INNER_TITLE");
    }    
}

        /// <summary>
        /// Builds the group pane: a title row, a table with one row per group from table 0, and a
        /// row of group buttons. It adds this to LeftMenuCell and registers the switchLeftMenu
        /// script that every click handler on the page calls.
        /// </summary>
        private void DisplayLeftPane(){
            TableCell LeftCell = (TableCell)MainTable.FindControl("LeftMenuCell");
            Table tblInt = new Table();
            int i;

            for(i=0;i<=ds.Tables[0].Rows.Count-1;i++)
            {
                if(i==0)
                {
                    // On the first request, or when no group is selected, the first group becomes
                    // the current one. Otherwise the posted selection is kept. When table 0 is
                    // empty the loop never runs, and _groupID and the hidden fields stay as they
                    // are.
                    if((!IsPostBack)||(groupID.Value.ToString().Length==0))
                    {
                        //prefetch group id and group name
                        _groupID = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                        _groupName = ds.Tables[0].Rows[i].ItemArray[1].ToString();
                        // Written here, before the rows are built, because getGroupItemRow
                        // compares each row against groupID.Value to decide which row to bold.
                        groupID.Value = _groupID;
                        groupName.Value = ExternalSessionManagement.EncodeJS(this,_groupName);
                    }
                    else
                    {
                        _groupID = groupID.Value.ToString();
                        _groupName = ExternalSessionManagement.DecodeJS(this,groupName.Value.ToString());
                    }                  
                }
                tblInt.Rows.Add(getGroupItemRow(ds.Tables[0].Rows[i].ItemArray[0].ToString(),ds.Tables[0].Rows[i].ItemArray[1].ToString()));                
            }
            TableRow rowTitle = new TableRow();
            rowTitle.Cells.Add(new TableCell());
            rowTitle.Cells[0].VerticalAlign = VerticalAlign.Top;

            Image imgTitle = new Image();
            imgTitle.ImageUrl = "../Images/AdminDialogs/groupTitle.gif";
            imgTitle.BorderStyle = BorderStyle.None;
            rowTitle.Cells[0].Controls.Add(imgTitle);
            rowTitle.Cells[0].Height = System.Web.UI.WebControls.Unit.Pixel(12);
            rowTitle.Height = System.Web.UI.WebControls.Unit.Pixel(10);
            rowTitle.Width = System.Web.UI.WebControls.Unit.Percentage(100);

            TableRow rowTable = new TableRow();
            rowTable.Height = System.Web.UI.WebControls.Unit.Percentage(90);
            rowTable.Cells.Add(new TableCell());
            rowTable.Cells[0].HorizontalAlign = HorizontalAlign.Right;
            rowTable.Cells[0].VerticalAlign = VerticalAlign.Top;
            rowTable.Cells[0].Controls.Add(tblInt);

            //finally add buttons
            TableRow rowButtons = new TableRow();           
            rowButtons.Cells.Add(new TableCell());
            rowButtons.Cells[0].HorizontalAlign = HorizontalAlign.Right;
            rowButtons.Cells[0].VerticalAlign = VerticalAlign.Bottom;

            // While curMode starts with "Add" (adding a group or a link), the add, edit and delete
            // group buttons are left out so no second action can be started.
            if((curMode.Value==null)||(!curMode.Value.StartsWith("Add")))
            {
                Image imgAddGroup = new Image();
                imgAddGroup.ImageUrl = "../Images/AdminDialogs/btnAddGroup.gif";
                // The name is EncodeJS-encoded for the hidden field and then JsString-escaped so
                // it fits inside the single-quoted JavaScript literal.
                imgAddGroup.Attributes.Add("onclick","switchLeftMenu('"+JsString(_groupID.ToString())+"','"+
                    JsString(ExternalSessionManagement.EncodeJS(this,_groupName.ToString()))+"','addGroup','Add')");
                imgAddGroup.Style.Add("cursor","pointer");

                rowButtons.Cells[0].Controls.Add(imgAddGroup);
                rowButtons.Cells[0].Controls.Add(new LiteralControl("<br><br>"));

                Image imgEditGroup = new Image();
                imgEditGroup.ImageUrl = "../Images/AdminDialogs/btnEditGroup.gif";
                imgEditGroup.Attributes.Add("onclick","switchLeftMenu('"+JsString(_groupID)+"','"+
                    JsString(ExternalSessionManagement.EncodeJS(this,_groupName.ToString()))+"','editGroup','Edit')");
                imgEditGroup.Style.Add("cursor","pointer");

                rowButtons.Cells[0].Controls.Add(imgEditGroup);
                rowButtons.Cells[0].Controls.Add(new LiteralControl("<br><br>"));

                Image imgDelGroup = new Image();
                imgDelGroup.ImageUrl = "../Images/AdminDialogs/btnDeleteGroup.gif";
                imgDelGroup.Attributes.Add("onclick","switchLeftMenu('"+ JsString(_groupID) +"','"+JsString(ExternalSessionManagement.EncodeJS(this,_groupName.ToString()))
                    +"','delGroup','Del')");
                imgDelGroup.Style.Add("cursor","pointer");

                rowButtons.Cells[0].Controls.Add(imgDelGroup);
            }

            Table tblContainer = new SlimTable();
            tblContainer.Rows.Add(rowTitle);
            tblContainer.Rows.Add(rowTable);            
            tblContainer.Rows.Add(rowButtons);

            LeftCell.Controls.Add(tblContainer);
            // Registered under a fixed key, so calling DisplayLeftPane twice in one request still
            // emits the script once.
            RegisterLeftMenuScript();

        }

        /// <summary>
        /// Adds an IFRAME for LinkList.aspx with the URL-encoded groupid, action and mode, then
        /// runs the posted action and adds the Close button. The IFRAME URL is built before the
        /// action runs, so it carries the action and mode as posted, not the values an action
        /// resets them to.
        /// </summary>
        public void DisplayContent(){            
            string sCnt = "<IFRAME id=fmLinks name=fmLinks src=\"" +
                ExternalSessionManagement.GetFullPageUrl(this,"Dialogs/LinkList.aspx") + "?groupid=" + Server.UrlEncode(groupID.Value.ToString()) +"&action=" +
                Server.UrlEncode(editAction.Value.ToString()) + "&mode=" + Server.UrlEncode(curMode.Value.ToString()) + "\"" +
                " frameBorder=0 width=\"100%\" height=\"100%\" scrolling=auto></IFRAME>";            

            TableCell closeCell = (TableCell)MainTable.FindControl("BottomRightCell");
            TableCell cnt = (TableCell)MainTable.FindControl("Content");
            cnt.Controls.Add(new LiteralControl(sCnt));

            // Dispatches on the posted action; "None", an empty value or an unknown value falls to
            // the default and shows the view panel.
            switch(editAction.Value.ToString())
            {
                case(actionAddGroup):   AddGroup();     break;
                case(actionDelGroup):   DeleteGroup();  break;
                case(actionEditGroup):  EditGroup();    break;

                case(actionAddLink):    AddLink();      break;
                case(actionDelLink):    DeleteLink();   break;
                case(actionEditLink):   EditLink();     break;

                default:	      DisplayViewPanel(true); break;
            }
                            
            // finaly - the 'Close' button
            closeCell.Controls.Add(new LiteralControl(Images.SubmitButton("../Images/AdminDialogs/btnClose.gif","window.close()","","LinksAdmin")+"&nbsp;&nbsp;"));

        }

        /// <summary>
        /// Reset drops all tables and the schema. The schema from Config/ExternalLinksSchema.xml is
        /// read first so the tables and columns exist before the XML from ReadLinksToXml is loaded
        /// into them. The rest of the page relies on table order and column positions: table 0
        /// holds groups, table 1 holds links.
        /// </summary>
        private void LoadLinks(){
            ds.Reset();
            ds.ReadXmlSchema(Request.PhysicalApplicationPath+"/Config/ExternalLinksSchema.xml");

            string xml="";
            xml = oLinksAcc.ReadLinksToXml();
            StringReader xmlin = new StringReader(xml);
            ds.ReadXml(xmlin);
        }
        /// <summary>
        /// In "Add" mode it shows the edit panel with only the name field. Save posts addGroup/View
        /// and Cancel posts None/View. In "View" mode it validates the name, appends the group and
        /// saves.
        /// </summary>
        private void AddGroup()
        {            
            btnSave.Style.Add("cursor","pointer");
            btnCancel.Style.Add("cursor","pointer");
            
            switch(curMode.Value.ToString()){
            case("Add"):
                {                    
                    DisplayViewPanel(false);
                    Label1.Text = m_StrMgr.GetString(-1,"FLD_QUICKINFO_ADD_GROUP");
                    
                    txtLabel.Text = m_StrMgr.GetString(-1,"FLD_QUICKINFO_GROUP_NAME")+": ";
                    txtLabel.Visible = true;
                    txtName.Visible = true;
                    txtName.Text = "";                    
                    txtURL.Visible = false;                    
                    txtURLLabel.Visible = false;
                    
                    btnSave.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','addGroup','View')");
                    btnCancel.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','None','View')");
                    
                    break;
                } 

            case("View"):
                {                    
                    if(LinkNameValid())
                    {
                        // Only the name is set; column 0, the group id, is left null, so its value
                        // comes from how the schema defines that column.
                        object[] newRow = new object[2];
                        newRow[1] = txtName.Text.ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        ds.Tables[0].AcceptChanges();
                        SaveLinkSettings();
                        DisplayViewPanel(true);
                    }
                    else
                    {
                        string msg = "<script language=javascript>alert('" +
                            m_StrMgr.GetString(-1,"MSG_AdminSaveGroupNameMandatory") + "');</script>";
                        // Returning here leaves editAction as addGroup, so the action is not
                        // cleared after a failed validation.
                        Page.RegisterStartupScript("errormsg",msg);
                        return;
                    }

                    // Cleared so the next post does not add the group again.
                    editAction.Value = actionNone;
                    // The group pane was drawn before this action ran, so the form is resubmitted
                    // at startup to redraw it with the new group.
                    string s = "<script language=javascript>LinksAdmin.submit();</script>";
                    Page.RegisterStartupScript("refreshme",s);

                    break;
                }
            }
        }

        /// <summary>
        /// Finds the group row with a DataTable.Select filter on GroupID. In "Edit" mode it fills
        /// the name field from column 1; in "View" mode it writes the new name back, saves it, and
        /// updates the hidden groupName so the header shows the new name.
        /// </summary>
        private void EditGroup()
        {            
            if(groupID.Value.ToString().Length==0)
            {
                return;
            }
            //select target link
            DataRow[] aRow = ds.Tables[0].Select("GroupID="+groupID.Value.ToString());                                    
            

            btnSave.Style.Add("cursor","pointer");
            btnCancel.Style.Add("cursor","pointer");

            switch(curMode.Value.ToString()){
            case("Edit"):
                {                    
                    DisplayViewPanel(false);

                    Label1.Text = m_StrMgr.GetString(-1,"FLD_QUICKINFO_EDIT_GROUP");

                    txtLabel.Text = m_StrMgr.GetString(-1,"FLD_QUICKINFO_GROUP_NAME")+": ";
                    txtName.Visible = true;
                    try
                    {
                        // Inside try because the Select can return no rows; the read failure is
                        // then shown as an alert instead of ending the request.
                        txtName.Text = aRow[0].ItemArray[1].ToString();
                    }
                    catch(Exception esx)
                    {
                        SessionVars.Alert(this, "Error reading group name: "+esx.Message.ToString() );
                    }
                    txtURL.Visible = false;
                    txtURLLabel.Visible = false;

                    btnSave.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','editGroup','View')");
                    btnCancel.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','None','View')");
                    
                    break;
                }

            case("View"):
                {                    
                    if(LinkNameValid())
                    {
                        // ds.AcceptChanges below also ends this pending edit and commits it before
                        // SaveLinkSettings writes.
                        aRow[0].BeginEdit();
                        aRow[0][1] = txtName.Text.ToString();            
                        ds.AcceptChanges();
                        SaveLinkSettings();
                        // Page_Load builds the header after DisplayContent, so updating the hidden
                        // field here already changes this response's header.
                        groupName.Value = ExternalSessionManagement.EncodeJS(this,txtName.Text.ToString());
                        DisplayViewPanel(true);
                    }
                    else
                    {
                        string msg = "<script language=javascript>alert('" +
                            m_StrMgr.GetString(-1,"MSG_AdminSaveGroupNameMandatory") + "');</script>";
                        Page.RegisterStartupScript("errormsg",msg);
                        return;
                    }

                    editAction.Value = actionNone;
                    PrepareLinksDataGrid();

                    // Resubmits so the group pane, drawn before the rename, shows the new name.
                    string s = "<script language=javascript>LinksAdmin.submit();</script>";
                    Page.RegisterStartupScript("refreshme",s);
                    break;
                }
            }                      
        }

        /// <summary>
        /// Takes two steps. In "Del" mode it shows a confirmation naming the group; in "View" mode
        /// it removes the group row and every link row whose column 0 holds the same group id, then
        /// saves.
        /// </summary>
        private void DeleteGroup()
        {
            if(groupID.Value.ToString().Length==0)
            {
                return;
            }

            switch(curMode.Value.ToString())
            {
                case("Del"):
                    {                                    

                        string sGName="";
                        // Scans every group and keeps the name of the last row whose id matches;
                        // if none matches, the name stays empty.
                        for(int y=0;y<=ds.Tables[0].Rows.Count-1;y++)
                        {
                            if(ds.Tables[0].Rows[y].ItemArray[0].ToString()==groupID.Value.ToString())
                            {
                                sGName = ds.Tables[0].Rows[y][1].ToString();
                        }
                        }

                        DisplayViewPanel(false);
                        // The resource text holds a "<groupname>" placeholder, which is replaced
                        // with the name found above.
                        string s = m_StrMgr.GetString(-1,"MSG_AdminDeleteGroupConfirm").Replace("<groupname>",sGName);
                        Label1.Text = s;
                        txtLabel.Visible = false;
                        txtName.Visible = false;
                        txtURL.Visible = false;
                        txtURLLabel.Visible = false;

                        btnSave.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                            JsString(groupName.Value.ToString())+"','delGroup','View')");
                        btnCancel.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                            JsString(groupName.Value.ToString())+"','None','View')");
                        
                        break;
                    }

                case("View"):
                    {                        

                        DisplayViewPanel(true);

                        string xGroupId = groupID.Value.ToString();                        

                        try
                        {
                            // Group and link rows are matched on column 0 compared as strings; the
                            // Delete calls take effect once ds.AcceptChanges commits them.
                            for(int x=0;x<=ds.Tables[0].Rows.Count-1;x++)
                            {
                                if(ds.Tables[0].Rows[x].ItemArray[0].ToString()==xGroupId)
                                {
                                    ds.Tables[0].Rows[x].Delete();
                                }
                            }
                            for(int y=0;y<=ds.Tables[1].Rows.Count-1;y++)
                            {
                                if(ds.Tables[1].Rows[y].ItemArray[0].ToString()==xGroupId)
                                {
                                    ds.Tables[1].Rows[y].Delete();
                                }
                            }
                            // Clearing the selection makes DisplayLeftPane pick the first
                            // remaining group on the next request.
                            groupID.Value = "";
                            groupName.Value = "";
                            ds.AcceptChanges();
                        
                            SaveLinkSettings();	        

                            editAction.Value = actionNone;
                            DisplayLeftPane();
                            PrepareLinksDataGrid();
                            BindGrid();
                        }
                        catch(Exception dsex)
                        {
                            // Undoes row changes not yet committed by AcceptChanges and reports
                            // the provider message.
                            ds.RejectChanges();
                            SessionVars.Alert(this,"Failed to delete selected group. Provider message:"+dsex.Message );
                        }
                        // Registered on both success and failure so the dialog reloads from the
                        // session DataSet.
                        string s = "<script language=javascript>LinksAdmin.submit();</script>";
                        Page.RegisterStartupScript("refreshme",s);

                        break;
                    }
            }
        }

        /// <summary>
        /// Adds a link to the selected group. With no group selected it clears the action and mode
        /// and resubmits. In "Add" mode it shows the title and URL fields; in "View" mode it checks
        /// both and appends the link.
        /// </summary>
        private void AddLink()
        {
            if(groupID.Value.ToString().Length==0)
            {
                //Cannot add links to non existing group, cancel the action                
                curMode.Value  = "";
                editAction.Value  = "";
                string s = "<script language=javascript>LinksAdmin.submit();</script>";
                Page.RegisterStartupScript("refreshme",s);
                return;
            }
                
            btnSave.Style.Add("cursor","pointer");
            btnCancel.Style.Add("cursor","pointer");

            switch(curMode.Value.ToString())
            {
                case("Add"):
                    {                        
                        Label1.Text = m_StrMgr.GetString(-1,"FLD_LINKADM_ADD_LINK");
                        txtLabel.Text = m_StrMgr.GetString(-1,"GEN_TXT_TITLE")+": ";
                        txtLabel.Visible = true;                            
                        txtURLLabel.Text = m_StrMgr.GetString(-1,"GEN_TXT_URL")+": ";
                        txtURLLabel.Visible = true;
                        txtURL.Text = "http://";
                        txtURL.Visible = true;
                        txtName.Visible = true;
                        txtName.Text = "";
                        DisplayViewPanel(false);

                        btnSave.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                            JsString(groupName.Value.ToString())+"','addLink','View')");
                        btnCancel.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                            JsString(groupName.Value.ToString())+"','None','View')");
                        
                        break;
                    }

                case("View"):
                    {
                        if(LinkNameValid())
                        {
                            if(UrlValid())
                            {
                                // Columns follow table 1's order: [0] group id, [1] link id left
                                // null for the schema to define, [2] display text, [3] URL.
                                object[] newRow = new object[4];
                                //we are adding new link to currently selected group
                                newRow[0] = groupID.Value.ToString();
                                newRow[2] = txtName.Text.ToString()+"";
                                newRow[3] = txtURL.Text.ToString()+"";
                                ds.Tables[1].Rows.Add(newRow);
                                ds.Tables[1].AcceptChanges();
                                SaveLinkSettings();
                                DisplayViewPanel(true);
                            }
                            else
                            {
                                string msg = "<script language=javascript>alert('" +
                                    m_StrMgr.GetString(-1,"MSG_AdminSaveLinkUrlValid") + "');</script>";
                                Page.RegisterStartupScript("errormsg",msg);
                                return;
                            }
                        }
                        else
                        {
                            string msg = "<script language=javascript>alert('" +
                                m_StrMgr.GetString(-1,"MSG_AdminSaveLinkNameMandatory") + "');</script>";
                            Page.RegisterStartupScript("errormsg",msg);
                            return;
                        }

                        editAction.Value = actionNone;
                        
                        PrepareLinksDataGrid();
                        BindGrid();

                        break;
                    }

                default: break;
            }
        }

        /// <summary>
        /// Finds the link row with a Select filter on LinkID. In "Edit" mode it fills the title and
        /// URL from columns 2 and 3; in "View" mode it validates both, writes them back, commits
        /// and saves.
        /// </summary>
        private void EditLink()
        {
            if(linkID.Value.ToString().Length==0)
            {
                return;
            }
            //select target link
            DataRow[] aRow = ds.Tables[1].Select("LinkID="+linkID.Value.ToString());

            switch(curMode.Value.ToString()){
            case("Edit"):
                {                    
                    DisplayViewPanel(false);
                    
                    Label1.Text = m_StrMgr.GetString(-1,"FLD_LINKADMIN_EDIT_LINK");
                    txtLabel.Visible = true;
                    txtLabel.Text = m_StrMgr.GetString(-1,"GEN_TXT_TTILE")+": ";
                    txtURLLabel.Text = m_StrMgr.GetString(-1,"GEN_TXT_URL")+": ";
                    txtName.Visible = true;
                    txtURL.Visible = true;
                    txtURLLabel.Visible = true;
                    
                    try
                    {
                        txtName.Text = aRow[0].ItemArray[2].ToString();
                        txtURL.Text = aRow[0].ItemArray[3].ToString();
                    }
                    catch(Exception esx)
                    {
                        SessionVars.Alert(this,"Failed to read selected external link: "+esx.Message.ToString() );
                    }

                    // The link id is passed as the fifth argument so switchLeftMenu writes it to
                    // the hidden linkID field, which the "View" post then reads.
                    btnSave.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','editLink','View','"+JsString(linkID.Value.ToString())+"')");
                    btnCancel.Attributes.Add("onclick","switchLeftMenu('"+JsString(groupID.Value.ToString())+"','"+
                        JsString(groupName.Value.ToString())+"','None','View')");

					break;
                }

            case("View"):
                {
                    linkID.Value.ToString();
                    if(LinkNameValid())
                    {
                        if(UrlValid())
                        {
                            try
                            {
                                // EndEdit and AcceptChanges commit the row here; a failure is
                                // reported as an alert, and the code still goes on to commit and
                                // save.
                                aRow[0].BeginEdit();
                                aRow[0][2] = txtName.Text.ToString();            
                                aRow[0][3] = txtURL.Text.ToString();
                                aRow[0].EndEdit();
                                aRow[0].AcceptChanges();
                            }
                            catch(Exception esx)
                            {
                                SessionVars.Alert(this,"Error while updating external link: "+esx.Message.ToString() );
                            }

                            ds.Tables[1].AcceptChanges();
                            ds.AcceptChanges();
                        
                            SaveLinkSettings();        
                            DisplayViewPanel(true);                    
                        }
                        else
                        {
                            string msg = "<script language=javascript>alert('" +
                                m_StrMgr.GetString(-1,"MSG_AdminSaveLinkUrlValid") + "');</script>";
                            Page.RegisterStartupScript("errormsg",msg);
                            return;
                        }
                    }
                    else
                    {
                        string msg = "<script language=javascript>alert('" +
                            m_StrMgr.GetString(-1,"MSG_AdminSaveLinkNameMandatory") + "');</script>";
                        Page.RegisterStartupScript("errormsg",msg);
                        return;
                    }

                    editAction.Value = actionNone;
                    PrepareLinksDataGrid();
                    BindGrid();
					break;
                }
            }
        }

        /// <summary>
        /// Does nothing in "Del" mode. In "View" mode it returns to the view panel and clears the
        /// action. Neither branch changes ds.
        /// </summary>
        private void DeleteLink()
        {            
            if(linkID.Value.ToString().Length==0)
            {
                return;
            }
            switch(curMode.Value.ToString())
				
            {
                case("Del"):
                    {                                           
                        break;
                    }
                
                case("View"):
                    {                        
                        DisplayViewPanel(true);
                        editAction.Value = actionNone;
                        break;
                    }
            }
        }

        /// <summary>
        /// True shows the view panel and hides the edit panel; false does the reverse, so exactly
        /// one panel is visible.
        /// </summary>
        private void DisplayViewPanel(bool blDo)
        {
            panelView.Visible = blDo;
            panelEdit.Visible = !blDo;
        }

        /// <summary>
        /// The row of the selected group loses every attribute, including the hover handlers and
        /// pointer cursor from createGroupRow, and is shown bold. Every other row gets the list
        /// item class and a click handler that selects that group with action None and mode View.
        /// </summary>
        private TableRow getGroupItemRow(string iGroupID,string sGroupName)
        {            
            TableRow row = createGroupRow("", sGroupName);
            //common clientSide expression
            if(iGroupID == groupID.Value.ToString())
            {
                //remove all other attributes for this item
                row.Attributes.Clear();
                row.Style.Add("font-weight","bold");
            }
            else 
            {
                row.CssClass = "contact_list_item";
                
                
                //row highlight and event support
                row.Attributes.Add("onclick","switchLeftMenu('"+Server.UrlEncode(iGroupID) + "','"+ExternalSessionManagement.EncodeJS(this,sGroupName)+
                    "','None','View')");
            }
            
            return row;                            
        }

        /// <summary>
        /// Builds a two-cell row: a narrow cell with the image tag and a cell with the label. The
        /// label is cut to 12 characters plus "...", so "Engineering Links" (17 characters) becomes
        /// "Engineering ...".
        /// </summary>
        private TableRow createGroupRow(string imageTag, string label)
        {
            TableRow row = new TableRow();
            row.Cells.Add(new TableCell());
            row.Cells.Add(new TableCell());

            row.Cells[0].Text = "&nbsp;" + imageTag;
            if(label.Length>12)
            {
                label = label.Substring(0,12) + "..."; ;
            }
            row.Cells[1].Text = label;
            row.Cells[0].Width = System.Web.UI.WebControls.Unit.Percentage(1.0);
            

            //row highlight
            row.Attributes.Add("onMouseOver","prevColor=this.style.backgroundColor;this.style.backgroundColor='"+Images.HighLightColor+"'");
            row.Attributes.Add("onMouseOut","this.style.backgroundColor=prevColor");
            row.Style.Add("cursor","pointer");

            return row;  
        }


        /// <summary>
        /// Copies the links of the selected group from table 1 into a five-column table of display
        /// text, URL, group id, link id and edit image. URLs over 40 characters are cut to 40 plus
        /// "...", so a 55-character URL shows 43 characters. Any exception is shown as an alert.
        /// </summary>
        private void PrepareLinksDataGrid(){      
            DataTable t = new DataTable("Links");
            try
            {
                DataColumn[] cols = new DataColumn[5];
                cols[0] = new DataColumn("DisplayText");
                cols[1] = new DataColumn("URL");
                cols[2] = new DataColumn("GroupID");
                cols[3] = new DataColumn("LinkID");
                cols[4] = new DataColumn("Img");
                t.Columns.AddRange(cols);

                string shortUrl;
                for (int i = 0; i <= ds.Tables[1].Rows.Count - 1; i++) 
                {
                    if(groupID.Value.ToString() == ds.Tables[1].Rows[i].ItemArray[0].ToString())
                    {
                        if(40 < ds.Tables[1].Rows[i].ItemArray[3].ToString().Length)
                        {
                            shortUrl = ds.Tables[1].Rows[i].ItemArray[3].ToString().Substring(0,40)+"...";
                        }
                        else
                        {
                            shortUrl = ds.Tables[1].Rows[i].ItemArray[3].ToString();
                        }

                        // The image's onclick passes the link id unquoted as the fifth argument to
                        // switchLeftMenu, so it arrives as a number.
                        object[] row = new object[5] {//DisplayText
                                                                 ds.Tables[1].Rows[i].ItemArray[2].ToString(),
                                                                 //URL
                                                                 shortUrl,
                                                                 //GroupID
                                                                 ds.Tables[1].Rows[i].ItemArray[0].ToString(),
                                                                 //LinkID
                                                                 ds.Tables[1].Rows[i].ItemArray[1].ToString(),
                                                                 //image
                                                 "<img src=\"../../Images/Popup/AdminDialogs/btnEdit_small.gif\" onclick=switchLeftMenu('"
                                                                 +JsString(groupID.Value.ToString())+"','"+JsString(groupName.Value.ToString())
                                                                 +"','editLink','Edit',"+ds.Tables[1].Rows[i].ItemArray[1].ToString()+")>"
                                                            };
                        t.Rows.Add(row);
                    }
                }                
                if(dvView == null)
                {
                    dvView = new DataView(t);
                }                
            }
            catch(Exception ex)
            {
                SessionVars.Alert(this, ex.ToString());
            }
        }


        private void BindGrid()
        {
            
        }

        /// <summary>
        /// Hands persistence to the ExtLinkAccess built in Page_Load over the session DataSet;
        /// callers first commit their row changes with AcceptChanges.
        /// </summary>
        private void SaveLinkSettings(){
            oLinksAcc.Save();
        }

        /// <summary>
        /// HttpUtility.JavaScriptStringEncode escapes quotes, backslashes and control characters,
        /// so the value can sit inside the single-quoted literals of the onclick handlers.
        /// </summary>
        private static string JsString(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// Checks the same txtName field for both group names and link titles; the name is valid
        /// only when it holds non-whitespace text.
        /// </summary>
        private bool LinkNameValid()
        {
            bool valid = false;
            if(0<txtName.Text.Trim().Length)
            {
                valid = true;
            }
            return valid;               
        }

        private bool UrlValid()
        {
            bool valid = false;
            if((0<txtURL.Text.Trim().Length)&&(txtURL.Text.Trim().ToUpper().CompareTo("HTTP://")!=0))
            {	
                if((txtURL.Text.ToUpper().IndexOf("HTTP://")==0)||(txtURL.Text.ToUpper().IndexOf("HTTPS://")==0)||
                    (txtURL.Text.ToUpper().IndexOf("FTP://")==0)||(txtURL.Text.ToUpper().IndexOf("MAILTO:")==0))
                {
                    valid = true;
                }
            }
            return valid;
        }


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
            // Page_Load is attached after base.OnInit, so it runs through the Load event like any
            // other handler.
            this.Load += new System.EventHandler(this.Page_Load);
		}

        /// <summary>
        /// Emits switchLeftMenu(s, sName, action, view, linkid). The if before groupID covers only
        /// the next block, so groupName is always overwritten while groupID changes only when s is
        /// non-empty. linkID is written unless linkid equals ''. The function then points the
        /// parent's LinksAdmin form at this page and submits it.
        /// </summary>
        private void RegisterLeftMenuScript()
        {
            string script = "<script language=javascript>function switchLeftMenu(s,sName,action,view,linkid)";
            script +=	"\t{";    
            script += "if(!(s==''))";
            script += "{document.getElementById(\"groupID\").value = s;}";
            script += "{document.getElementById(\"groupName\").value = sName;}";        
            script += "document.getElementById(\"editAction\").value = action;";                
            script += "document.getElementById(\"curMode\").value=view;";
            script += "if(!(linkid==''))";
            script += "{document.getElementById(\"linkID\").value=linkid;}";
            script += "\t\t\tparent.LinksAdmin.action='" + ExternalSessionManagement.GetFullPageUrl(this,"/Dialogs/LinksAdmin.aspx") + "';";
            script += "parent.LinksAdmin.submit();";
            script += "\t\t}";
            script += "\t</script>";

                RegisterClientScriptBlock("switchLeftMenu",script);	
        }

    private void InitializeComponent()
    {
        this.btnClose.Click += new System.Web.UI.ImageClickEventHandler(this.btnClose_Click);
    }

        #endregion

        private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Skips header, separator and footer items, which have no data cells, and copies the text
        /// of the fifth cell into the item's chkLabel label.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            switch(e.Item.ItemType) {
                case ListItemType.Header:
                case ListItemType.Separator:
                case ListItemType.Footer:
                    return;
            }            

            string strURL = ((TableCell)e.Item.Controls[4]).Text;
            Label lbl = (Label)e.Item.FindControl("chkLabel");
            lbl.Text = strURL;
        }

        private void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        /// <summary>
        /// Rebinds after a page change so the grid shows the newly selected page.
        /// </summary>
        private void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            BindGrid();
        }

        private void btnClose_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }

	}
}
