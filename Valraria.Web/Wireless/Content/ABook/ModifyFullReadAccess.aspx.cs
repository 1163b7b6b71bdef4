using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;

using System.Collections.Generic;

using System.Data;

using Valraria.Administrator;

namespace Valraria.Wireless.Content.ABook
{
#region code

	public class ModifyFullReadAccess : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.Label lblNote;
        protected System.Web.UI.MobileControls.Label pageTitle;
        protected System.Web.UI.MobileControls.DeviceSpecific Devicespecific2;
        protected System.Web.UI.MobileControls.Panel detailsPanel;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel fieldsPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Label errorLabel;
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.SelectionList clstOwner;
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;
        
        #endregion

  	    //variables passed in
		private Encodable FullAccess;
        private Encodable ReadAccess;
        private Encodable Mode;
        private Encodable KeyToGoBackTo;
        private Encodable TypeToGoBackTo;
        private Encodable ModSession;
        Valraria.Data.OptionAccess optAccess;
        string LoginString;
        StrResourceMgr m_StrMgr;


        //specifically to get the IntelliSense to work so the code builds
        //don't put anything here
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #region INTERFACE STRINGS
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";        

        private void SetInterfaceStrings()
        {
            // Expects the string manager to be in session already; Page_Load calls this right
            // after CheckAccess.
            m_StrMgr = (StrResourceMgr)this.Session["StringResourceManager"];

            //buttons
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // DataBind runs after the strings are set so that bound expressions pick up the OK and
            // Cancel text.
            DataBind();


        }
        #endregion

		private void Page_Load(object sender, System.EventArgs e)
		{

            #region properties

            Trace.Write("Page_Load start...");

			//security check
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();           

            //back link stuff
            if (this.Session["substLink"] == null)
            {
                BackLinkManagement.SetSubst(this);
            }
            
			Valraria.Data.AddressBookMaster Mymaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);
            Trace.Write("Master book obtained.");

            FullAccess = new Encodable(this, "fa");
            ReadAccess = new Encodable(this, "ra");
            Mode = new Encodable(this, "mo");
            KeyToGoBackTo = new Encodable(this, "key");
            TypeToGoBackTo = new Encodable(this, "type");
            ModSession = new Encodable(this, "se");
		
            //need to get the access to check the contents of the combobox
            optAccess = Mymaster.CreateOptionAccess(LoginString);
            Trace.Write("Access created.");

            clstOwner = (SelectionList)fieldsPanel.Content.FindControl("clstOwner");
            // Check boxes allow several owners only when advanced security is available; otherwise
            // a radio list allows one, and PopulateList and GetSelectedKeyList rely on this same
            // check.
            if (Valraria.Portal.Shared.Editions.IsAdvancedSecurityAvailable())
            {
                clstOwner.SelectType = ListSelectType.CheckBox;                
            }
            else
            {
                clstOwner.SelectType = ListSelectType.Radio;                
            }

            if (Mode.Value == "r")
            {
                pageTitle.Text = m_StrMgr.GetString(-1, "FLD_ABOOK_READ_ACCESS2");
            }
            else
            {
                pageTitle.Text = m_StrMgr.GetString(-1, "FLD_ABOOK_FULL_ACCESS2");
            }
			
			//populate the dropdown lists
			if (!IsPostBack)
			{				
				PopulateList();
			}

