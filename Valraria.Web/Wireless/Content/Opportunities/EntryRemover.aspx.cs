/*
 * Lets a mobile user remove competitor or partner links from one opportunity. On every request,
 * including postbacks, Page_Load checks access, loads localized strings from the session's string
 * manager, opens opportunity access for the current login, and rereads the opportunity named by
 * the "key" query value, so the button handlers can use CurrentKey and CurrentOpp. On first load,
 * the "mode" query value decides whether competitors or partners fill the selection list. On the
 * unassign click, MandatoryFieldEmpty can stop the removal; otherwise the link for each selected
 * key is deleted and the browser goes to the opportunity details. Cancel returns to the entry edit
 * page with the same mode.
 */
namespace Valraria.Wireless.Content.Opportunities {
    
    #line 6 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
    using System;
    
    #line default
    #line hidden
    
    #line 7 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
    using System.Collections;
    
    #line default
    #line hidden
    
    #line 8 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 9 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
    using System.Web.UI.MobileControls;
    
    #line default
    #line hidden
    
    /// <summary>
    /// IRequiresSessionState gives the page read/write session access, which SetInterfaceStrings
    /// and the SessionManagement calls rely on.
    /// </summary>
    public class EntryRemover : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        
        #line 9 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        protected global::System.Web.UI.MobileControls.DeviceSpecific iPhone;
        
        #line 10 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        protected global::System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        
        #line 11 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        protected global::System.Web.UI.MobileControls.Panel unassignPanel;
        
        #line 12 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        protected global::System.Web.UI.MobileControls.Form Form1;
        
        #line 5 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Set only when the query string carries "key"; otherwise it stays null and is passed
        /// unchanged to both redirect URL builders.
        /// </summary>
        private Encodable CurrentKey;

        #line 7 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Holds the first result of the key lookup in Page_Load and is loaded again on every
        /// request, because instance fields do not survive between requests.
        /// </summary>
        private Valraria.Data.Opportunity CurrentOpp;

        #line 9 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Created in Page_Load for the current login before any read or delete runs; every data
        /// call in this page goes through it.
        /// </summary>
        private Valraria.Data.OpportunityAccess oppAccess;

        #line 10 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

        #line 14 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Defaults to an empty string when the query has no "mode". Page_Load and
        /// btnUnassign_OnClick treat only "competitors" as the competitor case and send every other
        /// value down the partner path.
        /// </summary>
        private string mode = "";

        #line 15 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Filled by SetInterfaceStrings just before its DataBind call.
        /// </summary>
        protected string interfaceStringUnassign = "";

        #line 16 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        protected string interfaceStringCancel = "";
        
        #line default
        #line hidden
                
        #line 83 "/all/Optimized/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        /// <summary>
        /// Casts Context.Profile to DefaultProfile, so a profile of another type makes the cast
        /// throw.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        #line hidden
        
        #line 87 "/all/Optimized/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        /// <summary>
        /// Casts Context.ApplicationInstance to the application class global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
        
        #line 19 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        private void SetInterfaceStrings() {

#line default
#line hidden
            
            #line 20 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // The session must already hold a StrResourceMgr under "StringResourceManager". If the
            // entry is missing, the GetString calls below fail on a null manager.
            this.m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(this.Session["StringResourceManager"]));
            
            #line 21 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            this.interfaceStringUnassign = this.m_StrMgr.GetString(-1, "GEN_TXT_UNASSIGN");
            
            #line 22 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            this.interfaceStringCancel = this.m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            
            #line 23 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Binds only after both strings are set, so data-binding expressions on the page see
            // the localized text and not the empty defaults.
            this.DataBind();

#line 19 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        
        #line default
        #line hidden
        
        #line 26 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        protected void Page_Load(object sender, System.EventArgs e) {

#line default
#line hidden
            
            #line 27 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Runs first, before any session value or query parameter is used.
            SessionManagement.CheckAccess(this);
            
            #line 28 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            this.SetInterfaceStrings();
            
            #line 30 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            BackLinkManagement.SetSubst(this);
            
            #line 32 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // The access object is bound to the login string of the current session.
            this.oppAccess = SessionManagement.ABMaster(this).CreateOpportunityAccess(SessionManagement.LoginString(this));
            
            #line 34 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            if ((Request.QueryString["mode"] != null)) {
                
                #line 36 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                this.mode = Request.QueryString["mode"];

#line default
#line hidden
            }

