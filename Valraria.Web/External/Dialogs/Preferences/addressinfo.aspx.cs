/*
 * Lets a logged-in visitor view and edit their own address book entry in a popup dialog. The
 * dialog has one panel for each of three entry kinds: contact, individual and company. Page_Load
 * reads the entry whose key is in the session, together with its user-defined fields. On first
 * load, SetFieldProperties shows the matching panel and copies each value, label, mandatory mark
 * and length limit into its controls. On postback, the matching SaveValues overload copies the
 * posted text back and checks mandatory fields, then the entry and selected user-defined fields
 * are written through the session's address book master; success closes the window, while a
 * failure shows an alert and leaves it open.
 */
namespace Valraria.External.Dialogs.Preferences {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;

    using Valraria.Administrator;
    using Valraria.Data;
    


    /// <summary>
    ///		Summary description for addressinfo.
    ///     Displays/Updates an address book entry information for:
    ///     a contact, an individual or a company
    /// </summary>
    public class AddressInfo : System.Web.UI.Page {
        /// <summary>
        /// Designer-bound header element; Page_Load sets its inner text from the string resource
        /// manager on every request, postbacks included.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        /// <summary>
        /// Controls come in label-cell and text-box pairs, one pair per field, with one set per
        /// panel prefixed CompCont, Indiv and Comp. SetupTextField and SetupUdfTextField fill each
        /// pair, and the SaveValues overloads read the boxes back. ASP.NET binds these protected
        /// fields to the markup controls by ID, so a field name must match its control's ID.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbCompContMrMs;
        protected System.Web.UI.WebControls.TextBox txtCompContMrMs;
        protected System.Web.UI.WebControls.TableCell lbCompContFirstName;
        protected System.Web.UI.WebControls.TextBox txtCompContFirstName;
        protected System.Web.UI.WebControls.TableCell lbCompContMiddleName;
        protected System.Web.UI.WebControls.TextBox txtCompContMiddleName;
        protected System.Web.UI.WebControls.TableCell lbCompContLastName;
        protected System.Web.UI.WebControls.TextBox txtCompContLastName;
        protected System.Web.UI.WebControls.TableCell lbCompContPosition;
        protected System.Web.UI.WebControls.TextBox txtCompContPosition;
        protected System.Web.UI.WebControls.TableCell lbCompContDepartment;
        protected System.Web.UI.WebControls.TextBox txtCompContDepartment;
        protected System.Web.UI.WebControls.TableCell lbCompContDivision;
        protected System.Web.UI.WebControls.TextBox txtCompContDivision;
        protected System.Web.UI.WebControls.TableCell lbCompContCompanyName;
        protected System.Web.UI.WebControls.TextBox txtCompContCompanyName;
        protected System.Web.UI.WebControls.TableCell lbCompContAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtCompContAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbCompContAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtCompContAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbCompContCity;
        protected System.Web.UI.WebControls.TextBox txtCompContCity;
        protected System.Web.UI.WebControls.TableCell lbCompContStateProvince;
        protected System.Web.UI.WebControls.TextBox txtCompContStateProvince;
        protected System.Web.UI.WebControls.TableCell lbCompContZipCode;
        protected System.Web.UI.WebControls.TextBox txtCompContZipCode;
        protected System.Web.UI.WebControls.TableCell lbCompContCountry;
        protected System.Web.UI.WebControls.TextBox txtCompContCountry;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress1Description;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress3;
        protected System.Web.UI.WebControls.Table Table323;
        protected System.Web.UI.WebControls.Table Table4;
        /// <summary>
        /// No server-side click handler is wired to the OK buttons in this class; clicking one
        /// simply posts the form back, and the save happens in the IsPostBack branch of Page_Load.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnCompContOK;
        protected System.Web.UI.WebControls.Button btnCompContCancel;
        protected System.Web.UI.WebControls.Table Table1234;
        /// <summary>
        /// Only one of the three panels is made visible, chosen in SetFieldProperties by the
        /// entry's exact runtime type. The controls of hidden panels still exist on the page
        /// object, which is why all three sets can be localized and wired regardless of the entry
        /// kind.
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelContact;
        protected System.Web.UI.WebControls.Table Table116;
        /// <summary>
        /// The individual panel mirrors the contact panel field for field. Its company name box,
        /// however, edits the individual's own CompanyName, while the contact's box is written to
        /// the parent entry.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbIndivMrMs;
        protected System.Web.UI.WebControls.TextBox txtIndivMrMs;
        protected System.Web.UI.WebControls.TableCell lbIndivFirstName;
        protected System.Web.UI.WebControls.TextBox txtIndivFirstName;
        protected System.Web.UI.WebControls.TableCell lbIndivMiddleName;
        protected System.Web.UI.WebControls.TextBox txtIndivMiddleName;
        protected System.Web.UI.WebControls.TableCell lbIndivLastName;
        protected System.Web.UI.WebControls.TextBox txtIndivLastName;
        protected System.Web.UI.WebControls.TableCell lbIndivPosition;
        protected System.Web.UI.WebControls.TextBox txtIndivPosition;
        protected System.Web.UI.WebControls.TableCell lbIndivDepartment;
        protected System.Web.UI.WebControls.TextBox txtIndivDepartment;
        protected System.Web.UI.WebControls.TableCell lbIndivDivision;
        protected System.Web.UI.WebControls.TextBox txtIndivDivision;
        protected System.Web.UI.WebControls.TableCell lbIndivCompanyName;
        protected System.Web.UI.WebControls.TextBox txtIndivCompanyName;
        protected System.Web.UI.WebControls.TableCell lbIndivAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtIndivAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbIndivAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtIndivAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbIndivCity;
        protected System.Web.UI.WebControls.TextBox txtIndivCity;
        protected System.Web.UI.WebControls.TableCell lbIndivStateProvince;
        protected System.Web.UI.WebControls.TextBox txtIndivStateProvince;
        protected System.Web.UI.WebControls.TableCell lbIndivZipCode;
        protected System.Web.UI.WebControls.TextBox txtIndivZipCode;
        protected System.Web.UI.WebControls.TableCell lbIndivCountry;
        protected System.Web.UI.WebControls.TextBox txtIndivCountry;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress1Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress3;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table2324;
        protected System.Web.UI.WebControls.Button btnIndivOK;
        protected System.Web.UI.WebControls.Button btnIndivCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel panelIndividual;
        protected System.Web.UI.WebControls.Table Table117;
        /// <summary>
        /// The company panel has no person-name, position, department or division pairs; its fields
        /// start at the company name and continue with address, phones and email addresses.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbCompCompanyName;
        protected System.Web.UI.WebControls.TextBox txtCompCompanyName;
        protected System.Web.UI.WebControls.TableCell lbCompAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtCompAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbCompAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtCompAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbCompCity;
        protected System.Web.UI.WebControls.TextBox txtCompCity;
        protected System.Web.UI.WebControls.TableCell lbCompStateProvince;
        protected System.Web.UI.WebControls.TextBox txtCompStateProvince;
        protected System.Web.UI.WebControls.TableCell lbCompZipCode;
        protected System.Web.UI.WebControls.TextBox txtCompZipCode;
        protected System.Web.UI.WebControls.TableCell lbCompCountry;
        protected System.Web.UI.WebControls.TextBox txtCompCountry;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress1Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress3;
        protected System.Web.UI.WebControls.Table Table33;
        protected System.Web.UI.WebControls.Table Table234;
        protected System.Web.UI.WebControls.Button btnCompOK;
        protected System.Web.UI.WebControls.Button btnCompCancel;
        protected System.Web.UI.WebControls.Table Table321;
        protected System.Web.UI.WebControls.Panel panelCompany;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Read from session key "StringResourceManager" in InitializeComponent, which OnInit runs
        /// before base.OnInit, so it is already set when Page_Load runs. It supplies every
        /// localized string the page shows, each looked up with -1 as the first argument.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Window title text taken from the portal name. Page_Load sets it on every request, on
        /// first loads and postbacks alike, before the entry is read.
        /// </summary>
        public string PageCaption;
        public string ErrorLine;

