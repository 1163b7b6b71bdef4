/*
 * Builds a dialog page that lists the merge fields a user can pick, as a TreeView of basic fields
 * and user-defined fields (UDFs). OnInit loads the interface strings first. Page_Load then checks
 * the session login, creates the access objects and calls SetOwnerType. SetOwnerType reads the
 * query string and calls SetupFields, which fills the shared Fields collection for the current
 * OwnerType. BuildBasicFieldsTree and BuildUDFFieldsTree read Fields and add nodes whose links
 * call the client-side displayField function. Page_Load changes Fields and OwnerType while it
 * builds the extra folders, so each build call sees the collection loaded for the owner type
 * current at that moment.
 */
namespace Valraria.Employee.Dialogs {
 using System;
 using System.Web;
 using System.Web.UI;
 using System.Web.SessionState;
 using System.Web.UI.WebControls;
 using System.Collections;
 using Valraria.Employee;
 using Valraria.Data;
 using Valraria.Administrator;

 public partial class MergeFieldList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

  /// <summary>
  /// Protected so the page markup can read it; stays empty until SetInterfaceStrings runs from
  /// OnInit.
  /// </summary>
  protected string              interfaceStringDialogTitle = "";
  protected string              interfaceStringLoading     = "";

  /// <summary>
  /// Comes from the session in SetInterfaceStrings and supplies the folder captions and the alert
  /// text in Page_Load.
  /// </summary>
  private StrResourceMgr        m_StrResMgr;
  /// <summary>
  /// The address book held in the session; Page_Load and the helpers create every access object
  /// from it, passing LoginString.
  /// </summary>
  private AddressBookMaster     m_maxAb;
  /// <summary>
  /// Used only by SetupFields, to read the company UDF definitions that decide whether the 59900
  /// and 60040 fields are offered.
  /// </summary>
  private DetailFieldAccess     dfAccess;
  /// <summary>
  /// Reads the UDF definitions for an object key; BuildUDFFieldsTree also uses it to read the UDFs
  /// of one address book entry.
  /// </summary>
  private UdfAccess             udfAccess;

  /* active login object */
  string         LoginString;

  /// <summary>
  /// The working field set that both Build methods read. SetupFields replaces it, and Page_Load
  /// swaps in other sets, so its contents always belong to whichever OwnerType was loaded last.
  /// </summary>
  private MaxFields  Fields;
  /// <summary>
  /// Chooses the field source in SetupFields: 1 AB entry, 2 opportunity, 3 CS case, 4 automated
  /// campaign, 5 task. Any other value leaves Fields as a new, empty collection.
  /// </summary>
  private int        OwnerType = 1;
  /// <summary>
  /// The "targ" query value. "addab", "cmsg" and "sudf" each build a different tree; any other
  /// value gives the plain tree.
  /// </summary>
  private string     Targ = "";
  /// <summary>
  /// When non-empty, basic nodes are inserted in sorted order, some fields are hidden and labels
  /// are renamed. For owner type 1, UDFs are also limited to those of this entry, unless the key is
  /// "SendEmail".
  /// </summary>
  private string     abEntryKey = "";
  private User       oUser;

  /// <summary>
  /// Typed view of the request profile, got by casting Context.Profile.
  /// </summary>
  protected new System.Web.Profile.DefaultProfile Profile {
   get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
  }
  /// <summary>
  /// Typed view of the application instance, got by casting Context.ApplicationInstance.
  /// </summary>
  protected new ASP.global_asax ApplicationInstance {
   get { return (ASP.global_asax)this.Context.ApplicationInstance; }
  }

  // Set interface string
  private void SetInterfaceStrings() {
   // Runs from OnInit, so m_StrResMgr is set before Page_Load uses it; a missing session entry
   // leaves it null and the next GetString call throws NullReferenceException.
   m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
   interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_DIALOG_TITLE");

   lblWait.InnerText = m_StrResMgr.GetString(-1, "GEN_LOADING_WAIT");

  }

