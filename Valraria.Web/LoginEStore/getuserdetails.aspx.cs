/*
 * Shows a contact form for a signed-in store user and saves it to an address book. On first load,
 * Page_Load titles the page for editing or creating and fills the state and country lists; in edit
 * mode it also pre-fills every field from session values. btnNext_Click checks the required fields
 * one at a time and copies the input back into session. It then reads the user's address book
 * entry, applies defaults, writes the form values onto the entry and updates it. A Contact whose
 * parent is a Company also passes the same address and company name to that parent. On success the
 * user goes back to the store; on any exception an error page is shown.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;

namespace LoginEStore
{
    /// <summary>
    /// Summary description for getuserdetails.
    /// </summary>
    public class getuserdetails : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblTitle;
        /// <summary>
        /// Receives the message of the first validation check that fails in btnNext_Click, so at
        /// most one message is shown per click.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox txtFirstName;
        protected System.Web.UI.WebControls.TextBox txtLastName;
        protected System.Web.UI.WebControls.TextBox txtCompany;
        protected System.Web.UI.WebControls.TextBox txtAddress1;
        protected System.Web.UI.WebControls.TextBox txtAddress2;
        protected System.Web.UI.WebControls.TextBox txtCity;
        /// <summary>
        /// Filled in Page_Load with an empty first item, so on a new account no state is selected
        /// until the user picks one, and the "State required" check catches it.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlState;
        /// <summary>
        /// Unlike the state list it has no empty item, so a drop-down list selects its first
        /// country unless the user or the session value picks another.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlCountry;
        protected System.Web.UI.WebControls.TextBox txtZip;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtFax;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.Button btnNext;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
        /// <summary>
        /// Does all of its work only on the first request for the page. On postbacks the title,
        /// lists and field values are not rebuilt, so they rely on what the controls carry across
        /// the round trip.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if( !IsPostBack )
            {
                // Edit mode is on only when the session value is exactly the string "1"; a missing
                // value reads as null, fails the comparison and gives "Create Account". A stored
                // value that is not a string would make the cast throw.
                if( "1" == (string)Session["EditCurrentUser"] )
                {
                    lblTitle.Text = "Edit Info";
                }
                else
                {
                    lblTitle.Text = "Create Account";
                }

                // The empty item has an empty value, which is what the length check in
                // btnNext_Click treats as no state chosen.
                ddlState.Items.Add( new ListItem( "", "" ) );
                ddlState.Items.Add( new ListItem( "AB", "AB" ) );
                ddlState.Items.Add( new ListItem( "AK", "AK" ) );
                ddlState.Items.Add( new ListItem( "AL", "AL" ) );
                ddlState.Items.Add( new ListItem( "AR", "AR" ) );
                ddlState.Items.Add( new ListItem( "AZ", "AZ" ) );
                ddlState.Items.Add( new ListItem( "BC", "BC" ) );
                ddlState.Items.Add( new ListItem( "Berkshire", "Berkshire" ) );
                ddlState.Items.Add( new ListItem( "CA", "CA" ) );
                ddlState.Items.Add( new ListItem( "CL", "CL" ) );
                ddlState.Items.Add( new ListItem( "CO", "CO" ) );
                ddlState.Items.Add( new ListItem( "CT", "CT" ) );
                ddlState.Items.Add( new ListItem( "DC", "DC" ) );
                ddlState.Items.Add( new ListItem( "DE", "DE" ) );
                ddlState.Items.Add( new ListItem( "FL", "FL" ) );
                ddlState.Items.Add( new ListItem( "GA", "GA" ) );
                ddlState.Items.Add( new ListItem( "HI", "HI" ) );
                ddlState.Items.Add( new ListItem( "IA", "IA" ) );
                ddlState.Items.Add( new ListItem( "ID", "ID" ) );
                ddlState.Items.Add( new ListItem( "IL", "IL" ) );
                ddlState.Items.Add( new ListItem( "IN", "IN" ) );
                ddlState.Items.Add( new ListItem( "IO", "IO" ) );
                ddlState.Items.Add( new ListItem( "KS", "KS" ) );
                ddlState.Items.Add( new ListItem( "KY", "KY" ) );
                ddlState.Items.Add( new ListItem( "LA", "LA" ) );
                ddlState.Items.Add( new ListItem( "MA", "MA" ) );
                ddlState.Items.Add( new ListItem( "MB", "MB" ) );
                ddlState.Items.Add( new ListItem( "MD", "MD" ) );
                ddlState.Items.Add( new ListItem( "ME", "ME" ) );
                ddlState.Items.Add( new ListItem( "MI", "MI" ) );
                ddlState.Items.Add( new ListItem( "MM", "MM" ) );
                ddlState.Items.Add( new ListItem( "MN", "MN" ) );
                ddlState.Items.Add( new ListItem( "MO", "MO" ) );
                ddlState.Items.Add( new ListItem( "MS", "MS" ) );
                ddlState.Items.Add( new ListItem( "MT", "MT" ) );
                ddlState.Items.Add( new ListItem( "n/a", "n/a" ) );
                ddlState.Items.Add( new ListItem( "NB", "NB" ) );
                ddlState.Items.Add( new ListItem( "NC", "NC" ) );
                ddlState.Items.Add( new ListItem( "ND", "ND" ) );
                ddlState.Items.Add( new ListItem( "NE", "NE" ) );
                ddlState.Items.Add( new ListItem( "NF", "NF" ) );
                ddlState.Items.Add( new ListItem( "NH", "NH" ) );
                ddlState.Items.Add( new ListItem( "NJ", "NJ" ) );
                ddlState.Items.Add( new ListItem( "NM", "NM" ) );
                ddlState.Items.Add( new ListItem( "NS", "NS" ) );
                ddlState.Items.Add( new ListItem( "NT", "NT" ) );
                ddlState.Items.Add( new ListItem( "NV", "NV" ) );
                ddlState.Items.Add( new ListItem( "NY", "NY" ) );
                ddlState.Items.Add( new ListItem( "OH", "OH" ) );
                ddlState.Items.Add( new ListItem( "OK", "OK" ) );
                ddlState.Items.Add( new ListItem( "ON", "ON" ) );
                ddlState.Items.Add( new ListItem( "OR", "OR" ) );
                ddlState.Items.Add( new ListItem( "PA", "PA" ) );
                ddlState.Items.Add( new ListItem( "PE", "PE" ) );
                ddlState.Items.Add( new ListItem( "PR", "PR" ) );
                ddlState.Items.Add( new ListItem( "QC", "QC" ) );
                ddlState.Items.Add( new ListItem( "RI", "RI" ) );
                ddlState.Items.Add( new ListItem( "SC", "SC" ) );
                ddlState.Items.Add( new ListItem( "SD", "SD" ) );
                ddlState.Items.Add( new ListItem( "SK", "SK" ) );
                ddlState.Items.Add( new ListItem( "TN", "TN" ) );
                ddlState.Items.Add( new ListItem( "TX", "TX" ) );
                ddlState.Items.Add( new ListItem( "UT", "UT" ) );
                ddlState.Items.Add( new ListItem( "VA", "VA" ) );
                ddlState.Items.Add( new ListItem( "VT", "VT" ) );
                ddlState.Items.Add( new ListItem( "WA", "WA" ) );
                ddlState.Items.Add( new ListItem( "WI", "WI" ) );
                ddlState.Items.Add( new ListItem( "WV", "WV" ) );
                ddlState.Items.Add( new ListItem( "WY", "WY" ) );
                ddlState.Items.Add( new ListItem( "YT", "YT" ) );

                // Country values are the display names themselves, and the selected value is
                // written unchanged to the session and to the address book entry's Country field.
                ddlCountry.Items.Add( new ListItem( "Albania", "Albania" ) );
                ddlCountry.Items.Add( new ListItem( "Algeria", "Algeria" ) );
                ddlCountry.Items.Add( new ListItem( "American Samoa", "American Samoa" ) );
                ddlCountry.Items.Add( new ListItem( "Andorra", "Andorra" ) );
                ddlCountry.Items.Add( new ListItem( "Angola", "Angola" ) );
                ddlCountry.Items.Add( new ListItem( "Anguilla", "Anguilla" ) );
                ddlCountry.Items.Add( new ListItem( "Antarctica", "Antarctica" ) );
                ddlCountry.Items.Add( new ListItem( "Antigua And Barbuda", "Antigua And Barbuda" ) );
                ddlCountry.Items.Add( new ListItem( "Argentina", "Argentina" ) );
                ddlCountry.Items.Add( new ListItem( "Armenia", "Armenia" ) );
                ddlCountry.Items.Add( new ListItem( "Aruba", "Aruba" ) );
                ddlCountry.Items.Add( new ListItem( "Australia", "Australia" ) );
                ddlCountry.Items.Add( new ListItem( "Austria", "Austria" ) );
                ddlCountry.Items.Add( new ListItem( "Azerbaijan", "Azerbaijan" ) );
                ddlCountry.Items.Add( new ListItem( "Bahamas", "Bahamas" ) );
                ddlCountry.Items.Add( new ListItem( "Bahrain", "Bahrain" ) );
                ddlCountry.Items.Add( new ListItem( "Bangladesh", "Bangladesh" ) );
                ddlCountry.Items.Add( new ListItem( "Barbados", "Barbados" ) );
                ddlCountry.Items.Add( new ListItem( "Belarus", "Belarus" ) );
                ddlCountry.Items.Add( new ListItem( "Belgium", "Belgium" ) );
                ddlCountry.Items.Add( new ListItem( "Belize", "Belize" ) );
                ddlCountry.Items.Add( new ListItem( "Benin", "Benin" ) );
                ddlCountry.Items.Add( new ListItem( "Bermuda", "Bermuda" ) );
                ddlCountry.Items.Add( new ListItem( "Bhutan", "Bhutan" ) );
                ddlCountry.Items.Add( new ListItem( "Bolivia", "Bolivia" ) );
                ddlCountry.Items.Add( new ListItem( "Bosnia And Herzegovina", "Bosnia And Herzegovina" ) );
                ddlCountry.Items.Add( new ListItem( "Botswana", "Botswana" ) );
                ddlCountry.Items.Add( new ListItem( "Bouvet Island", "Bouvet Island" ) );
                ddlCountry.Items.Add( new ListItem( "Brazil", "Brazil" ) );
                ddlCountry.Items.Add( new ListItem( "British Indian Ocean Territor", "British Indian Ocean Territor" ) );
                ddlCountry.Items.Add( new ListItem( "Brunei Darussalam", "Brunei Darussalam" ) );
                ddlCountry.Items.Add( new ListItem( "Bulgaria", "Bulgaria" ) );
                ddlCountry.Items.Add( new ListItem( "Burkina Faso", "Burkina Faso" ) );
                ddlCountry.Items.Add( new ListItem( "Burundi", "Burundi" ) );
                ddlCountry.Items.Add( new ListItem( "Cambodia", "Cambodia" ) );
                ddlCountry.Items.Add( new ListItem( "Cameroon", "Cameroon" ) );
                ddlCountry.Items.Add( new ListItem( "Canada", "Canada" ) );
                ddlCountry.Items.Add( new ListItem( "Cape Verde", "Cape Verde" ) );
                ddlCountry.Items.Add( new ListItem( "Cayman Islands", "Cayman Islands" ) );
                ddlCountry.Items.Add( new ListItem( "Central African Republic", "Central African Republic" ) );
                ddlCountry.Items.Add( new ListItem( "Chad", "Chad" ) );
                ddlCountry.Items.Add( new ListItem( "Chile", "Chile" ) );
                ddlCountry.Items.Add( new ListItem( "China", "China" ) );
                ddlCountry.Items.Add( new ListItem( "Christmas Island", "Christmas Island" ) );
                ddlCountry.Items.Add( new ListItem( "Cocos (Keeling) Islands", "Cocos (Keeling) Islands" ) );
                ddlCountry.Items.Add( new ListItem( "Colombia", "Colombia" ) );
                ddlCountry.Items.Add( new ListItem( "Comoros", "Comoros" ) );
                ddlCountry.Items.Add( new ListItem( "Congo", "Congo" ) );
                ddlCountry.Items.Add( new ListItem( "Congo The Democratic Republic", "Congo The Democratic Republic" ) );
                ddlCountry.Items.Add( new ListItem( "Cook Islands", "Cook Islands" ) );
                ddlCountry.Items.Add( new ListItem( "Costa Rica", "Costa Rica" ) );
                ddlCountry.Items.Add( new ListItem( "Croatia", "Croatia" ) );
                ddlCountry.Items.Add( new ListItem( "Cuba", "Cuba" ) );
                ddlCountry.Items.Add( new ListItem( "Cyprus", "Cyprus" ) );
                ddlCountry.Items.Add( new ListItem( "Czech Republic", "Czech Republic" ) );
                ddlCountry.Items.Add( new ListItem( "Cote D'Ivoire", "Cote D'Ivoire" ) );
                ddlCountry.Items.Add( new ListItem( "Denmark", "Denmark" ) );
                ddlCountry.Items.Add( new ListItem( "Djibouti", "Djibouti" ) );
                ddlCountry.Items.Add( new ListItem( "Dominica", "Dominica" ) );
                ddlCountry.Items.Add( new ListItem( "Dominican Republic", "Dominican Republic" ) );
                ddlCountry.Items.Add( new ListItem( "East Timor", "East Timor" ) );
                ddlCountry.Items.Add( new ListItem( "Ecuador", "Ecuador" ) );
                ddlCountry.Items.Add( new ListItem( "Egypt", "Egypt" ) );
                ddlCountry.Items.Add( new ListItem( "El Salvador", "El Salvador" ) );
                ddlCountry.Items.Add( new ListItem( "Ethiopia", "Ethiopia" ) );
                ddlCountry.Items.Add( new ListItem( "France", "France" ) );
                ddlCountry.Items.Add( new ListItem( "Germany", "Germany" ) );
                ddlCountry.Items.Add( new ListItem( "Ghana", "Ghana" ) );
                ddlCountry.Items.Add( new ListItem( "Holland", "Holland" ) );
                ddlCountry.Items.Add( new ListItem( "Hong Kong", "Hong Kong" ) );
                ddlCountry.Items.Add( new ListItem( "Iceland", "Iceland" ) );
                ddlCountry.Items.Add( new ListItem( "India", "India" ) );
                ddlCountry.Items.Add( new ListItem( "Indonesia", "Indonesia" ) );
                ddlCountry.Items.Add( new ListItem( "Ireland", "Ireland" ) );
                ddlCountry.Items.Add( new ListItem( "Italy", "Italy" ) );
                ddlCountry.Items.Add( new ListItem( "Japan", "Japan" ) );
                ddlCountry.Items.Add( new ListItem( "Korea", "Korea" ) );
                ddlCountry.Items.Add( new ListItem( "Latvia", "Latvia" ) );
                ddlCountry.Items.Add( new ListItem( "Malaysia", "Malaysia" ) );
                ddlCountry.Items.Add( new ListItem( "Mexico", "Mexico" ) );
                ddlCountry.Items.Add( new ListItem( "Netherlands", "Netherlands" ) );
                ddlCountry.Items.Add( new ListItem( "New Zealand", "New Zealand" ) );
                ddlCountry.Items.Add( new ListItem( "Philippines", "Philippines" ) );
                ddlCountry.Items.Add( new ListItem( "Russia", "Russia" ) );
                ddlCountry.Items.Add( new ListItem( "Singapore", "Singapore" ) );
                ddlCountry.Items.Add( new ListItem( "South Africa", "South Africa" ) );
                ddlCountry.Items.Add( new ListItem( "South Korea", "South Korea" ) );
                ddlCountry.Items.Add( new ListItem( "Taiwan", "Taiwan" ) );
                ddlCountry.Items.Add( new ListItem( "United Kingdom", "United Kingdom" ) );
                ddlCountry.Items.Add( new ListItem( "USA", "USA" ) );
                ddlCountry.Items.Add( new ListItem( "Yugoslavia", "Yugoslavia" ) );

                // Pre-filling has to come after both lists are populated, because selecting a
                // drop-down value only works when a matching item already exists.
                if( "1" == (string)Session["EditCurrentUser"] )
                {
                    // Each session value is cast to string. A missing key yields null, which
                    // leaves the text box empty rather than failing.
                    txtFirstName.Text = (string)Session["UserFirstName"];
                    txtLastName.Text = (string)Session["UserLastName"];
                    txtCompany.Text = (string)Session["UserCompany"];
                    txtAddress1.Text = (string)Session["UserAddr1"];
                    txtAddress2.Text = (string)Session["UserAddr2"];
                    txtCity.Text = (string)Session["UserCity"];
                    txtZip.Text = (string)Session["UserZip"];
                    txtPhone.Text = (string)Session["UserPhone"];
                    txtFax.Text = (string)Session["UserFax"];
                    txtEmail.Text = (string)Session["UserEmail"];

                    // Setting SelectedValue to a value that is not among the items throws. The
                    // empty catch then leaves the default selection in place: the empty state item
                    // here, or the first country below.
                    try
                    {
                        ddlState.SelectedValue = (string)Session["UserState"];
                    }
                    catch( System.Exception )
                    {}

                    try
                    {
                        ddlCountry.SelectedValue = (string)Session["UserCountry"];
                    }
                    catch( System.Exception )
                    {}
                }
            }
        }

        /// <summary>
        /// Handles the Next button. It validates, saves to session, updates the address book and
        /// redirects, in that order; any failed check returns early with nothing saved.
        /// </summary>
        protected void btnNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // abKey and contactId start empty and are overwritten from session once validation
                // has passed.
                string abKey = "";
                string contactId = "";

                // The checks run top to bottom and stop at the first failure. For example, with an
                // empty first name and city only "First name required" is shown. Only whole
                // emptiness is tested, so a value of spaces passes.
                if( txtFirstName.Text.Length == 0 )
                {
                    lblError.Text = "First name required";
                    return;
                }

                if( txtLastName.Text.Length == 0 )
                {
                    lblError.Text = "Last name required";
                    return;
                }

                bool isCompanyUser = "1" == (string)Session["UserTypeIsCompany"];
                if( isCompanyUser && txtCompany.Text.Length == 0 )
                {
                    lblError.Text = "Company name required";
                    return;
                }

                if( txtAddress1.Text.Length == 0 )
                {
                    lblError.Text = "Address required";
                    return;
                }

                if( txtCity.Text.Length == 0 )
                {
                    lblError.Text = "City required";
                    return;
                }

                // Fails when the empty first state item is still selected.
                if( ddlState.SelectedValue.Length == 0 )
                {
                    lblError.Text = "State required";
                    return;
                }

                // Fails only if the selected country value is empty, which none of the listed
                // countries have.
                if( ddlCountry.SelectedValue.Length == 0 )
                {
                    lblError.Text = "Country required";
                    return;
                }

                if( txtZip.Text.Length == 0 )
                {
                    lblError.Text = "Zip/postal code required";
                    return;
                }

                if( txtPhone.Text.Length == 0 )
                {
                    lblError.Text = "Phone required";
                    return;
                }

                if( txtEmail.Text.Length == 0 )
                {
                    lblError.Text = "Email required";
                    return;
                }

                // Save the changed info in the session
                AddressBookMaster abMaster = (AddressBookMaster)Session["AbMaster"];
                // The entry key and the login string come from session. The login string is passed
                // as contactId when creating the address book accessors below.
                abKey = (string)Session["UserAbEntryKey"];
                contactId = (string)Session["LoginStr"];
                // The session is updated before any address book call. If a later step throws, the
                // session already holds the new values while the catch shows the error, and a
                // later edit pre-fills from them.
                Session["UserFirstName"] = txtFirstName.Text;
                Session["UserLastName"] = txtLastName.Text;
                Session["UserCompany"] = txtCompany.Text;
                Session["UserAddr1"] = txtAddress1.Text;
                Session["UserAddr2"] = txtAddress2.Text;
                Session["UserCity"] = txtCity.Text;
                Session["UserZip"] = txtZip.Text;
                Session["UserPhone"] = txtPhone.Text;
                Session["UserFax"] = txtFax.Text;
                Session["UserEmail"] = txtEmail.Text;
                Session["UserState"] = ddlState.SelectedValue;
                Session["UserCountry"] = ddlCountry.SelectedValue;

                GlobalAccess ga = new GlobalAccess();
                string userID = "";
                string userCompanyKeyValue = "";
                // Fills userID (and userCompanyKeyValue) by reference from the session's Workspace
                // value. userID is then used in the user lookup below.
                ga.GetWebServiceInfo( (string)Session["Workspace"], ref userID, ref userCompanyKeyValue );

                // Create an address book entry access to get the ab
                AbEntryAccess abAccess = abMaster.CreateAbEntryAccess( contactId );
                // Builds a filter such as KEY("K1") for abKey "K1" and asks for at most one entry.
                // The first result is used without a Count check, so the entry for the session's
                // key is expected to exist.
                AbEntryList abList = abAccess.ReadList( "KEY(\"" + abKey + "\")", 1 );
                AbEntry abEntry = abList[ 0 ];

                // Lookup the company info
                UserAccess userAccess = abMaster.CreateUserAccess( contactId );
                // Looks up at most one user whose USERID equals the value returned above. With no
                // match, userCompanyID stays empty and is still passed to ReadDefaultEntry.
                UserList userList = userAccess.ReadList( "EQ(USERID,\"" + userID + "\")", 1 );
                string userCompanyID = "";
                if( userList.Count > 0 )
                {
                    User user = userList[0];
                    userCompanyID = user.Key;                   
                }
                DefaultEntry defaultEntry = abAccess.ReadDefaultEntry( userCompanyID );
                // ClientId and ContactNumber are saved to session from the entry as read, before
                // the defaults are applied to it.
                Session["UserClientId"] = abEntry.ClientId;
                Session["UserContactNum"] = abEntry.ContactNumber;
                // Defaults are applied before the form values are written, so every field set
                // below ends up with the user's input rather than the default.
                abEntry.ApplyDefaultEntry( defaultEntry );

                // Change the address fields
                abEntry.CurrentAddress.AddressLine1.Value = txtAddress1.Text;
                abEntry.CurrentAddress.AddressLine2.Value = txtAddress2.Text;
                abEntry.CurrentAddress.City.Value = txtCity.Text;
                abEntry.CurrentAddress.StateProvince.Value = ddlState.SelectedValue;
                abEntry.CurrentAddress.ZipCode.Value = txtZip.Text;
                abEntry.CurrentAddress.Country.Value = ddlCountry.SelectedValue;
                abEntry.Phone1.Value = txtPhone.Text;
                abEntry.Phone2.Value = txtFax.Text;
                abEntry.EmailAddress1.Value = txtEmail.Text;

                // Explicit cast to the exact type that abEntry is:)
                if( abEntry.GetType() == typeof( Company ) )
                {
                    ((Company)abEntry).CompanyName.Value = txtCompany.Text;
                }
                else if( abEntry.GetType() == typeof( Individual ) )
                {
                    ((Individual)abEntry).FirstName.Value = txtFirstName.Text;
                    ((Individual)abEntry).LastName.Value = txtLastName.Text;
                    ((Individual)abEntry).CompanyName.Value = txtCompany.Text;
                }
                else if( abEntry.GetType() == typeof( Contact ) )
                {
                    ((Contact)abEntry).FirstName.Value = txtFirstName.Text;
                    ((Contact)abEntry).LastName.Value = txtLastName.Text;
                }

                // One update call stores every field changed above on this entry. The related
                // Company below needs its own update.
                abAccess.Update( abEntry );

                // Update the company info 
                if( abEntry.GetType() == typeof( Contact ) )
                {
                    // Reads at most one entry by the contact's ParentKey. If none is found, or the
                    // one found is not exactly a Company, nothing further is changed.
                    AbEntryList relatedAbList = abAccess.ReadList( "KEY(" + ((Contact)abEntry).ParentKey.Value + ")", 1 );
                    if( relatedAbList.Count > 0 )
                    {
                        AbEntry relatedAbEntry = relatedAbList[ 0 ];
                        if( relatedAbEntry.GetType() == typeof( Company ) )
                        {
                            // The parent gets the same defaults as the contact, then the company
                            // name and address from the form; phone, fax and email are not copied
                            // to it.
                            relatedAbEntry.ApplyDefaultEntry( defaultEntry );

                            ((Company)relatedAbEntry).CompanyName.Value = txtCompany.Text;
                            relatedAbEntry.CurrentAddress.AddressLine1.Value = txtAddress1.Text;
                            relatedAbEntry.CurrentAddress.AddressLine2.Value = txtAddress2.Text;
                            relatedAbEntry.CurrentAddress.City.Value = txtCity.Text;
                            relatedAbEntry.CurrentAddress.StateProvince.Value = ddlState.SelectedValue;
                            relatedAbEntry.CurrentAddress.ZipCode.Value = txtZip.Text;
                            relatedAbEntry.CurrentAddress.Country.Value = ddlCountry.SelectedValue;

                            // Written only after the contact's own update has already been made,
                            // so a failure here leaves the contact updated and goes to the catch.
                            abAccess.Update( relatedAbEntry );
                        }
                    }
                }

                // The redirect is reached only when every validation passed and every update above
                // returned without throwing.
                HttpHelper.RedirectBackToEstore( this );

            }
            catch( System.Exception exc )
            {
                // Any exception in this method, including a failed lookup or update, is written
                // to the diagnostics trace and a general message is shown through error.Show, and
                // createaccount.aspx is passed as the page to go to.
                System.Diagnostics.Trace.WriteLine( exc.ToString() );
                error.Show( this, "Error: your details could not be saved. Please try again later.", "createaccount.aspx" );
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so anything it attached would be in place
        /// before the page's Init event is raised. InitializeComponent is empty, so this class
        /// attaches no handlers there.
        /// </summary>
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
        }
        #endregion
    }
}