        #region "Event Handlers"
        /// <summary>
        /// Handles both the initial render and the OK postback, since no click handlers are wired.
        /// The order is: login check, localized texts and client-side setup, entry load, and then
        /// either filling the controls on first load or saving them on postback. The entry is
        /// re-read from the store on every request, so a save always starts from the stored values
        /// and overwrites them with the posted text.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            // check if user logged in
            ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");

          // The string manager comes from session state; the login check above sends the
          // visitor to the timeout page before these lookups run.
          pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_UPDATE_PERSONAL_INFO_HEADER");
          // Each OK button and each Cancel button receives the same string, one pair per panel.
          // All six buttons are localized even though only one panel is visible at a time.
          btnCompContOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
          btnCompOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
          btnIndivOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
          btnCompCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
          btnCompContCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
          btnIndivCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
          // Both protected strings start empty at their declarations and are filled here on every
          // request, postbacks included.
          interfaceStringIntruction = m_StrMgr.GetString(-1, "MSG_PERSONAL_INFO_CHANGE_INSTRUCTION");
          interfaceStringHeader = m_StrMgr.GetString(-1, "GEN_UPDATE_PERSONAL_INFO_HEADER");


            // setup events for this dialog page to strip out carriage returns
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // get the current portal name for the window title
            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // try to gather details from the data store
            Valraria.Data.AbEntryAccess abAccess = null;
            // Both start null so that the check after the try block can tell whether the entry and
            // its user-defined fields were actually loaded.
            Valraria.Data.AbEntry currentEntry = null;
            Valraria.Data.UdfAccess udfAccess = null;
            Valraria.Data.UdfDefinitionList currentEntryDetailFields = null;

            // The client-side handler closes the popup and returns false, which cancels the
            // button's normal form submit. Cancel therefore never posts back, and nothing is
            // saved.
            btnCompContCancel.Attributes.Add("onclick", "window.close(); return false;");
            btnIndivCancel.Attributes.Add("onclick", "window.close(); return false;");
            btnCompCancel.Attributes.Add("onclick", "window.close(); return false;");

            try {
                // Both access objects come from the AddressBookMaster kept in session under
                // "maxAb" and are opened with the session's login string. abAccess is reused later
                // for the parent lookup and for every Update.
                abAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
                udfAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
                // The filter is built from the session visitor key; for a key of 1234 it becomes
                // KEY("1234"). Only the first returned entry is used, and its own Key, not the
                // session value, is passed when reading its user-defined field definitions.
                Valraria.Data.AbEntryList listEntries = abAccess.ReadList("KEY(\"" + Session["visitorKey"].ToString() + "\")", 0);
                if (0 < listEntries.Count) {
                    currentEntry = listEntries[0];
                    currentEntryDetailFields = udfAccess.ReadUdfDefinitionAndUdfList(currentEntry.Key, true);
                }
            }
            catch (Exception eInner) {
            }

            // An empty result leaves both values null, and an exception partway through the block
            // above leaves at least one of them null. Every failed load therefore lands here,
            // stores a fixed message in session and sends the visitor to the error page.
            if (null == currentEntry || null == currentEntryDetailFields) {
                Session.Add("lastErrorException", "Cannot find current entry");
                Session["errorLoginPage"] = "";
                // Response.Redirect with one argument ends the current response by aborting the
                // request, so in practice the return after it is not reached.
                Response.Redirect("../../Admin/Error.aspx");
                return;
            }