#line default
#line hidden
            
            #line 39 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            if ((Request.QueryString["key"] != null)) {
                
                #line 40 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                this.CurrentKey = new Encodable(this, "key");
                
                #line 42 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                if ((this.CurrentKey != null)) {
                      // Without modify rights the links must not be changed.
                    if (((bool)(SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value) != true)) {
                        // The localized message is taken from the string manager loaded a few
                        // steps earlier, so SetInterfaceStrings must run before this check.
                        throw new NoRightsException(this.m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
                    }
                    
                    #line 48 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    // Builds a filter expression from the key. For a key value K1 the filter is
                    // KEY("K1"), and the second argument is 0.
                    Valraria.Data.OpportunityList oppList = this.oppAccess.ReadList((("KEY(\"" + this.CurrentKey.Value) 
                                    + "\")"), 0);
                    
                    #line 50 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    // Only the first match is used as the opportunity being edited.
                    this.CurrentOpp = oppList[0];

#line default
#line hidden
                }
            }
            
            #line 54 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // The list is built only on the first request. On a postback the SelectionList keeps
            // its items and the user's selections from view state, and btnUnassign_OnClick reads
            // them. Rebuilding here would clear the items and lose those selections.
            if ((this.IsPostBack != true)) {
                
                #line 56 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                if ((this.mode == "competitors")) {
                    
                    #line 58 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    ((Label)(this.unassignPanel.Content.FindControl("lblUnassign"))).Text = this.m_StrMgr.GetString(-1, "GEN_TXT_UNASSIGN_COMPETITOR");
                      // Build an assign competitors list for removal.

                    Hashtable unassignCompetitors = new Hashtable();
                    // Reads the competitors currently linked to CurrentOpp, which must already
                    // have been loaded from the key.
                    Valraria.Data.AbEntryList competitorList = this.oppAccess.ReadCompetitorList(this.CurrentOpp, ref unassignCompetitors);
                    
                    #line 62 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    this.DisplayEntryList(competitorList);
                    
                    #line 63 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    // Returns early so the partner label and list that follow are not applied over
                    // the competitor list.
                    return;

#line default
#line hidden
                }
                
                #line 66 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                ((Label)(this.unassignPanel.Content.FindControl("lblUnassign"))).Text = this.m_StrMgr.GetString(-1, "GEN_TXT_UNASSIGN_PARTNER");
                  // Build an assign partner list for removal.

                Hashtable unassignPartners = new Hashtable();
                // Any mode other than "competitors", including an empty one, lists the partners
                // linked to CurrentOpp.
                Valraria.Data.AbEntryList partnerList = this.oppAccess.ReadPartnerList(this.CurrentOpp, ref unassignPartners);
#line 69 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                

                
                #line 70 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                this.DisplayEntryList(partnerList);

#line default
#line hidden
            }

#line 26 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        #line default
        #line hidden
        
        #line 72 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Fills the "cbSelection" list with one item per entry. Each item's text is a readable
        /// summary and its value is the entry key, which btnUnassign_OnClick later passes to the
        /// delete calls.
        /// </summary>
        private void DisplayEntryList(Valraria.Data.AbEntryList entryList) {
            
            #line 73 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            System.Web.UI.MobileControls.SelectionList LbSelection = ((System.Web.UI.MobileControls.SelectionList)(this.unassignPanel.Content.FindControl("cbSelection")));
            
            #line 75 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Clearing first means a repeated call replaces the items instead of adding them a
            // second time.
            LbSelection.Items.Clear();
            
            #line 77 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            foreach (Valraria.Data.AbEntry entry in entryList) {
                string entryInfo = entry.FullName.Value;
                // Only entries that MaxData.IsContact accepts are cast to Contact, so the cast
                // cannot hit another entry type.
                if (MaxData.IsContact(entry)) {
                    Valraria.Data.Contact ct = ((Valraria.Data.Contact)(entry));
                    // For example, name "A B" with company "C" gives "A B (C)".
                    entryInfo = entryInfo + " (" + ct.CompanyName + ")";
                }
                // City and state are appended only when they are non-empty. With city "X" and an
                // empty state, the text becomes "A B (C), X", with no trailing separator.
                if ((String.IsNullOrEmpty(entry.CurrentAddress.City.Value) == false)) {
                    
                    #line 82 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    entryInfo = (entryInfo 
                                + (", " + entry.CurrentAddress.City.Value));
                }
                if ((String.IsNullOrEmpty(entry.CurrentAddress.StateProvince.Value) == false)) {
                    
                    #line 90 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    entryInfo = (entryInfo 
                                + (", " + entry.CurrentAddress.StateProvince.Value));
                }
                
                #line 92 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                // The display text and entry.Key become the item's text and value.
                LbSelection.Items.Add(new MobileListItem(entryInfo, entry.Key));
            }