  /// <summary>
  /// Builds the whole tree on every request. The basic-field folders come first, then, when the
  /// user may read UDFs, the UDF folders chosen by Targ and OwnerType. Nodes.Clear runs before the
  /// build, so nothing from view state is added twice.
  /// </summary>
  protected void Page_Load(object sender, System.EventArgs e) {

   // The presence of the session address book is the login test; without it the request ends in
   // UnauthorizedAccessException before any tree work.
   if (Session["maxAb"] != null) {
    // LoginString is passed to every access-object factory this page calls.
    LoginString = Valraria.Employee.UserAccess.CheckLogin(this);

    m_maxAb = (AddressBookMaster)Session["maxAb"];
    oUser = (User) Session["loggedInUser"];

    udfAccess    = m_maxAb.CreateUdfAccess(LoginString);
    // Both access objects get the portal culture before they read any definitions.
    udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
    dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
    dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
   } else {
    // User not logged in
    throw new System.UnauthorizedAccessException();
   }

   // Create session var with root path name
   Images.SetPortalFolderName(Session["PortalRootName"]);

   //init nodestyles of TreeViewControl
   TreeViewControl.NodeStyle.HorizontalPadding  = Unit.Pixel(5);
   TreeViewControl.NodeStyle.Font.Name          = "Arial";
   TreeViewControl.NodeStyle.Font.Size          = FontUnit.Point(8);
   // Copying the normal fore color keeps a selected node looking the same as the others.
   TreeViewControl.SelectedNodeStyle.ForeColor  = TreeViewControl.NodeStyle.ForeColor;
   TreeViewControl.RootNodeStyle.Font.Bold      = true;

   // Check the postvars to determine the owner type.
   SetOwnerType();

   // Declares colBtnUrl and expBtnUrl for the client script. The block is registered under the key
   // "decl", so a second registration with that key in the same request is ignored.
   Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" + Images.ABGrid.ExpandIcon + "'; </script>");

   if (null != Fields) {
    //add the fields to the root folder
    TreeViewControl.Nodes.Clear();
    // Outside the "addab" target there is one root folder, holding the basic fields for the
    // requested owner type.
    if (0 != string.Compare(Targ, "addab")) {
     TreeNode rootFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC"));
     rootFolder.Expanded = true;
     rootFolder.SelectAction = TreeNodeSelectAction.Expand;
     //add the fields to the root folder
     BuildBasicFieldsTree(rootFolder);
     TreeViewControl.Nodes.Add(rootFolder);
    } else {
     // The "addab" target shows two basic folders: one for the requested owner type, captioned
     // only for 2 (opportunity) and 3 (CS case), and one for AB entry fields.
     string basicGroupName = "";
     int saveOwnerType = OwnerType;
     if (2 == OwnerType) {
      basicGroupName = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_OPP");
     } else if (3 == OwnerType) {
      basicGroupName = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_CS");
     }
     TreeNode oppRootFolder = new TreeNode(basicGroupName);
     oppRootFolder.Expanded = true;
     oppRootFolder.SelectAction = TreeNodeSelectAction.Expand;
     //add the fields to the root folder
     BuildBasicFieldsTree(oppRootFolder);
     TreeViewControl.Nodes.Add(oppRootFolder);

     // Switches to AB entry fields for the second folder. The owner type must be restored and the
     // fields reloaded afterwards, or the UDF folders below would list AB entry UDFs instead of
     // the requested type's.
     OwnerType = 1;
     Fields = new MaxFields();
     SetupFields();
     TreeNode aeRootFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_AB"));
     aeRootFolder.Expanded = true;
     aeRootFolder.SelectAction = TreeNodeSelectAction.Expand;
     //add the fields to the root folder
     BuildBasicFieldsTree(aeRootFolder);
     TreeViewControl.Nodes.Add(aeRootFolder);

     // Restores the requested owner type and reloads its fields, so Fields matches OwnerType
     // again.
     OwnerType = saveOwnerType;
     Fields = new MaxFields();
     SetupFields();
    }
    //udfs
    if (oUser.Rights.UdfRead.Value) {
     TreeNode userFolder = null;
     // The caption depends on the target: campaign messages show address book UDFs, and "addab"
     // names the opportunity or CS case UDF folder.
     if (0 == string.Compare(Targ, "cmsg")) {
      userFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_ADDRESSBOOK"));
     } else if (0 == string.Compare(Targ, "addab")) {
      if (2 == OwnerType) {
       userFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_OPP"));
      } else if (3 == OwnerType) {
       userFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_CS"));
      }
     } else {
      userFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF"));
     }
     userFolder.Expanded = false;
     userFolder.SelectAction = TreeNodeSelectAction.Expand;
     BuildUDFFieldsTree(userFolder);
     TreeViewControl.Nodes.Add(userFolder);

     if (0 == string.Compare(Targ, "cmsg")) {
      TreeNode campFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_CAMPAIGN"));
      campFolder.Expanded = false;
      campFolder.SelectAction = TreeNodeSelectAction.Expand;

      // The campaign folder replaces Fields with campaign UDFs only and leaves OwnerType at 4 for
      // the rest of the request. The "addab" block below cannot also run, because Targ is "cmsg"
      // here.
      Fields = new MaxFields();
      OwnerType = 4;

      UdfDefinitionList udfDefList1 = new UdfDefinitionList();
      // Reads the campaign UDF definitions directly instead of calling SetupFields, so this folder
      // holds UDFs and no basic fields, sorted with UDFComparer.
      ArrayList udfArray1 = new ArrayList(udfAccess.ReadUdfDefinitionList(new AutomatedCampaign().Key));

      udfArray1.Sort(new Valraria.Employee.Comparers.UDFComparer());
      for (int i = 0; i<udfArray1.Count ; i++) {
       udfDefList1.Add((UdfDefinition) udfArray1[i]);
      }
      Fields.AddList(udfDefList1, 0, false);

      BuildUDFFieldsTree(campFolder);
      TreeViewControl.Nodes.Add(campFolder);
     }

     if (0 == string.Compare(Targ, "addab")) {
      TreeNode abentryFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_ABENTRY"));
      abentryFolder.Expanded = false;
      abentryFolder.SelectAction = TreeNodeSelectAction.Expand;

      // Owner type 1 is set so that BuildUDFFieldsTree applies the abEntryKey filter to these AB
      // entry UDFs; the saved value is restored afterwards.
      Fields = new MaxFields();
      int saveOwnerType = OwnerType;
      OwnerType = 1;

      UdfDefinitionList udfDefList2 = new UdfDefinitionList();
      ArrayList udfArray2 = new ArrayList(udfAccess.ReadUdfDefinitionList(new AbEntry().Key));

      udfArray2.Sort(new Valraria.Employee.Comparers.UDFComparer());
      for (int i = 0; i<udfArray2.Count ; i++) {
       udfDefList2.Add((UdfDefinition) udfArray2[i]);
      }
      Fields.AddList(udfDefList2, 0, false);

      BuildUDFFieldsTree(abentryFolder);
      TreeViewControl.Nodes.Add(abentryFolder);
      OwnerType = saveOwnerType;
     }
    }
   } else {
    // Alerts the user instead of building any tree.
    SessionVars.Alert(this, m_StrResMgr.GetString(-1,"GEN_MERGE_FLD_LIST_OWNER_TYPE_UNKNOWN"));
   }
  }

