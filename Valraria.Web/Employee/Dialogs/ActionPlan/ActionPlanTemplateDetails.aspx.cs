/*
 * Runs a dialog page that creates, modifies or copies an action plan template. A template has a
 * name, a description, full and read access choices, and a grid of appointment and task
 * activities, each scheduled as a day, week or month offset before or after the plan start. On
 * first load the page checks the session, builds data-access objects from the session's
 * AddressBookMaster, and loads a template, a copy or a blank plan. Its appointment and task lists
 * go into session, so later postbacks read them back through RetrieveActivities, change the
 * selected activity through ModifyActivityInformation, and rebuild the grid. OKButton_Click
 * validates the form, inserts or updates the plan, writes each appointment's stored description
 * and product and category UDFs, and closes the window with return value "1".
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria;
using Valraria.Structures;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Data;
using Karamasoft.WebControls.UltimateSpell;

public partial class Dialogs_ActionPlan_ActionPlanTemplateDetails : System.Web.UI.Page
{
    /// <summary>
    /// Taken from session in OnInit, before any other handler runs. Every label, title and message
    /// on the page is looked up in it with the en-US global index.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Created in InitializeDBConnection from the session AddressBookMaster using LoginString,
    /// together with uAccess and optAccess. They stay null when the login check fails, so nothing
    /// that uses them may run on that path.
    /// </summary>
    private ActionPlanAccess apAccess;
    private OptionAccess optAccess;
    private Valraria.Data.UserAccess uAccess;
    private AddressBookMaster abMaster;
    private string LoginString;
    /// <summary>
    /// Comes from the "key" request value when a template is being edited. For copies and new
    /// plans, PopulateTemplateForm replaces it with the key of a freshly built ActionPlan(true),
    /// which PrepareJavascript then embeds in the client script that creates activities.
    /// </summary>
    private string CurrentPlanKey;
    /// <summary>
    /// Set from "key2copy" only when no "key" value is present, so a request that carries both
    /// loads the "key" template.
    /// </summary>
    private string Plan2CopyKey = String.Empty;
    private string CopyOfLocalizedString;
    /// <summary>
    /// Holds "_ADD", "_MOD" or "_COPY" from the APLibraryMode request value. It chooses the title,
    /// the access dropdown defaults, and whether OK inserts or updates the plan.
    /// </summary>
    private string dialogMode;
    /// <summary>
    /// Set by PopulateTemplateForm only on the initial request. When nothing was loaded,
    /// SetDropdownsValues puts a new plan here, so the dropdown code that runs afterwards can read
    /// its fields.
    /// </summary>
    private ActionPlan currentAP;

    /// <summary>
    /// Running index of data rows during grid binding. ActivitiesDataGrid_ItemDataBound uses it for
    /// row IDs and click handlers and increments it once per item row.
    /// </summary>
    private int r_id;
    /// <summary>
    /// Working lists of the template's activities, read back from session keys
    /// "!_CurrentActionPlanAppointments" and "!_CurrentActionPlanTasks" by RetrieveActivities.
    /// </summary>
    private AppointmentList Appts;
    private TaskList Tasks;
    private User CurrentUser;
    /// <summary>
    /// Filled in OnInit from the resource manager and exposed to the page markup, which is why
    /// these are protected.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";

    /// <summary>
    /// Upper-cased "src" query value. "SCHEDULEDIALOG" keeps the session activities as they are and
    /// supplies a suggested name and description.
    /// </summary>
    private string CallSource = String.Empty;
    private string SuggestedActionPlanName = String.Empty;
    private string SuggestedActionPlanDescription = String.Empty;

    /// <summary>
    /// Set only by InitializeDBConnection when CheckLogin throws UnauthorizedAccessException.
    /// Postback handlers check it and either throw or alert before touching data.
    /// </summary>
    private bool IsSessionExpired = false;

    protected void Page_Load( object sender, EventArgs e )
    {
        // Cleared before the query string is parsed, so only this request's values apply.
        CallSource = string.Empty;
        SuggestedActionPlanName = string.Empty;
        SuggestedActionPlanDescription = string.Empty;
        
        // Registers the startup script that SessionVars.ClientIDDeclaration builds for the
        // TemplateName textbox.
        ClientScript.RegisterStartupScript( this.GetType(), "id_decl1", SessionVars.ClientIDDeclaration(this.TemplateName) );

        string aStoreKeyForPlanCallerDialogSelectedName = "__selectedActionPlanName";

        // Declares the client variable SelectedActionPlanName, which holds the session key name
        // "__selectedActionPlanName". PopulateTemplateForm and TemplateName_TextChanged store the
        // current template name under that same key.
        ClientScript.RegisterStartupScript( this.GetType(), "id_decl2", string.Format( "var SelectedActionPlanName=\"{0}\";", aStoreKeyForPlanCallerDialogSelectedName ), true );

        if ( !MaxData.IsNullOrIsEmpty( Request.QueryString["src"] ) )
        {
            this.CallSource = Request.QueryString["src"];
            // Upper-casing makes the "SCHEDULEDIALOG" test below match any letter case in the
            // query string.
            this.CallSource = this.CallSource.ToUpper();

            if ( this.CallSource == "SCHEDULEDIALOG" )
            {
                if ( !MaxData.IsNullOrIsEmpty( Request.QueryString["name"] ) )
                {
                    // Name and description arrive URL-encoded. They are truncated to the field
                    // maximums only on the blank new-plan path of PopulateTemplateForm.
                    this.SuggestedActionPlanName = Server.UrlDecode( Request.QueryString["name"] );
                }

                if ( !MaxData.IsNullOrIsEmpty( Request.QueryString["desc"] ) )
                {
                    this.SuggestedActionPlanDescription = Server.UrlDecode( Request.QueryString["desc"] );
                }
            }
        }

        //	 If this is a new session (expired) then don't allow them to
        //	 access the page and they end up in a bad state.  They need
        //	 to log in first.
        if ( Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null )
        {
            // From a schedule dialog, the expired session only registers a script that closes the
            // window, and the rest of Page_Load still runs. Any other caller sees the
            // expired-session panel instead of the main panel, and loading stops.
            if ( this.CallSource == "SCHEDULEDIALOG" )
            {
                this.Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "__close", "window.close();", true );
            }
            else
            {
                panelExpiredSession.Visible = true;
                MainPanel.Visible = false;
                pageTitle.Text = "Action Plan template";
                return;
            }
        }

        Plan2CopyKey = string.Empty;
        // Disables caching so that reopening the dialog always requests fresh template data.
        Response.Cache.SetCacheability( HttpCacheability.NoCache );

        // InitializeDBConnection returns false only when CheckLogin throws
        // UnauthorizedAccessException. In that case no strings, dropdowns or data are loaded, and
        // handlers see IsSessionExpired.
        if ( InitializeDBConnection() )
        {
            SetInterfaceStrings();

            CurrentPlanKey = string.Empty;

            // Request[] searches the query string, form, cookies and server variables. A non-empty
            // "key" takes precedence over "key2copy".
            if ( Request["key"] != null && Request["key"] != "" )
            {
                CurrentPlanKey = Request["key"];
            }
            else if ( !MaxData.IsNullOrIsEmpty( Request["key2copy"] ) )
            {
                Plan2CopyKey = Request["key2copy"];
            }

            if ( Request["APLibraryMode"] != null && Request["APLibraryMode"] != "" )
            {
                dialogMode = Request["APLibraryMode"];
            }

            // Every mode other than "_MOD", including a missing mode, gets the add title.
            if ( dialogMode == "_MOD" )
            {
                pageTitle.Text = m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "GEN_ACTIONPLANLIBRARYTEMPLATE_MODIFY_TITLE" );
            }
            else
            {
                pageTitle.Text = m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "GEN_ACTIONPLANLIBRARYTEMPLATE_ADD_TITLE" );
            }

            // The order matters. The date dropdowns must hold items before PopulateTemplateForm
            // binds the grid, because binding selects the first row and sets their SelectedIndex
            // through SelectScheduleActivity. PopulateTemplateForm must run before
            // PrepopulateDropdowns and SetDropdownsValues, which read the currentAP it sets.
            // PrepareJavascript needs the final CurrentPlanKey.
            if ( !IsPostBack )
            {
                ClearActivitiesSession();
                PrepopulateDateDropdowns();
                PopulateTemplateForm();
                PrepopulateDropdowns();
                SetDropdownsValues();
                PrepareJavascript();
                SetButtonsMode();
            }

            // Reset after the initial bind, so grids bound later by postback event handlers (which
            // run after Load) number their rows from 0 again.
            r_id = 0;
            MaintainScrollPositionOnPostBack = true;
        }
    }

    /// <summary>
    /// Gives the session empty appointment and task lists and clears the data held by
    /// ActionAppointmentDataManager. A call from a schedule dialog leaves all of this in place.
    /// </summary>
    private void ClearActivitiesSession()
    {
        if ( CallSource != "SCHEDULEDIALOG" )
        {
            Session["!_CurrentActionPlanAppointments"] = new AppointmentList();
            Session["!_CurrentActionPlanTasks"] = new TaskList();

            ActionAppointmentDataManager actionActivities = new ActionAppointmentDataManager( this.Session );
            actionActivities.Clear();
        }
    }

    /// <summary>
    /// Item values are the unit codes 0 = day, 1 = week, 2 = month used by BuildActivityStart and
    /// DateOffsetToInt32. SelectScheduleActivity uses the stored unit code directly as
    /// SelectedIndex, so the item order must stay the same. In DateOffsetPosition, index 1 means a
    /// negative offset.
    /// </summary>
    private void PrepopulateDateDropdowns()
    {
        DateOffsetUnit.Items.Clear();
        DateOffsetUnit.Items.Add( new ListItem( "Day(s)", "0" ) );
        DateOffsetUnit.Items.Add( new ListItem( "Week(s)", "1" ) );
        DateOffsetUnit.Items.Add( new ListItem( "Month(s)", "2" ) );

        DateOffsetPosition.Items.Clear();
        DateOffsetPosition.Items.Add( new ListItem( "After Plan Start Date", "0" ) );
        DateOffsetPosition.Items.Add( new ListItem( "Before Plan Start Date", "1" ) );
    }

    /// <summary>
    /// Binds FullAccess and ReadAccess to option lists from optAccess.ReadList. Each list is built
    /// from the loaded plan's Owner or ReadAccess field, or from a default ActionPlan's field when
    /// nothing was loaded, plus a flag for add or copy mode. Items show DisplayValue and carry
    /// FieldValue.
    /// </summary>
    private void PrepopulateDropdowns()
    {
        ActionPlan defaultActionPlanForNewEntry = new ActionPlan();

        // True for add and copy modes; "_MOD" and a missing mode give false.
        bool isNew = ( dialogMode == "_ADD" || dialogMode == "_COPY" );

        bool allowPublicEntries = CurrentUser.Rights.AllowPublicEntries.Value;

        OptionList ownerOptionList;

        if ( currentAP != null )
        {
            ownerOptionList = optAccess.ReadList( currentAP.Owner, isNew );
        }
        else
        {
            ownerOptionList = optAccess.ReadList( defaultActionPlanForNewEntry.Owner, isNew );
        }

        FullAccess.DataSource = ownerOptionList;
        FullAccess.DataTextField = "DisplayValue";
        FullAccess.DataValueField = "FieldValue";
        FullAccess.DataBind();

        OptionList readOptionList;

        if ( currentAP != null )
        {
            readOptionList = optAccess.ReadList( currentAP.ReadAccess, isNew );
        }
        else
        {
            readOptionList = optAccess.ReadList( defaultActionPlanForNewEntry.ReadAccess, isNew );
        }

        ReadAccess.DataSource = readOptionList;
        ReadAccess.DataTextField = "DisplayValue";
        ReadAccess.DataValueField = "FieldValue";
        ReadAccess.DataBind();
    }

    /// <summary>
    /// Picks the access selections. With public-entry rights, or in "_MOD", the plan's stored
    /// values are used. In "_ADD" both lists select the current user's key. Other modes use the
    /// plan's values but fall back to the current user when a value is empty; for example, copying
    /// a plan whose Owner is "" selects CurrentUser.Key in FullAccess.
    /// </summary>
    private void SetDropdownsValues()
    {
        if ( currentAP == null )
        {
            // With nothing loaded, a new plan requested by the current user supplies the default
            // field values.
            currentAP = new ActionPlan();
            currentAP.RequestedBy.Value = CurrentUser.Key;
        }

        bool allowPublicEntries = CurrentUser.Rights.AllowPublicEntries.Value;

        if ( allowPublicEntries )
        {
            SelectDropdown( this.FullAccess, currentAP.Owner.Value );
            SelectDropdown( this.ReadAccess, currentAP.ReadAccess.Value );
        }
        else
        {
            if ( dialogMode.Equals( "_MOD" ) )
            // Mod
            {
                SelectDropdown( this.FullAccess, currentAP.Owner.Value );
                SelectDropdown( this.ReadAccess, currentAP.ReadAccess.Value );
            }
            else if ( dialogMode.Equals( "_ADD" ) )
            // Add
            {
                SelectDropdown( this.FullAccess, CurrentUser.Key );
                SelectDropdown( this.ReadAccess, CurrentUser.Key );
            }
            else
            // when limited rights - default select fullaccess to current user and readaccess to current user
            {
                if ( currentAP.Owner.Value.Equals( string.Empty ) )
                // when owner is empty
                {
                    SelectDropdown( this.FullAccess, CurrentUser.Key );
                }
                else
                {
                    SelectDropdown( this.FullAccess, currentAP.Owner.Value );
                }

                if ( currentAP.ReadAccess.Value.Equals( string.Empty ) )
                // when read access is empty
                {
                    SelectDropdown( this.ReadAccess, CurrentUser.Key );
                }
                else
                {
                    SelectDropdown( this.ReadAccess, currentAP.ReadAccess.Value );
                }
            }
        }
    }

    /// <summary>
    /// Fills the form on the initial request along one of three paths: edit an existing template
    /// (CurrentPlanKey), copy one (Plan2CopyKey), or start a blank plan. Each path leaves the
    /// activity lists in session, binds the grid, and ends by recording the RequestedBy key, the
    /// text length limits and the template name.
    /// </summary>
    private void PopulateTemplateForm()
    {
        ActionPlan apl = null;
        // whether from query or created new.
        UdfDefinitionList udfs;
        UdfDefinition ProductUdf;
        UdfDefinition CategoryUdf;
        AppointmentAccess appointmentAccess;
        DetailFieldAccess udfAccess;
        ActionAppointmentDataManager dataManager;

        if ( CurrentPlanKey != string.Empty )
        {
            // Only the first template in the returned list is used. An empty list leaves apl null,
            // and the exception below is thrown.
            ActionPlanList aplList = apAccess.ReadTemplateList( CurrentPlanKey );

            if ( aplList.Count > 0 )
            {
                apl = aplList[0];
            }

            if ( apl != null )
            {
                this.__currkey.Value = apl.Key;
                // Stored values are HTML-decoded for display. OKButton_Click later saves the
                // textbox text as typed.
                this.TemplateName.Text = Server.HtmlDecode( apl.Name.Value );
                this.Description.Text = Server.HtmlDecode( apl.Description.Value );

                this.currentAP = apl;

                Appts = apAccess.ReadTemplateAppointmentList( apl.Key );
                Tasks = apAccess.ReadTemplateTaskList( apl.Key );

                // The loaded activities replace the session lists, so that later postbacks edit
                // these objects.
                Session["!_CurrentActionPlanAppointments"] = Appts;
                Session["!_CurrentActionPlanTasks"] = Tasks;
                
                PopulateActivitiesGrid();
            }
            else
            {
                throw new Exception( "Action Plan Template not found." );
            }
        }
        else if ( Plan2CopyKey != string.Empty )
        {
            ActionPlanList aplList = apAccess.ReadTemplateList( Plan2CopyKey );


            if ( aplList.Count > 0 )
            {
                apl = aplList[0];
            }

            if ( apl != null )
            {
                // A copy started from a schedule dialog takes the suggested name and description
                // instead of the source's.
                if ( this.CallSource == "SCHEDULEDIALOG" )
                {
                    apl.Name.Value = this.SuggestedActionPlanName;
                    apl.Description.Value = this.SuggestedActionPlanDescription;
                    this.TemplateName.Text = Server.HtmlDecode( apl.Name.Value );
                }
                else
                {
                    // Other copies keep the source name with CopyOfLocalizedString in front of it,
                    // which SetInterfaceStrings must already have loaded.
                    this.TemplateName.Text = CopyOfLocalizedString + Server.HtmlDecode( apl.Name.Value );
                }
                
                this.Description.Text = Server.HtmlDecode( apl.Description.Value );

                this.currentAP = apl;

                // For a regular copy, each source appointment's product and category UDFs and its
                // description are stored in ActionAppointmentDataManager under the appointment
                // key. OKButton_Click later writes them against the new plan's adjusted
                // appointment keys.
                if ( this.CallSource != "SCHEDULEDIALOG" )
                {
                    Appts = apAccess.ReadTemplateAppointmentList( apl.Key );
                    Tasks = apAccess.ReadTemplateTaskList( apl.Key );

                    dataManager = new ActionAppointmentDataManager( this.Session );
                    appointmentAccess = abMaster.CreateAppointmentAccess( this.LoginString );
                    udfAccess = abMaster.CreateDetailFieldAccess( this.LoginString );

                    foreach( Appointment appt in Appts )
                    {
                        udfs = udfAccess.ReadUdfDefinitionAndUdfList( appt.Key, true );
                        ProductUdf = null;
                        CategoryUdf = null;

                        SetProductCategory( udfs, 
                                            ref ProductUdf, 
                                            ref CategoryUdf, 
                                            false );

                        // The uNew flag makes SaveOneUDF insert these fields rather than update or
                        // delete them.
                        ProductUdf.UserInt |= (int)XUdfUserSettings.uNew;

                        CategoryUdf.UserInt |= (int)XUdfUserSettings.uNew;
                                                
                        string activityText = appointmentAccess.GetDescription( appt.Key );
                            
                        dataManager.Store( appt.Key, 
                                           ProductUdf,
                                           CategoryUdf,
                                           activityText );
                    }

                    Session["!_CurrentActionPlanAppointments"] = Appts;
                    Session["!_CurrentActionPlanTasks"] = Tasks;
                }
                else
                {
                    dataManager = new ActionAppointmentDataManager( this.Session );
                    // From a schedule dialog the data already held by the manager is kept, and all
                    // of its UDFs are flagged as new so that they are inserted on save.
                    dataManager.SetFlagForUdfs( (int)XUdfUserSettings.uNew );
                }

                PopulateActivitiesGrid();

                // The copy gets a fresh plan object whose key becomes CurrentPlanKey. From here
                // apl refers to this new plan, so the RequestedBy value stored below is the
                // current user.
                apl = new ActionPlan( true ); // as this is a new plan
                CurrentPlanKey = apl.Key;

                apl.RequestedBy.Value = CurrentUser.Key;
            }
            else
            {
                throw new Exception( "Action Plan Template not found." );
            }
        }
        else
        {
            // Blank new plan. The session lists are reset except when the call comes from a
            // schedule dialog, whose activities are shown in the grid.
            if ( this.CallSource != "SCHEDULEDIALOG" )
            {
                Session["!_CurrentActionPlanAppointments"] = new AppointmentList();
                Session["!_CurrentActionPlanTasks"] = new TaskList();
            }

            apl = new ActionPlan( true ); // as this is a new plan
            CurrentPlanKey = apl.Key;

            apl.RequestedBy.Value = CurrentUser.Key;

            if ( this.CallSource == "SCHEDULEDIALOG" )
            {
                // Suggested values are cut to the field maximum; for example, a 70-character name
                // with MaximumCharacters 50 keeps its first 50 characters.
                if (this.SuggestedActionPlanName.Length > apl.Name.MaximumCharacters )
                {
                    this.SuggestedActionPlanName = this.SuggestedActionPlanName.Substring( 0, apl.Name.MaximumCharacters );
                }
                
                apl.Name.Value = this.SuggestedActionPlanName;

                if ( this.SuggestedActionPlanDescription.Length > apl.Description.MaximumCharacters )
                {
                    this.SuggestedActionPlanDescription = this.SuggestedActionPlanDescription.Substring( 0, apl.Description.MaximumCharacters );
                }
                
                apl.Description.Value = this.SuggestedActionPlanDescription;
                
                this.TemplateName.Text = this.SuggestedActionPlanName;
                this.Description.Text = this.SuggestedActionPlanDescription;
            }

            PopulateActivitiesGrid();
        }

        // OKButton_Click reads this session value back only when the client sets
        // IsRequestedByChanged to "1".
        Session["ActionPlanTemplate_!RequestedByKey"] = apl.RequestedBy.Value;

        this.TemplateName.MaxLength = apl.Name.MaximumCharacters;
        this.Description.MaxLength = apl.Description.MaximumCharacters;

        // Matches the session key announced to client script in Page_Load;
        // TemplateName_TextChanged keeps it current on later postbacks.
        Session["__selectedActionPlanName"] = this.TemplateName.Text;
    }

    /// <summary>
    /// Walks the UDF definitions and returns, through the ref parameters, the ones whose TypeId is
    /// the product type and the category type, passing each through ClearTableUdf first. If several
    /// definitions share a type, the last one seen is returned. If none matches, the ref value
    /// stays as the caller passed it.
    /// </summary>
    private void SetProductCategory( UdfDefinitionList udfs,
                                     ref UdfDefinition ProductUdf,
                                     ref UdfDefinition CategoryUdf,
                                     bool clear )
    {
        bool productIdentified = false;
        bool categoryIdentified = false;

        foreach ( UdfDefinition udf in udfs )
        {
            if ( udf.TypeId == (int)XUdfUserSettings.udfProduct)
            {
                ProductUdf = ClearTableUdf( udf, clear );
            }

            if ( udf.TypeId == (int)XUdfUserSettings.udfCategory)
            {
                CategoryUdf = ClearTableUdf( udf, clear );
            }

            if ( productIdentified == true &&
                 categoryIdentified == true )
            {
                break;
            }
        }
    }

    /// <summary>
    /// When clear is true and Field is set, Field is cast to MxTable and its items are removed. The
    /// same definition object is always returned.
    /// </summary>
    private UdfDefinition ClearTableUdf( UdfDefinition udf, bool clear )
    {
        if ( clear == true &&
             udf.Field != null )
        {
            ( (MxTable)udf.Field ).Items.Clear();
        }

        return udf;
    }

    /// <summary>
    /// Selects the item whose value equals value. An empty value is replaced by the logged-in
    /// user's key unless the list contains an item with text "Public" and an empty value; ListItem
    /// equality compares both text and value. If no item matches, the selection is left unchanged.
    /// </summary>
    private void SelectDropdown( DropDownList Dropdown, string value )
    {
        if ( value == "" &&
             Dropdown.Items.Contains( new ListItem( "Public", "" ) ) == false )
        {
            value = ( (User)Session["loggedInUser"] ).Key;
        }

        ListItem emptyStringOption = Dropdown.Items.FindByValue( value );

        if ( emptyStringOption != null )
        {
            emptyStringOption.Selected = true;
        }

        // When FullAccess has an empty-valued selection, ReadAccess is enabled only if that
        // selection is not the first item.
        if ( FullAccess.SelectedValue == string.Empty )
        {
            ReadAccess.Enabled = ( FullAccess.SelectedIndex > 0 );
        }
    }

    /// <summary>
    /// Rebuilds the grid from the session lists. Each appointment and then each task becomes a row
    /// with three localized display columns, an integer SortingColumn and a hidden Key. Sorting
    /// DefaultView on SortingColumn shows the activities in schedule order whatever their type.
    /// </summary>
    private void PopulateActivitiesGrid()
    {
        RetrieveActivities();

        DataColumn[] Columns = { new DataColumn( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "GEN_ACTIONPLANLIBRARY_GridCol_Activity" ) ),
                                new DataColumn( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "GEN_ACTIONPLANLIBRARY_GridCol_FromStartDate" ) ),
                                new DataColumn( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "GEN_ACTIONPLANLIBRARY_GridCol_AssignedTo" ) ),
                                new DataColumn("SortingColumn"),
                                new DataColumn("Key")
                               };

        DataTable dataTable = new DataTable();
        dataTable.Columns.AddRange( Columns );

        // SortingColumn is typed Int32 so the sort is numeric. As strings, "14" would sort before
        // "7".
        dataTable.DefaultView.Table.Columns[3].DataType = System.Type.GetType( "System.Int32" );

        DataRow dataRow;

        if ( Appts != null )
        {
            foreach ( Appointment appt in Appts )
            {
                dataRow = dataTable.NewRow();
                dataRow[0] = this.BuildActivityText( appt );
                dataRow[1] = this.BuildActivityStart( appt );
                dataRow[2] = this.BuildActivityAssignedTo( appt );
                // Converts the offset to approximate days; for example, 2 weeks before is -2 with
                // unit 1, giving -14, and 1 month after gives 30, so the first sorts ahead of the
                // second.
                dataRow[3] = this.DateOffsetToInt32( appt.DateOffset.Value, appt.DateOffsetUnit.Value );
                dataRow[4] = appt.Key;
                dataTable.Rows.Add( dataRow );
            }
        }

        if ( Tasks != null )
        {
            foreach ( Task task in Tasks )
            {
                dataRow = dataTable.NewRow();
                dataRow[0] = this.BuildActivityText( task );
                dataRow[1] = this.BuildActivityStart( task );
                dataRow[2] = this.BuildActivityAssignedTo( task );
                dataRow[3] = this.DateOffsetToInt32( task.DateOffset.Value, task.DateOffsetUnit.Value );
                dataRow[4] = task.Key;
                dataTable.Rows.Add( dataRow );
            }
        }

        if ( dataTable.Rows.Count >= 0 )
        {
            dataTable.DefaultView.Sort = "SortingColumn";

            ActivitiesDataGrid.DataSource = dataTable.DefaultView;
            ActivitiesDataGrid.DataBind();

            // On first load, row 0 is recorded as current and a client call to selectCurRow is
            // scheduled after 100 ms. On postbacks, the side panel is refreshed for the key
            // already held in currentActivityKey.
            if ( !IsPostBack )
            {
                currentActivityRow.Value = "0";
                this.Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "select1stRow", "<script defer=\"defer\">" + "setTimeout('selectCurRow()',100);" + "</script>", false );
            }
            else
            {
                DisplayActivityInformation( this.currentActivityKey.Value );
            }
        }

        // Must run after DataBind, because SetButtonsMode reads the grid's item count.
        SetButtonsMode();
    }

    /// <summary>
    /// Both lists come back null when the session keys are absent; callers that loop over them rely
    /// on earlier code having stored them.
    /// </summary>
    private void RetrieveActivities()
    {
        Appts = (AppointmentList)Session["!_CurrentActionPlanAppointments"];
        Tasks = (TaskList)Session["!_CurrentActionPlanTasks"];
    }

    /// <summary>
    /// Builds the HTML for the activity cell: a type icon named after the runtime type (for example
    /// iconTask.gif), a response icon from IconType, and the HTML-encoded text passed through
    /// MaxData.TrimLongString with limit 48. Other types show the "Unknown activity type" text.
    /// </summary>
    private string BuildActivityText( object ActivityObj )
    {
        string text = "Unknown activity type: " + ActivityObj.GetType().Name;
        string responseIcon = "";

        string ls_ActivityObjectType = ActivityObj.GetType().Name;

        string imageString = string.Format( "<img src='../../images/icon{0}.gif' style='margin-right:2px;' />",
                                            ls_ActivityObjectType );

        if ( ls_ActivityObjectType == "Appointment" )
        {
            Appointment appointment = (Appointment)ActivityObj;
            text = Server.HtmlEncode( appointment.Text.Value );
            responseIcon = iconType( appointment.IconType.Value.ToString() );
        }
        else if ( ls_ActivityObjectType == "Task" )
        {
            Task task = (Task)ActivityObj;
            text = Server.HtmlEncode( task.Text.Value );
            responseIcon = iconType( task.IconType.Value.ToString() );
        }

        text = MaxData.TrimLongString( text, 48 );

        return string.Format( "<div style='overflow:hidden;white-space:nowrap;width:330px;vertical-align:top;'>{0}{1}{2}</div>",
                              imageString, responseIcon, text );
    }

    /// <summary>
    /// Formats an offset for display; for example, DateOffset -3 with unit 1 gives "3 week(s)
    /// Before", and 2 with unit 0 gives "2 day(s) After". A unit outside 0 to 2 leaves the unit
    /// word blank.
    /// </summary>
    private string BuildActivityStart( object ActivityObj )
    {
        string DateOffset = "0";
        string OffsetUnit = "";
        string Direction = "After";
        string ls_ActivityObjectType = ActivityObj.GetType().Name;
        int DateOffsetInt32 = 0;
        int OffsetUnitInt32 = 0;

        if ( ls_ActivityObjectType == "Appointment" )
        {
            Appointment appointment = (Appointment)ActivityObj;
            DateOffsetInt32 = appointment.DateOffset.Value;
            OffsetUnitInt32 = appointment.DateOffsetUnit.Value;
        }
        else if ( ls_ActivityObjectType == "Task" )
        {
            Task task = (Task)ActivityObj;
            DateOffsetInt32 = task.DateOffset.Value;
            OffsetUnitInt32 = task.DateOffsetUnit.Value;
        }

        if ( DateOffsetInt32 < 0 )
        {
            Direction = "Before";
            DateOffsetInt32 *= -1; // to avoid a double negative
        }

        switch ( OffsetUnitInt32 )
        {
            case 0: OffsetUnit = "day"; break;
            case 1: OffsetUnit = "week"; break;
            case 2: OffsetUnit = "month"; break;
        }

        DateOffset = DateOffsetInt32.ToString();

        return string.Format( "{0} {1}(s) {2}", DateOffset, OffsetUnit, Direction );
    }

    private string BuildActivityAssignedTo( object ActivityObj )
    {
        return BuildActivityAssignedTo( ActivityObj, true );
    }

    /// <summary>
    /// Appointments list their members' display names joined by ", ". A member whose key equals
    /// ActionPlan.ComposeGenericCurrentUserKey() shows as "Current User", and a member with an
    /// empty name is looked up by key. Tasks show the owner's display name. With EncloseTags the
    /// result is trimmed to 20 characters inside a 130px div for the grid; without it, the plain
    /// text goes to the AssignedTo box.
    /// </summary>
    private string BuildActivityAssignedTo( object ActivityObj, bool EncloseTags )
    {
        string assignedTo = string.Empty;
        string ls_ActivityObjectType = ActivityObj.GetType().Name;

        string currentUserKey;
        string displayName;

        if ( ls_ActivityObjectType == "Appointment" )
        {
            currentUserKey = ActionPlan.ComposeGenericCurrentUserKey();

            Appointment appointment = (Appointment)ActivityObj;

            foreach ( AppMember am in appointment.Users )
            {
                displayName = am.DisplayName;

                if ( am.Key == currentUserKey )
                {
                    displayName = "Current User";
                }

                if ( displayName == string.Empty )
                {
                    displayName = MaxData.GetUserDisplayNameByKey( this, uAccess, am.Key );
                }

                if ( assignedTo == string.Empty )
                {
                    assignedTo = displayName;
                }
                else
                {
                    assignedTo = assignedTo + ", " + displayName;
                }
            }
        }
        else if ( ls_ActivityObjectType == "Task" )
        {
            Task task = (Task)ActivityObj;
            assignedTo = MaxData.GetUserDisplayNameByKey( this, uAccess, task.Owner.Value );
        }

        if ( EncloseTags )
        {
            return string.Format( "<div style='overflow:hidden;white-space:nowrap;width:130px;'>{0}</div>",
                                    MaxData.TrimLongString( assignedTo, 20 ) );
        }
        else
        {
            return assignedTo;
        }
    }

    /// <summary>
    /// Gives an approximate day count used only for sorting. Weeks multiply by 7 and months by 30
    /// (3 months gives 90), and any unit other than 1 or 2 counts as days.
    /// </summary>
    private int DateOffsetToInt32( int offset, int offsetUnit )
    {
        switch ( offsetUnit )
        {
            case 1: // weeks
                return offset * 7;

            case 2: // months
                return offset * 30;

            default: // 0 - days
                return offset;
        }
    }

    /// <summary>
    /// An empty or "0" icon type gives the spacer image. Its string ends the src value and adds a
    /// 15px width once it is placed inside the img tag, so the text stays aligned. Any other value
    /// N gives calendar/iconN_off.gif.
    /// </summary>
    private string iconType( string iconType )
    {
        string imageName = "../../images/spacer.gif' width='15px";

        const String ICONImageFormat      = "../../images/calendar/icon{0}_off.gif";

        if ( iconType != ""
             && iconType != "0" )
        {
            imageName = string.Format( ICONImageFormat, iconType );
        }

        return "<img src='" + imageName + "' style='margin-right:4px' />";
    }

    /// <summary>
    /// Returns false, with IsSessionExpired set, when CheckLogin throws
    /// UnauthorizedAccessException. Otherwise it creates the plan, user and option access objects
    /// from the session AddressBookMaster with the login string returned by CheckLogin.
    /// </summary>
    private bool InitializeDBConnection()
    {
        try
        {
            // get the current user login
            this.LoginString = Valraria.Employee.UserAccess.CheckLogin( this );
        }
        catch ( System.UnauthorizedAccessException )
        {
            this.IsSessionExpired = true;
            return false;
        }

        this.abMaster      = ( AddressBookMaster ) Session[ "maxAb" ];
        this.apAccess      = this.abMaster.CreateActionPlanAccess( this.LoginString );
        this.uAccess       = this.abMaster.CreateUserAccess( this.LoginString );
        this.optAccess     = this.abMaster.CreateOptionAccess( this.LoginString );
        // The cached sorted user list is passed in from session (null on the first request) and
        // the list the object returns is stored back, so later requests reuse it.
        this.optAccess.SetSortedUserList( Session[ "__optionAccessUserCache" ] );
        Session[ "__optionAccessUserCache" ] = this.optAccess.GetSortedUserList();

        CurrentUser = (User)Session["loggedInUser"];
        // Copies the current user's key into the currentUserKey hidden field.
        this.currentUserKey.Value = this.CurrentUser.Key;

        return true;
    }

    /// <summary>
    /// Loads every button and label caption, the delete confirmation text and the "copy of" prefix,
    /// always from the en-US index. Page_Load calls this before PopulateTemplateForm, which needs
    /// CopyOfLocalizedString.
    /// </summary>
    private void SetInterfaceStrings() 
    {
        const int enus = (int)SupportedLanguages.enusLangGlobalIndex;

        this.AddButton.Text                                = this.m_StrResMgr.GetString( enus, "GEN_ACTIONPLANTEMPLATE_ADD" ) + " >>";
        this.ModifyButton.Text                            = m_StrResMgr.GetString( enus, "GEN_DIALOG_MODIFY" );
        this.DeleteButton.Text                            = this.m_StrResMgr.GetString( enus, "GEN_DIALOG_DELETE" );
        this.UltimateSpell.SpellButton.Text               = this.m_StrResMgr.GetString( enus, "GEN_DIALOG_SPELLING" );
        this.OKButton.Text                                = this.m_StrResMgr.GetString( enus, "GEN_DIALOG_OK" );
        this.CancelButton.Text                            = this.m_StrResMgr.GetString( enus, "GEN_DIALOG_CANCEL" );
        this.DescriptionLabel.Text                        = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_DESCRIPTION" );
        this.TemplateAccessLabel.Text                     = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_TEMPLATE_ACCESS" );
        this.FullAccessLabel.Text                         = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_FULL_ACCESS" );
        this.ReadAccessLabel.Text                         = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_READ_ACCESS" );
        this.PropertiesButton.Text                        = this.m_StrResMgr.GetString( enus, "GEN_DOC_PROPERTIES" );
        this.PersonalCheckBox.Text                        = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANTEMPLATE_PERSONAL" );
        this.AssignedToLabel.Text                         = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANTEMPLATE_ASSIGNED_TO" );
        this.ScheduleActivityLabel.Text                   = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANTEMPLATE_SCHEDULE_ACTIVITY" );
        this.TemplateActivitiesLabel.Text                 = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_TEMPLATE_ACTIVITIES" );
        this.TemplateNameLabel.Text                       = this.m_StrResMgr.GetString( enus, "FLD_ACTIONPLANLIBRARY_TEMPLATE_NAME" );

        this.confirmationDeleteMessage.Value              = this.m_StrResMgr.GetString( enus, "MSG_ACTIONPLANLIBRARY_DELETE_ACTIVITY_CONFIRM" );

        this.ddAddAppointment.InnerText                   = m_StrResMgr.GetString( enus, "GEN_PLANTEMPLATE_ADD_APP" );
        this.ddAddTask.InnerText                          = this.m_StrResMgr.GetString( enus, "GEN_PLANTEMPLATE_ADD_TASK" );

        this.CopyOfLocalizedString                        = this.m_StrResMgr.GetString( enus, "MSG_ACT_COPY_OF" );

    }

    /// <summary>
    /// A "Public" or empty full-access value disables ReadAccess and resets it to its first item.
    /// Any other value enables it.
    /// </summary>
    protected void FullAccess_SelectedIndexChanged( object sender, EventArgs e )
    {
        string fa = FullAccess.SelectedValue;

        if ( fa == "Public" || fa == "" )
        {
            this.ReadAccess.Enabled = false;
            this.ReadAccess.SelectedIndex = 0;
        }
        else
        {
            this.ReadAccess.Enabled = true;
        }
    }
    /// <summary>
    /// Runs before Load. It must set m_StrResMgr first, because the session strings below and all
    /// later lookups use it.
    /// </summary>
    protected override void OnInit( EventArgs e )
    {
        this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        this.interfaceStringSessionTimeout = m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_LINK_SESSION_TIME_OUT" );
        this.interfaceStringSessionExpired = m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_LINK_SESSION_EXPIRED" );
        this.interfaceStringExpireReason = m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_LINK_SESSION_EXPIRED_REASON" );

        this.ActivitiesDataGrid.ItemDataBound += new DataGridItemEventHandler( this.ActivitiesDataGrid_ItemDataBound );

        this.TemplateName.TextChanged += new EventHandler( TemplateName_TextChanged );

        this.Unload += new EventHandler( Dialogs_ActionPlan_ActionPlanTemplateDetails_Unload );

        // All four activity editing controls send their change events to ActivityControlsChanged,
        // which writes the side panel values into the selected activity.
        DateOffsetUnit         .SelectedIndexChanged += new EventHandler( ActivityControlsChanged );
        DateOffsetPosition     .SelectedIndexChanged += new EventHandler( ActivityControlsChanged );
        DateOffset             .TextChanged          += new EventHandler( ActivityControlsChanged );
        PersonalCheckBox       .CheckedChanged       += new EventHandler( ActivityControlsChanged );

        // CheckLogin's result is not used here, and an UnauthorizedAccessException is ignored;
        // InitializeDBConnection repeats the check in Load and records the outcome.
        try
        {
            Valraria.Employee.UserAccess.CheckLogin( this );
        }
        catch ( System.UnauthorizedAccessException )
        {
        }
    }

    /// <summary>
    /// The grid is rebuilt only when ModifyActivityInformation reports that a field actually
    /// changed.
    /// </summary>
    private void ActivityControlsChanged( object sender, EventArgs e )
    {
        if ( IsSessionExpired )
        {
            throw new Exception( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED" ) );
        }
        else
        {
            if ( ModifyActivityInformation() )
            {
                PopulateActivitiesGrid();
            }
        }
    }

    /// <summary>
    /// Sets the grid width to 520px when it holds more than 6 rows and to 540px otherwise.
    /// </summary>
    private void Dialogs_ActionPlan_ActionPlanTemplateDetails_Unload( object sender, EventArgs e )
    {
        if ( ActivitiesDataGrid.Items.Count > 6 )
        {
            ActivitiesDataGrid.Width = Unit.Pixel( 520 );
        }
        else
        {
            ActivitiesDataGrid.Width = Unit.Pixel( 540 );
        }
    }

    /// <summary>
    /// Keeps the session copy of the template name equal to the textbox.
    /// </summary>
    private void TemplateName_TextChanged( object sender, EventArgs e )
    {
        Session["__selectedActionPlanName"] = this.TemplateName.Text;
    }

    private static string EncodeJsString( string value )
    {
        if ( value == null )
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder( value.Length );

        foreach ( char c in value )
        {
            if ( c < 0x20 || c == '"' || c == '\'' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029' )
            {
                sb.Append( "\\u" ).Append( ( (int)c ).ToString( "x4" ) );
            }
            else
            {
                sb.Append( c );
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Adds the client functions createTask and createAppt, both carrying the encoded
    /// CurrentPlanKey, so that activities created in the child dialogs are linked to this plan.
    /// Each returns true only when its modal dialog returns '1'. createAppt also passes the
    /// template name currently in the textbox, found by its ClientID.
    /// </summary>
    private void PrepareJavascript() 
    {
        string encodedPlanKey = EncodeJsString( CurrentPlanKey );

        string javascr = @"
				function createTask ()
				{
					var key = escape(""" + encodedPlanKey + @""");	// this has been set in the .cs code
					var result = window.showModalDialog(""../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&key=""  + key, 
						window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1');
				}

				function createAppt ()
				{
					var key = escape(""" + encodedPlanKey + @""");	// this has been set in the .cs code
					var aPlanName = escape(document.getElementById ('" + TemplateName.ClientID + @"').value);
					var sApptDlgUrl = ""../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&src=AB&forActivities=1&aptemplate=1&s=Appointment&linkKey="" + key + ""&__selectedActionPlanName="" + aPlanName;
					var result = window.showModalDialog( sApptDlgUrl, window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1');
				}
			";

        // A LiteralControl added at run time is not recreated on postback, which is why
        // OKButton_Click calls this method again.
        scriptHolder.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( javascr ) ) );
    }
    /// <summary>
    /// Saves the template. An expired session ends the request with an exception during async
    /// postbacks, which ScriptManager1_AsyncPostBackError passes to the client, or with an alert
    /// and window close on a full postback.
    /// </summary>
    protected void OKButton_Click( object sender, EventArgs e )
    {
        if ( this.IsSessionExpired )
        {
            if ( this.IsAsync )
            {
                throw new Exception( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED" ) );
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "sessionexpiredmessage", "alert('" + m_StrResMgr.GetString((int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED") + "');window.returnValue='1';window.close();", true);
                return;
            }
        }

        PrepareJavascript();

        // Reloads the session lists and applies any pending side-panel edits to the selected
        // activity, so unsaved changes are not lost.
        RetrieveActivities();

        previousActivityKey.Value = currentActivityKey.Value;

        ModifyActivityInformation();

        // The fresh plan supplies the length limits for validation and is the object inserted for
        // add and copy. In "_MOD" it is replaced by the stored template.
        ActionPlan apl  = new ActionPlan( true );

        if ( TemplateName.Text.Trim() == string.Empty )
        {
            SessionVars.Alert( this, m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_ERROR_ACT_TEMPLATE_NAME_CANNOT_BE_EMPTY" ) );
            this.ScriptManager1.SetFocus( this.TemplateName );
            return;
        }

        // For example, with MaximumCharacters 50 a 51-character name is rejected with the limit in
        // the message, and focus returns to the name box.
        if ( TemplateName.Text.Length > apl.Name.MaximumCharacters )
        {
            SessionVars.Alert( this, String.Format( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_ERROR_ACT_TEMPLATE_NAME_TOO_LONG" ), apl.Name.MaximumCharacters ) );
            this.ScriptManager1.SetFocus( this.TemplateName );
            return;
        }

        if ( Description.Text.Length > apl.Description.MaximumCharacters )
        {
            SessionVars.Alert( this, String.Format( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_ERROR_ACT_TEMPLATE_DESCRIPTION_TOO_LONG" ), apl.Description.MaximumCharacters ) );
            this.ScriptManager1.SetFocus( this.Description );
            return;
        }

        try
        {
            if ( dialogMode == "_MOD" && CurrentPlanKey != string.Empty )
            {
                ActionPlanList aplList = apAccess.ReadTemplateList( CurrentPlanKey );

                if ( aplList.Count > 0 )
                {
                    apl = aplList[0];
                }

                if ( apl == null )
                {
                    SessionVars.Alert( this, "Action Plan Template not found." );
                    JavaScript.CloseWindow( this, "1" );
                    return;
                }
            }

            apl.Name.Value = TemplateName.Text;
            apl.Description.Value = Description.Text;
            // The access fields take the selected dropdown values. RequestedBy comes from session
            // only when the client flagged a change; the flag is then reset and the session key
            // removed. Otherwise new plans get the current user, and modified plans keep their
            // stored value.
            apl.Owner.Value = FullAccess.SelectedValue;
            apl.ReadAccess.Value = ReadAccess.SelectedValue;

            if ( this.IsRequestedByChanged.Value == "1" )
            {
                this.IsRequestedByChanged.Value = "0";

                string key = ( Session["ActionPlanTemplate_!RequestedByKey"] as string );
                apl.RequestedBy.Value = key;
                Session.Remove( "ActionPlanTemplate_!RequestedByKey" );
            }
            else if ( dialogMode != "_MOD" )
            {
                apl.RequestedBy.Value = CurrentUser.Key;
            }

            // The session activities are put into fresh lists on the plan before it is inserted or
            // updated.
            apl.Appointments = new AppointmentList();
            apl.Tasks = new TaskList();


            foreach ( Appointment appt in Appts )
            {
                apl.Appointments.Add( appt );
            }

            foreach ( Task task in Tasks )
            {
                apl.Tasks.Add( task );
            }

            // Every mode except "_MOD" inserts and leaves the new key in session under
            // "ActionPlanLibrary_!newPlanKey".
            if ( dialogMode != "_MOD" )
            {
                this.apAccess.Insert( apl );
                Session["ActionPlanLibrary_!newPlanKey"] = apl.Key;
            }
            else
            {
                this.apAccess.Update( apl );
            }

            ActionAppointmentDataManager dataManager = new ActionAppointmentDataManager( this.Session );
            AppointmentAccess appointmentAccess = this.abMaster.CreateAppointmentAccess( this.LoginString );
            DetailFieldAccess udfAccess = this.abMaster.CreateDetailFieldAccess( this.LoginString );
            ActionAppointmentData udfData;

            // After the plan is saved, each appointment that has stored data gets its description
            // and product and category UDFs written under the key from AdjustedKeyForActionPlan.
            // Appointments without stored data are skipped.
            foreach ( Appointment appt in Appts )
            {
                udfData = dataManager.Retrieve( appt.Key );

                if ( udfData != null )
                {
                    string key = appt.AdjustedKeyForActionPlan( apl );
                    appointmentAccess.SetDescription(
                        key,
                        udfData.Description,
                        false );

                    SaveOneUDF( udfAccess, udfData.Product, key );
                    SaveOneUDF( udfAccess, udfData.Category, key );
                }
            }
        }
        catch ( Exception t )
        {
            // Any failure during saving is shown as an alert and the dialog stays open.
            SessionVars.Alert( this, t.Message );
            return;
        }

        JavaScript.CloseWindow( this, "1" );
    }

    /// <summary>
    /// Chooses the write from the UserInt flags, in this order: uNew inserts, uRemoved deletes, and
    /// uModified deletes an empty date or string value and otherwise updates. Decimal and double
    /// fields are always updated. With no flag or a null Field nothing is written; for example, a
    /// modified string field set to "" is deleted.
    /// </summary>
    private void SaveOneUDF( DetailFieldAccess udfAccess, UdfDefinition udfDef, string UdfOwnerKey )
    {
        DetailFieldAccess sui = udfAccess;

        if ( udfDef.Field != null )
        {
            if ( ( udfDef.UserInt & (int)XUdfUserSettings.uNew ) > 0 )
            {
                sui.Insert( udfDef.Field, UdfOwnerKey );
            }
            else if ( ( udfDef.UserInt & (int)XUdfUserSettings.uRemoved ) > 0 )
            {
                sui.Delete( udfDef.Field, UdfOwnerKey );
            }
            else if ( ( udfDef.UserInt & (int)XUdfUserSettings.uModified ) > 0 )
            {
                bool deleteCheck = false;

                // now go check the UDF for deletion possibilities
                switch ( udfDef.DataType )
                {
                    case (int)mmJScriptVBDataTypes.mmDate:
                        if ( ( (MxDateTime)udfDef.Field ).Value == "" )
                        {
                            deleteCheck = true;
                        }
                        break;

                    case (int)mmJScriptVBDataTypes.mmDecimal:
                        break;

                    case (int)mmJScriptVBDataTypes.mmDouble:
                        break;

                    default: // all string types
                        if ( ( (MxString)udfDef.Field ).Value == "" )
                        {
                            deleteCheck = true;
                        }
                        break;
                }

                if ( deleteCheck == true )
                {
                    try
                    {
                        sui.Delete( udfDef.Field, UdfOwnerKey );
                    }
                    catch ( Exception e )
                    {
                        throw e;
                    }
                }
                else
                {
                    sui.Update( udfDef.Field, UdfOwnerKey );
                }
            }
        }
    }

    /// <summary>
    /// AssignedToHiddenValue holds one key or a comma-separated list of keys. A single user key
    /// shows that user's name. A list shows the names joined by ", ", with the final separator cut
    /// off, so "a,b" shows "NameA, NameB". A single key that is not a user leaves the text as it
    /// was.
    /// </summary>
    protected void AssignedToButton_Click( object sender, EventArgs e )
    {
        if ( IsSessionExpired )
        {
            throw new Exception( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED" ) );
        }
        else
        {
            string key = AssignedToHiddenValue.Value;

            if ( ObjectType.GetObjectType( key ) == (int)mmObjectType.mmUser )
            {
                AssignedTo.Text = MaxData.GetUserDisplayNameByKey( this, uAccess, key );
            }
            else if ( key.IndexOf( ',' ) > -1 )
            {
                string[] users = key.Split( ',' );
                string value = "";
                foreach ( string userKey in users )
                {
                    value = value + MaxData.GetUserDisplayNameByKey( this, uAccess, userKey ) + ", ";
                }

                value = value.Substring( 0, value.Length - 2 );
                AssignedTo.Text = value;
            }

            // The new assignment is then written into the selected activity, and the grid is
            // rebuilt if anything changed.
            if ( ModifyActivityInformation() )
            {
                PopulateActivitiesGrid();
            }
        }
    }

    protected void ActivitiesDataGrid_ItemDataBound( object sender, DataGridItemEventArgs e )
    {
        e.Item.Cells[3].Visible = false; // the sorting column is always hidden
        e.Item.Cells[4].Visible = false; // activity key is also hidden

        e.Item.Cells[0].Wrap = false;
        e.Item.Cells[0].Attributes.CssStyle["width"] = "355px";
        e.Item.Cells[0].Attributes.CssStyle["overflow"] = "hidden";

        e.Item.Cells[1].Wrap = false;

        e.Item.Cells[2].Wrap = false;
        e.Item.Cells[2].Attributes.CssStyle["width"] = "150px";
        e.Item.Cells[2].Attributes.CssStyle["overflow"] = "hidden";
        e.Item.Cells[2].Attributes.CssStyle["white-space"] = "nowrap";

        // The fifth cell holds the activity key. Its parent row is the grid item itself.
        TableCell c5 = (TableCell)e.Item.Controls[4];
        c5.Visible = false;

        if ( e.Item.ItemType == ListItemType.Item ||
             e.Item.ItemType == ListItemType.AlternatingItem )
        {
            string id = c5.Text;

            // On first load the first data row becomes the current and previous selection, and the
            // side panel shows it.
            if ( IsPostBack == false &&
                 r_id == 0 )
            {
                currentActivityKey.Value = id;
                previousActivityKey.Value = id;
                DisplayActivityInformation( id );
            }

            if ( id == currentActivityKey.Value )
            {
                e.Item.CssClass = "gridRowCurrentSelected";

                // currentActivityRow gets the index of the row whose key matches
                // currentActivityKey.
                currentActivityRow.Value = r_id.ToString();
            }

            // inject the onclick function and an ID for the row
            string RowID = "row" + r_id;

            // For example, the third data row gets onclick selectEntry('<key>', 2) and the client
            // id ActivitiesDataGrid.ClientID + "_row2". Header and footer items skip this block
            // and do not advance the counter.
            string clickhandle = string.Format( "selectEntry('{0}', {1})",
                                                id, r_id );

            TableRow Row = (TableRow)c5.Parent;

            Row.ID = RowID;
            Row.Attributes.Add( "onclick", clickhandle );
            Row.Attributes.Add( "id", ActivitiesDataGrid.ClientID + "_" + RowID );
            Row.Style.Add( "cursor", "hand" );
            Row.CssClass = "gridRowNormalUnSelected";
            //hold the row #
            r_id += 1;
        }
    }
    protected void ScriptManager1_AsyncPostBackError( object sender, AsyncPostBackErrorEventArgs e )
    {
        // Session-expired and other exceptions thrown during async postbacks reach the client as
        // this message.
        ScriptManager1.AsyncPostBackErrorMessage = e.Exception.Message;
    }

    /// <summary>
    /// currentActivityKey is set on the client before this postback; the panel and buttons are then
    /// refreshed for that key.
    /// </summary>
    protected void SelectActivityButton_Click( object sender, EventArgs e )
    {
        if ( IsSessionExpired )
        {
            throw new Exception( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED" ) );
        }
        else
        {
            DisplayActivityInformation( this.currentActivityKey.Value );

            SetButtonsMode();
        }
    }

    /// <summary>
    /// The flag is true when no activity is selected or the grid is empty. Its negation enables the
    /// delete and modify buttons and the side-panel controls, so they work only with a selection in
    /// a non-empty grid.
    /// </summary>
    private void SetButtonsMode()
    {
        bool enableEditOptions = ( this.currentActivityKey.Value == string.Empty ||
                                   ActivitiesDataGrid.Items.Count == 0 );

        this.DeleteButton.Enabled = !enableEditOptions;
        this.ModifyButton.Enabled = !enableEditOptions;

        this.EnableActivityInfoControls( !enableEditOptions );
    }

    /// <summary>
    /// A key that NewlyAddedEntryManager grabs for an appointment, or failing that for a task,
    /// becomes the current selection. The grid is then rebuilt from session and the side-panel
    /// values are applied to that activity.
    /// </summary>
    protected void ModifyButton_Click( object sender, EventArgs e )
    {
        NewlyAddedEntryManager entryManager = new NewlyAddedEntryManager( this.Page );

        string newlyAddedKey = entryManager.GrabKey( (int)mmObjectType.mmAppointment );

        if ( newlyAddedKey == null )
        {
            newlyAddedKey = entryManager.GrabKey( (int)mmObjectType.mmTask );
        }

        if ( newlyAddedKey != null )
        {
            this.currentActivityKey.Value = newlyAddedKey;
        }

        this.PopulateActivitiesGrid();

        this.ModifyActivityInformation();
    }

    /// <summary>
    /// Removes the selected activity from the session lists, searching appointments first and then
    /// tasks.
    /// </summary>
    protected void DeleteButton_Click( object sender, EventArgs e )
    {
        if ( IsSessionExpired )
        {
            throw new Exception( m_StrResMgr.GetString( (int)SupportedLanguages.enusLangGlobalIndex, "MSG_SESSION_EXPIRED" ) );
        }
        else
        {
            string key = currentActivityKey.Value;

            if ( key != string.Empty )
            {
                RetrieveActivities();

                int i = 0;
                bool deleted = false;

                foreach ( Appointment appt in Appts )
                {
                    if ( appt.Key.CompareTo( key ) == 0 )
                    {
                        // Removal is by index and is followed at once by break, since changing the
                        // list would invalidate the running foreach.
                        Appts.Remove( i );
                        deleted = true;
                        break;
                    }
                    i++;
                }

                if ( !deleted )
                {
                    i = 0;

                    foreach ( Task task in Tasks )
                    {
                        if ( task.Key.CompareTo( key ) == 0 )
                        {
                            Tasks.Remove( i );
                            deleted = true;
                            break;
                        }
                        i++;
                    }
                }

                // After a deletion the selection is cleared, so the rebuilt grid shows no current
                // row and SetButtonsMode disables editing.
                if ( deleted )
                {
                    currentActivityRow.Value = "";
                    currentActivityKey.Value = "";
                }

                this.PopulateActivitiesGrid();
            }

            this.SetButtonsMode();
        }
    }

    /// <summary>
    /// Writes value and sets changed only when it differs from the field; for example, field 3 and
    /// value 3 leave both untouched. The flag is never set back to false.
    /// </summary>
    private void SaveIfChanged( MxInteger Field, int value, ref bool changed )
    {
        if ( Field.Value == value )
        {
            return;
        }

        changed = true;
        Field.Value = value; // otherwise
    }

    /// <summary>
    /// Copies the side-panel values into the selected activity in the working lists and returns
    /// whether anything changed. A non-numeric or empty DateOffset, or no selection, returns false
    /// and changes nothing. Keys that are not appointment keys are treated as task keys.
    /// </summary>
    private bool ModifyActivityInformation()
    {
        if ( Tasks == null && Appts == null )
        {
            RetrieveActivities();
        }

        try
        {
            Int32.Parse( DateOffset.Text );
        }
        catch
        {
            return false;
        }

        bool rc = false;

        string key = currentActivityKey.Value;

        if ( key == string.Empty )
        {
            return false;
        }

        if ( ObjectType.GetObjectType( key ) == (int)mmObjectType.mmAppointment )
        {
            foreach ( Appointment appt in Appts )
            {
                if ( appt.Key == key )
                {
                    // A non-empty assign-to value replaces the appointment's users as a whole and
                    // always counts as a change, even if the same users are chosen again.
                    if ( AssignedToHiddenValue.Value != string.Empty )
                    {
                        appt.Users.Clear();
                        string users = AssignedToHiddenValue.Value;

                        if ( users.IndexOf( ',' ) > -1 )
                        {
                            string[] keys = users.Split( ',' );

                            foreach ( string x in keys )
                            {
                                appt.Users.Add( new AppMember( x ) );
                            }
                        }
                        else
                        {
                            appt.Users.Add( new AppMember( users ) );
                        }

                        rc = true;
                    }

                    SaveIfChanged( appt.PersonalActivity, PersonalCheckBox.Checked ? 1 : 0, ref rc );

                    int DateOffsetInt32 = Int32.Parse( DateOffset.Text );

                    // "Before" (index 1) is stored as a negative offset; for example, "5" weeks
                    // before is saved as DateOffset -5 with unit 1.
                    if ( this.DateOffsetPosition.SelectedIndex == 1 )
                    {
                        DateOffsetInt32 = -DateOffsetInt32;
                    }

                    SaveIfChanged( appt.DateOffset, DateOffsetInt32, ref rc );
                    SaveIfChanged( appt.DateOffsetUnit, Int32.Parse( DateOffsetUnit.SelectedValue ), ref rc );

                    break;
                }
            }
        }
        else
        {
            foreach ( Task task in Tasks )
            {
                if ( task.Key == key )
                {
                    // A task has one owner, which is replaced only when the hidden value is
                    // non-empty and different.
                    if ( AssignedToHiddenValue.Value != string.Empty &&
                         task.Owner.Value != AssignedToHiddenValue.Value )
                    {
                        rc = true;
                        task.Owner.Value = AssignedToHiddenValue.Value;
                    }

                    SaveIfChanged( task.PersonalActivity, PersonalCheckBox.Checked ? 1 : 0, ref rc );

                    int DateOffsetInt32 = Int32.Parse( DateOffset.Text );

                    if ( this.DateOffsetPosition.SelectedIndex == 1 )
                    {
                        DateOffsetInt32 = -DateOffsetInt32;
                    }

                    SaveIfChanged( task.DateOffset, DateOffsetInt32, ref rc );
                    SaveIfChanged( task.DateOffsetUnit, Int32.Parse( DateOffsetUnit.SelectedValue ), ref rc );

                    break;
                }
            }
        }

        return rc;
    }

    /// <summary>
    /// Shows the chosen activity in the side panel. The offset box takes integers of at most two
    /// characters. An empty key clears and disables the panel. Otherwise the matching appointment
    /// or task fills the offset, assignees, personal flag and type marker ("A" or "T").
    /// </summary>
    private void DisplayActivityInformation( string SelectedActivityKey )
    {
        MaxData.RestrictInputForInteger( this.DateOffset, false );
        DateOffset.MaxLength = 2;

        if ( SelectedActivityKey == string.Empty )
        {
            this.DateOffset.Text = "";
            AssignedTo.Text = "";
            this.PersonalCheckBox.Checked = false;

            this.DateOffsetPosition.SelectedIndex = 0;
            this.DateOffsetUnit.SelectedIndex = 0;
            this.EnableActivityInfoControls( false );
            this.currentActivityType.Value = "";
            return;
        }
        else
        {
            this.EnableActivityInfoControls( true );
        }

        RetrieveActivities();

        if ( ObjectType.GetObjectType( SelectedActivityKey ) == (int)mmObjectType.mmAppointment )
        {
            foreach ( Appointment appt in Appts )
            {
                if ( appt.Key == SelectedActivityKey )
                {
                    this.SelectScheduleActivity( appt.DateOffset.Value, appt.DateOffsetUnit.Value );
                    AssignedTo.Text = this.BuildActivityAssignedTo( appt, false );
                    this.PersonalCheckBox.Checked = ( appt.PersonalActivity.Value == 1 );
                    this.currentActivityType.Value = "A";
                    SetUserKeysForAssignToDialog( appt );
                    break;
                }
            }
        }
        else
        {
            foreach ( Task task in Tasks )
            {
                if ( task.Key == SelectedActivityKey )
                {
                    this.SelectScheduleActivity( task.DateOffset.Value, task.DateOffsetUnit.Value );
                    AssignedTo.Text = this.BuildActivityAssignedTo( task, false );
                    this.PersonalCheckBox.Checked = ( task.PersonalActivity.Value == 1 );
                    this.currentActivityType.Value = "T";
                    SetUserKeysForAssignToDialog( task );
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Joins member keys with commas for the assign-to dialog; for example, keys k1 and k2 give
    /// "k1,k2". With no members the hidden value keeps its previous content.
    /// </summary>
    private void SetUserKeysForAssignToDialog( Appointment appt )
    {
        string users = "";

        foreach ( AppMember user in appt.Users )
        {
            string key = user.Key;
            users = users + key + ",";
        }

        if ( users.Length > 0 )
        {
            AssignedToHiddenValue.Value = users.Substring( 0, users.Length - 1 );
        }
    }

    private void SetUserKeysForAssignToDialog( Task task )
    {
        AssignedToHiddenValue.Value = task.Owner.Value;
    }

    private void EnableActivityInfoControls( bool doEnable )
    {
        this.DateOffset.Enabled = doEnable;
        this.DateOffsetUnit.Enabled = doEnable;
        this.DateOffsetPosition.Enabled = doEnable;
        this.AssignedToButton.Enabled = doEnable;
        this.PersonalCheckBox.Enabled = doEnable;
        this.ModifyButton.Enabled = doEnable;
        this.DeleteButton.Enabled = doEnable;
    }

    /// <summary>
    /// Reverses the signed offset storage: -3 with unit 2 selects "Before", shows "3" and selects
    /// the month item. The unit code is used directly as SelectedIndex, so a value outside 0 to 2
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    private void SelectScheduleActivity( int offset, int offsetUnit )
    {
        if ( offset < 0 )
        {
            this.DateOffsetPosition.SelectedIndex = 1;
            offset = offset * -1;
        }
        else
        {
            this.DateOffsetPosition.SelectedIndex = 0;
        }

        this.DateOffset.Text = offset.ToString();
        this.DateOffsetUnit.SelectedIndex = offsetUnit;
    }
}