#line 72 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        
        #line default
        #line hidden
        
        #line 96 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Returns true and shows errorLabel when the requested removal would leave a mandatory
        /// link type with no entries. Returns false otherwise, including for any mode other than
        /// exactly "competitors" or "partners".
        /// </summary>
        private bool MandatoryFieldEmpty() {
            
            #line 98 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            System.Web.UI.MobileControls.SelectionList lbSelection = ((System.Web.UI.MobileControls.SelectionList)(this.unassignPanel.Content.FindControl("cbSelection")));
            
            #line 99 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            System.Web.UI.MobileControls.Label errorLabel = ((System.Web.UI.MobileControls.Label)(this.unassignPanel.Content.FindControl("errorLabel")));

            // The names and sources cross over: PartnerFieldMandetory reads
            // CompetitorAssigned.Mandatory and is used in the "competitors" check, while
            // CompetitorFieldMandetory reads PartnerAssigned.Mandatory and is used in the
            // "partners" check.
            bool PartnerFieldMandetory = this.CurrentOpp.CompetitorAssigned.Mandatory;
            bool CompetitorFieldMandetory = this.CurrentOpp.PartnerAssigned.Mandatory;
            int count = 0;

            // Counts the selected items, which are the ones that would be unassigned.
            foreach(MobileListItem selectedItem in lbSelection.Items){
                if(selectedItem.Selected){
                    count++;
                }
            }
            if (this.mode == "competitors") {
                // The check triggers only when every listed item is selected. With 3 items and 3
                // selected it returns true; with 2 selected it returns false. An empty list also
                // matches, because 0 equals 0.
                if(PartnerFieldMandetory == true && count == lbSelection.Items.Count){
                    errorLabel.Visible = true;
                    errorLabel.Text = this.m_StrMgr.GetString(-1, "GEN_OPP_MANDATORY_COMPETITOR_ERROR");
                    // Returning true makes btnUnassign_OnClick stop before any link is deleted.
                    return true;
                }
            }
            if (this.mode == "partners") {
                if(CompetitorFieldMandetory == true && count == lbSelection.Items.Count){
                    errorLabel.Visible = true;
                    errorLabel.Text = this.m_StrMgr.GetString(-1, "GEN_OPP_MANDATORY_PARTNER_ERROR");
                    return true;
                }
            }
            // No blocking case applied, so the removal may go ahead.
            return false;
        }
        
        #line default
        #line hidden
        
        #line 123 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        /// <summary>
        /// Validates first, then deletes each selected link, then redirects. If validation fails,
        /// the page renders again with the error label and the current selections.
        /// </summary>
        protected void btnUnassign_OnClick(object sender, System.EventArgs e) {
            if (this.MandatoryFieldEmpty()) {
                return;
            }

            
            #line 125 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Reads the same list that DisplayEntryList filled; the item values are entry keys.
            System.Web.UI.MobileControls.SelectionList LbSelection = ((System.Web.UI.MobileControls.SelectionList)(this.unassignPanel.Content.FindControl("cbSelection")));
            
            #line 127 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Deletes run one at a time with no surrounding handler. A failing delete throws out
            // of the loop, leaving earlier deletions in place and skipping the redirect.
            foreach (MobileListItem selectedItem in LbSelection.Items) {
                if (selectedItem.Selected) {
                    
                    #line 129 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                    string key = selectedItem.Value;
                    // The mode is read again from the query on this postback, so the delete type
                    // matches the list that was shown.
                    if (this.mode == "competitors") {
                        
                        #line 131 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                        this.oppAccess.DeleteCompetitorLink(this.CurrentOpp, key); 
                    } else {
                        
                        #line 133 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
                        this.oppAccess.DeletePartnerLink(this.CurrentOpp, key);

#line default
#line hidden
                    }

#line default
#line hidden
                }

#line default
#line hidden
            }
            
            #line 137 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Redirects only after every selected link has been processed, sending the user to the
            // details of the same opportunity.
            this.RedirectToMobilePage(UrlManagement.OppDetailsUrl(this.CurrentKey));
#line 123 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        
        #line default
        #line hidden
        
        #line 140 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        protected void btnCancel_OnClick(object sender, System.EventArgs e) {
            
            #line 141 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // Deletes nothing. Passing mode back lets the edit page show the same kind of list.
            this.RedirectToMobilePage(UrlManagement.OppEditEntryUrl(this.CurrentKey, this.mode));
#line 140 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        
        #line default
        #line hidden
        
        #line 144 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        protected override void OnInit(System.EventArgs e) {
            
            #line 145 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            // InitializeComponent runs before base.OnInit, so anything it wires up is in place
            // before the base page's Init processing.
            this.InitializeComponent();
            
            #line 146 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
            base.OnInit(e);
#line 153 "/all/ABC/Valraria.Wireless.Content.Opportunities.EntryRemover.cs"
        }
        #line default
        #line hidden

        #line 148 "/Wireless/Content/Opportunities/EntryRemover.aspx.cs"
        private void InitializeComponent() {

#line default
#line hidden
        }
    
}
}