  /// <summary>
  /// Reads ownertype, targ and abentrykey from the query string, then loads Fields. It must run
  /// after m_maxAb, udfAccess and dfAccess are set, because SetupFields uses them. A missing
  /// ownertype means 1; a non-numeric one makes int.Parse throw FormatException.
  /// </summary>
  private void SetOwnerType() {
   if (Request.QueryString["ownertype"] != null) {
    OwnerType =  int.Parse(Request.QueryString["ownertype"].ToString());
   } else {
    OwnerType = 1;
   }
   if (Request.QueryString["targ"] != null) {
    try {
     // Any exception while reading targ falls back to the empty target, which gives the plain
     // tree.
     Targ =  Request.QueryString["targ"].ToString();
    } catch (System.Exception) {
     Targ = "";
    }
   } else {
    Targ = "";
   }
   SetABEntryKey();
   SetupFields();
  }

  private void SetABEntryKey() {
   if (Request.QueryString["abentrykey"] != null) {
    abEntryKey =  Request.QueryString["abentrykey"].ToString();
   } else {
    abEntryKey = "";
   }
  }

  /// <summary>
  /// Fills Fields for the current OwnerType. It gets the basic merge options for the type, sorts
  /// them by OptionsComparer and drops options the company setup or edition does not support. It
  /// then adds the type's UDF definitions, sorted by UDFComparer.
  /// </summary>
  private void SetupFields() {
   // Clear out the fields
   Fields = new MaxFields();
   // Used only for the multi-currency check in the opportunity case.
   ColumnSetupAccess columnSetupAccess = m_maxAb.CreateColumnSetupAccess(LoginString);
   OptionList list = null;
   string objKey = "";
   // Get the AbKey from the Session
   string abKey = Session["CurrentAddressBookKey"] as string;
   // Create the list of fields
   switch(OwnerType) {
    case 1: // AB Entry
     {
      // The AB entry list gets its field names corrected in place and gains a reserved "Entry Type
      // Icon" option.
      list = Column.GetAbEntryMergeFieldList(abKey);
      ConvertMergeField.CorrectFieldNames( this, ref list );
      // add the reserved entry type icon field
      Option option = new Option(-2,"Entry Type Icon","Y.888888","4"); // 4 is list style
      list.Add(option);
      AbEntry ac = new AbEntry();
      objKey = ac.Key;

      break;
     }
    case 2: // Opportunity
     {
      list = new OptionList();
      OptionList tmplist = Column.GetOpportunityMergeFieldList(abKey);
      bool result = Valraria.Employee.MaxData.IsMultiCurrencySupportEnabled(columnSetupAccess);
      foreach (Option opt in tmplist) {
       // Address book fields are left out of the opportunity list here; the "addab" tree shows
       // them in the separate AB folder.
       if ( !Column.IsAddressBookMergeField(opt.FieldValue) ) {
        // Without multi-currency support, the three revenue currency fields are dropped and every
        // other option is kept; with support, all non-address-book options are kept.
        if( result || !(opt.FieldValue.CompareTo("O.RevenueCurrencyKey")==0 || opt.FieldValue.CompareTo("O.RevenueCurrencyCode")==0 || opt.FieldValue.CompareTo("O.CorporateActualRevenue")==0)) {
         list.Add(opt);
        }
       }
      }
      Opportunity opp = new Opportunity();
      objKey = opp.Key;

      break;
     }
    case 3: // CSCase
     {
      list = new OptionList();
      OptionList tmplist = Column.GetCSCaseMergeFieldList(abKey);
      foreach (Option opt in tmplist) {
       if ( !Column.IsAddressBookMergeField(opt.FieldValue) ) {
        list.Add(opt);
       }
      }
      CSCase csCase = new CSCase();
      objKey = csCase.Key;

      break;
     }
    case 4: // Automated Campaign
     {
      list = Column.GetCampaignMergeFieldList(abKey);
      AutomatedCampaign campaign = new AutomatedCampaign();
      objKey = campaign.Key;

      break;
     }
    case 5: // Task
     {
      list = Column.GetTaskMergeFieldList(abKey);
      Task task = new Task();
      objKey = task.Key;

      break;
     }
    default:
     return;
   }

   // Sort the options alphabetically
   ArrayList options = new ArrayList(list.Count);
   foreach(Option option in list) {
    options.Add(option);
   }

   options.Sort(new Valraria.Employee.Comparers.OptionsComparer());
   list.Clear();

   // Decides below whether the "Territory" and "Territory Status" fields are kept.
   bool isTerritoryManagementAvailable = Valraria.Portal.Shared.Editions.isTerritoryManagementAvailable(Session);

   // Fields of type 59900 and 60040 are only offered when the company has a UDF of that type
   bool hasCategoryUdf = false;
   bool hasUdf60040 = false;
   // A single pass over the company UDF definitions sets both flags; the continue only skips the
   // second test once the first has matched.
   UdfDefinitionList companyUdfs = dfAccess.ReadUdfDefinitionList(new Company().Key);
   foreach (UdfDefinition companyUdf in companyUdfs) {
    if (companyUdf.TypeId == 59900) {
     hasCategoryUdf = true;
     continue;
    }
    if (companyUdf.TypeId == 60040) {
     hasUdf60040 = true;
     continue;
    }
   }

   // Put the sorted options back into the list
   foreach (Option sortedOpt in options) {
    // IndexOf == 0 is a prefix test, so any field value starting with "U.59900" is kept only when
    // the company has a 59900 UDF.
    if (sortedOpt.FieldValue.IndexOf("U.59900") == 0) {
     if (hasCategoryUdf) {
      list.Add(sortedOpt);
     }
    } else if (sortedOpt.FieldValue.IndexOf("U.60040") == 0) {
     if (hasUdf60040) {
      list.Add(sortedOpt);
     }
    } else {
     list.Add(sortedOpt);
    }
   }

   // Save the ME field list to maxFields
   foreach(Option opt in list) {
    // Options whose AlternateSortValue is not an integer, or is 0, are skipped. For example, "12"
    // gives ID 12, while "0" and "abc" both go to the catch and continue.
    int id = 0;
    try {
     id = int.Parse(opt.AlternateSortValue);
     if (id == 0) throw new Exception();
    } catch (Exception) {
     continue;
    }

    // The key wraps the field value in brackets, e.g. "C.FAX" becomes "[C.FAX]", which is the form
    // BuildBasicFieldsTree compares against.
    Valraria.Employee.MaxField f = new Valraria.Employee.MaxField(opt.DisplayValue, "[" + opt.FieldValue + "]", id);
    
    // Added deleting the territory fields from the drop down list if not available
    if (!isTerritoryManagementAvailable && 
        (f.Label.Equals("Territory") || f.Label.Equals("Territory Status"))) { 
    } else {
        // Reached for every field except an exact, case-sensitive "Territory" or "Territory
        // Status" label when territory management is unavailable; those two labels fall into the
        // empty branch above and are not added.
        Fields.Add(f);
    }
   }

   // Save the UDF field list to maxFields

   // Get just the selectable UDFDefinitionList
   Valraria.Data.UdfDefinitionList udlist = new Valraria.Data.UdfDefinitionList();

   // objKey is set by each handled case; the default case has already returned.
   ArrayList udfAr = new ArrayList(udfAccess.ReadUdfDefinitionList(objKey));

   udfAr.Sort(new Valraria.Employee.Comparers.UDFComparer());
   // On the "sudf" target, formula-style UDFs are left out; every other target gets all
   // definitions.
   bool sudfPage = (0==Targ.CompareTo("sudf"));
   for (int i = 0; i<udfAr.Count ; i++) {
    UdfDefinition udf = (UdfDefinition) udfAr[i];
    if (sudfPage) {
     if (!udf.FormulaStyle) {
      udlist.Add(udf);
     }
    } else {
     udlist.Add(udf);
    }
   }
   Fields.AddList(udlist, 0, false);
  }

