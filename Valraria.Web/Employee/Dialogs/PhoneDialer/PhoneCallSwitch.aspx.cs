/*
 * Records which address book entry and which selected record a phone call concerns, then closes
 * its own pop-up window. Page_Load goes on only when the session marks a call in progress or the
 * query string asks for init mode. Given a switchAbEntryKey, it reads the keyed record according
 * to its type, finds the related address book entry, and passes the results to SetContactObj and
 * SetSelectObj. Those two methods share a "current" and a "switch" session slot: while the current
 * slot is empty, the object fills it and the switch slot is cleared, and after that new objects go
 * to the switch slot.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Employee;
using Valraria.Data;


public class Dialogs_PhoneDialer_PhoneCallSwitch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }


    private void SetContactObj(MxAbObject abObj)
    {
        // Once a current entry exists it is not replaced here, so later lookups during the same
        // call only change the switch slot.
        if (this.Session["__phoneCurrentAbEntry"] == null)
        {
            this.Session["__phoneCurrentAbEntry"] = abObj;
            this.Session["__phoneSwitchAbEntry"] = null;
        }
        else
        {
            this.Session["__phoneSwitchAbEntry"] = abObj;
        }
    }


    private void SetSelectObj(MxObject obj)
    {
        // Same two-slot rule as SetContactObj, but the object stored may be a case or opportunity
        // rather than an entry.
        if (this.Session["__phoneCurrentEntry"] == null)
        {
            this.Session["__phoneCurrentEntry"] = obj;
            this.Session["__phoneSwitchEntry"] = null;
        }
        else
        {
            this.Session["__phoneSwitchEntry"] = obj;
        }
    }


    private void CloseWindow()
    {
        // The fixed key "__close" means repeated registration within one request adds the script
        // only once.
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "__close", "window.close();", true);
    }

    
    protected void Page_Load(object sender, EventArgs e)
    {
        bool isInitMode = false;

        // Check if we are in init mode
        if (Request.QueryString["init"] != null && Request.QueryString["init"] == "true")
        {
            isInitMode = true;
        }
        // If there is no phone call in progress and we are not in init mode, close the window
        if (this.Session["__phoneCallInProgress"] == null && !isInitMode)
        {
            this.CloseWindow();
            return;
        }

        // Check the query string for a passed in abEntryKey
        if (Request.QueryString["switchAbEntryKey"] != null)
        {
            String keyStr = Request.QueryString["switchAbEntryKey"];
            MxKey key = new MxKey(keyStr);
            // Check the key type
            AddressBookMaster MaxAddressBook = (AddressBookMaster)this.Session["maxAb"];
            String loginString = (String)this.Session["loginString"];
            AbEntryAccess abAccess = MaxAddressBook.CreateAbEntryAccess(loginString);
            // The type checks are separate ifs, not else-ifs, so each key is tested against every
            // type, and a key matching none leaves the session unchanged.
            if (key.IsForObject("AbEntry") || key.IsForObject("Company") || key.IsForObject("Contact") || key.IsForObject("Individual"))
            {

                //check for failure
                AbEntryList Entries = abAccess.ReadList(Search.KEY(keyStr));
                if (Entries != null && Entries.Count > 0)

                {
                    // An entry key fills both the contact and the selection with the same object.
                    this.SetContactObj(Entries[0]);
                    this.SetSelectObj(Entries[0]);
                }
            }
            if (key.IsForObject("CSCase"))
            {
                CSCaseAccess caseAccess = MaxAddressBook.CreateCSCaseAccess(loginString);
                CSCaseList Cases = caseAccess.ReadList(Search.KEY(keyStr));
                if (Cases != null && Cases.Count > 0)
                {
                    //ab entry
                    AbEntryList Entries = abAccess.ReadList(Search.KEY(Cases[0].ParentKey));
                    // If the case's parent key finds no entry, the contact key is tried instead;
                    // the case itself is selected even when neither finds an entry.
                    if (Entries.Count <= 0)
                        Entries = abAccess.ReadList(Search.KEY(Cases[0].ContactKey.Value));
                    if (Entries != null && Entries.Count > 0)
                    {
                        this.SetContactObj(Entries[0]);
                    }
                    this.SetSelectObj(Cases[0]);
                }
            }
            if (key.IsForObject("Opportunity"))
            {
                OpportunityAccess oppAccess = MaxAddressBook.CreateOpportunityAccess(loginString);
                OpportunityList Opps = oppAccess.ReadList(Search.KEY(keyStr));
                if (Opps != null && Opps.Count > 0)
                {
                    //ab entry
                    AbEntryList Entries = abAccess.ReadList(Search.KEY(Opps[0].ParentKey));
                    // Same fallback as for cases: parent key first, then contact key, and the
                    // opportunity is selected regardless.
                    if (Entries.Count <= 0)
                        Entries = abAccess.ReadList(Search.KEY(Opps[0].ContactKey.Value));
                    if (Entries != null && Entries.Count > 0)
                    {
                        this.SetContactObj(Entries[0]);
                    }
                    this.SetSelectObj(Opps[0]);
                }
            }
            if (key.IsForObject("Task"))
            {
                TaskAccess taskAccess = MaxAddressBook.CreateTaskAccess(loginString);
                TaskList Tasks = taskAccess.ReadList(Search.KEY(keyStr));
                if (Tasks != null && Tasks.Count > 0)
                {
                    // Starts with an empty list so the count checks work when neither key is set;
                    // unlike cases, the contact key is tried before the parent key.
                    AbEntryList Entries = new AbEntryList();
                    if (Tasks[0].ParentContactKey.Value != String.Empty)
                    {
                        Entries = abAccess.ReadList(Search.KEY(Tasks[0].ParentContactKey.Value));
                    }
                    if (Entries.Count <= 0 && Tasks[0].ParentKey.Value != String.Empty)
                        Entries = abAccess.ReadList(Search.KEY(Tasks[0].ParentKey.Value));
                    if (Entries != null && Entries.Count > 0)
                    {
                        this.SetContactObj(Entries[0]);
                        this.SetSelectObj(Entries[0]);
                    }
                }
            }
            if (key.IsForObject("Appointment"))
            {
                AppointmentAccess appAccess = MaxAddressBook.CreateAppointmentAccess(loginString);
                AppointmentList Apps = appAccess.ReadListSpecial(keyStr, "", "", "", "", false, 1);
                if (Apps != null && Apps.Count > 0)
                {
                    try
                    {
                        AbEntryList Entries = new AbEntryList();
                        // An entry is read only when the appointment links exactly one non-empty
                        // key; with zero or several keys, nothing is stored.
                        if (Apps[0].AbEntryKeys.Count == 1 && !Apps[0].AbEntryKeys[0].ToString().Equals(String.Empty))
                        {
                            Entries = abAccess.ReadList(Search.KEY(Apps[0].AbEntryKeys[0].ToString()));
                        }
                        if (Entries != null && Entries.Count > 0)
                        {
                            this.SetContactObj(Entries[0]);
                            this.SetSelectObj(Entries[0]);
                        }
                    }
                    catch { }
                }
            }
        }

        // Reached whether or not a record was found, so the window closes after every lookup.
        this.CloseWindow();
    }
}