            // initializes the page
            if (true != IsPostBack) {
                // Must run before the parent lookup below. It fills the contact's company box from
                // contact.Parent, and the lookup then overwrites that box with the parent entry's
                // CompanyName when the parent is a Company or an Individual.
                SetFieldProperties(currentEntry, currentEntryDetailFields);


                // The entry kind is decided by comparing the full runtime type name, so only exact
                // Contact, Individual and Company instances match; a derived type would match none
                // of the branches. SetFieldProperties and the postback branch use the same
                // comparison.
                if (currentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0) {
                    // The parent is read by the contact's ParentKey using the same KEY("...")
                    // filter. If nothing is found, or the parent is of another type, the box keeps
                    // the value taken from contact.Parent.
                    Valraria.Data.AbEntryList listAE = abAccess.ReadList("KEY(\"" + ((Valraria.Data.Contact)(currentEntry)).ParentKey.ToString() + "\")");
                    if (0 < listAE.Count) {
                        Valraria.Data.AbEntry parentEntry = listAE[0];
                        if (parentEntry.GetType().ToString().CompareTo("Valraria.Data.Company") == 0) {
                            Valraria.Data.Company company = (Valraria.Data.Company)parentEntry;
                            // SetupTextField is called again so the box's label, mandatory star
                            // and length limit come from the parent's CompanyName field rather
                            // than from the contact's Parent field.
                            SetupTextField(company.CompanyName, ref lbCompContCompanyName, ref txtCompContCompanyName);
                        }
                        else if (parentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual") == 0) {
                            Valraria.Data.Individual individual = (Valraria.Data.Individual)parentEntry;
                            SetupTextField(individual.CompanyName, ref lbCompContCompanyName, ref txtCompContCompanyName);

                        }
                    }
                }
            }
            else {
                // try to save the value
                if (currentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0) {
                    Valraria.Data.Contact contact = (Valraria.Data.Contact)currentEntry;
                    try {
                        // SaveTextField throws on the first mandatory field left empty. Its
                        // message is shown as an alert, and the return skips every Update, so
                        // nothing is written and the dialog stays open with the user's input.
                        SaveValues(ref contact, ref currentEntryDetailFields);
                    }
                    catch (Exception eCurrEntSave) {
                        SetErrorMessage(eCurrEntSave.Message.ToString());
                        return;
          }

          try {
            // The entry is written before its user-defined fields, so if Update throws an
            // MxException the fields are not written. In that case the alert is registered instead
            // of the close script. Other exception types are not caught here.
            abAccess.Update(contact);
            UpdateUdfs(udfAccess, currentEntryDetailFields);
          }
          catch (MxException mxe) {
            SetErrorMessage(mxe.Message.ToString());
            return;
          }
          // The parent entry is updated after the contact, because the contact panel's company box
          // edits the parent's CompanyName, not a field of the contact.
          try {
            // The parent is re-read by ParentKey, the same lookup used on first load, so the
            // company name goes to whichever entry the contact points to when the form is saved.
            Valraria.Data.AbEntryList listAE = abAccess.ReadList("KEY(\"" + ((Valraria.Data.Contact)(currentEntry)).ParentKey.ToString() + "\")");
            if (0 < listAE.Count) {
              try {
                Valraria.Data.AbEntry parentEntry = listAE[0];
                if (parentEntry.GetType().ToString().CompareTo("Valraria.Data.Company") == 0) {
                  Valraria.Data.Company company = (Valraria.Data.Company)parentEntry;
                  // The parent field's mandatory rule is applied to the contact's company box. If
                  // it throws, the contact and its user-defined fields have already been saved, so
                  // the alert appears with the contact changes stored and the parent unchanged.
                  SaveTextField(ref company.CompanyName, txtCompContCompanyName);
                }
                else if (parentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual") == 0) {
                  Valraria.Data.Individual individual = (Valraria.Data.Individual)parentEntry;
                  SaveTextField(ref individual.CompanyName, txtCompContCompanyName);
                }
              }
              catch (Exception eParEntSave) {
                SetErrorMessage(eParEntSave.Message.ToString());
                return;
              }
              // listAE[0] is the same object that was just changed through the company or
              // individual variable, so this call writes the new name. A parent of any other type
              // is written back unchanged.
              abAccess.Update(listAE[0]);
            }
          }
          catch (MxException mxe) {
          }
        }
        else if (currentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual") == 0) {
          // An individual goes through the same steps as a contact (copy and check, update the
          // entry, update the user-defined fields) but has no parent step, since its CompanyName
          // belongs to the individual itself.
          Valraria.Data.Individual individual = (Valraria.Data.Individual)currentEntry;
          try {
            SaveValues(ref individual, ref currentEntryDetailFields);
          }
          catch (Exception eCurrEntSave) {
            SetErrorMessage(eCurrEntSave.Message.ToString());
            return;
          }

          try {
            abAccess.Update(individual);
            UpdateUdfs(udfAccess, currentEntryDetailFields);
          }
          catch (MxException mxe) {
            SetErrorMessage(mxe.Message.ToString());
            return;
          }
        }
        else if (currentEntry.GetType().ToString().CompareTo("Valraria.Data.Company") == 0) {
          // A company goes through the same steps; its panel carries only name, address, phone and
          // email address fields.
          Valraria.Data.Company company = (Valraria.Data.Company)currentEntry;
          try {
            SaveValues(ref company, ref currentEntryDetailFields);
          }
          catch (Exception eCurrEntSave) {
            SetErrorMessage(eCurrEntSave.Message.ToString());
            return;
          }

          try {
            abAccess.Update(company);
            UpdateUdfs(udfAccess, currentEntryDetailFields);
          }
          catch (MxException mxe) {
            SetErrorMessage(mxe.Message.ToString());
            return;
          }
        }
        else {
          // An entry of any other type gets no save and no close script, so the window stays open
          // without a message.
          return;
        }

        // Reached only when every step of the chosen branch succeeded; the startup script closes
        // the popup as soon as the response loads in the browser.
        RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
            }
        }
        #endregion