  /// <summary>
  /// Turns the basic fields in Fields into nodes under rootFolder. Several Targ and abEntryKey
  /// rules hide or relabel fields, and the remaining nodes are kept in text order when that is
  /// needed. For "cmsg", it then adds fixed campaign URL nodes and sorts the folder.
  /// </summary>
  private void BuildBasicFieldsTree(TreeNode rootFolder) {
   IEnumerator en = Fields.GetBasicFields(true);
   AbEntryAccess abEntryAccess = m_maxAb.CreateAbEntryAccess(LoginString);
   // An empty corporate currency key means the enterprise has no corporate currency, and then any
   // field labelled "Currency" (any case) is skipped.
   bool HasCorporateCurrency = (0 < abEntryAccess.ReadCorporateCurrencyKey().Length);
   bool isAB = (0 == string.Compare(Targ, "addab"));
   bool isSudf = (0 == string.Compare(Targ, "sudf"));
   while (en.MoveNext()) {

    Valraria.Employee.MaxField f = (Valraria.Employee.MaxField)en.Current;

	//Skip over the currency field(s) when the enterprise does not support currency.
    if (!HasCorporateCurrency && f.Label.ToUpperInvariant().CompareTo("CURRENCY")==0) {
     continue;
    }

    // These keys are never offered on the "sudf" target.
    if (isSudf) {
     if (f.Key.ToUpperInvariant().CompareTo("[U.60035]")==0 || f.Key.ToUpperInvariant().CompareTo("[U.60040]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.CLIENTNAME]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.CONTACTNUMBER]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.330]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.333]")==0
      || f.Key.ToUpperInvariant().CompareTo("[Y.888888]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.FAX]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.OWNER]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.READACCESS]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.57998]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.PORTALPIN]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.LEADSTATUS]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.MIDDLENAME]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.FULLNAME]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.NAMEANDADDRESS]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.PRIVATE]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.RECEIVESMAIL]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.60017]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.SECURITY]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULT]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULTDESCRIPTION]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.PARTNER]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.VISITORID]")==0
      ) {
      continue;
     }
    }
    if (isSudf) {
     if (f.Key.ToUpperInvariant().CompareTo("[U.58851]")==0) {
      // On the "sudf" target the U.58851 field is shown as "Web Site".
      f.Label = "Web Site";
     }
    }

    bool postSort = false;
    // On "addab", these audit fields are prefixed "AB " to set them apart from the other folder's
    // fields, and trigger a full re-sort of the folder after insertion.
    if (isAB) {
     if (f.Key.ToUpperInvariant().CompareTo("[C.CREATIONDATE]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.CREATOR]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.CLIENTID]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.LASTMODIFYDATE]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.MODIFIEDBY]")==0
      ) {
      postSort = true;
      f.Label = "AB " + f.Label;
     }
    }

    // With an entry key, this set of entry-level fields is hidden; without one, the other set
    // below is hidden instead.
    if (!string.IsNullOrEmpty(abEntryKey)) {
     if (f.Key.ToUpperInvariant().CompareTo("[C.CLIENTNAME]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.CREATIONDATE]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.CREATOR]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.333]")==0
      || f.Key.ToUpperInvariant().CompareTo("[Y.888888]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.LASTMODIFYDATE]")==0 || f.Key.ToUpperInvariant().CompareTo("[C.MODIFIEDBY]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.RECEIVESMAIL]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.60017]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.SECURITY]")==0
      ) {
      continue;
     }
    } else {
     if (f.Key.ToUpperInvariant().CompareTo("[C.PORTALPIN]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.FAX]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.NAMEANDADDRESS]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.PRIVATE]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULT]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.EMAILADDRESSDEFAULTDESCRIPTION]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.VISITORID]")==0
      ) {
      continue;
     }
    }
    // "addab" additionally hides these four keys.
    if (isAB) {
     if (f.Key.ToUpperInvariant().CompareTo("[U.333]")==0
      || f.Key.ToUpperInvariant().CompareTo("[Y.888888]")==0
      || f.Key.ToUpperInvariant().CompareTo("[U.60017]")==0
      || f.Key.ToUpperInvariant().CompareTo("[C.REPORTSTO]")==0
      ) {
      continue;
     }
    }

    // The node value is "_" plus the field ID, e.g. ID 42 gives "_42", and displayField receives
    // the same value.
    string sFieldID = "_" + f.ID.ToString();
    string sFieldLabel = f.Label;
    string imageURL = GetImageURL(f);
    // UDF-backed fields show the UDF's field name instead of the field's label.
    if( f.Definition != null) {
     UdfDefinition udfDef = f.Definition;
     sFieldLabel = udfDef.FieldName;
    }

    if (!string.IsNullOrEmpty(abEntryKey)) {
     sFieldLabel = Valraria.Employee.ConvertMergeField.RenameMergeField(OwnerType,sFieldLabel);
    }

    // The node text is HTML-encoded, while the label inside the javascript link is
    // JavaScript-string-encoded so that quotes cannot end the literal.
    TreeNode mergeNode = new TreeNode(Server.HtmlEncode(sFieldLabel), sFieldID, imageURL);
    mergeNode.SelectAction = TreeNodeSelectAction.Select;
    mergeNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", sFieldID, HttpUtility.JavaScriptStringEncode(sFieldLabel));
    // With an entry key, each node is inserted in order. It skips the children whose text compares
    // as -1 to the new text under the invariant comparer, then inserts before the first child that
    // does not. For example, with children "A" and "C", "B" goes in at index 1.
    if (!string.IsNullOrEmpty(abEntryKey)) {
     if (rootFolder.ChildNodes.Count == 0) {
      rootFolder.ChildNodes.Add(mergeNode);
     } else {
      int i = 0;
      foreach (TreeNode node in rootFolder.ChildNodes) {
       if (System.Collections.Comparer.DefaultInvariant.Compare(node.Text, mergeNode.Text) == -1) {
        i++;
       } else {
        rootFolder.ChildNodes.AddAt(i, mergeNode);
        break;
       }
      }
      // i equals the child count only when no insert happened in the loop; after an insert the
      // count has grown past i.
      if (i==rootFolder.ChildNodes.Count) {
       rootFolder.ChildNodes.Add(mergeNode);
      }
     }
    } else {
     rootFolder.ChildNodes.Add(mergeNode);
    }
    // Rebuilds the folder through a SortedList keyed by node text. Nodes with a duplicate text
    // keep only the first and drop the rest, and the sort runs again for each postSort field.
    if (postSort) {
     SortedList sl = new SortedList();
     foreach (TreeNode node in rootFolder.ChildNodes) {
      if (!sl.ContainsKey(node.Text)) {
       sl.Add(node.Text, node);
      }
     }
     rootFolder.ChildNodes.Clear();
     foreach (string label in sl.Keys) {
      rootFolder.ChildNodes.Add((TreeNode)sl[label]);
     }
    }
   }

   // Campaign messages get these fixed URL fields, then the folder is re-sorted by text, so
   // duplicate texts collapse to one node.
   if (0 == string.Compare(Targ, "cmsg")) {
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Opened Email Tracking URL", "Campaign Opened Email Tracking URL", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Redirect URL", "Campaign Redirect URL", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Redirect URL1", "Campaign Redirect URL1", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Redirect URL2", "Campaign Redirect URL2", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Redirect URL3", "Campaign Redirect URL3", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Redirect URL4", "Campaign Redirect URL4", Images.UDF.AlphaNumeric));
    rootFolder.ChildNodes.Add(GetFieldNode("Campaign Remove Subscriber URL", "Campaign Remove Subscriber URL", Images.UDF.AlphaNumeric));
    SortedList sl = new SortedList();
    foreach (TreeNode node in rootFolder.ChildNodes) {
     if (!sl.ContainsKey(node.Text)) {
      sl.Add(node.Text, node);
     }
    }
    rootFolder.ChildNodes.Clear();
    foreach (string label in sl.Keys) {
     rootFolder.ChildNodes.Add((TreeNode)sl[label]);
    }
   }
  }
  /// <summary>
  /// Builds a selectable node whose text, value and displayField arguments are the strings exactly
  /// as passed.
  /// </summary>
  private TreeNode GetFieldNode(string sFieldLabel, string sFieldID, string imageURL) {
   TreeNode mergeNode = new TreeNode(sFieldLabel, sFieldID, imageURL);
   mergeNode.SelectAction = TreeNodeSelectAction.Select;
   mergeNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", sFieldID, sFieldLabel);
   return mergeNode;
  }

  /// <summary>
  /// Places each UDF in Fields under rootFolder, inside nested folder nodes built from its
  /// backslash-separated Folder path. Folder nodes are created once and reused through udfFolders.
  /// Hyperlink, multilink, multi-AB, multi-contact and multi-category UDFs are never shown.
  /// </summary>
  private void BuildUDFFieldsTree(TreeNode rootFolder) {
   // For each user folder, for each field, display the merge field in that folder.
   ArrayList MxFieldsArray = Fields.GetUDFs();
   Hashtable udfFolders = new Hashtable();        // keep track of what folders have already been created
   UdfDefinitionList abEntryUdfList = null;
   // Only for owner type 1 with a real entry key ("SendEmail" excluded) is the list restricted to
   // the UDFs on that entry.
   if ((OwnerType == 1) && abEntryKey!="" && abEntryKey!="SendEmail") {
    abEntryUdfList = udfAccess.ReadUdfDefinitionAndUdfList(abEntryKey,true);
   }
   foreach(Valraria.Employee.MaxField f in MxFieldsArray) {
    UdfDefinition udfDef = f.Definition;
    bool isValidForAbEntry;
    if (abEntryUdfList != null) {
     isValidForAbEntry = false;
     foreach (UdfDefinition udf in abEntryUdfList) {
      // A UDF counts as present on the entry when both its folder and its field name match.
      if (udf.Folder==udfDef.Folder && udf.FieldName == udfDef.FieldName) {
       isValidForAbEntry = true;
       break;
      }
     }
    } else {
     isValidForAbEntry = true;
    }
    if ( isValidForAbEntry &&
         (  58850!=f.UdfTypeId // Not HyperlinkUDF
            && 58851!=f.UdfTypeId // Not MultilinkUDF
            && 58852!=f.UdfTypeId // Not Multi AB
            && 58853!=f.UdfTypeId // Not Multi Contact
            && 59900!=f.UdfTypeId // Not Multi Category
         ) ) {
     string sFieldID = "_" + f.ID.ToString();
     string sFieldLabel = f.Label;
     // Backslashes are doubled so the javascript string literal yields single ones. For example,
     // folder "Sales\West" with label "Region" ends with two backslash characters before "West"
     // and before "Region".
     string folderPath = udfDef.Folder.Replace("\\","\\\\");
     if (folderPath.Length>0) {
      folderPath += "\\\\";
     }
     folderPath += sFieldLabel;
     string imageURL = GetImageURL(f);
     // Mandatory UDFs are marked with " (*)" in the node text.
     sFieldLabel = udfDef.FieldName + ( udfDef.Mandatory ? " (*)" : "" );

     TreeNode mergeNode = new TreeNode(Server.HtmlEncode(sFieldLabel), sFieldID, imageURL);
     mergeNode.SelectAction = TreeNodeSelectAction.Select;
     mergeNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", sFieldID, Server.HtmlEncode(folderPath));

     if (udfDef.Folder != string.Empty ) {
      // Folder nodes are looked up by their path from the first segment, so folders of the same
      // name under different parents stay apart.
      string[] folders = new string[] {udfDef.Folder};
      // For example, "Sales\West" splits into "Sales" and "West", giving the paths "\Sales" and
      // then "\Sales\West".
      if (udfDef.Folder.IndexOf('\\') > -1) {
       folders = udfDef.Folder.Split('\\');
      }
      string parent = "";
      string path = "";
      foreach(string folder in folders) {
       path += "\\" + folder;
       if (udfFolders.ContainsKey(path)) { // if the folder exists in the array, get the folder instance
        // The field node goes only into the folder for the full path; intermediate folders receive
        // only subfolders.
        if (path == "\\" + udfDef.Folder) {
         ((TreeNode)udfFolders[path]).ChildNodes.Add(mergeNode);
        }
       } else { // if folder doesn't exist, create a new one and add it to the array
        TreeNode subFolder = new TreeNode(folder);
        subFolder.Expanded = false;
        subFolder.ImageUrl = Valraria.Employee.Images.UDF.Folder;
        subFolder.SelectAction = TreeNodeSelectAction.Expand;
        subFolder.Selected = false;
        if (path == "\\" + udfDef.Folder) {
         subFolder.ChildNodes.Add(mergeNode);
        }
        // The first segment hangs from rootFolder; deeper segments hang from the node created for
        // the previous path.
        if (parent == "") {
         rootFolder.ChildNodes.Add(subFolder);
        } else if (udfFolders.ContainsKey(parent)) {
         ((TreeNode)udfFolders[parent]).ChildNodes.Add(subFolder);
        }
        // Records the folder under its full path, so later fields with the same path reuse this
        // node.
        udfFolders.Add(path, subFolder);
       }
       parent = path;
      }
     } else {
      // UDFs with no folder sit directly under the root.
      rootFolder.ChildNodes.Add(mergeNode);
     }
    }
   }
  }
  /// <summary>
  /// UDF-backed fields take their icon from the definition; other fields map AssociatedIcon 1 to 6
  /// onto icons, and any other value gets the alphanumeric icon.
  /// </summary>
  private string GetImageURL(Valraria.Employee.MaxField mxField) {
   if ( mxField.Definition != null ) {
    return GetUDFImageURL(mxField.Definition);
   }
   // Else, standard merge field (address book or opportunity);
   string ImageURL = "";
   switch (mxField.AssociatedIcon) {
    case 1:
     ImageURL = Images.UDF.AlphaNumeric;
     break;
    case 2:
     ImageURL = Images.UDF.Numeric;
     break;
    case 3:
     ImageURL = Images.UDF.Date;
     break;
    case 4:
     ImageURL = Images.UDF.Table;
     break;
    case 5:
     ImageURL = Images.UDF.YesNo;
     break;
    case 6:
     ImageURL = Images.UDF.Formula;
     break;
    default:
     ImageURL = Images.UDF.AlphaNumeric;
     break;
   }
   return ImageURL;
  }
  /// <summary>
  /// Maps DataType to an icon: 0 gives table, or yes/no for yes/no style; 1 gives date; 2 gives
  /// numeric; 3 and any other value give alphanumeric. For 1, 2 and above, formula style gives the
  /// formula icon instead.
  /// </summary>
  private string GetUDFImageURL(UdfDefinition udfDef) {
   // we have a UDF
   switch (udfDef.DataType) {
    case 0:
     if (udfDef.YesNoStyle) {
      return Images.UDF.YesNo;
     }
     return Images.UDF.Table;
    case 1:
     if (udfDef.FormulaStyle) {
      return Images.UDF.Formula;
     }
     return Images.UDF.Date;
    case 2:
     if (udfDef.FormulaStyle) {
      return Images.UDF.Formula;
     }
     return Images.UDF.Numeric;
    case 3:
    default:
     //returning this for anything that doesn't fall into the above categories (roll-ups, calculations)
     if (udfDef.FormulaStyle) {
      return Images.UDF.Formula;
     }
     return Images.UDF.AlphaNumeric;
   }
  }

  /// <summary>
  /// The interface strings are loaded before base.OnInit, so m_StrResMgr is ready for Page_Load and
  /// lblWait's text is set before the page loads.
  /// </summary>
  protected override void OnInit(EventArgs e) {
   //
   // CODEGEN: These lines need to exist in the OnInit function 
   // for the page to work properly.
   //
   SetInterfaceStrings();
   InitializeComponent();
   base.OnInit(e);
  }

  private void InitializeComponent() {
  }
 }
}
