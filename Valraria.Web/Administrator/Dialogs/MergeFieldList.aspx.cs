/*
 * Builds a tree of merge fields for a dialog page, based on session objects and query-string
 * options. Page_Load requires the address book object in session, then SetOwnerType reads
 * ownertype, targ and abentrykey and calls SetupFields. SetupFields fills FieldsBasic with
 * MaxField entries from the owner type's option list and FieldsUdf with that owner type's UDF
 * definitions. BuildBasicFieldsTree and BuildUDFFieldsTree turn these lists into TreeView nodes,
 * filtered by the targ mode, the entry key and user rights. Each leaf node calls the client-side
 * displayField function, and icons are resolved through GetImageURL, GetUDFImageURL and
 * GetImagePath.
 */
using System;
using SessionVars = Valraria.License.SessionVars;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;

using Valraria.Data;
using Valraria.Portal.Shared;
using Valraria.Administrator.Comparers;

namespace Valraria.Administrator.Dialogs
{
    public partial class MergeFieldList : System.Web.UI.Page
    {
        /// <summary>
        /// Icon keys understood by GetImagePath; the two tree-button entries feed the client script
        /// and the rest mark field data types and UDF folders.
        /// </summary>
        private enum Images { CollapseIcon, ExpandIcon, AlphanumericIcon, NumericIcon, DateIcon, TableIcon, YesNoIcon, FormulaIcon, FolderIcon };

        #region InterfaceStrings
        /// <summary>
        /// Filled from the string resource manager in SetInterfaceStrings for use by the page
        /// markup.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringLoading = "";
        #endregion

        #region Members
        /// <summary>
        /// Taken from session during OnInit, and used by Page_Load for the root labels and the
        /// alert text.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private AddressBookMaster m_maxAb;
        /// <summary>
        /// Assigned in Page_Load and read by BuildUDFFieldsTree to load the per-entry UDF list;
        /// SetupFields creates its own local instance instead.
        /// </summary>
        private UdfAccess udfAccess;
        private String LoginString;
        /// <summary>
        /// Holds MaxField objects built by SetupFields, already in OptionsComparer order, and
        /// consumed by BuildBasicFieldsTree.
        /// </summary>
        private System.Collections.ArrayList FieldsBasic;
        /// <summary>
        /// Holds UdfDefinition objects sorted with UDFComparer, consumed by BuildUDFFieldsTree.
        /// </summary>
        private System.Collections.ArrayList FieldsUdf;
        /// <summary>
        /// Starts as Contact and is overwritten by SetOwnerType from the ownertype query value; it
        /// picks the option list in SetupFields and the renaming rules in RenameMergeField.
        /// </summary>
        private int OwnerType = (int)MergeFieldTypes.Contact;
        /// <summary>
        /// When equal to "sudf", each tree builder switches into the mode the code calls
        /// template-designer mode, which hides a fixed set of fields and every formula-style UDF.
        /// </summary>
        private string Targ = "";
        /// <summary>
        /// A non-empty value enables label renaming, sorted insertion, a second exclusion list and
        /// per-entry UDF filtering; "SendEmail" is treated as not naming an entry when loading
        /// UDFs.
        /// </summary>
        private string abEntryKey = "";
        private User oUser;
        #endregion