        /// <summary>
        /// Must run after SaveValues has copied the posted text into the user-defined fields. Only
        /// definitions whose type id passes IsTypeIdForModification and whose Field is non-null are
        /// written; any other user-defined fields read with the entry are left as stored.
        /// </summary>
        private void UpdateUdfs(Valraria.Data.UdfAccess pDetFieldAccess, Valraria.Data.UdfDefinitionList oCurrentEntryDetailFields)
        {
            foreach (Valraria.Data.UdfDefinition oUDef in oCurrentEntryDetailFields)
            {
                if (IsTypeIdForModification(oUDef.TypeId) && (null != oUDef.Field))
                { 
                    // Each field is written under the visitor's key from session, which is the
                    // same key used to read the entry. Update gives a record without a value
                    // its first.
                    pDetFieldAccess.Update(oUDef.Field, Session["visitorKey"].ToString());
                }
            }
            return;
        }
        
        /// <summary>
        /// Returns true only for 58850, 58852 and 58853, the three type ids that SetFieldProperties
        /// and the SaveValues overloads pair with the first, second and third email address boxes.
        /// For example, 58852 gives true and 58851 gives false. Making another user-defined field
        /// editable needs its id added here as well as in those methods.
        /// </summary>
        private bool IsTypeIdForModification(int iTypeId)
        {
            bool bResult = false;
            if ((58850 == iTypeId) || (58852 == iTypeId) || (58853 == iTypeId))
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Registers a startup alert under the key "errormsg". RegisterStartupScript keeps only the
        /// first script registered under a given key, so a second call in the same request would
        /// add nothing; Page_Load returns right after each call. The message is placed inside a
        /// single-quoted literal, which is why it passes through JavaScriptStringEncode: a quote or
        /// line break in it would otherwise end that literal.
        /// </summary>
        private void SetErrorMessage(string sMsg)
        {
            RegisterStartupScript("errormsg", "<script language=javascript>alert('" + HttpUtility.JavaScriptStringEncode(sMsg) + "');</script>");
            return;
        }


        /// <summary>
        /// Copies one text box into an MxString after a mandatory check. For example, a mandatory
        /// field labelled City with an empty box throws "City is a mandatory field and must be
        /// given a value before saving.", while a non-mandatory field accepts the empty string as
        /// its value. Only emptiness is checked here, not length.
        /// </summary>
        private void SaveTextField(
            ref Valraria.Data.MxString field,
            System.Web.UI.WebControls.TextBox text) {
            if (field.Mandatory && text.Text.Length == 0) {
                throw new Exception(field.FieldLabel + " is a mandatory field and must be given a value before saving.");
            }

            field.Value = text.Text;
        }


        /// <summary>
        /// Finds the first definition whose TypeId equals oDetailTypeId and copies the box text
        /// into its field; if none matches, nothing changes. The mandatory rule comes from the
        /// definition rather than the field. The label in the error message is FieldName with
        /// "E-mail" replaced by "Email", the same text SetupUdfTextField shows.
        /// </summary>
        private void SaveUdfTextField(
          ref Valraria.Data.UdfDefinitionList listUdf,
            int oDetailTypeId,
            System.Web.UI.WebControls.TextBox text) {
            try {
                Valraria.Data.MxString field;
                foreach (Valraria.Data.UdfDefinition udfDef in listUdf) {
                    if (udfDef.TypeId == oDetailTypeId) {
                        field = (Valraria.Data.MxString)udfDef.Field;
                        // A definition with no field yet gets one from NewEmptyField(true), so the
                        // text has an object to go into. UpdateUdfs still writes only definitions
                        // whose Field is non-null.
                        if (null == field) {
                            field = (Valraria.Data.MxString)udfDef.NewEmptyField(true);
                        }
                        if (udfDef.Mandatory && text.Text.Length == 0) {
                            throw new Exception(udfDef.FieldName.Replace("E-mail", "Email") + " is a mandatory field and must be given a value before saving.");
                        }
                        field.Value = text.Text;
                        // Stops at the first match, so if the list held two definitions with the
                        // same type id, only the first would receive the text.
                        break;
                    }
                }
            }
            catch (Exception eInner) {
            }
        }


        /// <summary>
        /// Copies the contact panel into the contact in a fixed order. The first empty mandatory
        /// field throws, leaving the earlier fields already changed on this in-memory object; none
        /// of it is stored, because Page_Load returns before any Update. The company box is not
        /// read here; Page_Load writes it to the parent entry instead.
        /// </summary>
        private void SaveValues(ref Valraria.Data.Contact contact,
                            ref Valraria.Data.UdfDefinitionList oDetailFieldList) {

            SaveTextField(ref contact.MrMs, txtCompContMrMs);
            SaveTextField(ref contact.FirstName, txtCompContFirstName);
            SaveTextField(ref contact.MiddleName, txtCompContMiddleName);
            SaveTextField(ref contact.LastName, txtCompContLastName);
            SaveTextField(ref contact.Position, txtCompContPosition);
            SaveTextField(ref contact.Department, txtCompContDepartment);
            SaveTextField(ref contact.Division, txtCompContDivision);
            SaveTextField(ref contact.CurrentAddress.AddressLine1, txtCompContAddressLine1);
            SaveTextField(ref contact.CurrentAddress.AddressLine2, txtCompContAddressLine2);
            SaveTextField(ref contact.CurrentAddress.City, txtCompContCity);
            SaveTextField(ref contact.CurrentAddress.StateProvince, txtCompContStateProvince);
            SaveTextField(ref contact.CurrentAddress.ZipCode, txtCompContZipCode);
            SaveTextField(ref contact.CurrentAddress.Country, txtCompContCountry);

            SaveTextField(ref contact.Phone1Description, txtCompContPhone1Description);
            SaveTextField(ref contact.Phone2Description, txtCompContPhone2Description);
            SaveTextField(ref contact.Phone3Description, txtCompContPhone3Description);
            SaveTextField(ref contact.Phone4Description, txtCompContPhone4Description);
            SaveTextField(ref contact.Phone1, txtCompContPhone1);
            SaveTextField(ref contact.Phone2, txtCompContPhone2);
            SaveTextField(ref contact.Phone3, txtCompContPhone3);
            SaveTextField(ref contact.Phone4, txtCompContPhone4);
            SaveTextField(ref contact.Phone1Extension, txtCompContPhone1Extension);
            SaveTextField(ref contact.Phone2Extension, txtCompContPhone2Extension);
            SaveTextField(ref contact.Phone3Extension, txtCompContPhone3Extension);
            SaveTextField(ref contact.Phone4Extension, txtCompContPhone4Extension);

            // Each email address goes into a user-defined field selected by type id, while its
            // description stays on the entry. So the address is stored through UpdateUdfs and the
            // description through abAccess.Update.
            SaveUdfTextField(ref oDetailFieldList, 58850, txtCompContEmailAddress1);
            SaveTextField(ref contact.EmailAddress1Description, txtCompContEmailAddress1Description);

            SaveUdfTextField(ref oDetailFieldList, 58852, txtCompContEmailAddress2);
            SaveTextField(ref contact.EmailAddress2Description, txtCompContEmailAddress2Description);

            SaveUdfTextField(ref oDetailFieldList, 58853, txtCompContEmailAddress3);
            SaveTextField(ref contact.EmailAddress3Description, txtCompContEmailAddress3Description);
        }

        /// <summary>
        /// The individual overload follows the same pattern, including CompanyName, which for this
        /// kind is the individual's own field. The email address ids pair with the boxes exactly as
        /// in the contact and company overloads.
        /// </summary>
        private void SaveValues(ref Valraria.Data.Individual individual,
                              ref Valraria.Data.UdfDefinitionList oDetailFieldList) {
            SaveTextField(ref individual.MrMs, txtIndivMrMs);
            SaveTextField(ref individual.FirstName, txtIndivFirstName);
            SaveTextField(ref individual.MiddleName, txtIndivMiddleName);
            SaveTextField(ref individual.LastName, txtIndivLastName);
            SaveTextField(ref individual.Position, txtIndivPosition);
            SaveTextField(ref individual.Department, txtIndivDepartment);
            SaveTextField(ref individual.Division, txtIndivDivision);
            SaveTextField(ref individual.CompanyName, txtIndivCompanyName);
            SaveTextField(ref individual.CurrentAddress.AddressLine1, txtIndivAddressLine1);
            SaveTextField(ref individual.CurrentAddress.AddressLine2, txtIndivAddressLine2);
            SaveTextField(ref individual.CurrentAddress.City, txtIndivCity);
            SaveTextField(ref individual.CurrentAddress.StateProvince, txtIndivStateProvince);
            SaveTextField(ref individual.CurrentAddress.ZipCode, txtIndivZipCode);
            SaveTextField(ref individual.CurrentAddress.Country, txtIndivCountry);
            SaveTextField(ref individual.Phone1Description, txtIndivPhone1Description);
            SaveTextField(ref individual.Phone2Description, txtIndivPhone2Description);
            SaveTextField(ref individual.Phone3Description, txtIndivPhone3Description);
            SaveTextField(ref individual.Phone4Description, txtIndivPhone4Description);
            SaveTextField(ref individual.Phone1, txtIndivPhone1);
            SaveTextField(ref individual.Phone2, txtIndivPhone2);
            SaveTextField(ref individual.Phone3, txtIndivPhone3);
            SaveTextField(ref individual.Phone4, txtIndivPhone4);
            SaveTextField(ref individual.Phone1Extension, txtIndivPhone1Extension);
            SaveTextField(ref individual.Phone2Extension, txtIndivPhone2Extension);
            SaveTextField(ref individual.Phone3Extension, txtIndivPhone3Extension);
            SaveTextField(ref individual.Phone4Extension, txtIndivPhone4Extension);

            SaveUdfTextField(ref oDetailFieldList, 58850, txtIndivEmailAddress1);
            SaveTextField(ref individual.EmailAddress1Description, txtIndivEmailAddress1Description);

            SaveUdfTextField(ref oDetailFieldList, 58852, txtIndivEmailAddress2);
            SaveTextField(ref individual.EmailAddress2Description, txtIndivEmailAddress2Description);

            SaveUdfTextField(ref oDetailFieldList, 58853, txtIndivEmailAddress3);
            SaveTextField(ref individual.EmailAddress3Description, txtIndivEmailAddress3Description);
        }

        /// <summary>
        /// The company overload covers name, address, phones and email addresses only. The order of
        /// the calls is also the order in which a missing mandatory value is found, so the first
        /// empty one in this list is the one reported.
        /// </summary>
        private void SaveValues(ref Valraria.Data.Company company,
            ref Valraria.Data.UdfDefinitionList oDetailFieldList) {

            SaveTextField(ref company.CompanyName, txtCompCompanyName);
            SaveTextField(ref company.CurrentAddress.AddressLine1, txtCompAddressLine1);
            SaveTextField(ref company.CurrentAddress.AddressLine2, txtCompAddressLine2);
            SaveTextField(ref company.CurrentAddress.City, txtCompCity);
            SaveTextField(ref company.CurrentAddress.StateProvince, txtCompStateProvince);
            SaveTextField(ref company.CurrentAddress.ZipCode, txtCompZipCode);
            SaveTextField(ref company.CurrentAddress.Country, txtCompCountry);
            SaveTextField(ref company.Phone1Description, txtCompPhone1Description);
            SaveTextField(ref company.Phone2Description, txtCompPhone2Description);
            SaveTextField(ref company.Phone3Description, txtCompPhone3Description);
            SaveTextField(ref company.Phone4Description, txtCompPhone4Description);
            SaveTextField(ref company.Phone1, txtCompPhone1);
            SaveTextField(ref company.Phone2, txtCompPhone2);
            SaveTextField(ref company.Phone3, txtCompPhone3);
            SaveTextField(ref company.Phone4, txtCompPhone4);
            SaveTextField(ref company.Phone1Extension, txtCompPhone1Extension);
            SaveTextField(ref company.Phone2Extension, txtCompPhone2Extension);
            SaveTextField(ref company.Phone3Extension, txtCompPhone3Extension);
            SaveTextField(ref company.Phone4Extension, txtCompPhone4Extension);

            SaveUdfTextField(ref oDetailFieldList, 58850, txtCompEmailAddress1);
            SaveTextField(ref company.EmailAddress1Description, txtCompEmailAddress1Description);

            SaveUdfTextField(ref oDetailFieldList, 58852, txtCompEmailAddress2);
            SaveTextField(ref company.EmailAddress2Description, txtCompEmailAddress2Description);

            SaveUdfTextField(ref oDetailFieldList, 58853, txtCompEmailAddress3);
            SaveTextField(ref company.EmailAddress3Description, txtCompEmailAddress3Description);
        }

        /// <summary>
        /// Shows the panel for the entry's exact type and fills its controls. All three panels are
        /// hidden first, so exactly one ends up visible, or none when the type matches no branch,
        /// in which case no control is filled. Called only on first load; postbacks rely on view
        /// state to keep the panel and labels.
        /// </summary>
        private void SetFieldProperties(Valraria.Data.AbEntry oCurrentEntry, Valraria.Data.UdfDefinitionList oDetailFieldList) {
            bool bTypeContact = false;
            bool bTypeIndividual = false;
            bool bTypeCompany = false;

            panelContact.Visible = false;
            panelIndividual.Visible = false;
            panelCompany.Visible = false;

            if (oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0) {
                bTypeContact = true;
                panelContact.Visible = true;
            }
            else if (oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual") == 0) {
                bTypeIndividual = true;
                panelIndividual.Visible = true;
            }
            else if (oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Company") == 0) {
                bTypeCompany = true;
                panelCompany.Visible = true;
            }
            else {
                // With every panel hidden, a later postback for this entry reaches the final else
                // in Page_Load, and nothing is saved.
                return;
            }

            if (bTypeContact) {
                Valraria.Data.Contact contact = (Valraria.Data.Contact)oCurrentEntry;
                SetupTextField(contact.MrMs, ref lbCompContMrMs, ref txtCompContMrMs);
                SetupTextField(contact.FirstName, ref lbCompContFirstName, ref txtCompContFirstName);
                SetupTextField(contact.MiddleName, ref lbCompContMiddleName, ref txtCompContMiddleName);
                SetupTextField(contact.LastName, ref lbCompContLastName, ref txtCompContLastName);
                SetupTextField(contact.Position, ref lbCompContPosition, ref txtCompContPosition);
                SetupTextField(contact.Department, ref lbCompContDepartment, ref txtCompContDepartment);
                SetupTextField(contact.Division, ref lbCompContDivision, ref txtCompContDivision);
                // The company box starts from contact.Parent; Page_Load then replaces it with the
                // parent entry's CompanyName whenever the parent can be read and is a Company or
                // an Individual.
                SetupTextField(contact.Parent, ref lbCompContCompanyName, ref txtCompContCompanyName);
                SetupTextField(contact.CurrentAddress.AddressLine1, ref lbCompContAddressLine1, ref txtCompContAddressLine1);
                SetupTextField(contact.CurrentAddress.AddressLine2, ref lbCompContAddressLine2, ref txtCompContAddressLine2);
                SetupTextField(contact.CurrentAddress.City, ref lbCompContCity, ref txtCompContCity);
                SetupTextField(contact.CurrentAddress.StateProvince, ref lbCompContStateProvince, ref txtCompContStateProvince);
                SetupTextField(contact.CurrentAddress.ZipCode, ref lbCompContZipCode, ref txtCompContZipCode);
                SetupTextField(contact.CurrentAddress.Country, ref lbCompContCountry, ref txtCompContCountry);
                SetupTextField(contact.Phone1Description, ref lbCompContPhone1Description, ref txtCompContPhone1Description);
                SetupTextField(contact.Phone2Description, ref lbCompContPhone2Description, ref txtCompContPhone2Description);
                SetupTextField(contact.Phone3Description, ref lbCompContPhone3Description, ref txtCompContPhone3Description);
                SetupTextField(contact.Phone4Description, ref lbCompContPhone4Description, ref txtCompContPhone4Description);
                SetupTextField(contact.Phone1, ref lbCompContPhone1, ref txtCompContPhone1);
                SetupTextField(contact.Phone2, ref lbCompContPhone2, ref txtCompContPhone2);
                SetupTextField(contact.Phone3, ref lbCompContPhone3, ref txtCompContPhone3);
                SetupTextField(contact.Phone4, ref lbCompContPhone4, ref txtCompContPhone4);
                SetupTextField(contact.Phone1Extension, ref lbCompContPhone1Extension, ref txtCompContPhone1Extension);
                SetupTextField(contact.Phone2Extension, ref lbCompContPhone2Extension, ref txtCompContPhone2Extension);
                SetupTextField(contact.Phone3Extension, ref lbCompContPhone3Extension, ref txtCompContPhone3Extension);
                SetupTextField(contact.Phone4Extension, ref lbCompContPhone4Extension, ref txtCompContPhone4Extension);

                // Email address boxes are filled from the user-defined field with the matching
                // type id, while their description boxes come from the entry. The same ids are
                // used by SaveValues, so an address shown from one definition is saved back into
                // that same definition.
                SetupUdfTextField(oDetailFieldList, 58850, ref lbCompContEmailAddress1, ref txtCompContEmailAddress1);
                SetupTextField(contact.EmailAddress1Description, ref lbCompContEmailAddress1Description, ref txtCompContEmailAddress1Description);

                SetupUdfTextField(oDetailFieldList, 58852, ref lbCompContEmailAddress2, ref txtCompContEmailAddress2);
                SetupTextField(contact.EmailAddress2Description, ref lbCompContEmailAddress2Description, ref txtCompContEmailAddress2Description);

                SetupUdfTextField(oDetailFieldList, 58853, ref lbCompContEmailAddress3, ref txtCompContEmailAddress3);
                SetupTextField(contact.EmailAddress3Description, ref lbCompContEmailAddress3Description, ref txtCompContEmailAddress3Description);
            }
            else if (bTypeIndividual) {
                Valraria.Data.Individual individual = (Valraria.Data.Individual)oCurrentEntry;
                SetupTextField(individual.MrMs, ref lbIndivMrMs, ref txtIndivMrMs);
                SetupTextField(individual.FirstName, ref lbIndivFirstName, ref txtIndivFirstName);
                SetupTextField(individual.MiddleName, ref lbIndivMiddleName, ref txtIndivMiddleName);
                SetupTextField(individual.LastName, ref lbIndivLastName, ref txtIndivLastName);
                SetupTextField(individual.Position, ref lbIndivPosition, ref txtIndivPosition);
                SetupTextField(individual.Department, ref lbIndivDepartment, ref txtIndivDepartment);
                SetupTextField(individual.Division, ref lbIndivDivision, ref txtIndivDivision);
                SetupTextField(individual.CompanyName, ref lbIndivCompanyName, ref txtIndivCompanyName);
                SetupTextField(individual.CurrentAddress.AddressLine1, ref lbIndivAddressLine1, ref txtIndivAddressLine1);
                SetupTextField(individual.CurrentAddress.AddressLine2, ref lbIndivAddressLine2, ref txtIndivAddressLine2);
                SetupTextField(individual.CurrentAddress.City, ref lbIndivCity, ref txtIndivCity);
                SetupTextField(individual.CurrentAddress.StateProvince, ref lbIndivStateProvince, ref txtIndivStateProvince);
                SetupTextField(individual.CurrentAddress.ZipCode, ref lbIndivZipCode, ref txtIndivZipCode);
                SetupTextField(individual.CurrentAddress.Country, ref lbIndivCountry, ref txtIndivCountry);
                SetupTextField(individual.Phone1Description, ref lbIndivPhone1Description, ref txtIndivPhone1Description);
                SetupTextField(individual.Phone2Description, ref lbIndivPhone2Description, ref txtIndivPhone2Description);
                SetupTextField(individual.Phone3Description, ref lbIndivPhone3Description, ref txtIndivPhone3Description);
                SetupTextField(individual.Phone4Description, ref lbIndivPhone4Description, ref txtIndivPhone4Description);
                SetupTextField(individual.Phone1, ref lbIndivPhone1, ref txtIndivPhone1);
                SetupTextField(individual.Phone2, ref lbIndivPhone2, ref txtIndivPhone2);
                SetupTextField(individual.Phone3, ref lbIndivPhone3, ref txtIndivPhone3);
                SetupTextField(individual.Phone4, ref lbIndivPhone4, ref txtIndivPhone4);
                SetupTextField(individual.Phone1Extension, ref lbIndivPhone1Extension, ref txtIndivPhone1Extension);
                SetupTextField(individual.Phone2Extension, ref lbIndivPhone2Extension, ref txtIndivPhone2Extension);
                SetupTextField(individual.Phone3Extension, ref lbIndivPhone3Extension, ref txtIndivPhone3Extension);
                SetupTextField(individual.Phone4Extension, ref lbIndivPhone4Extension, ref txtIndivPhone4Extension);

                SetupUdfTextField(oDetailFieldList, 58850, ref lbIndivEmailAddress1, ref txtIndivEmailAddress1);
                SetupTextField(individual.EmailAddress1Description, ref lbIndivEmailAddress1Description, ref txtIndivEmailAddress1Description);

                SetupUdfTextField(oDetailFieldList, 58852, ref lbIndivEmailAddress2, ref txtIndivEmailAddress2);
                SetupTextField(individual.EmailAddress2Description, ref lbIndivEmailAddress2Description, ref txtIndivEmailAddress2Description);

                SetupUdfTextField(oDetailFieldList, 58853, ref lbIndivEmailAddress3, ref txtIndivEmailAddress3);
                SetupTextField(individual.EmailAddress3Description, ref lbIndivEmailAddress3Description, ref txtIndivEmailAddress3Description);

            }
            else if (bTypeCompany) {
                // The company's name box shows the company's own CompanyName, and there are no
                // person fields to fill.
                Valraria.Data.Company company = (Valraria.Data.Company)oCurrentEntry;
                SetupTextField(company.CompanyName, ref lbCompCompanyName, ref txtCompCompanyName);
                SetupTextField(company.CurrentAddress.AddressLine1, ref lbCompAddressLine1, ref txtCompAddressLine1);
                SetupTextField(company.CurrentAddress.AddressLine2, ref lbCompAddressLine2, ref txtCompAddressLine2);
                SetupTextField(company.CurrentAddress.City, ref lbCompCity, ref txtCompCity);
                SetupTextField(company.CurrentAddress.StateProvince, ref lbCompStateProvince, ref txtCompStateProvince);
                SetupTextField(company.CurrentAddress.ZipCode, ref lbCompZipCode, ref txtCompZipCode);
                SetupTextField(company.CurrentAddress.Country, ref lbCompCountry, ref txtCompCountry);
                SetupTextField(company.Phone1Description, ref lbCompPhone1Description, ref txtCompPhone1Description);
                SetupTextField(company.Phone2Description, ref lbCompPhone2Description, ref txtCompPhone2Description);
                SetupTextField(company.Phone3Description, ref lbCompPhone3Description, ref txtCompPhone3Description);
                SetupTextField(company.Phone4Description, ref lbCompPhone4Description, ref txtCompPhone4Description);
                SetupTextField(company.Phone1, ref lbCompPhone1, ref txtCompPhone1);
                SetupTextField(company.Phone2, ref lbCompPhone2, ref txtCompPhone2);
                SetupTextField(company.Phone3, ref lbCompPhone3, ref txtCompPhone3);
                SetupTextField(company.Phone4, ref lbCompPhone4, ref txtCompPhone4);
                SetupTextField(company.Phone1Extension, ref lbCompPhone1Extension, ref txtCompPhone1Extension);
                SetupTextField(company.Phone2Extension, ref lbCompPhone2Extension, ref txtCompPhone2Extension);
                SetupTextField(company.Phone3Extension, ref lbCompPhone3Extension, ref txtCompPhone3Extension);
                SetupTextField(company.Phone4Extension, ref lbCompPhone4Extension, ref txtCompPhone4Extension);

                SetupUdfTextField(oDetailFieldList, 58850, ref lbCompEmailAddress1, ref txtCompEmailAddress1);
                SetupTextField(company.EmailAddress1Description, ref lbCompEmailAddress1Description, ref txtCompEmailAddress1Description);

                SetupUdfTextField(oDetailFieldList, 58852, ref lbCompEmailAddress2, ref txtCompEmailAddress2);
                SetupTextField(company.EmailAddress2Description, ref lbCompEmailAddress2Description, ref txtCompEmailAddress2Description);

                SetupUdfTextField(oDetailFieldList, 58853, ref lbCompEmailAddress3, ref txtCompEmailAddress3);
                SetupTextField(company.EmailAddress3Description, ref lbCompEmailAddress3Description, ref txtCompEmailAddress3Description);
            }
            return;
        }

        /// <summary>
        /// For example, a mandatory MxString labelled City with MaximumCharacters 40 sets the cell
        /// to "City*:" and the box's MaxLength to 40, while a non-mandatory field labelled Phone
        /// gives "Phone:". The box text is field.ToString().
        /// </summary>
        private void SetupTextField(Valraria.Data.MxString field,
                                            ref System.Web.UI.WebControls.TableCell label,
                                            ref System.Web.UI.WebControls.TextBox text) {
            String mandatoryStr = field.Mandatory ? "*" : "";
            label.Text = field.FieldLabel + mandatoryStr + ":";
            text.MaxLength = field.MaximumCharacters;
            text.Text = field.ToString();
        }

        /// <summary>
        /// Produces the same output as SetupTextField, but the label and mandatory flag come from
        /// the first definition whose TypeId equals iTypeId, and the length limit and text come
        /// from its Field. For example, a mandatory definition named "E-mail Address" labels the
        /// cell "Email Address*:". When no definition matches, the label and box are left
        /// unchanged.
        /// </summary>
        private void SetupUdfTextField(
          Valraria.Data.UdfDefinitionList listUdf,
                                    int iTypeId,
                    ref System.Web.UI.WebControls.TableCell label,
                    ref System.Web.UI.WebControls.TextBox text) {
            try {
                Valraria.Data.MxString field;
                String mandatoryStr;
                foreach (Valraria.Data.UdfDefinition udfDef in listUdf) {
                    if (udfDef.TypeId == iTypeId) {
                        field = (Valraria.Data.MxString)udfDef.Field;
                        mandatoryStr = udfDef.Mandatory ? "*" : "";
                        label.Text = udfDef.FieldName.ToString().Replace("E-mail", "Email") + mandatoryStr + ":";
                        text.MaxLength = field.MaximumCharacters;
                        text.Text = field.ToString();
                        break;
                    }
                }
            }
            catch (Exception eInner) {
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so m_StrMgr is read from session ahead of
        /// the Init event and well before Page_Load uses it.
        /// </summary>
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion

        /// <summary>
        /// Protected fields are visible to the markup page, which derives from this class. Both
        /// start empty, and Page_Load fills them on every request.
        /// </summary>
        protected string interfaceStringIntruction = "";
        protected string interfaceStringHeader = "";
}

}