            #endregion
        }
        #region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void PopulateList()
		{
            clstOwner.Items.Clear();
			
			Valraria.Data.OptionList opList = optAccess.ReadSearchList(new Valraria.Data.AbEntry().ReadAccess);
            

            //establish the community or individual item
            string usersOrComm = "";
            // In read mode an empty read list leaves usersOrComm as "", so nothing is preselected;
            // full mode takes the full list as it stands.
            if (Mode.Value.CompareTo("r") == 0)
            {
                if (ReadAccess.Value.Length != 0)
                {
                    usersOrComm = ReadAccess.Value;
                }
            }
            else
            {
                usersOrComm = FullAccess.Value;
            }
            

            List<string> selectedUsersList = new List<string>();
            if(Valraria.Portal.Shared.Editions.IsAdvancedSecurityAvailable())
            {
                // Multi-select keeps pipe-delimited keys; empty entries are dropped so "a||b|"
                // yields just "a" and "b".
                selectedUsersList.AddRange(usersOrComm.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            }
            else
            {
                // Radio mode matches the stored value as one whole key, so a multi-key string
                // selects no regular item and is handled by the "multiple" item below.
                selectedUsersList.Add(usersOrComm);
            }

            foreach (Valraria.Data.Option op in opList)
            {

                string userKey = op.FieldValue;

                // An empty option value stands for the public entry, so it is given the same key
                // that GetSelectedKeyList compares against to detect public.
                if (userKey.Length == 0)
                {
                    // Init as -1 string
                    userKey = Valraria.Data.User.GetUserKeyFromId("*");
                }

                MobileListItem li = new MobileListItem(op.DisplayValue, userKey);
                if (selectedUsersList.Contains(userKey))
                {
                    li.Selected = true;
                }
                clstOwner.Items.Add(li);
            }

            //to make the version of the page work that isn't advanced multi-select, which
            //is a radio button (with no functionality between pages that would still
            //allow multiple settings to be selected)
            if (!Valraria.Portal.Shared.Editions.IsAdvancedSecurityAvailable()
                && usersOrComm.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Length > 1
               )
            {
                MobileListItem li = new MobileListItem("multiple", usersOrComm);
                // The synthetic "multiple" item carries the whole pipe-delimited list as its
                // value, so leaving it selected hands the original list back unchanged through
                // GetSelectedKeyList.
                if (clstOwner.Items[0].Value == Valraria.Data.User.GetUserKeyFromId("*"))
                {
                    clstOwner.Items.Insert(1, li);
                }
                else
                {
                    clstOwner.Items.Insert(0, li);
                }
                li.Selected = true;
            }
		}


		//the url is built from the ab type, the key to go back to and the session key
		public string BuildAbEntryModifyUrl()
		{
			string retUrl = "";

			// An unrecognised type leaves the URL empty, and the redirect then receives "".
			if (TypeToGoBackTo.Value == "company")
			{
				retUrl = "ModifyDetailsCompany.aspx?key=" + KeyToGoBackTo.Value + "&se=" + ModSession.Value;
			}
			else if (TypeToGoBackTo.Value == "individual")
			{
				retUrl = "ModifyDetailsIndividual.aspx?key=" + KeyToGoBackTo.Value + "&se=" + ModSession.Value;
			}
            else if (TypeToGoBackTo.Value == "contact")
			{
                retUrl = "ModifyDetailsContact.aspx?key=" + KeyToGoBackTo.Value + "&se=" + ModSession.Value;			
			}
            else if (TypeToGoBackTo.Value == "addcontact")
			{
                // "addcontact" goes back to the contact page with the key passed as parentkey
                // rather than key.
                retUrl = "ModifyDetailsContact.aspx?parentkey=" + KeyToGoBackTo.Value + "&se=" + ModSession.Value;			
			}

            return retUrl;
		}


        //method that returns the selected keys from the list as one string, pipe
        //delimited
        string GetSelectedKeyList()
        {
            string keyList = "";
            string publicKey = Valraria.Data.User.GetUserKeyFromId("*");
            foreach (MobileListItem li in clstOwner.Items)
            {
                if (li.Selected == true)
                {
                    // Public overrides every other selection: once it is seen, the keys gathered
                    // so far are dropped and the loop stops, so the result is the public key
                    // alone.
                    if (li.Value == publicKey)
                    {
                        // Its public then store only the public key.
                        keyList = publicKey;
                        break;
                    }
                    else
                    {
                        keyList = keyList + li.Value + "|";
                    }
                }
            }
            // Removes the trailing pipe left by the loop. Example: items "a" and "b" selected
            // build "a|b|", which returns "a|b"; nothing selected returns "".
            return keyList.TrimEnd("|".ToCharArray());
        }


		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
            //security check
            SessionManagement.CheckAccess(this);

            //back link stuff
            BackLinkManagement.SetSubst(this);            
       
        	//they did one of the forms of this page, so regardless of what's there, go back
			//to the page that they came from and pickup values
			//ok can't really use common code for this b/c you don't know
			//what programmed interface you're grabbing the values from until
			//you try to cast it is up against something, so don't try to use
			//common settings for setting a couple of these so not so much
			//total code is written, basically you have to write out these
            //if statements because of the dynamic nature of the environment 
            //(i.e. different control types).  However, at least don't have to set
            //up a strongly typed object to do it per type, as it were.
            if (0 < ModSession.Value.Length && Session[ModSession.Value] != null)
            {
                // Exact type match, not an is-check, so a subclass of these panel types would fall
                // through and nothing would be saved.
                if (Session[ModSession.Value].GetType().Equals(typeof(PanelControls.ABook.EditCompanyPanelControls)))
                {

                    PanelControls.ABook.EditCompanyPanelControls PCC = (PanelControls.ABook.EditCompanyPanelControls)Session[ModSession.Value];

                    //get the original values
                    string fullAccess = PCC.OwnerKeys.Text;
                    string readAccess = PCC.ReadAccessKeys.Text;

                    //get the new values
                    if (Mode.Value == "r")
                    {
                        readAccess = GetSelectedKeyList();
                    }
                    else
                    {
                        fullAccess = GetSelectedKeyList();
                    }

                    // Both lists are rebuilt through EntityRights instead of being stored as
                    // entered, so the keys and display names written back come from its member
                    // list output.
                    Valraria.Data.EntityRights newRights = new Valraria.Data.EntityRights(fullAccess, readAccess);
                    string newFullAccess = newRights.GetFullAccessMemberListStr();
                    string newReadAccess = newRights.GetReadAccessMemberListStr();
                    string newFullAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newFullAccess);
                    string newReadAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newReadAccess);

                    // Check whether add to public?
                    if (newFullAccessStr.Length == 0)
                    {
                        newFullAccessStr = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
                    }

                    //set it back
                    PCC.Owner.Text = newFullAccessStr;
                    PCC.OwnerKeys.Text = newFullAccess;
                    PCC.ReadAccess.Text = newReadAccessStr;
                    PCC.ReadAccessKeys.Text = newReadAccess;



                }
                else if (Session[ModSession.Value].GetType().Equals(typeof(PanelControls.ABook.EditIndividualPanelControls)))
                {

                    PanelControls.ABook.EditIndividualPanelControls PCC = (PanelControls.ABook.EditIndividualPanelControls)Session[ModSession.Value];

                    //get the original values
                    string fullAccess = PCC.OwnerKeys.Text;
                    string readAccess = PCC.ReadAccessKeys.Text;

                    //get the new values
                    if (Mode.Value == "r")
                    {
                        readAccess = GetSelectedKeyList();
                    }
                    else
                    {
                        fullAccess = GetSelectedKeyList();
                    }

                    Valraria.Data.EntityRights newRights = new Valraria.Data.EntityRights(fullAccess, readAccess);
                    string newFullAccess = newRights.GetFullAccessMemberListStr();
                    string newReadAccess = newRights.GetReadAccessMemberListStr();
                    string newFullAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newFullAccess);
                    string newReadAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newReadAccess);

                    // Check whether add to public?
                    if (newFullAccessStr.Length == 0)
                    {
                        newFullAccessStr = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
                    }

                    //set it back
                    PCC.Owner.Text = newFullAccessStr;
                    PCC.OwnerKeys.Text = newFullAccess;	                
                    PCC.ReadAccess.Text = newReadAccessStr;
                    PCC.ReadAccessKeys.Text = newReadAccess;	

                }
                else if (Session[ModSession.Value].GetType().Equals(typeof(PanelControls.ABook.EditContactPanelControls)))
                {

                    PanelControls.ABook.EditContactPanelControls PCC = (PanelControls.ABook.EditContactPanelControls)Session[ModSession.Value];

                    //get the original values
                    string fullAccess = PCC.OwnerKeys.Text;
                    string readAccess = PCC.ReadAccessKeys.Text;

                    //get the new values
                    if (Mode.Value == "r")
                    {
                        readAccess = GetSelectedKeyList();
                    }
                    else
                    {
                        fullAccess = GetSelectedKeyList();
                    }

                    Valraria.Data.EntityRights newRights = new Valraria.Data.EntityRights(fullAccess, readAccess);
                    string newFullAccess = newRights.GetFullAccessMemberListStr();
                    string newReadAccess = newRights.GetReadAccessMemberListStr();
                    string newFullAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newFullAccess);
                    string newReadAccessStr = Portal.Shared.EntityRightsHelper.GetMemberNameListStr(newReadAccess);

                    // Check whether add to public?
                    if (newFullAccessStr.Length == 0)
                    {
                        newFullAccessStr = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
                    }

                    //set it back
                    PCC.Owner.Text = newFullAccessStr;
                    PCC.OwnerKeys.Text = newFullAccess;	                
                    PCC.ReadAccess.Text = newReadAccessStr;
                    PCC.ReadAccessKeys.Text = newReadAccess;	

                }
            }
            //back link stuff
            BackLinkManagement.ClearSubst(this);
			RedirectToMobilePage(BuildAbEntryModifyUrl());
			
		}

        protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
            //back link stuff
            BackLinkManagement.ClearSubst(this);

            RedirectToMobilePage(BuildAbEntryModifyUrl());

        }
	}
#endregion
}