        #region IResourceUser Members
        /// <summary>
        /// Must run before Page_Load, because Page_Load uses m_StrResMgr without setting it again.
        /// </summary>
        private void SetInterfaceStrings()
        {
            this.m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_DIALOG_TITLE");
            this.lblWait.InnerText = this.m_StrResMgr.GetString(-1, "GEN_LOADING_WAIT");
        }
        #endregion
        #region Web Form Designer generated code
        /// <summary>
        /// Interface strings are set before base.OnInit so the resource manager and label text
        /// exist before any later page event reads them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.SetInterfaceStrings();

            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Maps each Images value to a relative image URL; a value with no branch would return an
        /// empty string, but every enum member has one.
        /// </summary>
        private string GetImagePath(Images img)
        {
            string ImageURL = "";
            if (img == Images.CollapseIcon)
                ImageURL = "../Images/collapse.gif";
            else if (img == Images.ExpandIcon)
                ImageURL = "../Images/expand.gif";
            else if (img == Images.AlphanumericIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_alphanumeric_16.gif";
            else if (img == Images.NumericIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_numeric_16.gif";
            else if (img == Images.DateIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_date_16.gif";
            else if (img == Images.TableIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_table_16.gif";
            else if (img == Images.YesNoIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_yesno_16.gif";
            else if (img == Images.FormulaIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_formula_16.gif";
            else if (img == Images.FolderIcon)
                ImageURL = "../Images/Content/UDFs/ICO_UDF_folder_16.gif";

            return ImageURL;
        }

        /// <summary>
        /// Entry point of the page: it loads the session objects, styles the tree, collects the
        /// fields and then builds one tree root for basic fields and, depending on rights, a second
        /// for UDFs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // initialize members
            if (Session["maxAb"] != null)
            {
                // These session values are read only when "maxAb" is present; without it the
                // request is rejected with UnauthorizedAccessException.
                LoginString = Session["loginString"].ToString();
                m_maxAb = (AddressBookMaster)Session["maxAb"];
                oUser = (User)Session["loggedInUser"];
                udfAccess = m_maxAb.CreateUdfAccess(LoginString);
            }
            else
            {
                throw new UnauthorizedAccessException();
            }
            #region Treeview Widget Presentation

            TreeViewControl.NodeStyle.HorizontalPadding = Unit.Pixel(5);
            TreeViewControl.NodeStyle.Font.Name = "Arial";
            TreeViewControl.NodeStyle.Font.Size = FontUnit.Point(8);
            // Giving selected nodes the normal text colour keeps a clicked field from looking
            // different from the others.
            TreeViewControl.SelectedNodeStyle.ForeColor  = TreeViewControl.NodeStyle.ForeColor;
            
            TreeViewControl.RootNodeStyle.Font.Bold = true;
            // Reads the query string and fills FieldsBasic and FieldsUdf; this must come before
            // either tree is built.
            SetOwnerType();
            // Exposes the collapse and expand image URLs to client script as colBtnUrl and
            // expBtnUrl; the "decl" key lets ASP.NET emit this block only once per page.
            this.Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + GetImagePath(Images.CollapseIcon) + "'; var expBtnUrl = '" + GetImagePath(Images.ExpandIcon) + "'; </script>");
            #endregion
            if (FieldsBasic != null && FieldsUdf != null)
            {
                TreeViewControl.Nodes.Clear();

                // The basic-field root starts expanded, and clicking it toggles it instead of
                // selecting it.
                TreeNode rootFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC"));
                rootFolder.Expanded = true;
                rootFolder.SelectAction = TreeNodeSelectAction.Expand;
                this.BuildBasicFieldsTree(rootFolder);
                TreeViewControl.Nodes.Add(rootFolder);

                // The UDF root is added only for users with UDF read rights, and it starts
                // collapsed.
                if (oUser.Rights.UdfRead.Value)
                {
                    rootFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF"));
                    rootFolder.Expanded = false;
                    rootFolder.SelectAction = TreeNodeSelectAction.Expand;
                    this.BuildUDFFieldsTree(rootFolder);
                    TreeViewControl.Nodes.Add(rootFolder);
                }
            }
            else
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_OWNER_TYPE_UNKNOWN"));
            }
        }

        /// <summary>
        /// Besides reading the owner type and target, this also sets the entry key and builds the
        /// field lists, so it has to run before the tree builders.
        /// </summary>
        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
                this.OwnerType = Int32.Parse(Request.QueryString["ownertype"].ToString());
            else
                this.OwnerType = (int)MergeFieldTypes.Contact;
            if (Request.QueryString["targ"] != null)
            {
                try
                {
                    // A missing targ leaves Targ empty, so template-designer filtering stays off.
                    this.Targ = Request.QueryString["targ"].ToString();
                }
                catch (Exception)
                {
                    Targ = "";
                }
            }
            else
                this.Targ = "";
            SetABEntryKey();
            this.SetupFields();
        }

        /// <summary>
        /// An absent abentrykey becomes an empty string, which the tree builders treat as no
        /// specific entry.
        /// </summary>
        private void SetABEntryKey()
        {
            if (Request.QueryString["abentrykey"] != null)
                this.abEntryKey = Request.QueryString["abentrykey"].ToString();
            else
                this.abEntryKey = "";
        }

        /// <summary>
        /// Resets both field lists, picks an option list and a column-setup key by OwnerType, then
        /// turns the sorted options into MaxField objects and loads the matching UDF definitions;
        /// an unknown OwnerType returns right after the reset, leaving both lists empty.
        /// </summary>
        private void SetupFields()
        {
            // Create Lists of basic and UDF fields
            FieldsBasic = new System.Collections.ArrayList();
            FieldsUdf = new System.Collections.ArrayList();
            ColumnSetupAccess csa = m_maxAb.CreateColumnSetupAccess(LoginString);
            OptionList optionList = null;
            String columnSetupKey = "";
            switch (OwnerType)
            {
                case (int)MergeFieldTypes.Contact:
                    // Contacts get one extra option, the entry-type icon with FieldValue
                    // "Y.888888" and sort value "4"; it becomes the "[Y.888888]" key that
                    // BuildBasicFieldsTree hides in template-designer mode or when an entry key is
                    // given.
                    optionList = Column.GetAbEntryMergeFieldList();
                    Option opt = new Option(-2, "Entry Type Icon", "Y.888888", "4");
                    optionList.Add(opt);
                    AbEntry abe = new AbEntry();
                    // The Key of a newly created object of the owner's type is used as the key for
                    // reading that type's UDF definitions.
                    columnSetupKey = abe.Key;
                    break;

                case (int)MergeFieldTypes.Opportunity:
                    OptionList oppOptionList = optionList = Column.GetOpportunityMergeFieldList();
                    optionList = new OptionList();
                    // When no corporate currency key is stored, the currency key, currency code
                    // and corporate actual revenue options are dropped from the opportunity list.
                    bool bUseCurrency = 0 < csa.ReadCorporateCurrencyKey().Length;
                    foreach (Option opt1 in oppOptionList)
                    {
                        if ((!bUseCurrency) && 
                            ((opt1.FieldValue.CompareTo("O.RevenueCurrencyKey") == 0) ||  (opt1.FieldValue.CompareTo("O.RevenueCurrencyCode") == 0) || (opt1.FieldValue.CompareTo("O.CorporateActualRevenue") == 0)))
                            continue;
                        else
                            optionList.Add(opt1);
                    }

                    Opportunity opp = new Opportunity();
                    columnSetupKey = opp.Key;
                    break;

                case (int)MergeFieldTypes.Case:
                    optionList = Column.GetCSCaseMergeFieldList();
                    CSCase csCase = new CSCase();
                    columnSetupKey = csCase.Key;
                    break;

                case (int)MergeFieldTypes.Campaign:
                    optionList = Column.GetCampaignMergeFieldList();
                    AutomatedCampaign opc = new AutomatedCampaign();
                    columnSetupKey = opc.Key;
                    break;
                case (int)MergeFieldTypes.Task:
                    optionList = Column.GetTaskMergeFieldList();
                    Valraria.Data.Task task = new Valraria.Data.Task();
                    columnSetupKey = task.Key;
                    break;
                default:
                    return;
            }

            //Prepare the sortable basic fields list
            ArrayList sortableBasicFields = new ArrayList(optionList.Count);
            foreach (Option option in optionList)
            {
                sortableBasicFields.Add(option);
            }
            // The options are copied into an ArrayList so OptionsComparer can sort them;
            // optionList is then cleared and refilled below in the sorted order.
            sortableBasicFields.Sort(new OptionsComparer());
            optionList.Clear();

            bool bHasFinancialPlanning = false;

            DetailFieldAccess moduleFieldAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            moduleFieldAccess.SetObjectCulture(System.Globalization.CultureInfo.CurrentCulture.ToString());

            // If any company UDF has TypeId 59900, bHasFinancialPlanning is set to true, and
            // options whose FieldValue contains "U.59900" are kept; otherwise those options are
            // dropped.
            UdfDefinitionList companyUdfs = moduleFieldAccess.ReadUdfDefinitionList(new Valraria.Data.Company().Key);
            foreach (UdfDefinition companyUdf in companyUdfs)
            {
                if (companyUdf.TypeId == 59900)
                {
                    bHasFinancialPlanning = true;
                    break;
                }
            }
            foreach (Option option in sortableBasicFields)
            {
                if (bHasFinancialPlanning || option.FieldValue.IndexOf("U.59900") == -1)
                {
                    optionList.Add(option);
                }
            }

            foreach (Option o in optionList)
            {
                int typeId = 0;
                try
                {
                    // AlternateSortValue must parse to a non-zero integer for the option to become
                    // a basic field; text that does not parse, or zero, makes the option be
                    // skipped (the inline comment names UDF and external database fields).
                    typeId = Int32.Parse(o.AlternateSortValue);
                    if (typeId == 0)
                        throw new Exception();
                }
                catch (Exception) { continue; }    // if udf or external db field

                // The field value is wrapped in brackets, so "C.FAX" becomes the key "[C.FAX]";
                // the exclusion lists in BuildBasicFieldsTree compare against this bracketed,
                // upper-cased form.
                MaxField mxf = new MaxField(o.DisplayValue, "[" + o.FieldValue + "]", typeId);
                // The two territory labels are listed only when the edition reports territory
                // management as available.
                if (mxf.Label.Equals("Territory") || mxf.Label.Equals("Territory Status"))
                {
                    if (Editions.isTerritoryManagementAvailable(this.Session))
                        FieldsBasic.Add(mxf);
                }
                else
                    FieldsBasic.Add(mxf);
            }

            UdfDefinitionList udfDefList = new UdfDefinitionList();
            UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
            udfAccess.SetObjectCulture(System.Globalization.CultureInfo.CurrentCulture.ToString());

            // Loads the UDF definitions for the owner's column-setup key and sorts them with
            // UDFComparer; BuildUDFFieldsTree keeps this order.
            this.FieldsUdf = new System.Collections.ArrayList(udfAccess.ReadUdfDefinitionList(columnSetupKey));
            FieldsUdf.Sort(new UDFComparer());
            bool bTemplateDesignerMode = Targ.CompareTo("sudf") == 0;
            for (int i = 0; i < FieldsUdf.Count; i++)
            {
                UdfDefinition udfDef = (UdfDefinition)FieldsUdf[i];

                if (bTemplateDesignerMode)
                {
                    if (!udfDef.FormulaStyle)
                        udfDefList.Add(udfDef);
                }
                else
                    udfDefList.Add(udfDef);
            }
        }

        /// <summary>
        /// Adds one leaf node per MaxField in FieldsBasic under rootFolder, after filtering by
        /// currency, by template-designer mode and by entry key.
        /// </summary>
        private void BuildBasicFieldsTree(TreeNode rootFolder)
        {
            System.Collections.IEnumerator myEnumerator = FieldsBasic.GetEnumerator();
            Valraria.Data.MxAbAccess mxCSA = m_maxAb.CreateAbEntryAccess(LoginString);
            // Without a corporate currency key, a field labelled "Currency" (compared without
            // regard to case) is left out.
            bool useCurrency = 0 < mxCSA.ReadCorporateCurrencyKey().Length;
            bool bTemplateDesignerMode = 0 == String.Compare(this.Targ, "sudf");
            while (myEnumerator.MoveNext())
            {
                MaxField mxField = (MaxField)myEnumerator.Current;
                if ((!useCurrency) && (mxField.Label.ToUpper().CompareTo("CURRENCY") == 0))
                    continue;
                else
                {
                    // In template-designer mode these bracketed keys are never shown; the
                    // comparison is upper-invariant, so "[c.fax]" matches as well.
                    if ((bTemplateDesignerMode) && 
                        ((mxField.Key.ToUpperInvariant().CompareTo("[U.60035]") == 0)  ||  // U_AB_WORK_NUMBER_PREF
                        (mxField.Key.ToUpperInvariant().CompareTo("[U.60040]") == 0)  ||  // U_AB_WORK_NUMBER
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.CLIENTNAME]") == 0) ||  // CLIENTNAME
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.CONTACTNUMBER]") == 0) ||  // CONTACTNUMBER
                        (mxField.Key.ToUpperInvariant().CompareTo("[U.330]") == 0)  ||  // ENVELOPE_MESSAGE_LINE
                        (mxField.Key.ToUpperInvariant().CompareTo("[U.333]") == 0)  ||  // ENVELOPE_LAYOUT_CODE
                        (mxField.Key.ToUpperInvariant().CompareTo("[Y.888888]") == 0)  ||  //  ENTRY_ICON
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.FAX]") == 0)  ||  // FAX
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.OWNER]") == 0)  ||  // OWNER
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.READACCESS]") == 0)  ||  // READ_ACCESS
                        (mxField.Key.ToUpperInvariant().CompareTo("[U.57998]") == 0)  ||  // REACTIVATION_DATE_COMPARE
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.PORTALPIN]") == 0)  ||  // PORTAL_PASSWORD
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.LEADSTATUS]") == 0)  ||  // leadstatus
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.MIDDLENAME]") == 0)  ||  // middlename
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.FULLNAME]") == 0)  ||  // fullname
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.NAMEANDADDRESS]") == 0)  ||  //  nameandaddress
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.PRIVATE]") == 0)  ||  //  private
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.RECEIVESMAIL]") == 0)  ||  // receivesmail
                        (mxField.Key.ToUpperInvariant().CompareTo("[U.60017]") == 0)  ||  //   CALENDAR_SECURITY_LEVEL
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.SECURITY]") == 0)  ||  //    security
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULT]") == 0)  ||  //   emailaddress
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULTDESCRIPTION]") == 0)  ||  //   emailaddressdescription
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.PARTNER]") == 0)  ||  // partner
                        (mxField.Key.ToUpperInvariant().CompareTo("[C.VISITORID]") == 0)))   // visitor ID
                        continue;
                    else
                    {
                        // Only in template-designer mode is the label of the field with key
                        // "[U.58851]" replaced with "Web Site" before the node is built.
                        if ((bTemplateDesignerMode)  &&  (mxField.Key.ToUpperInvariant().CompareTo("[U.58851]") == 0))     // change website label
                            mxField.Label = "Web Site";

                        // With no entry key, every remaining field passes; with an entry key, this
                        // second list of keys is also hidden.
                        if ((string.IsNullOrEmpty(this.abEntryKey)) ||
                            ((mxField.Key.ToUpperInvariant().CompareTo("[U.60040]") != 0) && // U_AB_WORK_NUMBER
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.CLIENTNAME]") != 0) && // CLIENTNAME
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.CREATIONDATE]") != 0) && // CREATIONDATE
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.CREATOR]") != 0) &&  // CREATOR
                             (mxField.Key.ToUpperInvariant().CompareTo("[U.333]") != 0) &&  // ENVELOPE_LAYOUT_CODE
                             (mxField.Key.ToUpperInvariant().CompareTo("[Y.888888]") != 0) &&  // ENTRY_ICON
                             (mxField.Key.ToUpperInvariant().CompareTo("[U.60035]") != 0) &&  // U_AB_WORK_NUMBER_PREF
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.LASTMODIFYDATE]") != 0) &&  // LASTMODIFYDATE
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.MODIFIEDBY]") != 0) &&  // LASTMODIFIER
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.RECEIVESMAIL]") != 0) &&  // receivesmail
                             (mxField.Key.ToUpperInvariant().CompareTo("[U.60017]") != 0) &&  //   CALENDAR_SECURITY_LEVEL
                             (mxField.Key.ToUpperInvariant().CompareTo("[C.SECURITY]") != 0)  // security
                                )
                            )
                        {

                            // The node value is an underscore followed by the field's ID; a
                            // UDF-backed field shows the definition's FieldName instead of its
                            // label.
                            string fieldValue = "_" + mxField.ID.ToString();
                            string fieldLabel = mxField.Label;
                            string nodeImageUrl = GetImageURL(mxField);
                            if (mxField.Definition != null)
                            {
                                Valraria.Data.UdfDefinition udfDef = mxField.Definition;
                                fieldLabel = udfDef.FieldName;
                            }
                            if (!string.IsNullOrEmpty(this.abEntryKey))
                            {
                                fieldLabel = this.RenameMergeField(fieldLabel);
                            }

                            // The node text is HTML-encoded, while the label passed to
                            // displayField is JavaScript-string-encoded, so quotes in a label
                            // cannot break the javascript: URL.
                            TreeNode tn = new TreeNode(Server.HtmlEncode(fieldLabel), fieldValue, nodeImageUrl);
                            tn.SelectAction = TreeNodeSelectAction.Select;
                            tn.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldValue, HttpUtility.JavaScriptStringEncode(fieldLabel));

                            // With an entry key, the labels have been renamed and may no longer
                            // follow the earlier sort, so each node is inserted before the first
                            // child whose text Comparer.DefaultInvariant does not rank lower (a
                            // result of -1). For example, with children "Address","City", adding
                            // "Bank" stops at City and inserts at index 1, while adding "Name"
                            // runs to the end with i equal to 2, which equals Count, so the node
                            // is appended.
                            if (!string.IsNullOrEmpty(this.abEntryKey))
                            {
                                if (rootFolder.ChildNodes.Count == 0)
                                {
                                    rootFolder.ChildNodes.Add(tn);
                                }
                                else
                                {
                                    int i=0;
                                    foreach (TreeNode tmpTN in rootFolder.ChildNodes)
                                    {
                                        if (Comparer.DefaultInvariant.Compare(tmpTN.Text, tn.Text) == -1)
                                            i++;
                                        else
                                        {
                                            // The loop breaks straight after AddAt, so the
                                            // collection is not enumerated after it changes; Count
                                            // then grows past i, so the append below is skipped.
                                            rootFolder.ChildNodes.AddAt(i, tn);
                                            break;
                                        }
                                    }
                                    if (i == rootFolder.ChildNodes.Count)
                                        rootFolder.ChildNodes.Add(tn);
                                }
                            }
                            else
                                rootFolder.ChildNodes.Add(tn);

                            // When an entry key is given, the "Name" field is followed by an extra
                            // "Name_and_Address" node with value "_"; this node is appended at the
                            // end rather than inserted in sorted order.
                            if ((!string.IsNullOrEmpty(this.abEntryKey)) && (fieldLabel == "Name"))
                            {
                                fieldValue = "_";
                                fieldLabel = "Name_and_Address";
                                nodeImageUrl = GetImagePath(Images.AlphanumericIcon);
                                tn = new TreeNode(fieldLabel, fieldValue, nodeImageUrl);
                                tn.SelectAction = TreeNodeSelectAction.Select;
                                tn.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldValue, fieldLabel);
                                rootFolder.ChildNodes.Add(tn);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Turns a display label into a merge-field style name: opportunity and case labels get a
        /// prefix on some names first, then slashes and spaces become underscores. For example, an
        /// opportunity's "Products/Services" becomes "Opportunity_Products_Services".
        /// </summary>
        private string RenameMergeField(string fieldLabel)
        {
            string renameFieldLabel = fieldLabel;
            if (this.OwnerType != (int)MergeFieldTypes.Contact)
            {
                if (this.OwnerType == (int)MergeFieldTypes.Opportunity)
                {
                    // Replace matches substrings, so any label containing "Categories" is
                    // rewritten as well. These replacements run before spaces are converted, which
                    // is why "Contact Name" still matches.
                    renameFieldLabel = renameFieldLabel.Replace("Categories", "Opportunity_Categories");
                    renameFieldLabel = renameFieldLabel.Replace("Contact Name", "Opportunity_Contact_Name");
                    renameFieldLabel = renameFieldLabel.Replace("IDentification", "Opportunity_Id");
                    renameFieldLabel = renameFieldLabel.Replace("Products/Services", "Opportunity_Products_Services");
                }
                else if (this.OwnerType == (int)MergeFieldTypes.Case)
                {
                    renameFieldLabel = renameFieldLabel.Replace("Categories", "Case_Categories");
                    renameFieldLabel = renameFieldLabel.Replace("Created By", "Case_Creator");
                    renameFieldLabel = renameFieldLabel.Replace("Products/Services", "Case_Products_Services");
                }
            }
            // " / " is replaced before the single "/", so "Home / Work" becomes "Home_Work" and
            // not "Home___Work".
            renameFieldLabel = renameFieldLabel.Replace(" / ", "_");
            renameFieldLabel = renameFieldLabel.Replace("/", "_");
            return renameFieldLabel.Replace(" ", "_");
        }

        /// <summary>
        /// Adds UDF leaf nodes under rootFolder, creating nested folder nodes from each
        /// definition's backslash-separated Folder path and reusing them through htUdfFolders.
        /// </summary>
        private void BuildUDFFieldsTree(TreeNode rootFolder)
        {
            bool bFilter;
            ArrayList udfs = FieldsUdf;
            System.Collections.Hashtable htUdfFolders = new System.Collections.Hashtable();
            Valraria.Data.UdfDefinitionList udfDefAndUdfList = null;

            // For a contact with a real entry key, the UDFs present on that entry are loaded; the
            // loop below then shows only definitions whose Folder and FieldName both match one of
            // them.
            if ((this.OwnerType == (int)MergeFieldTypes.Contact) && ("" != this.abEntryKey) && (abEntryKey != "SendEmail"))  // resolving "retrieving email account settings"
                udfDefAndUdfList = udfAccess.ReadUdfDefinitionAndUdfList(this.abEntryKey, true);

            bool bTemplateDesignerMode = 0 == this.Targ.CompareTo("sudf");
            foreach (UdfDefinition udfDef in udfs)
            {
                if (udfDefAndUdfList != null)
                {
                    bFilter = false;
                    foreach (UdfDefinition tmp in udfDefAndUdfList)
                    {
                        if (tmp.Folder == udfDef.Folder && tmp.FieldName == udfDef.FieldName)
                        {
                            bFilter = true;
                            break;
                        }
                    }
                }
                else
                    bFilter = true;       // new contact window - Allow all the UDF fields to be displayed

                // Template-designer mode hides formula-style UDFs even when they match the entry.
                if ((bTemplateDesignerMode) && (udfDef.FormulaStyle))
                    bFilter = false;
                
                // no module UDFs need to be merged into account entry templates
                if ((bFilter) && (58850 != udfDef.TypeId) && (58851 != udfDef.TypeId)  &&  (58852 != udfDef.TypeId)  &&  (58853 != udfDef.TypeId)  &&  (59900 != udfDef.TypeId))
                {
                    // Backslashes in the folder are doubled and the folder and name are joined by
                    // a doubled backslash, so a Folder of Sales\East with a FieldName of Region
                    // gives Sales\\East\\Region, which a JavaScript string literal reads back as
                    // Sales\East\Region.
                    string fieldValue = "_" + udfDef.TypeId.ToString();
                    string fieldLabel = udfDef.FieldName;
                    string folder = udfDef.Folder.Replace("\\", "\\\\");
                    if (!string.IsNullOrEmpty(folder))
                        folder += "\\\\";
                    folder += fieldLabel;

                    string nodeImageUrl = GetImageURL(udfDef);
                    // Mandatory UDFs are marked with " (*)" in the visible node text only; the
                    // path passed to displayField does not include the mark.
                    fieldLabel = udfDef.FieldName + (udfDef.Mandatory == true ? " (*)" : "");

                    TreeNode tn = new TreeNode(Server.HtmlEncode(fieldLabel), fieldValue, nodeImageUrl);
                    tn.SelectAction = TreeNodeSelectAction.Select;
                    tn.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldValue, Server.HtmlEncode(folder));

                    if (udfDef.Folder != string.Empty)
                    {
                        // A folder with no backslash is treated as one segment; otherwise it is
                        // split into its segments.
                        string[] folders = { udfDef.Folder };
                        if (udfDef.Folder.IndexOf('\\') > -1)
                            folders = udfDef.Folder.Split('\\');

                        string FolderLast = "";
                        string folderPath = "";
                        foreach (string ff in folders)
                        {
                            // folderPath grows one backslash-prefixed segment at a time, so
                            // Sales\East yields the keys \Sales and then \Sales\East. The field
                            // node is attached only at the key equal to a backslash plus the full
                            // Folder.
                            folderPath += "\\" + ff;
                            // A folder node is created once per folder path and then reused from
                            // htUdfFolders. The field node is attached only at the last segment.
                            if (htUdfFolders.ContainsKey(folderPath))
                            {
                                if (folderPath == "\\" + udfDef.Folder)
                                    ((TreeNode)htUdfFolders[folderPath]).ChildNodes.Add(tn);
                            }
                            else
                            {
                                TreeNode folderNode = new TreeNode(ff);
                                folderNode.Expanded = false;
                                folderNode.ImageUrl = GetImagePath(Images.FolderIcon);
                                folderNode.SelectAction = TreeNodeSelectAction.Expand;
                                folderNode.Selected = false;

                                if (folderPath == "\\" + udfDef.Folder)
                                    folderNode.ChildNodes.Add(tn);

                                // A new first-level folder goes under the root; a deeper one goes
                                // under the node stored for the previous path, which is always
                                // registered earlier in this loop.
                                if (FolderLast == "")
                                    rootFolder.ChildNodes.Add(folderNode);
                                else if (htUdfFolders.ContainsKey(FolderLast))
                                    ((TreeNode)htUdfFolders[FolderLast]).ChildNodes.Add(folderNode);

                                // The new folder node is stored under its full path, so later UDFs
                                // in the same folder reuse it rather than creating a duplicate.
                                htUdfFolders.Add(folderPath, folderNode);
                            }
                            FolderLast = folderPath;
                        }
                    }
                    else
                    {
                        rootFolder.ChildNodes.Add(tn);
                    }
                }
            }
        }

        /// <summary>
        /// UDF definitions always take their icon from GetUDFImageURL.
        /// </summary>
        private string GetImageURL(UdfDefinition mxField)
        {
            return GetUDFImageURL(mxField);
        }

        /// <summary>
        /// A MaxField backed by a UDF definition uses the UDF icon rules; otherwise AssociatedIcon
        /// values 1 to 6 map to the alphanumeric, numeric, date, table, yes/no and formula icons,
        /// and any other value falls back to alphanumeric.
        /// </summary>
        private string GetImageURL(MaxField mxField)
        {
            if (mxField.Definition != null)
            {
                return GetUDFImageURL(mxField.Definition);
            }
            else
            {
                string image = "";
                switch (mxField.AssociatedIcon)
                {
                    case 1:
                        image = GetImagePath(Images.AlphanumericIcon);
                        break;
                    case 2:
                        image = GetImagePath(Images.NumericIcon);
                        break;
                    case 3:
                        image = GetImagePath(Images.DateIcon);
                        break;
                    case 4:
                        image = GetImagePath(Images.TableIcon);
                        break;
                    case 5:
                        image = GetImagePath(Images.YesNoIcon);
                        break;
                    case 6:
                        image = GetImagePath(Images.FormulaIcon);
                        break;
                    default:
                        image = GetImagePath(Images.AlphanumericIcon);
                        break;
                }
                return image;
            }
        }

        /// <summary>
        /// Picks an icon from DataType and style flags: DataType 0 gives yes/no or table depending
        /// on YesNoStyle, while 1, 2 and any other value give the formula icon when FormulaStyle is
        /// set, and otherwise date, numeric or alphanumeric.
        /// </summary>
        private string GetUDFImageURL(UdfDefinition udfDef)
        {
            string image = "";
            switch (udfDef.DataType)
            {
                case 0:
                    if(udfDef.YesNoStyle)
                        image = GetImagePath(Images.YesNoIcon);
                    else
                        image = GetImagePath(Images.TableIcon);
                    break;
                case 1:
                    if(udfDef.FormulaStyle)
                        image = GetImagePath(Images.FormulaIcon);
                    else
                        image = GetImagePath(Images.DateIcon);
                    break;
                case 2:
                    if(udfDef.FormulaStyle)
                        image = GetImagePath(Images.FormulaIcon);
                    else
                        image = GetImagePath(Images.NumericIcon);
                    break;
                default:
                    if(udfDef.FormulaStyle)
                        image = GetImagePath(Images.FormulaIcon);
                    else
                        image = GetImagePath(Images.AlphanumericIcon);
                    break;
            }

            return image;
        }
    }
}
