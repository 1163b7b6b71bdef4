/*
 * Drives a web dialog that adds, copies and edits user-defined field setups, the folders that hold
 * them and the items of table and yes/no table setups. On every request Page_Load builds the
 * data-access objects, then ReadQueryString picks New or Edit mode and loads or builds the setup,
 * after which the formula section, access check and title are set. The controls are filled from
 * the setup only on the first load. The save button runs ValidateInput, then SaveData to copy
 * control values back into the objects, then WriteData to insert or update and close the window.
 * Session keys carry the chosen formula return type, the selected setup used to place new rows,
 * the option-access user cache and the newly inserted key across requests.
 */
using System;
using System.Data;              // for definition of types (e.g. DataTable, DataSet)
using System.Collections;       // for ArrayList
using System.Resources;         // for ResourceManager
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Text;  // for StringBuilder

using Valraria.Employee.StaticClasses;   // for session vars

using Valraria.Employee.Dialogs.OldUserSetupDialogs;

using Valraria.Employee;
using Valraria;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

using Valraria.Employee.OLD;

using Resources;



namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.SetupUDFs
{
    /// <summary>
    /// Dialog used to add, copy and edit user-defined field setups
    /// (fields, folders, tables and table items).
    /// </summary>
    public class UDFDialog : MaxData
    {
        // ------ Resource Manager Object for Stings ----------
        Valraria.Administrator.StrResourceMgr m_StrResMgr;

        #region page controls
        protected System.Web.UI.WebControls.Label HeaderTitleLabel;
        protected Valraria.Web.UI.ImageLinkButton imgLinkSave;
        protected Valraria.Web.UI.ImageLinkButton imgLinkCancel;
        protected System.Web.UI.WebControls.Label FieldPropertiesGroupHeaderLabel;
        protected System.Web.UI.WebControls.Label FolderNameLabel;
        protected System.Web.UI.WebControls.TextBox FolderName;
        protected System.Web.UI.WebControls.TableRow FolderNameRow;
        protected System.Web.UI.WebControls.Label NameLabel;
        protected System.Web.UI.WebControls.TextBox Name;
        protected System.Web.UI.WebControls.Label AbTypesLabel;
        /// <summary>
        /// Holds three items in a fixed order (company, individual, contact) added by SetListItems;
        /// DisplayUdfProperties, ValidateInput and SaveData read them by index 0, 1 and 2, so that
        /// order must not change.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList AbTypesChecks;
        protected System.Web.UI.WebControls.TableRow AbTypesRow;
        protected System.Web.UI.WebControls.Button btnInsertField;
        protected System.Web.UI.WebControls.TableRow FormulaRow1;
        protected System.Web.UI.WebControls.Label lblFormulaHeader;
        protected System.Web.UI.WebControls.TableRow FormulaRow2;
        protected System.Web.UI.WebControls.TextBox txtFormula;
        protected System.Web.UI.WebControls.TableRow FormulaRow3;
        protected System.Web.UI.WebControls.Table FieldPropertiesTable;
        protected System.Web.UI.WebControls.Label AttributesLabel;
        protected System.Web.UI.WebControls.TableFooterRow AttributeRow;
        protected System.Web.UI.WebControls.Label lblFormulaReturnType;
        protected System.Web.UI.WebControls.TableCell TableCell53;
        protected System.Web.UI.WebControls.DropDownList UdfFormulaReturnType;
        protected System.Web.UI.WebControls.TableCell TableCell54;
        protected System.Web.UI.WebControls.TableRow FormulaRow4;
        /// <summary>
        /// Rebuilt by ListAttributes for each type. Whenever it has items, the last one is
        /// set-to-hidden, and for non-formula types with more than one item the one before it is
        /// mandatory; display and save code find both by counting back from the end.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList AttributesCheckBoxList;
        protected System.Web.UI.WebControls.Label NumberOfDecimalPlacesLabel;
        protected System.Web.UI.WebControls.TableCell TableCell1;
        protected System.Web.UI.WebControls.TextBox NumberOfDecimalPlacesText;
        protected System.Web.UI.WebControls.TableCell TableCell2;
        protected System.Web.UI.WebControls.TableRow NumberOfDecimalPlacesRow;
        protected System.Web.UI.WebControls.Label MaximumFieldLengthRowLabel;
        protected System.Web.UI.WebControls.TableCell TableCell3;
        protected System.Web.UI.WebControls.TextBox MaximumFieldLengthRowText;
        protected System.Web.UI.WebControls.TableCell TableCell4;
        protected System.Web.UI.WebControls.TableRow MaximumFieldLengthRow;
        protected System.Web.UI.WebControls.Table AttributesTable;
        protected System.Web.UI.WebControls.Label AccessRightsLabel;
        protected System.Web.UI.WebControls.Label FullAccessLabel;
        /// <summary>
        /// FullAccessList holds the owner and ReadAccessList the read-access key; the two are tied
        /// together by a client script added in SetupAccessRightsEnableEvents.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList FullAccessList;
        protected System.Web.UI.WebControls.Label ReadAccessLabel;
        protected System.Web.UI.WebControls.DropDownList ReadAccessList;
        protected System.Web.UI.WebControls.Table AccessRightsTable;
        protected System.Web.UI.WebControls.Label CreationDetailsLabel;
        protected System.Web.UI.WebControls.Label CreatorLabel;
        protected System.Web.UI.WebControls.DropDownList CreatorList;
        protected System.Web.UI.WebControls.Label RequestedByLabel;
        protected System.Web.UI.WebControls.DropDownList RequestedByList;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.WebControls.TextBox DescriptionText;
        protected System.Web.UI.WebControls.TableRow DescriptionRow;
        protected System.Web.UI.WebControls.TableCell TableCell5;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected System.Web.UI.WebControls.TableRow SpellingRow;
        protected System.Web.UI.WebControls.Table CreationDetailsTable;
        protected System.Web.UI.WebControls.TableCell TableCell6;
        protected System.Web.UI.WebControls.CheckBox ckDefaultValue;
        protected System.Web.UI.WebControls.TableCell TableCell7;
        protected System.Web.UI.WebControls.TableRow TableRow1;
        protected System.Web.UI.WebControls.Table TableDefaultValue;
        protected System.Web.UI.HtmlControls.HtmlForm UdfDialogForm;
        #endregion

        #region private members
        /// <summary>
        /// ASP.NET builds a new page object per request, so these flags are reloaded in Page_Load
        /// each time from the current user's rights; IsEnabled picks one of the first two according
        /// to Mode.
        /// </summary>
        private bool IsModifiable;
        private bool IsInsertable;
        /// <summary>
        /// Set by CheckFullAccess; together with IsEnabled it decides whether the save button is
        /// enabled and whether SaveChanges does anything.
        /// </summary>
        private bool HasFullAccess;

        /// <summary>
        /// Created again on every Page_Load from the login string; ReadUdfSetup, CheckFullAccess,
        /// GetDisplayValue and WriteData all rely on them being set before they run.
        /// </summary>
        private Valraria.Data.UdfAccess udfAccess;
        private Valraria.Data.OptionAccess optAccess;
        private Valraria.Data.UserAccess userAccess;        

        /// <summary>
        /// Edit is chosen when the query string has a key or an item argument; New otherwise.
        /// </summary>
        private enum DialogMode { New, Edit };

        /// <summary>
        /// These references hold no state across postbacks; ReadQueryString rebuilds them from the
        /// query string and session on every request, including the save postback, so SaveData and
        /// WriteData work on freshly read objects.
        /// </summary>
        private UdfSetupFolder CurrentFolder = null;
        private UdfSetupFor CurrentUdfSetupFor;
        private UdfSetup CurrentUdfSetup = null;
        /// <summary>
        /// Non-null whenever the dialog works on a table item, new or edited; ReadQueryString and
        /// SetCurrentType also point CurrentUdfSetup at this parent so code reading Owner,
        /// ForAbEntry or Inactive sees the table's values.
        /// </summary>
        private UdfSetup CurrentTableUdf = null;
        private UdfSetupTableItem CurrentTableItem = null;
        private DialogMode Mode;

        /// <summary>
        /// The class name of the setup being worked on, or UdfType.TableItem; every type decision
        /// in the page compares this string against the UdfType constants.
        /// </summary>
        private string CurrentType;
        /// <summary>
        /// Only filled in New mode from the ut argument; DisplayTitleText replaces it for most
        /// types, and in Edit mode it stays null for folders.
        /// </summary>
        private string m_CurTypeDispName;

        /// <summary>
        /// Filled by ValidateInput, SaveData or WriteData when they return false; SaveChanges then
        /// shows it to the user.
        /// </summary>
        private string ErrorMessage;

        /// <summary>
        /// Reset in Page_Load before ReadQueryString, then set by SetNewUdfSetup when a setup is
        /// copied; DisplayUdfProperties uses it to show the current user as creator.
        /// </summary>
        private bool clone = false;

        #endregion

        #region meta-data delegates
        /// <summary>
        /// Signature shared by the five per-module list readers, so ReadUdfSetup can hold them in
        /// an array and try each in turn with the same search string.
        /// </summary>
        private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);
        #endregion

        #region private structs
        /// <summary>
        /// Each constant equals the class name of a setup type, because CurrentType comes from
        /// GetType().Name or typeof(...).Name and is compared with these strings; TableItem is the
        /// only one assigned directly rather than derived from a class.
        /// </summary>
        private struct UdfType
        {
            public const string Alphanumeric = "UdfSetupAlphanumeric";
            public const string Numeric = "UdfSetupNumeric";
            public const string Date = "UdfSetupDate";
            public const string Table = "UdfSetupTable";
            public const string YesNo = "UdfSetupYesNoTable";
            public const string Folder = "UdfSetupFolder";
            public const string TableItem = "UdfSetupTableItem";       // only used if tableUdf is used as an argument

            public const string AlphanumericFormula = "UdfSetupAlphanumericFormula";
            public const string NumericFormula = "UdfSetupNumericFormula";
            public const string DateFormula = "UdfSetupDateFormula";
        }
        #endregion

        /// <summary>
        /// For example, a user with insert but not modify rights may change controls when adding a
        /// field but sees them read-only when editing one.
        /// </summary>
        private bool IsEnabled
        {
            get
            {
                return ((Mode == DialogMode.New) ? IsInsertable : IsModifiable);
            }
        }

        /// <summary>
        /// Runs on every request, before ReadQueryString, and fills the fixed labels from the
        /// resource manager, passing -1 on each lookup; later steps may replace some of these
        /// texts.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Cleared here and filled by DisplayTitleText once the type and mode are known.
            HeaderTitleLabel.Text = "";

            FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");//"Field Properties";
            // For folders DisplayTitleText later replaces this text with the parent-folder label,
            // because it runs after this method.
            FolderNameLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");

            imgLinkSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"); //"Save Changes";
            imgLinkCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");//"Cancel";
            NameLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");//"Name:";

            // name: add to
            AbTypesLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_ADDED_TO");//Add Field To:

            AttributesLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ARRIBUTES");
            NumberOfDecimalPlacesLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NUMBER_DECIMAL_PLACES");
            MaximumFieldLengthRowLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MAX_FLD_LEN");

            AccessRightsLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHTS");
            FullAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FULL_ACCESS");
            ReadAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_READ_ACCESS");

            CreationDetailsLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
            CreatorLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
            RequestedByLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQUESTED_BY");

            DescriptionLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");

            // Formula declarations
            btnInsertField.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_INSERT_FIELD");
            lblFormulaHeader.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_HEADER");
            lblFormulaReturnType.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE");

            // Table string declarations
            ckDefaultValue.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_DEFAULTVALUE");
        }

        // Function to enable buttons and move the formula section
        // We are going to disable ReturnType dropdown on Edit Mode to enforce users to use Clone
        private void EnableFormulaSectionWhenNeeded (UdfSetup udfSetup)
        {
            // Only an exact match on one of the three formula classes counts; the flag drives the
            // visibility of all four formula rows.
            bool isFormulaField = false;
            if ( udfSetup != null )
            {
                if (udfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula)) ||
                    udfSetup.GetType().Equals(typeof(UdfSetupNumericFormula)) ||
                   udfSetup.GetType().Equals(typeof(UdfSetupDateFormula)) )
                {
                    isFormulaField = true;
                }
            }
            // Non-formula setups, including a null setup, hide the formula rows.
            FormulaRow1.Visible = isFormulaField;
            FormulaRow2.Visible = isFormulaField;
            FormulaRow3.Visible = isFormulaField;
            // The return-type dropdown shows only for a formula setup whose Creator string is
            // empty; when isFormulaField is false the && stops before udfSetup is touched, so a
            // null setup does not reach Creator.
            FormulaRow4.Visible = (isFormulaField && (0 == udfSetup.Creator.ToString().Length));   // ret-type dropdown 


            // For formulas the insert-field button is tied to a client call that carries a module
            // number, and the return-type list is filled.
            if ( isFormulaField )
            {
                // provide the moduletype for the active formula
                int moduleType = 0;

                // On edit the module comes from the setup read back, not from the query string.
                if (Mode == DialogMode.Edit)
                    CurrentUdfSetupFor = SetupFor(udfSetup);
                // Maps the module to a number for the client call: AbEntry 1, Opportunity 2,
                // CSCase 3, Campaign 4; User or any other value leaves 0. For a campaign formula
                // the onclick becomes "return callMergeFieldDlg('4');".
                switch (CurrentUdfSetupFor)
                {
                    case UdfSetupFor.AbEntry:
                        moduleType = 1;
                        break;
                    case UdfSetupFor.Opportunity:
                        moduleType = 2;
                        break;
                    case UdfSetupFor.CSCase:
                        moduleType = 3;
                        break;
                    case UdfSetupFor.Campaign:
                        moduleType = 4;
                        break;
                }

                // add the launch events for the merge fields dlg
                StringBuilder sb = new StringBuilder();
                sb.Append("return callMergeFieldDlg('");
                sb.Append(Convert.ToString(moduleType));       // which module the formula belongs to 
                sb.Append("');");

                // Added each time this method runs for a formula setup, so the button always
                // carries the module of the setup on the current request.
                btnInsertField.Attributes.Add("onclick", sb.ToString());

                // populate the dropdown list when page first loads
                // (this list doesn't need to change back)
                if (!IsPostBack)
                {
                    
                    // Filled only on the first load with values A, D and N; Page_Load copies the
                    // selected value into session and SetCurrentType turns it into the formula
                    // class to build.
                    UdfFormulaReturnType.Items.Clear();
                    UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_ALPHANUMERIC"), "A"));
                    UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_DATE"), "D"));
                    UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_NUMERIC"), "N"));
                }
            }
        }

        #region Override Methods

        //------------------------------------------------------------------------
        /// <summary>
        /// This method overrides the OnInit method of it's base class.
        /// It reads the string resource manager from the session and opens the database.
        /// </summary>
        ///<param name="e">Event argument.</param>
        //------------------------------------------------------------------------
        override protected void OnInit(EventArgs e)
        {
            // The resource manager must be taken from session before anything calls GetString,
            // including SetInterfaceStrings in Page_Load; the database is opened after the base
            // initialisation.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            base.OnInit(e);
            OpenDB();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// This method creates the page for the udf setup dialog.
        /// <para>PURPOSE: To display the specified information.</para>
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        //------------------------------------------------------------------------
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if (IsPostBack)
            {
                // On postback the chosen formula return type goes into session before
                // ReadQueryString runs, so SetCurrentType in this same request already builds the
                // matching formula class; the value stays in session until an edit request clears
                // it.
                if (UdfFormulaReturnType.Enabled && UdfFormulaReturnType.SelectedValue != null)
                {
                    Session["_overrideFormulaType"] = UdfFormulaReturnType.SelectedValue;
                }
            }

            // Cleared each request; only SetNewUdfSetup sets it again, when copying.
            clone = false;

            // set vars
            SetInterfaceStrings();

            // create access control
            udfAccess = Master.CreateUdfAccess(LoginString);
            // userAccess is needed by CheckFullAccess for the user's groups and by GetDisplayValue
            // for user names.
            userAccess = Master.CreateUserAccess(LoginString);
            // The option access receives the sorted user list cached in session, and its list is
            // written back, so later requests can reuse it.
            optAccess = CreateOptionAccess();
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);    // OWNERSHIP
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList(); // OWNERSHIP

            // Read from the current user on every request; order matters below, since
            // ReadQueryString must set Mode, CurrentType and CurrentUdfSetup before the formula
            // section, CheckFullAccess and DisplayTitleText use them.
            IsModifiable = CurrentUser.Rights.SetupUdfModify.Value;
            IsInsertable = CurrentUser.Rights.SetupUdfInsert.Value;

            // hook enter key to save
            UdfDialogForm.DefaultButton = imgLinkSave.ClientID;

            // read the query string
            ReadQueryString();

            // enable or disable the formula section appropriately
            EnableFormulaSectionWhenNeeded(CurrentUdfSetup);

            // check full access right
            CheckFullAccess();

            // display the data
            DisplayTitleText();

            //Define controls on page_load
            if (!IsPostBack)
            {
                // On the first load the fill order matters: SetListItems and ListAttributes create
                // the check items that DisplayUdfProperties selects by index, and
                // PrepareDropdownLists fills the lists whose values DisplayUdfProperties then
                // selects or inserts.
                SetListItems();
                ListAttributes();
                DisplayAuxAttribute();
                PrepareDropdownLists();
                DisplayUdfProperties();

                // saving requires both the Insert/Modify permission and full access
                imgLinkSave.Enabled = IsEnabled && HasFullAccess;
            }
        }

        /// <summary>
        /// Decides the mode from the query string and loads the setup, and for table items the
        /// parent table and item, before SetCurrentType or SetNewUdfSetup finish the state.
        /// </summary>
        private void ReadQueryString()
        {
            // field arguments
            // --------------------------
            //  Key=  (for all except table items)
            //  Table=(for table items)
            //  Item= (for table items)
            //  ut=   i.e. fo, an, nu, da, ta, yn, ca (only for 'new')
            //  module= i.e. ab, opp, cs, cam, user
            //  master= i.e. 'master@xxxxx'
            //  s=      the selected field or folder, i.e. 's@xxxxx'

            string key = Request.QueryString["key"];
            // Table and item identify an existing table item: table is the parent setup key and
            // item the item key.
            string table = Request.QueryString["table"];
            string item = Request.QueryString["item"];

            // Either a key or an item argument means Edit; with neither the dialog creates a new
            // record.
            if (key != null || item != null)
            {
                Mode = DialogMode.Edit;

                // Item edit: the parent is read with its items, the item is found by key, and
                // CurrentUdfSetup also points at the parent; if no item matches, CurrentTableItem
                // stays null.
                if (table != null)
                {
                    CurrentTableUdf = ReadUdfSetup(table);
                    GetTableItem(item);
                    CurrentUdfSetup = CurrentTableUdf;
                }
                else
                {
                    // ReadUdfSetup returns null when no module list holds the key; SetCurrentType
                    // then leaves CurrentType unset.
                    CurrentUdfSetup = ReadUdfSetup(key);
                }
                
                // clear override type (note: there is no way to set this on edit)
                Session["_overrideFormulaType"] = "";

                // set dialog type
                SetCurrentType();
            }

            else
            {
                // SetCurrentType must run first, because SetNewUdfSetup chooses the class to build
                // from CurrentType and uses CurrentUdfSetup when copying.
                Mode = DialogMode.New;
                SetCurrentType();
                SetNewUdfSetup();
            }
        }

        /// <summary>
        /// In Edit mode the type comes from the loaded objects; in New mode from the ut, master,
        /// table and module query arguments.
        /// </summary>
        private void SetCurrentType()
        {
            // set the current type and type display
            if (Mode == DialogMode.Edit)
            {
                // A loaded parent table means the dialog edits one of its items, whatever the
                // parent's own class is.
                if (CurrentTableUdf != null)
                    CurrentType = UdfType.TableItem;
                else if (CurrentUdfSetup != null)
                    CurrentType = CurrentUdfSetup.GetType().Name;
            }
            else
            {
                // the magic URL parameters determining the record type to create
                // ------------------------------------------
                // ut = the type
                // ------------------------------------------
                //      fo - folder
                //      an - alphanumeric
                //      nu - numeric
                //		da - date
                //		ta - table
                //		yn - yes/no
                //      ca - calculated (formula)
                // ------------------------------------------
                //
                // module = (always given for 'new')
                // ------------------------------------------
                //      ab - abentry, opp - opportunity
                //      cs - csCase, cam - campaign
                //      user - user
                // ------------------------------------------
                //
                // table = (the key of the parent table)
                // ------------------------------------------
                //		include attribute for 'new' table items
                //
                // master = (the basetype if known)
                // ------------------------------------------
                //		include for 'copy of'
                // ------------------------------------------

                string udfType = Request.QueryString["ut"];
                // master carries the key of a setup to copy as text before and after an '@'.
                string masterBasetype = Request.QueryString["master"];
                string tableKey = Request.QueryString["table"];

                // Without ut the request either adds an item to the table given by table, or
                // copies the setup given by master; having neither throws.
                if (udfType == null)
                {
                    if (masterBasetype == null)
                    {
                        // Changed to allow immediate sub-table for YES/NO;
                        // go straight to TableItem dialog

                        if (tableKey == null)
                            throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_UDF_PARAM_MISSING"));

                        // The parent is loaded with its items so ValidateInput can check the new
                        // item's name against them; SetNewUdfSetup then creates the empty item.
                        CurrentTableUdf = ReadUdfSetup(tableKey);
                        CurrentUdfSetup = CurrentTableUdf;
                        CurrentType = UdfType.TableItem;
                    }
                    else
                    {
                        // split the master into parts
                        string[] keyParts;
                        string key;     // master key

                        // Get the key of the master
                        //
                        key = string.Empty;

                        // The key is the part after the first '@': "master@K1" gives "K1". With no
                        // '@', or with nothing after it, the key stays empty and the exception
                        // below is thrown.
                        if (masterBasetype.Contains("@"))
                        {
                            keyParts = masterBasetype.Split('@');
                            key = keyParts[1];
                        }

                        if ((key == string.Empty))      // not given
                            throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_UDF_MASTER_KEY_MISSING"));

                        // The copy keeps the class of its source because CurrentType is its class
                        // name; a second read of the same key goes to session as the selected
                        // setup, which WriteData uses to place the new row.
                        CurrentUdfSetup = ReadUdfSetup(key);
                        CurrentType = CurrentUdfSetup.GetType().Name;

                        UdfSetup summaryUdf = ReadUdfSetup(key);
                        PutSelectedUdfSetupInSession(summaryUdf);
                    }
                }
                else
                {
                    // set the dialog type string
                    switch (udfType.ToUpper())
                    {
                        // The ut value is matched case-insensitively through ToUpper; an unknown
                        // value sets neither CurrentType nor the display name.
                        case "FO":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FOLDER");//"Folder";
                            CurrentType = typeof(UdfSetupFolder).Name;
                            break;
                        case "AN":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_ALPH");//"Alphanumeric";
                            CurrentType = typeof(UdfSetupAlphanumeric).Name;
                            break;
                        case "NU":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_NUMERIC");//"Numeric";
                            CurrentType = typeof(UdfSetupNumeric).Name;
                            break;
                        case "DA":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_DATE");//"Date";
                            CurrentType = typeof(UdfSetupDate).Name;
                            break;
                        case "TA":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_TABLE");//"Table";
                            CurrentType = typeof(UdfSetupTable).Name;
                            break;
                        case "YN":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_YESNO");//"YesNo";
                            CurrentType = typeof(UdfSetupYesNoTable).Name;
                            break;

                        // A calculated field starts as an alphanumeric formula; a session override
                        // of "N" or "D" switches to numeric or date. Example: ut=ca after the user
                        // picked N gives UdfSetupNumericFormula; "A", an empty string or no value
                        // keep the alphanumeric class.
                        case "CA":
                            m_CurTypeDispName = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");//"Formula";
                            CurrentType = typeof(UdfSetupAlphanumericFormula).Name;

                            // Default to AN dialog unless overridden
                            //
                            if (Session["_overrideFormulaType"] != null)
                            {
                                string overrideType = Session["_overrideFormulaType"].ToString();

                                if (overrideType.CompareTo("N") == 0)
                                    CurrentType = typeof(UdfSetupNumericFormula).Name;
                                else if (overrideType.CompareTo("D") == 0)
                                    CurrentType = typeof(UdfSetupDateFormula).Name;
                            }

                            break;
                    }
                }

                // which module is this happening from?
                //
                string module = Request.QueryString["module"];
                // module is read on every New request, including the table-item and copy branches,
                // and its absence throws.
                if (module == null)
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_UDF_MODULE_MISSING"));

                // AbEntry is the default, so an unknown module value such as "xyz" still yields an
                // address book setup; "opp" in any case gives Opportunity.
                CurrentUdfSetupFor = UdfSetupFor.AbEntry;
                
                switch (module.ToUpper())
                {
                    case "AB":
                        CurrentUdfSetupFor = UdfSetupFor.AbEntry;
                        break;

                     case "OPP":
                        CurrentUdfSetupFor = UdfSetupFor.Opportunity;
                        break;

                    case "CS":
                        CurrentUdfSetupFor = UdfSetupFor.CSCase;
                        break;   
                    
                    case "CAM":
                        CurrentUdfSetupFor = UdfSetupFor.Campaign;
                        break;

                    case "USER":
                        CurrentUdfSetupFor = UdfSetupFor.User;
                        break;
                } 
            }
        }

        // The module of a setup, from its flags; the address book when none is set.
        private static UdfSetupFor SetupFor(UdfSetup udfSetup)
        {
            // Flags are tested in a fixed order, so a setup flagged for several modules resolves
            // to the first match: campaign, then case, opportunity and user.
            if ( udfSetup.ForCampaign )
                return UdfSetupFor.Campaign;
            else if ( udfSetup.ForCSCase )
                return UdfSetupFor.CSCase;
            else if ( udfSetup.ForOpportunity )
                return UdfSetupFor.Opportunity;
            else if ( udfSetup.ForUser )
                return UdfSetupFor.User;
            // No flag set means the address book.
            return UdfSetupFor.AbEntry;
        }

        /// <summary>
        /// Runs after Page_Load, which has already stored the new selection in session, so
        /// CurrentType already names the chosen formula class when ListAttributes and
        /// DisplayAuxAttribute rebuild the attribute rows for it.
        /// </summary>
        protected void UdfFormulaReturnType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Get the type and create a new UDF of the type passed back
            UdfSetupFor udfType = SetupFor(CurrentUdfSetup);

            // A fresh formula object of the chosen class replaces the setup, keeping the module
            // from the old setup's flags; any value other than A, N or D leaves the setup
            // unchanged.
            if (UdfFormulaReturnType.SelectedValue.CompareTo("A") == 0)
                CurrentUdfSetup = new UdfSetupAlphanumericFormula(udfType);
            else if (UdfFormulaReturnType.SelectedValue.CompareTo("N") == 0)
                CurrentUdfSetup = new UdfSetupNumericFormula(udfType);
            else if (UdfFormulaReturnType.SelectedValue.CompareTo("D") == 0)
                CurrentUdfSetup = new UdfSetupDateFormula(udfType);

            // Stored again so later requests in this dialog keep building the same formula class.
            Session["_overrideFormulaType"] = UdfFormulaReturnType.SelectedValue;

            ListAttributes();
            // Only the attribute list and the length and decimal rows are rebuilt; other controls
            // keep the values they already show.
            DisplayAuxAttribute();
        }

        // for selecting summary fields
        private void SetNewUdfSetup()
        {
            // set basetype to start, or clone
            UdfSetup copyOfUdfSetup = null;

            // folder in which the new field will be saved
            CurrentFolder = null;

            // master
            string masterBasetype = Request.QueryString["master"];

            // split the key into parts
            string[] keyParts;
            // Builds the new setup or table item for New mode, finds the folder it will go into
            // and remembers the selected row for later positioning.
            string key;

            // Get the key of the selected field or folder
            //
            key = string.Empty;

            // selected field or folder
            string summary = Request.QueryString["s"];

            // s has the form text@key. "s@K7" gives key K7; an empty s means nothing is selected;
            // a missing s, or one without '@', with no master means a new table item.
            if ( summary != null && summary.Contains("@") )
            {
                keyParts = summary.Split('@');
                key = keyParts[1];
            }
            else if ( summary == string.Empty )
            {
                key = string.Empty;
            }
            else
            {
                // The table-item case returns at once with an empty item, leaving CurrentUdfSetup
                // as the parent table set by SetCurrentType.
                if ( masterBasetype == null )
                {
                    CurrentTableItem = new UdfSetupTableItem();     // 'new' table item
                    return;
                }
            }

            // Read the selected setup
            //
            if ( key != string.Empty )
            {
                // The selected record decides the target folder: a selected folder is used itself,
                // a selected field gives its parent folder, read again by key, and a field at the
                // root leaves CurrentFolder null.
                copyOfUdfSetup = ReadUdfSetup(key);

                if ( copyOfUdfSetup != null )
                {
                    // the new field goes into the selected folder,
                    // or into the folder of the selected field
                    //
                    if ( copyOfUdfSetup.GetType().Name == "UdfSetupFolder" )
                        CurrentFolder = (UdfSetupFolder)copyOfUdfSetup;
                    
                    else if ( copyOfUdfSetup.ParentFolder.Value != string.Empty )
                        CurrentFolder = (UdfSetupFolder)ReadUdfSetup(copyOfUdfSetup.ParentFolder.Value);


                    // keep the selected record in session
                    // 
                    UdfSetup summaryUdf = null;
                    UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);

                    try
                    {
                        // The selected record is read again and kept in session for
                        // MoveUpNewUDFSetup; an ArgumentOutOfRangeException here ends the method
                        // at once, before any new setup is built.
                        summaryUdf = ReadUdfSetup(key);
                        PutSelectedUdfSetupInSession(summaryUdf);
                    }
                    catch ( ArgumentOutOfRangeException ex )
                    {
                        return;
                    }
                }
            }

            // CurrentUdfSetup is non-null here when SetCurrentType loaded a setup from master for
            // copying, so this branch renames that object instead of building a new one.
            if (CurrentUdfSetup != null)
            {
                // The name becomes "Copy of " plus the source name, e.g. "Copy of Phone";
                // ValidateInput later checks it for duplicates.
                string cloneName = string.Format("Copy of {0}", CurrentUdfSetup.Name.Value);

                // clone is set for folder, alphanumeric, numeric, date, table and yes/no types;
                // formula types match none of these branches and keep clone false, though they are
                // still renamed below.
                if ( CurrentType.Equals(typeof(UdfSetupFolder).Name) )
                {
                    UdfSetup newType = new UdfSetupFolder();
                    newType = CurrentUdfSetup;
                    CurrentUdfSetup = newType;
                    clone = true;
                }
                else if ( CurrentType.Equals(typeof(UdfSetupAlphanumeric).Name) )
                {
                    UdfSetup newType = new UdfSetupAlphanumeric();
                    newType = CurrentUdfSetup;
                    CurrentUdfSetup = newType;
                    clone = true;
                }
                else if ( CurrentType.Equals(typeof(UdfSetupNumeric).Name) )
                {
                    UdfSetup newType = new UdfSetupNumeric();
                    newType = CurrentUdfSetup;
                    CurrentUdfSetup = newType;
                    clone = true;
                }
                else if ( CurrentType.Equals(typeof(UdfSetupDate).Name) )
                {
                    UdfSetup newType = new UdfSetupDate();
                    newType = CurrentUdfSetup;
                    CurrentUdfSetup = newType;
                    clone = true;
                }
                else if ( CurrentType.Equals(typeof(UdfSetupTable).Name) )
                {
                    UdfSetupTable newType = new UdfSetupTable();
                    newType = (UdfSetupTable)CurrentUdfSetup;
                    CurrentUdfSetup = (UdfSetupTable)newType;
                    clone = true;
                }
                else if ( CurrentType.Equals(typeof(UdfSetupYesNoTable).Name) )
                {
                    UdfSetupYesNoTable newType = new UdfSetupYesNoTable();
                    newType = (UdfSetupYesNoTable)CurrentUdfSetup;
                    CurrentUdfSetup = (UdfSetupYesNoTable)newType;
                    clone = true;
                }

                // The rename applies for every copied type.
                CurrentUdfSetup.Name.Value = cloneName;
            }
            else
            {
                // Without a source, a new object of the CurrentType class is built for the chosen
                // module; a CurrentType matching none of these leaves CurrentUdfSetup null.
                if (CurrentType.Equals(typeof(UdfSetupFolder).Name))
                    CurrentUdfSetup = new UdfSetupFolder(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupAlphanumeric).Name))
                    CurrentUdfSetup = new UdfSetupAlphanumeric(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupNumeric).Name))
                    CurrentUdfSetup = new UdfSetupNumeric(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupDate).Name))
                    CurrentUdfSetup = new UdfSetupDate(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupTable).Name))
                    CurrentUdfSetup = new UdfSetupTable(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupYesNoTable).Name))
                    CurrentUdfSetup = new UdfSetupYesNoTable(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupAlphanumericFormula).Name))
                    CurrentUdfSetup = new UdfSetupAlphanumericFormula(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupNumericFormula).Name))
                    CurrentUdfSetup = new UdfSetupNumericFormula(CurrentUdfSetupFor);

                else if (CurrentType.Equals(typeof(UdfSetupDateFormula).Name))
                    CurrentUdfSetup = new UdfSetupDateFormula(CurrentUdfSetupFor);
            }


            /********************************************************************
             *	Summary:    We set the folder immediately, without waiting
             *              for save, so that the new field has an
             *              immediate parent folderkey to reference.
             */

            if (CurrentFolder != null)
                CurrentUdfSetup.ParentFolder.Value = CurrentFolder.Key;
        }
        #endregion

        /// <summary>
        /// Decides whether the user may save this setup, from ownership and one right.
        /// </summary>
        private void CheckFullAccess()
        {
            // full access means user is either the owner of the udf or he has rights to modify other user's private entries
            ArrayList userKeys = new ArrayList();
            // The keys that count as the user are the user's own key and the key of every group
            // the user belongs to.
            userKeys.Add(CurrentUser.Key);

            // groups in which we are a member
            //
            GroupList groupList = userAccess.ReadGroupList(CurrentUser);
            foreach (Group group in groupList)
            {
                userKeys.Add(group.Key);
            }

            // Full access is denied only when all three hold: no right to modify others' private
            // entries, an owner not among those keys, and a non-empty owner. Example: a setup
            // owned by one of the user's groups, or with an empty owner, gives full access.
            if (
                !(CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value) &&
                !(userKeys.Contains(CurrentUdfSetup.Owner.Value)) &&
                CurrentUdfSetup.Owner.Value != ""
               )
            {
                HasFullAccess = false;
            }
            else
            {
                HasFullAccess = true;
            }
        }

        private void PrepareDropdownLists()
        {
            // Fills the access-rights and creation dropdowns with their item lists and a default
            // selection that DisplayUdfProperties may later change.
            UdfSetup copyOfUdfSetup = CurrentUdfSetup;

            // This is used in the case that we are accessing a table item 
            // (use the parent table udf)
            if (CurrentUdfSetup == null && CurrentTableItem != null)
                copyOfUdfSetup = CurrentTableUdf;

            // populate access rights dropdowns
            BindDropDownToOwnerTypeField(FullAccessList,  copyOfUdfSetup.Owner, false);
            // Neither access list gets an empty first item; BindDropDownToOwnerTypeField adds the
            // current owner or read-access key when the list lacks it.
            BindDropDownToOwnerTypeField(ReadAccessList,  copyOfUdfSetup.ReadAccess, false);

            // populate creator
            BindDropDownToUserField(CreatorList, copyOfUdfSetup.Creator, false);   // load records from user table
            // The creator list is always read-only, overriding the IsEnabled state that
            // BindDropDownToUserField set.
            CreatorList.Enabled = false;
            // Preselects the current user as creator, adding the raw key as an item if absent;
            // DisplayUdfProperties replaces this for records already stored.
            SelectDropdownValue(CreatorList, CurrentUser.Key, true);               // for new dialog

            // populate requested by
            BindDropDownToUserField(RequestedByList, copyOfUdfSetup.RequestedBy, true);
            // The requested-by list has an empty first item, so it can be left blank; it also
            // starts on the current user.
            SelectDropdownValue(RequestedByList, CurrentUser.Key, true);            // for new dialog

            // The script string passes the client IDs of both lists, so the read-access list
            // follows changes to the owner list in the browser.
            SetupAccessRightsEnableEvents(FullAccessList, ReadAccessList, 
                String.Format("controlUdfReadAccess('{0}','{1}');", FullAccessList.ClientID, ReadAccessList.ClientID));
        }

        // list the properties of this UDF type
        //
        private void ListAttributes()
        {
            // Default attributes for each type of udf
            AttributesCheckBoxList.Items.Clear();

            // Item counts per type: alphanumeric 3, alphanumeric formula 2, numeric 2, numeric
            // formula 1, address book date 5, other date 2, date formula 1, table 3, yes/no 2,
            // folder and table item 1. Any other CurrentType leaves the list empty.
            if ( CurrentType.Equals(UdfType.Alphanumeric) || CurrentType.Equals(UdfType.AlphanumericFormula) )
            {
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_ENCRYPTED"), "encrypted"));

                if (!CurrentType.Equals(UdfType.AlphanumericFormula))
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_MANDATORY"), "mandatory"));

                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
            }

            else if ( CurrentType.Equals(UdfType.Numeric) || CurrentType.Equals(UdfType.NumericFormula) )
            {
                if (!CurrentType.Equals(UdfType.NumericFormula))
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_MANDATORY"), "mandatory"));

                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
            }

            else if ( CurrentType.Equals(UdfType.Date) || CurrentType.Equals(UdfType.DateFormula) )
            {
                // The hotlist and recurring items come first, at indexes 0 to 2, which
                // DisplayUdfProperties and SaveData rely on.
                if ((CurrentUdfSetup.ForAbEntry) && (!CurrentType.Equals(UdfType.DateFormula)))  // add address book specific attributes
                {
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_INCLUDE_IN_HOTLIST"), "includeinhotlist"));
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_ANNUALLY_RECURRING_EVT"), "recurring"));
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_RETAIN_YR"), "retainyear"));
                }

                if ( !CurrentType.Equals(UdfType.DateFormula) )
                    AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_MANDATORY"), "mandatory"));

                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
            }

            else if ( CurrentType.Equals(UdfType.Table) )
            {
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SINGLE_VAL_ONLY"), "singlevalue"));
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_MANDATORY"), "mandatory"));          
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
            }

            else if ( CurrentType.Equals(UdfType.YesNo) )
            {
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_MANDATORY"), "mandatory"));
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));     
            }
            
            else if ( CurrentType.Equals(UdfType.Folder) || CurrentType.Equals(UdfType.TableItem) )
            {
                AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
            }

            // The list is editable only in the mode the user has rights for.
            AttributesCheckBoxList.Enabled = IsEnabled;
        }

        private void SetListItems()
        {
            // Values COMPANY, INDIVIDUAL and CONTACT at indexes 0, 1 and 2; all start checked, and
            // DisplayUdfProperties sets them from the setup afterwards.
            AbTypesChecks.Items.Add( new ListItem(m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CO"), "COMPANY"));
            AbTypesChecks.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_IND"), "INDIVIDUAL")); 
            AbTypesChecks.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CONTACT"), "CONTACT"));

            // all selected by default
            foreach (ListItem li in AbTypesChecks.Items)
            {
                li.Selected = true;
            }
        }

        // Function to display title text on the page header and page title
        private void DisplayTitleText()
        {
            // The title is operation, type and "field" text joined by single spaces and shown both
            // as the page title and the header label.
            string sOperation = string.Empty;
            if (Mode == DialogMode.New)
            {
                sOperation = m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD");//"Add";
            }
            else if (Mode == DialogMode.Edit)
            {
                sOperation = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_MODIFY");//"Modify";
            }

            string sField = m_StrResMgr.GetString(-1, "GEN_UDF_EDIT_FLD");//"Edit Field";
            string sType = m_CurTypeDispName;

            if (CurrentType.Equals(UdfType.Folder))
            {
                FolderNameLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_PARENT_FOLDER") + ":";
                // Folders have no attribute section and no "field" word; in Edit mode their type
                // text is null, so the title becomes the operation followed by two spaces.
                AttributeRow.Visible = false;
                sField = string.Empty;
            }
            else if ( CurrentType.Equals(UdfType.TableItem) )
            {
                // A table item is titled after its parent's class: yes/no item or table item.
                if (CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
                    sType = m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_ITEM");//"YesNo Item";
                else
                    sType = m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM");//"Table Item";

                sField = string.Empty;
            }
            else if (CurrentType.Equals(UdfType.Alphanumeric))
            {
                sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_ALPH");//"Alphanumeric";
            }
            else if (CurrentType.Equals(UdfType.Numeric))
            {
                sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_NUMERIC");//"Numeric";
            }
            else if (CurrentType.Equals(UdfType.Date))
            {
                sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_DATE");//"Date";
            }
            else if (CurrentType.Equals(UdfType.Table))
            {
                sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_TABLE");//"Table";
            }
            else if (CurrentType.Equals(UdfType.YesNo))
            {
                sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_YESNO");//"YesNo";
            }
            else if (CurrentType.Equals(UdfType.AlphanumericFormula))
            {
                // A new formula shows only the generic formula text, since its return type may
                // still change; an edited one shows its return type in front.
                if (Mode == DialogMode.New)
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");//"Formula";
                }
                else
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_ALPHANUMERIC") + ' ' + m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");//"Alphanumeric Formula";
                }
            }
            else if (CurrentType.Equals(UdfType.NumericFormula))
            {
                if (Mode == DialogMode.New)
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");//"Formula";
                }
                else
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_NUMERIC") + ' ' + m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");
                }
            }
            else if (CurrentType.Equals(UdfType.DateFormula))
            {
                if (Mode == DialogMode.New)
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");//"Formula";
                }
                else
                {
                    sType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_DATE") + ' ' + m_StrResMgr.GetString(-1, "GEN_UDFTYPE_FORMULA");// "Date Formula";
                }
            }

            string sPageTitle = string.Format("{0} {1} {2}", sOperation, sType, sField);
            Page.Title = sPageTitle;
            HeaderTitleLabel.Text = sPageTitle;
        }

        // Displays the data from database onto web controls
        private void DisplayUdfProperties()
        {
            // Fills every section from CurrentUdfSetup or CurrentTableItem, choosing rows by
            // CurrentType; it expects the lists and check items to be filled first.
            if ( CurrentUdfSetup == null && CurrentTableItem == null )
                return;

            // The folder path row shows for everything except table items; for items the group
            // header changes and the attribute row is hidden.
            FolderNameRow.Visible = (CurrentType != UdfType.TableItem);

            if (FolderNameRow.Visible)
            {
                FolderName.Text = udfAccess.ReadUdfSetupParentFolderPath(CurrentUdfSetup, true);
            }
            else
            {
                // update group header
                FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(-1, "FLD_UDF_GROUP_HEADER"); //"Field Properties";

                // hide unused attributes
                AttributeRow.Visible = false;
            }

            // The folder text box follows the same edit rights as the other controls.
            FolderName.Enabled = IsEnabled;

            // Name (common to all structures
            if ( CurrentTableItem != null)
                Name.Text = CurrentTableItem.Name.Value;
            else
                Name.Text = CurrentUdfSetup.Name.Value;

            // Name comes from the item for table items and from the setup otherwise.
            Name.Enabled = IsEnabled;

            // AbTypesRow (address type/s to add this field to)
            AbTypesRow.Visible = (CurrentUdfSetup.ForAbEntry && (CurrentType != UdfType.Folder) && (CurrentType != UdfType.TableItem));
            // The "add field to" row shows only for address book fields that are not folders or
            // table items.
            AbTypesRow.Enabled = IsEnabled;

            if (CurrentUdfSetup.ForAbEntry)
            {
                // A setup with none of the three flags, such as a new one, shows all three
                // checked; otherwise each box mirrors its flag.
                if (!CurrentUdfSetup.ToCompany && !CurrentUdfSetup.ToIndividual && !CurrentUdfSetup.ToContact)
                {
                    // Company/individual/contact - load default (all true)
                    AbTypesChecks.Items[0].Selected = true;
                    AbTypesChecks.Items[1].Selected = true;
                    AbTypesChecks.Items[2].Selected = true;
                }
                else
                {
                    // Company/individual/contact
                    AbTypesChecks.Items[0].Selected = CurrentUdfSetup.ToCompany;
                    AbTypesChecks.Items[1].Selected = CurrentUdfSetup.ToIndividual;
                    AbTypesChecks.Items[2].Selected = CurrentUdfSetup.ToContact;
                }
            }

            AbTypesChecks.Enabled = IsEnabled;

            // set table item attributes
            if ( CurrentTableItem != null )
            {
                // A Default value of 1 checks the default box; any other value leaves it clear.
                ckDefaultValue.Checked = (1 == CurrentTableItem.Default.Value ? true : false);
            }

            // get index right after Attributes and use this index to set Mandatory and Settohide
            if ( AttributesCheckBoxList.Items.Count > 0)
            {
                // The last item is set-to-hidden. For a table item the item's own IsInactive
                // replaces the parent's flag, and for a yes/no item the whole list is hidden.
                int indexCount = AttributesCheckBoxList.Items.Count - 1;

                // Set Settohide
                AttributesCheckBoxList.Items[indexCount].Selected = CurrentUdfSetup.Inactive.Value;

                // TableItems have an independent record
                // for settohide
                if (CurrentTableItem != null)
                {
                    AttributesCheckBoxList.Items[ indexCount ].Selected = CurrentTableItem.IsInactive.Value;

                    // YesNo object does not have subitems
                    AttributesCheckBoxList.Visible = !(CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)));
                }

                // The mandatory item sits just before the hidden one. For alphanumeric: 3 items
                // give hidden at 2, mandatory at 1 and encrypted at 0. Formula setups and one-item
                // lists skip this branch.
                int mandatoryIndex = indexCount - 1;
                if ((AttributesCheckBoxList.Items.Count > 1) &&
                    !(CurrentUdfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula))) &&
                    !(CurrentUdfSetup.GetType().Equals(typeof(UdfSetupNumericFormula))) &&
                    !(CurrentUdfSetup.GetType().Equals(typeof(UdfSetupDateFormula))) )
                {
                    // Set Mandatory
                    AttributesCheckBoxList.Items[mandatoryIndex].Selected = CurrentUdfSetup.Mandatory.Value;

                    // Now set these script events in the attributes section;
                    // there is always a mandatory & settohidden attribute
                    //
                    bool bÎnverse = false;
                    // The inverse flag is false here, so "0" is passed to the client function.
                    string strÎnverse = (bÎnverse ? "1" : "0");

                    // The handlers assume the rendered checkbox IDs are "AttributesCheckBoxList_"
                    // plus the item index; clicking mandatory calls InactiveCheck and clicking
                    // hidden calls MandatoryCheck, each given both IDs.
                    AttributesCheckBoxList.Items[mandatoryIndex].Attributes.Add("onclick", "InactiveCheck('AttributesCheckBoxList_" + mandatoryIndex + "','AttributesCheckBoxList_" + indexCount + "'," + strÎnverse + ")");
                    AttributesCheckBoxList.Items[indexCount].Attributes.Add("onclick", "MandatoryCheck('AttributesCheckBoxList_" + mandatoryIndex + "','AttributesCheckBoxList_" + indexCount + "')");

                    // is there an option list to change?
                    if (AttributesCheckBoxList.Items.Count > 0)
                    {
                        // Encrypted is shown from the setup and can only be changed when the field
                        // is new.
                        if (CurrentType.Equals(UdfType.Alphanumeric.ToString()))
                        {
                            AttributesCheckBoxList.Items[0].Selected = ((UdfSetupAlphanumeric)CurrentUdfSetup).Encrypted.Value;
                            AttributesCheckBoxList.Items[0].Enabled = (Mode == DialogMode.New);
                        }
                        else if (CurrentType.Equals(UdfType.Numeric.ToString()))
                        {
                            // Decimal places lock in Edit mode; since DisplayAuxAttribute ran
                            // earlier and set Enabled from IsEnabled, this assignment decides the
                            // final state.
                            NumberOfDecimalPlacesText.Enabled = (Mode == DialogMode.New);
                        }
                        else if (CurrentType.Equals(UdfType.Date.ToString()))
                        {
                            // add address book specific attributes
                            if (CurrentUdfSetup.ForAbEntry)
                            {
                                // Address book date attributes at indexes 0 to 2 follow the
                                // ListAttributes order; the recurring box at 1 and the retain-year
                                // box at 2 are then wired together.
                                AttributesCheckBoxList.Items[0].Selected = ((UdfSetupDate)CurrentUdfSetup).IncludeInHotlist.Value;
                                AttributesCheckBoxList.Items[1].Selected = ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEvent.Value;
                                AttributesCheckBoxList.Items[2].Selected = ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEventWithYear.Value;

                                SetupRetainYearEvents(AttributesCheckBoxList, 1, 2);
                            }
                        }
                        else if (CurrentType.Equals(UdfType.Table.ToString()))
                        {
                            // Index 0 is the single-value attribute for tables.
                            AttributesCheckBoxList.Items[0].Selected = ((UdfSetupTable)CurrentUdfSetup).SingleSelection.Value;
                        }
                    }
                }
                else if (CurrentType.Equals(UdfType.AlphanumericFormula))
                {
                    // An alphanumeric formula has two items and reaches this branch; its encrypted
                    // box is set but its Enabled state is not changed here.
                    AttributesCheckBoxList.Items[0].Selected = ((UdfSetupAlphanumericFormula)CurrentUdfSetup).Encrypted.Value;
                }
            }

            // If any formula was selected, set the values
            if (CurrentUdfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula)))
                txtFormula.Text = ((UdfSetupAlphanumericFormula)CurrentUdfSetup).Formula.ToString();
            else if (CurrentUdfSetup.GetType().Equals(typeof(UdfSetupNumericFormula)))
                txtFormula.Text = ((UdfSetupNumericFormula)CurrentUdfSetup).Formula.ToString();
            else if (CurrentUdfSetup.GetType().Equals(typeof(UdfSetupDateFormula)))
                txtFormula.Text = ((UdfSetupDateFormula)CurrentUdfSetup).Formula.ToString();

            // Access Rights Section
            AccessRightsTable.Visible = (!CurrentType.Equals(UdfType.Folder) && !CurrentType.Equals(UdfType.TableItem));
            // Access rights are hidden for folders and table items, and editable only with the
            // mode's right.
            AccessRightsTable.Enabled = IsEnabled;

            // The stored owner is selected only when the user may make public entries or the owner
            // key resolves to a display name; otherwise the list keeps the selection
            // PrepareDropdownLists made. Example: empty owner and no public right leave it
            // unchanged.
            string sValue = "";
            if (CurrentUdfSetup.Owner.Value != "")
            {
                // GetDisplayValue returns an empty string for keys that are neither user nor group
                // keys.
                sValue = GetDisplayValue(CurrentUdfSetup.Owner.Value);
            }

            if (CurrentUser.Rights.AllowPublicEntries.Value || sValue != "")
            {
                SelectDropdownValue(FullAccessList, CurrentUdfSetup.Owner.Value, sValue, true);
            }

            // The same rule applies to the read-access list.
            sValue = "";
            if (CurrentUdfSetup.ReadAccess.Value != "")
            {
                sValue = GetDisplayValue(CurrentUdfSetup.ReadAccess.Value);
            }

            if (CurrentUser.Rights.AllowPublicEntries.Value || sValue != "") // public allowed or not defined
            {
                SelectDropdownValue(ReadAccessList, CurrentUdfSetup.ReadAccess.Value, sValue, true);
            }

            // Creation details
            CreationDetailsTable.Visible = !(CurrentType.Equals(UdfType.Folder));
            // Creation details show for all but folders.
            CreationDetailsTable.Enabled = IsEnabled;

            // Only records with a creation date, that is ones already stored or copied from one,
            // replace the current-user defaults set in PrepareDropdownLists.
            if (CurrentTableItem == null)
            {
                if (CurrentUdfSetup.CreationDate.Value.Length > 0)
                {
                    // Creator and Requested By
                    if (clone)
                    {
                        // A copy names the current user as creator rather than the source's
                        // creator.
                        SelectDropdownValue(CreatorList, CurrentUser.Key, true);
                    }
                    else
                    {
                        string displayValue1 = "";
                        if (CurrentUdfSetup.Creator.Value != "")
                        {
                            displayValue1 = GetDisplayValue(CurrentUdfSetup.Creator.Value);
                        }
                        // The stored creator is selected, inserted at the top with its display
                        // name if the list lacks it.
                        SelectDropdownValue(CreatorList, CurrentUdfSetup.Creator.Value, displayValue1, true);
                    }

                    // Requested By

                    string displayValue2 = "";
                    if (CurrentUdfSetup.RequestedBy.Value != "")
                    {
                        displayValue2 = GetDisplayValue(CurrentUdfSetup.RequestedBy.Value);
                    }
                    SelectDropdownValue(RequestedByList, CurrentUdfSetup.RequestedBy.Value, displayValue2, true);
                }
            }
            else if (CurrentTableItem.CreationDate.Value.Length > 0)
            {
               // Creator and Requested By
                if (clone)
                {
                    // Table items use the overload that inserts a missing key with the key itself
                    // as the visible text.
                    SelectDropdownValue(CreatorList, CurrentUser.Key, true);
                }
                else
                {
                    SelectDropdownValue(CreatorList, CurrentTableItem.Creator.Value, true);
                }
                // Requested-by for items also falls back to the raw key text.
                SelectDropdownValue(RequestedByList, CurrentTableItem.RequestedBy.Value, true);
            }



            // Description Row
            DescriptionRow.Visible = !(CurrentType.Equals(UdfType.Folder) || CurrentType.Equals(UdfType.TableItem));
            // Description shows for fields only, not folders or table items, and its text is read
            // from the data layer by key.
            DescriptionRow.Enabled = IsEnabled;

            // retrieve description from the actual
            if ( DescriptionRow.Visible )
                 DescriptionText.Text = udfAccess.GetUdfSetupDescription(CurrentUdfSetup.Key);

            // The spell button shows only when the description is visible and editable; it checks
            // the description box by client ID.
            UltimateSpell.SpellButton.Visible = IsEnabled && DescriptionRow.Visible;
            UltimateSpell.ControlIdsToCheck = DescriptionText.ClientID;
        }

        private void DisplayAuxAttribute()
        {
            // All three optional rows start hidden, and at most one is then shown according to the
            // type; this runs on the first load and after a return-type change.
            MaximumFieldLengthRow.Visible = false;
            NumberOfDecimalPlacesRow.Visible = false;
            TableDefaultValue.Visible = false;

            if (CurrentType.Equals(UdfType.Alphanumeric))
            {
                MaximumFieldLengthRow.Visible = true;
                MaximumFieldLengthRowText.Text = ((UdfSetupAlphanumeric)CurrentUdfSetup).MaximumCharacters.Value.ToString();

                // up to three digits (a length of 1-255)
                MaximumFieldLengthRowText.MaxLength = 3;
                MaximumFieldLengthRowText.Enabled = IsEnabled;
            }
            else if (CurrentType.Equals(UdfType.Numeric))
            {
                NumberOfDecimalPlacesRow.Visible = true;
                NumberOfDecimalPlacesText.Text = ((UdfSetupNumeric)CurrentUdfSetup).DecimalPlaces.Value.ToString();
                // Two digits cover the 0-10 range that ValidateInput enforces.
                NumberOfDecimalPlacesText.MaxLength = 2;
                NumberOfDecimalPlacesText.Enabled = IsEnabled;
            }

            // Numeric formulas get the same decimal places row as plain numeric fields; the types
            // never overlap, so this separate if shows one row at most.
            if (CurrentType.Equals(UdfType.NumericFormula))
            {
                NumberOfDecimalPlacesRow.Visible = true;
                NumberOfDecimalPlacesText.Text = ((UdfSetupNumericFormula)CurrentUdfSetup).DecimalPlaces.Value.ToString();
                NumberOfDecimalPlacesText.MaxLength = 2;
                NumberOfDecimalPlacesText.Enabled = IsEnabled;
            }

            else if (CurrentType.Equals(UdfType.TableItem) && CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
            {
                // Only an item of a yes/no table shows the default-value box.
                TableDefaultValue.Visible = true;
            }
        }

        private bool ValidateInput()
        {
            // Checks run in a fixed order and the first failure wins, leaving its message in
            // ErrorMessage and returning false: name, length, characters, address types,
            // description, length or decimals, duplicates, then the formula.
            ErrorMessage = string.Empty;

            // need name
            if (Name.Text == string.Empty)
            {
                ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_REQUIRED");//"Name field is required.";
                // An empty name fails; a name of spaces only passes this check.
                return false;
            }

            // need a reasonable name length for UDFSetup
            if (Name.Text.Length > 79)
            {
                // Up to 79 characters pass; 80 fail.
                ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_TOO_LONG");//"Name is too long, please shorten.";
                return false;
            }
            // cannot have a / or \ char in the name
            // Fail UDF name if it contains "/" or "\"
            if (Name.Text.Contains("\\") || Name.Text.Contains("/"))
            {
                // The slash and backslash rule applies to setups only; table item names may
                // contain them.
                if (CurrentTableItem == null)
                {
                    ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_CONTAINS_INVALID_CHAR");//"Name cannot contain the '/' or '\\' character. Please use a different field name.";
                    return false;
                }
            }

            // check if at least one AB type is selected
            if (CurrentUdfSetup.ForAbEntry && (CurrentTableUdf == null))
            {
                // Address book setups need at least one of the three types checked; table items
                // are exempt because CurrentTableUdf is set for them.
                if (AbTypesChecks.Items[0].Selected == false && AbTypesChecks.Items[1].Selected == false && AbTypesChecks.Items[2].Selected == false)
                {
                    ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_SEL_TYPE");// "You must select at least one of the available field types.";
                    return false;
                }
            }

            // lets keep it short & sweet for description:
            //
            if ( DescriptionText.Text.Length > 1024 && DescriptionRow.Visible )  
            {
                // The 1024 character limit counts only when the description row is visible.
                ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_DESCRIPTION_LENGTH");//"Description is too long, please shorten.";
                return false;
            }

            //////////////////////////////////////////
            // validate maximum characters
            if (CurrentType.Equals("UdfSetupAlphanumeric"))    
            {
                try 
                {
                    // Example: "0" or "300" fail the range check, while "abc" throws
                    // FormatException and shows the number message.
                    int characterCount = Int32.Parse(MaximumFieldLengthRowText.Text);
                    // make sure within range
                    if ( characterCount < 1 || characterCount > 255)
                    {
                        ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_FLD_LENGTH");//"You must enter a field length between 1-255 characters.";
                        return false;
                    }
                }
                catch (System.FormatException ex)
                {
                    ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_FLD_NUMBER_LENGTH");//"Maximum Field length must be a valid number.";
                    return false;
                }
            }
                        
            // validate decimal places
            else if (CurrentType.Equals("UdfSetupNumeric") || CurrentType.Equals("UdfSetupNumericFormula"))
            {
                try
                {
                    int decimalPlaces = Int32.Parse(NumberOfDecimalPlacesText.Text);
                    // Numeric fields and numeric formulas accept 0 through 10 decimal places.
                    if (decimalPlaces < 0 || decimalPlaces > 10)
                    {
                        ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_DECIMAL_VAL_NUM");//"Value for Decimal places must be a number from 0 through 10.";
                        return false;
                    }
                }
                catch (System.FormatException ex)
                {
                    ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_DECIMAL_PLACES_VAL_NUM");//"Decimal Places must be a valid number.";
                    return false;
                }
            }

            // if this is a new item we are inserting, make sure name not used!
            if ((Mode == DialogMode.New))
            {
                // insert of a new field name
                if (CurrentTableItem != null)
                {
                    // verify that the name does not match
                    // an existing name in the current table
                    //
                    string name = Name.Text.Trim();
                    // For a new item the trimmed name is compared with each existing item of the
                    // parent table, exact and case-sensitive, so "Red" and "red" count as
                    // different names.
                    UdfSetupTableItemList items = null;

                    if (CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
                        items = ((UdfSetupYesNoTable)CurrentTableUdf).Items;
                    else
                        items = ((UdfSetupTable)CurrentTableUdf).Items;

                    foreach (UdfSetupTableItem compareTo in (CollectionBase) items)
                    {
                        if (compareTo.Name.Value.CompareTo(name) == 0)
                        {
                            ErrorMessage = String.Format(Resources.Employee.MSG_UDF_ITEM_NAME_EXISTS, name);
                            return false;
                        }
                    } 
                }
                else if (CurrentUdfSetup != null)       // ensure it was read from the server
                {
                    // For new setups the duplicate check uses the target folder key, or an empty
                    // string for the root, and skips the setup's own key.
                    string folderKey = "";

                    if (CurrentFolder != null)
                        folderKey = CurrentFolder.Key;

                    // Fail UDF name if duplicate
                    if (CheckForDuplicateUdfNameInFolder(folderKey, Name.Text, CurrentUdfSetup.Key))
                    {
                        // Double quotes in the resource text become single quotes before the name
                        // is inserted into the message.
                        ErrorMessage = String.Format(Resources.Employee.MSG_UDF_NAME_EXISTS.Replace("\"", "'"), Name.Text);
                        return false;
                    }
                }
            }

            // Formula Section
            if ( CurrentType.Equals(UdfType.AlphanumericFormula) || CurrentType.Equals(UdfType.NumericFormula) || CurrentType.Equals(UdfType.DateFormula) )
            {
                // The formula is checked against an object of the setup's module; a user setup
                // matches none of these and passes null.
                MxAbObject mxAbObject = null;
                if (CurrentUdfSetup.ForAbEntry)
                {
                    mxAbObject = new AbEntry();
                }
                else if (CurrentUdfSetup.ForCampaign)
                {
                    mxAbObject = new Valraria.Data.Campaign();
                }
                else if (CurrentUdfSetup.ForCSCase)
                {
                    mxAbObject = new CSCase();
                }
                else if (CurrentUdfSetup.ForOpportunity)
                {
                    mxAbObject = new Opportunity();
                }

                // set the formula on the CurrentUdfSetup and verify it
                try
                {
                    // The formula text is stored on the setup before verification; any exception
                    // from VerifyFormula becomes the error message in full, through ex.ToString.
                    if (CurrentType.Equals(UdfType.AlphanumericFormula))
                        ((UdfSetupAlphanumericFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;
                    else if (CurrentType.Equals(UdfType.NumericFormula))
                        ((UdfSetupNumericFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;
                    else if (CurrentType.Equals(UdfType.DateFormula))
                        ((UdfSetupDateFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;

                    udfAccess.VerifyFormula( CurrentUdfSetup, mxAbObject );
                }
                catch (Exception ex)
                {
                    // Returning false here stops SaveChanges before SaveData and WriteData run.
                    ErrorMessage = ex.ToString();
                    return false;
                }
            }

            return true;
        }

        private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey)
        {
            bool isDuplicate = false;

            // The module comes from Session["UdfClient"], compared case-sensitively with AB, OPP,
            // CS, CAM and USER; any other value reports no duplicate.
            if (Session["UdfClient"].ToString().CompareTo("AB") == 0)
                isDuplicate = udfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
            else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0)
                isDuplicate = udfAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
            else if (Session["UdfClient"].ToString().CompareTo("CS") == 0)
                isDuplicate = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
            else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0)
                isDuplicate = udfAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
            else if (Session["UdfClient"].ToString().CompareTo("USER") == 0)
                isDuplicate = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);

            return isDuplicate;
        }

        private bool SaveData()
        {
            try
            {
                // Copies control values into CurrentUdfSetup or CurrentTableItem in memory;
                // nothing is stored until WriteData. Alphanumeric formulas always get 255 as
                // maximum characters, and numeric lengths and decimals are parsed again here.
                if ( CurrentTableItem != null )
                {
                    CurrentTableItem.Name.Value = Name.Text;
                }
                else
                {
                    CurrentUdfSetup.Name.Value = Name.Text;
                }

                // Add to part
                if (CurrentUdfSetup.ForAbEntry && (CurrentTableUdf == null))
                {
                    // The three address types are written only for address book setups, not for
                    // table items.
                    CurrentUdfSetup.ToCompany = AbTypesChecks.Items[0].Selected;
                    CurrentUdfSetup.ToIndividual = AbTypesChecks.Items[1].Selected;
                    CurrentUdfSetup.ToContact = AbTypesChecks.Items[2].Selected;
                }

                // Attribute CheckBoxList
                if (AttributesCheckBoxList.Items.Count > 0)
                {
                    // For table items CurrentUdfSetup is the parent table, so its in-memory
                    // Inactive flag is set too; WriteData writes only the item on that path.
                    int indexCount = AttributesCheckBoxList.Items.Count - 1;
                    
                    // Settohide
                    //
                    CurrentUdfSetup.Inactive.Value = AttributesCheckBoxList.Items[indexCount].Selected;

                    // independent record for items
                    if (CurrentTableItem != null)
                    {
                        // Yes/no items are always saved active; other table items take the hidden
                        // box.
                        if (CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
                            CurrentTableItem.IsInactive.Value = false;
                        else
                            CurrentTableItem.IsInactive.Value = AttributesCheckBoxList.Items[indexCount].Selected;
                    }

                    // The extra attributes are read only when the list has more than one item, so
                    // a numeric formula saves no attributes here. Retain year is stored only
                    // together with recurring: recurring unchecked and retain checked stores
                    // false.
                    if (AttributesCheckBoxList.Items.Count > 1)
                    {
                        // write mandatory (non-formula)
                        if ( !( CurrentUdfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula))) &&
                             !( CurrentUdfSetup.GetType().Equals(typeof(UdfSetupNumericFormula))) &&
                             !( CurrentUdfSetup.GetType().Equals(typeof(UdfSetupDateFormula))) )
                        {
                            int mandatoryIndex = indexCount - 1;
                            // Formula setups have no mandatory item, so their Mandatory flag is
                            // left unchanged.
                            CurrentUdfSetup.Mandatory.Value = AttributesCheckBoxList.Items[mandatoryIndex].Selected;
                        }

                        if (CurrentType.Equals("UdfSetupAlphanumeric"))
                        {
                            ((UdfSetupAlphanumeric)CurrentUdfSetup).Encrypted.Value = AttributesCheckBoxList.Items[0].Selected;
                        }

                        else if (CurrentType.Equals("UdfSetupAlphanumericFormula"))
                        {
                            ((UdfSetupAlphanumericFormula)CurrentUdfSetup).Encrypted.Value = AttributesCheckBoxList.Items[0].Selected;
                        }

                        else if ( CurrentType.Equals("UdfSetupDate") )
                        {
                            // address book date fields have the extra hotlist / recurring attributes
                            if (CurrentUdfSetup.ForAbEntry)
                            {
                                ((UdfSetupDate)CurrentUdfSetup).IncludeInHotlist.Value = AttributesCheckBoxList.Items[0].Selected;
                                ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEvent.Value = AttributesCheckBoxList.Items[1].Selected;
                                ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEventWithYear.Value = (AttributesCheckBoxList.Items[1].Selected &&
                                                                            AttributesCheckBoxList.Items[2].Selected);
                            }
                        }

                        else if ( CurrentType.Equals("UdfSetupTable") )
                        {
                            ( (UdfSetupTable) CurrentUdfSetup ).SingleSelection.Value = AttributesCheckBoxList.Items[0].Selected;
                        }
                    }
                }

                // Aux Attributes
                if (CurrentType.Equals("UdfSetupAlphanumeric"))
                {
                    ( (UdfSetupAlphanumeric) CurrentUdfSetup).MaximumCharacters.Value = Int32.Parse(MaximumFieldLengthRowText.Text);
                }
                else if ( CurrentType.Equals("UdfSetupAlphanumericFormula"))
                {
                    ((UdfSetupAlphanumericFormula)CurrentUdfSetup).MaximumCharacters.Value = 255;
                    ((UdfSetupAlphanumericFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;
                }
                else if ( CurrentType.Equals("UdfSetupNumeric") )
                {
                    ((UdfSetupNumeric)CurrentUdfSetup).DecimalPlaces.Value = Int32.Parse(NumberOfDecimalPlacesText.Text);
                }
                else if (CurrentType.Equals("UdfSetupNumericFormula"))
                {
                    ((UdfSetupNumericFormula)CurrentUdfSetup).DecimalPlaces.Value = Int32.Parse(NumberOfDecimalPlacesText.Text);
                    ((UdfSetupNumericFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;
                }
                else if (CurrentType.Equals("UdfSetupDateFormula"))
                {
                    ((UdfSetupDateFormula)CurrentUdfSetup).Formula.Value = txtFormula.Text;
                }

                // folders stop here
                //

                if (CurrentType.Equals("UdfSetupFolder")) // if folder -- no more attributes
                {
                    // Folders end here after name, hidden flag and aux values, so requested-by and
                    // access rights are not written for them.
                    return true;
                }

                // Common Properties between tableitem and udfsetup
                //
                if ( CurrentTableItem != null )
                {
                    // Requested-by is stored for table items and setups alike.
                    CurrentTableItem.RequestedBy.Value = RequestedByList.SelectedValue;
                }
                else
                {
                    CurrentUdfSetup.RequestedBy.Value = RequestedByList.SelectedValue;
                }

                // Set table item attributes
                //
                if ( CurrentType.Equals("UdfSetupTableItem"))
                {
                    // Table items end here: only a yes/no item's default flag is added, and no
                    // access rights are written.
                    if (CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
                        CurrentTableItem.Default.Value = (ckDefaultValue.Checked ? 1 : 0);

                    return true;    // update set is table item dependent
                }
                else
                {
                    // access rights
                    //
                    CurrentUdfSetup.Owner.Value = FullAccessList.SelectedValue;

                    // Read access is taken only when an owner value is chosen; an empty owner
                    // value leaves ReadAccess as it was.
                    if (FullAccessList.SelectedValue != "")
                    {
                        CurrentUdfSetup.ReadAccess.Value = ReadAccessList.SelectedValue;
                    }
                 }
            }
            catch (Exception ex)
            {
                // Any exception, for example Int32.Parse on a changed length value, turns into the
                // save-failed message with the exception text.
                ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_UNABLE_SAVE_CHANGE") + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method is used to call the preceeding functions that needs to be call when
        /// the save button is called.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event argument/parameter to pass the event.</param>
        protected void SaveChanges(object sender, System.EventArgs e)
        {
            // saving requires both the Insert/Modify permission and full access
            if (!(IsEnabled && HasFullAccess))
            {
                // The rights are checked again on the server, as on the first load when the button
                // is enabled.
                return;
            }

            // Each step runs only if the one before succeeded; on full success WriteData has
            // already closed the window, otherwise the error message is shown to the user.
            if ( ValidateInput() && SaveData() && WriteData() )
            {
                return;
            }

            SessionVars.AlertDefer(this, ErrorMessage);
        }


        // Determine update, insert 
        //
        private bool WriteData()
        {
            // Stores the objects built by SaveData: update or insert by Mode, then the extra work
            // for new tables, the description and the closing of the window.
            UdfSetupYesNoTable sourceTable;
            
            try
            {
                //*************************************
                //* TABLE ITEM
                //*************************************

                if (CurrentTableItem != null)
                {
                    // Table items are written under the parent key and passed by ref, so the data
                    // layer can hand back a changed item.
                    if (Mode == DialogMode.Edit)
                    {
                        udfAccess.UdfSetupTableItemUpdate(CurrentTableUdf.Key, ref CurrentTableItem);
                    }
                    else if (Mode == DialogMode.New)
                    {
                        udfAccess.UdfSetupTableItemInsert(CurrentTableUdf.Key, ref CurrentTableItem);
                    }
                }

                //*************************************
                //* UDF SETUP OBJECT
                //*************************************

                else
                {
                    // EDIT EDIT EDIT
                    //

                    if (Mode == DialogMode.Edit)
                    {
                        // Updating a setup does not move it; only inserts are repositioned.
                        udfAccess.UdfSetupUpdate(CurrentUdfSetup);
                    }

                    // INSERT INSERT INSERT
                    //

                    else if (Mode == DialogMode.New)
                    {
                        //*****************************************
                        //	New records are placed at the end of a folder by the InsertUdfSetup stored proc
                        //  New rows are automatically moved to the bottom.
                        //
                        //  WORKAROUND: Get selected row from session;
                        //  move the new row next to it.

                        // do insert
                        //
                        udfAccess.UdfSetupInsert(CurrentUdfSetup);

                        // The selected setup comes from whatever a request stored in session, or
                        // is null; MoveUpNewUDFSetup does nothing when either sort value is
                        // missing.
                        MoveUpNewUDFSetup(udfAccess, CurrentUdfSetup, GetSelectedUdfSetupFromSession());

                        // For a new yes/no table the stored copy is read back. When it has exactly
                        // two items, each gets the name and attributes of the in-memory item with
                        // the same Default value, 1 being yes, and is updated.
                        if (CurrentType == typeof(UdfSetupYesNoTable).Name)
                        {
                            try
                            {
                                sourceTable = (UdfSetupYesNoTable)ReadUdfSetup(CurrentUdfSetup.Key);

                                if (2 == sourceTable.Items.Count)
                                {
                                    UdfSetupTableItem yes = null;
                                    UdfSetupTableItem no = null;

                                    foreach (UdfSetupTableItem item in ((UdfSetupYesNoTable)CurrentUdfSetup).Items)
                                    {
                                        if (1 == item.Default.Value)
                                            yes = item;
                                        else
                                            no = item;
                                    }

                                    // After the second update, if the yes sort value is below the
                                    // no value as a string, that item moves down; the compare is
                                    // textual, so "10" counts as below "9". Any exception in this
                                    // block is ignored.
                                    int n = 0;
                                    foreach (UdfSetupTableItem item in (CollectionBase)sourceTable.Items)
                                    {
                                        if (1 == item.Default.Value)
                                        {
                                            item.AlternateSortValue.Value = yes.AlternateSortValue.Value;
                                            item.IsInactive.Value = yes.IsInactive.Value;
                                            item.Name.Value = yes.Name.Value;
                                            item.Owner.Value = yes.Owner.Value;
                                            item.ReadAccess.Value = yes.ReadAccess.Value;
                                            item.RequestedBy.Value = yes.RequestedBy.Value;
                                        }
                                        else
                                        {
                                            item.AlternateSortValue.Value = no.AlternateSortValue.Value;
                                            item.IsInactive.Value = no.IsInactive.Value;
                                            item.Name.Value = no.Name.Value;
                                            item.Owner.Value = no.Owner.Value;
                                            item.ReadAccess.Value = no.ReadAccess.Value;
                                            item.RequestedBy.Value = no.RequestedBy.Value;
                                        }

                                        UdfSetupTableItem udfItem = item;
                                        udfAccess.UdfSetupTableItemUpdate(CurrentUdfSetup.Key, ref udfItem);

                                        n++;
                                        if (2 == n && 0 > yes.AlternateSortValue.ToString().CompareTo(no.AlternateSortValue.ToString()))
                                            udfAccess.UdfSetupTableItemMoveDown(item.Key);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                        else if (CurrentType == typeof(UdfSetupTable).Name)
                        {
                            // A new plain table gets each item in memory inserted under its new
                            // key, for example the items of a copied table.
                            foreach (UdfSetupTableItem item in ((UdfSetupTable)CurrentUdfSetup).Items)
                            {
                                UdfSetupTableItem udfItem = item;
                                udfAccess.UdfSetupTableItemInsert(CurrentUdfSetup.Key, ref udfItem);
                            }
                        }
                    }

                    // UPDATE DESCRIPTION (replaces the description if the value is different)
                    //
                    udfAccess.SetUdfSetupDescription(CurrentUdfSetup.Key, DescriptionText.Text);

                    // to track newly added item
                    Session["NewlyInsertedUDFKey"] = CurrentUdfSetup.Key;
                }

                // The window closes with "1" only after every write succeeded; the description and
                // the NewlyInsertedUDFKey session value are written for setups, not for table
                // items.
                StaticClasses.JavaScript.CloseWindow(this, "1");
            }
            catch (Exception ex)
            {
                // Any exception from the data layer becomes the write-failed message with its
                // text, and the dialog stays open.
                ErrorMessage = m_StrResMgr.GetString(-1, "MSG_UDF_UNABLE_WRITE_TO_DB") + ex.Message;
                return false;
            }
            return true;
        }

        private UdfSetup ReadUdfSetup(string UdfSetupKey)
        {
            // Tries the module lists in order address book, case, opportunity, campaign, user,
            // each read with its items, and stops at the first list that finds the key.
            ReadSomeUdfSetupList[] readUdfSetupListMethods =
            {
                 new ReadSomeUdfSetupList( udfAccess.ReadAbEntryUdfSetupList ),
                 new ReadSomeUdfSetupList( udfAccess.ReadCSCaseUdfSetupList ),
                 new ReadSomeUdfSetupList( udfAccess.ReadOpportunityUdfSetupList ),
                 new ReadSomeUdfSetupList( udfAccess.ReadCampaignUdfSetupList ),
                 new ReadSomeUdfSetupList( udfAccess.ReadUserUdfSetupList )
            };

            UdfSetupList list = null;

            // search string = key where key=xxxxxx
            //
            string searchString = string.Format(Search.KEY(UdfSetupKey));

            // read data (read items as well)
            //
            int i = 0;
            // At least one list is always read; a key found only among campaign setups takes four
            // reads.
            do
            {
                list = readUdfSetupListMethods[i++](searchString, true);
            } while (i < readUdfSetupListMethods.Length && list.Count == 0);    // go through each type of UdfSetup

            // The first match is returned, or null when no module has the key.
            if (list.Count > 0)
                return (UdfSetup)list[0];

            return null;
        }

        /// <summary>
        /// This method is used for binding the data to the drop-down list.
        /// </summary>
        /// <param name="ddl">DropDownList object to be bound.</param>
        /// <param name="userField">MxString object which holds the value of the user field to be bound.</param>
        /// <param name="includeEmptyItem">boolean value specifying whether to include an empty item to the list.</param>
        private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem)
        {
            // Follows the edit rights, rebuilds the items from the cached option list and selects
            // the field's value.
            ddl.Enabled = IsEnabled;
            ddl.Items.Clear();

            if (includeEmptyItem)
            {
                ddl.Items.Add(new ListItem("", ""));
            }

            // The list comes from the page-level option cache for this field.
            OptionList userList = global::OptionListCache.ReadList(this.Page, optAccess, userField);

            foreach (Option o in userList)
            {
                ddl.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
            }

            // select the current value of the field
            try
            {
                // A value not among the items makes the SelectedValue setter throw; the catch then
                // selects the empty value.
                ddl.SelectedValue = userField.Value;
            }
            catch (Exception ex)
            {
                // something went wrong with the setting
                // compensate
                ddl.SelectedValue = "";
            }
        }

        /// <summary>
        /// Turns a user or group key into display text; any other key gives an empty string.
        /// </summary>
        private string GetDisplayValue(string key)
        {
            string displayValue = "";
            MxKey newKey = new MxKey(key);

            // User keys use the shared user display-name helper.
            if ( newKey.IsForObject("User") )
                displayValue = GetUserDisplayNameByKey(this.Page, userAccess, key);
            else if ( newKey.IsForObject("Group") )
            {
                GroupAccess groupAccess = Master.CreateGroupAccess(LoginString);

                Group group = groupAccess.GetGroup(key);
                if (group != null)
                {
                    // Groups show their name in square brackets, e.g. "[Sales]".
                    displayValue = "["+groupAccess.GetGroup(key).Name.Value+"]";
                }
                else
                {
                    // A group key that no longer resolves gets the deleted-user display text built
                    // from the key.
                    displayValue = Valraria.Data.User.ComposeDeletedUserDisplayName(key);
                }
            }

            return displayValue;
        }
      
        /// <summary>
        /// This method is used for binding the data to the drop-down list.
        /// </summary>
        /// <param name="ddl">The DropDownList object to be bound.</param>
        /// <param name="userField">The MxString object which holds the value of the user
        /// field to be bound.</param>
        /// <param name="includeEmptyItem">The boolean value specifying whether to include an
        /// empty item to the list.</param>
        private void BindDropDownToOwnerTypeField(DropDownList ddl, MxString userField, bool includeEmptyItem)
        {
            // Fills an owner or read-access list with users and groups, adds the current value if
            // absent and selects a default.
            ddl.Enabled = IsEnabled;
            ddl.Items.Clear();

            if (includeEmptyItem)
            {
                ddl.Items.Add(new ListItem("", ""));
            }

            // if creating new UDF setup (not editing)
            // adds "Public" to the dropdownlist
            OptionList userList = optAccess.ReadAllUsersAndGroups(userField, (Mode == DialogMode.New));

            foreach (Option o in userList)
            {
                ddl.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
            }

            // add owner data (if not in list already)
            //
            
            if ( userField.FieldName.Equals("Owner") && CurrentUdfSetup.Owner.Value != "" && ddl.Items.FindByValue(CurrentUdfSetup.Owner.Value) == null )
            {
                // An owner no longer in the list is appended with its display text, so the stored
                // value can still be selected.
                ddl.Items.Add (new ListItem(GetDisplayValue(CurrentUdfSetup.Owner.Value), CurrentUdfSetup.Owner.Value));
            }
            
            if ( userField.FieldName.Equals("ReadAccess") && CurrentUdfSetup.ReadAccess.Value != "" && ddl.Items.FindByValue( CurrentUdfSetup.ReadAccess.Value ) == null )
            {
                // The same applies to a read-access key no longer in the list.
                ddl.Items.Add(new ListItem(GetDisplayValue(CurrentUdfSetup.ReadAccess.Value), CurrentUdfSetup.ReadAccess.Value));
            }
           
            // bind user list to key field
            //
            
            try
            {
                // when editing, select the field's value;
                // otherwise select the current user

                if (Mode == DialogMode.Edit &&
                    (ddl.Items.Contains(new ListItem("Public", "")) || !(userField).Equals(String.Empty)))
                {
                    // In Edit mode, when the list holds a ("Public", "") item or the field does
                    // not equal the empty string, the field's own value is selected; in New mode
                    // the current user is preselected.
                    ddl.SelectedValue = userField.Value;
                }
                else
                {
                    ddl.SelectedValue = CurrentUser.Key;
                }
            }
            catch (Exception ex)
            {
                // something went wrong with the setting
                // compensate
                ddl.SelectedValue = "";
            }
        }

        private void SetupAccessRightsEnableEvents(DropDownList ddlOwner, DropDownList ddlReadAccess, string controlScript)
        {
            // The script runs on each owner change, and once more from a literal at the end of the
            // page to set the initial state.
            ddlOwner.Attributes.Add("onchange", controlScript);
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(controlScript)));

            // When the owner list starts on its first item, read access is forced to its first
            // item and disabled; this is checked when PrepareDropdownLists calls it, before
            // DisplayUdfProperties may insert items at the top.
            if (ddlOwner.SelectedIndex == 0)
            {
                ddlReadAccess.SelectedIndex = 0;
                ddlReadAccess.Enabled = false;
            }
        }

        // Wires the "retain year" checkbox to the "annually recurring" checkbox
        // and sets the initial state on load.
        //
        private void SetupRetainYearEvents(CheckBoxList AttributesCheckBoxList, int ckAnnualIndex, int ckRetainIndex)
        {
            // With indexes 1 and 2 the call becomes controlRetainYear('AttributesCheckBoxList_1',
            // 'AttributesCheckBoxList_2', 0); the list parameter hides the field of the same name.
            string controlScript = "controlRetainYear('AttributesCheckBoxList_{0}', 'AttributesCheckBoxList_{1}', {2});";
            // The recurring checkbox runs the script on each click.
            AttributesCheckBoxList.Items[ckAnnualIndex].Attributes.Add("onclick", String.Format(controlScript, ckAnnualIndex, ckRetainIndex, 0));

            // When recurring starts unchecked the same call is registered to run at page load, so
            // retain year starts in the matching state.
            if ( ! AttributesCheckBoxList.Items[ckAnnualIndex].Selected )
            {
                Page.RegisterStartupScript(
                    "UpdateInitStateOnLoad",
                    SessionVars.ScriptEnclose(String.Format(controlScript, ckAnnualIndex, ckRetainIndex, 0)));
            }
        }

        private OptionAccess CreateOptionAccess()
        {
            // The session cache is handed to the new object and its sorted list written back, so
            // user lists are shared across requests.
            OptionAccess optAccess = Master.CreateOptionAccess(LoginString);

            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);    // OWNERSHIP
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList(); // OWNERSHIP

            return optAccess;
        }

        private static void SelectDropdownValue(DropDownList DropdownCtrl, string sValue, bool AddIfMissing)
        {
            // Selects an existing item by value, or when asked inserts one at the top using the
            // value as its text and selects it. Example: key U9 absent gives a first item "U9" /
            // "U9".
            ListItem item = DropdownCtrl.Items.FindByValue(sValue);
            if (item != null)
            {
                // Clearing the selection first matters, because a DropDownList with more than one
                // selected item throws when rendered.
                DropdownCtrl.SelectedIndex = -1;
                item.Selected = true;
                return;
            }

            if (AddIfMissing == true)
            {
                item = new ListItem(sValue, sValue);
                item.Selected = true;
                DropdownCtrl.Items.Insert(0, item); // Insert at top of drop-down
                DropdownCtrl.SelectedIndex = 0;     // Select same
            }
        }

        private static void SelectDropdownValue(DropDownList DropdownCtrl, string sValue, string sText, bool AddIfMissing)
        {
            // Same as the overload above, but a missing value is inserted with separate display
            // text.
            ListItem item = DropdownCtrl.Items.FindByValue(sValue);
            if (item != null)
            {
                DropdownCtrl.SelectedIndex = -1;
                item.Selected = true;
                return;
            }

            if (AddIfMissing == true)
            {
                item = new ListItem(sText, sValue);
                item.Selected = true;
                DropdownCtrl.Items.Insert(0, item); // Insert at top of drop-down
                DropdownCtrl.SelectedIndex = 0;     // Select same
            }
        }

        private void GetTableItem(string itemKey)
        {
            // Finds the item with an exactly equal key in the parent table's items; no match
            // leaves CurrentTableItem unchanged.
            UdfSetupTableItemList theList = null;

            if (CurrentTableUdf.GetType().Equals(typeof(UdfSetupYesNoTable)))
                theList = ((UdfSetupYesNoTable)CurrentTableUdf).Items;
            else
                theList = ((UdfSetupTable)CurrentTableUdf).Items;

            // find table item in corresponding collection
            //
            foreach( UdfSetupTableItem item in (CollectionBase) theList )
            {
                if ( item.Key == itemKey )
                {
                    this.CurrentTableItem = item;
                    return;
                }
            }
        }

        private void PutSelectedUdfSetupInSession(UdfSetup setup)
        {
            // The selected setup object is kept in session between the request that opens the
            // dialog and the save postback.
            Session["SelectedUdfSetup"] = setup;
        }

        private UdfSetup GetSelectedUdfSetupFromSession()
        {
            // Returns null when nothing was stored.
            return (UdfSetup)Session["SelectedUdfSetup"];
        }

        // Moves a newly inserted setup up so that it follows the selected setup
        // (or to the top of the folder when a folder was selected).

        private void MoveUpNewUDFSetup(UdfAccess udfAccess, UdfSetup newSetup, UdfSetup selectedSetup)
        {
            // Positions a just-inserted setup, and only when both it and the selected setup have
            // sort values; both are parsed as 64-bit integers.
            if ((newSetup != null && newSetup.AlternateSortValue.Value != "") &&
               (selectedSetup != null && selectedSetup.AlternateSortValue.Value != ""))
            {
                long sortValueNew = Convert.ToInt64(newSetup.AlternateSortValue.Value);
                long sortValueSelected = Convert.ToInt64(selectedSetup.AlternateSortValue.Value);

                // A selected folder sends the new setup to the top: it moves up once per setup in
                // its folder.
                if (selectedSetup.GetType().Equals(typeof(UdfSetupFolder)))
                {
                    int numberOfFields;
                    numberOfFields = udfAccess.GetNumberOfUdfSetupInTheSameFolder(newSetup);

                    for (int i = 0; i < numberOfFields; i++)
                    {
                        udfAccess.UdfSetupMoveUp(newSetup.Key);
                    }
                }
                else
                {
                    // Otherwise it moves up until its sort value is no longer above the selected
                    // one, then once down so it lands after it. If each move lowered the value by
                    // one, 8 with selected 5 goes 7, 6, 5, then down.
                    while (sortValueNew > sortValueSelected)
                    {
                        long sortValuePrevious = sortValueNew;
                        udfAccess.UdfSetupMoveUp(newSetup.Key);
                        UdfSetup readback = new UdfSetup();
                        readback = ReadUdfSetup(newSetup.Key);
                        sortValueNew = Convert.ToInt64(readback.AlternateSortValue.Value);
                        // A move that leaves the value unchanged means the top of the folder is
                        // reached; returning here also skips the final move down.
                        if (sortValueNew == sortValuePrevious)
                            return;     // already at the top of its folder
                    }
                    // Runs even when the new setup started at or below the selected value and the
                    // loop never ran.
                    udfAccess.UdfSetupMoveDown(newSetup.Key);
                }
            }
        }
    }
}
