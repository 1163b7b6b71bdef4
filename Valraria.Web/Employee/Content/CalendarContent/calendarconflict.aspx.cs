/*
 * Answers whether an appointment, named by the "key" request value, conflicts with other bookings
 * between the "s" and "e" times, writing a plain-text reply straight to the response. Page_Load
 * takes the address-book master and login string from session, builds data-access objects from
 * them, reads the appointment, turns its users into list items and its first location into text,
 * and hands all of this to ConflictCheck. The reply is "SESSIONEXPIRED", a not-found message, an
 * XML list of conflict records, or "No". A sorted user list kept in session is loaded into option
 * access, stored back, then handed to appointment access.
 */
namespace Valraria.Employee.Content.CalendarContent
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Xml;

    using Valraria;
    using Valraria.Data;
    using Valraria.MailMerge;
    using Valraria.Employee;
    using Valraria.Employee.Content.AddressbookContent;
    using Valraria.Employee.Content.CSCaseContent;
    using Valraria.Employee.Content.CampaignContent;
    using Valraria.Employee.Content.OpportunityContent;
    using Valraria.Employee.Content.UserContent;
    using UserAccess = Valraria.Data.UserAccess;
    
    public class CalendarConflict : System.Web.UI.Page, IRequiresSessionState
    {
        #region Page Members
        /// <summary>
        /// Appointment key taken from the request; it is echoed back in the not-found message.
        /// </summary>
        private string Key = "";

        #region Application Members
        protected new System.Web.Profile.DefaultProfile   Profile           
            { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
        protected new ASP.global_asax                     ApplicationInstance
            { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
        #endregion Application Members

        #region Valraria common members
        AddressBookMaster   Master;
        string              LoginString;
        User                CurrentUser;
        AbEntryAccess       abAccess;
        CSCaseAccess        cscaseAccess;
        CampaignAccess      camAccess;
        OpportunityAccess   oppAccess;
        UserAccess          uAccess;
        AppointmentAccess   appAccess;
        TaskAccess          taskAccess;
        OptionAccess        optAccess;
        #endregion Valraria common members

        #region Query Parameter Members
        private DateTime DateStart;
        private DateTime DateEnd;
        #endregion Query Parameter Members
        #endregion Page Members

        #region Page Event Handlers
        private void Page_Load(object sender, System.EventArgs e)
        {

            // Get the Master Object from the session.
            if ( Session[ "maxAb" ] == null )
            {
                // Without the master object no access object can be built, so this marker string
                // is returned before any request values are read.
                Output( "SESSIONEXPIRED" );
                return;
            }
            Master = (AddressBookMaster)Session[ "maxAb" ];

            // Get the login string
            LoginString = Session[ "loginString" ] as string;

            // Get the logged in user
            CurrentUser = (User)Session[ "loggedInUser" ];

            uAccess = Master.CreateUserAccess(LoginString);

            appAccess = Master.CreateAppointmentAccess(LoginString);			

            optAccess = Master.CreateOptionAccess(LoginString);				

            // The cached list from session is passed in, and whatever list optAccess then holds is
            // written back under the same key, which appAccess reads later in this method.
            optAccess.SetSortedUserList( Session[ "__optionAccessUserCache" ] );
            Session[ "__optionAccessUserCache" ] = optAccess.GetSortedUserList();

            taskAccess = Master.CreateTaskAccess(LoginString);				

            abAccess = Master.CreateAbEntryAccess( LoginString );

            cscaseAccess = Master.CreateCSCaseAccess(LoginString);

            oppAccess = Master.CreateOpportunityAccess(LoginString);

            camAccess = Master.CreateCampaignAccess(LoginString);

            // Used to pass in a converted list of AppMembers
            ListBox AppMembers = new ListBox();

            Key = (string)Request[ "key" ];
            string start = (string)Request[ "s" ];
            string end = (string)Request[ "e" ];
            // DateTime.Parse throws if "s" or "e" is missing or unparseable, so both must be
            // present and valid for any reply to be written.
            DateStart = DateTime.Parse( start );
            DateEnd = DateTime.Parse( end );

            // Only the first appointment in the result is used; an empty result ends the request
            // below.
            AppointmentList MainApptList = appAccess.ReadListSpecial(Key, "", "", "", "", false, 0);

            // Let us check to see if the appointment doesn't exist
            if (MainApptList.Count == 0)
            {
                // The key is HTML-encoded because it comes straight from the request and is
                // written back into the response.
                Output( "Key " + HttpUtility.HtmlEncode( Key ) + " not found." );
                return;
            }

            Appointment MainAppt = MainApptList[0];

            //Get the location
            string sLocationText = "";
            if (MainAppt.Locations.Count > 0)
            {
                // A location may be an AppMember, giving its display name, or a plain string; any
                // other type becomes null through the "as string" cast.
                System.Type tType = MainAppt.Locations[0].GetType();
                if(tType.ToString().CompareTo( "Valraria.Data.AppMember" ) == 0)
                    sLocationText = ((Valraria.Data.AppMember)MainAppt.Locations[0]).DisplayName;
                else
                    sLocationText = (object)MainAppt.Locations[0] as string;
            }

            // The ListBox is never rendered; it only converts Users into a ListItemCollection with
            // Key as value and DisplayName as text, and DataBind must run before Items is filled.
            AppMembers.DataSource = MainAppt.Users;
            AppMembers.DataValueField = "Key";
            AppMembers.DataTextField = "DisplayName";
            AppMembers.DataBind();

            ConflictCheck conflictCheck = new ConflictCheck();
            // Receives the user list that was stored in session after optAccess used it.
            appAccess.SetSortedUserList( Session[ "__optionAccessUserCache" ] );

            conflictCheck.PrepareCheckForAppointments( this, uAccess, appAccess, taskAccess,
                MainAppt, AppMembers.Items, CurrentUser.Key, sLocationText );

            if ( conflictCheck.IsThereAConflict( DateStart, DateEnd ) )
            {
                XmlDocument doc = new XmlDocument();
                XmlElement confDat = doc.CreateElement("ConflictData");
                // If there are no groups the document gets no root element, so OuterXml and the
                // reply are empty.
                if (conflictCheck.ConflictGroups != null)
                {
                    // Each record gets a zero-based ID in enumeration order; three groups give IDs
                    // 0, 1 and 2.
                    int iCnt = 0;
                    foreach (ConflictRecordGroup gGroup in conflictCheck.ConflictGroups.Values)
                    {
                        confDat.AppendChild(xmlElemWithId(doc, "ConflictRecord", gGroup.GetCCMessage(), iCnt.ToString()));
                        iCnt++;
                    }
                    doc.AppendChild(confDat);
                }

                Output(doc.OuterXml);
                return;
            }

            // If we get to here, then we didn't find a conflict so
            // we indicate with a no value.
            Output( "No" );

        }

        /// <summary>
        /// Setting InnerText makes the XML writer escape characters such as "&lt;" and "&amp;" in
        /// the message.
        /// </summary>
        private XmlElement xmlElemWithId(XmlDocument doc, string name, string sValue, string ID)
        {
            XmlElement x = doc.CreateElement(name);
            x.SetAttribute("ID", ID);
            x.InnerText = sValue;
            return x;
        }
        #endregion Page Event Handlers

        #region Local Methods
        /// <summary>
        /// Every reply passes through here; the response is not ended, so each caller returns right
        /// after writing.
        /// </summary>
        private void Output( string sOutput )
        {
            Response.Write( sOutput );
        }
        #endregion Local Methods

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, but it is empty, so nothing is wired up
        /// here.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
