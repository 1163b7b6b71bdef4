/*
 * Fills bracketed merge tokens such as [First Name] in a text with values read for an address book
 * entry, a case and an opportunity. ConvertMergeFieldToValue builds one set of data access objects
 * from the session and stores them in fields. It then runs the case pass, the opportunity pass and
 * the address book entry pass in that order, and each pass rewrites the same content string by
 * reference. Each pass walks a list of merge field options, turns each display name into a token
 * with RenameMergeField, and replaces that token with the record's value or an empty string. It
 * then hands the record's custom field definitions to MergeUDF. Replacement is literal and runs in
 * that order, so a token shared by two passes is filled by the first pass that has a record for
 * it.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee
{
    /// <summary>
    /// The page supplies the Session, the Server encoder and the login check that the conversion
    /// reads from the current request. ConvertMergeFieldToValue therefore has to run on a page
    /// whose session holds "maxAb"; without it the method returns its input unchanged.
    /// </summary>
    public class ConvertMergeField : System.Web.UI.Page
    {
        /// <summary>
        /// Login string from UserAccess.CheckLogin. Every access object below is created from it by
        /// the address book master.
        /// </summary>
        private string LoginString;
        /// <summary>
        /// Address book master taken from Session["maxAb"]. It is the factory for all of the access
        /// objects that follow.
        /// </summary>
        private AddressBookMaster abMaster;
        /// <summary>
        /// These access objects are assigned only in ConvertMergeFieldToValue and then shared by
        /// the three merge passes. The passes are private and are reached only after that setup, so
        /// a new caller must run the same setup first or find these fields null.
        /// </summary>
        private AbEntryAccess abAccess;
        private CSCaseAccess caseAccess;
        private OpportunityAccess oppAccess;
        private OptionAccess optAccess;
        /// <summary>
        /// Detail field access set to the portal culture. It supplies the second custom field list,
        /// udfX, in every pass and the joined category and product strings of the opportunity pass.
        /// </summary>
        private DetailFieldAccess dfAccess;
        private GroupAccess groupAccess;
        private UdfAccess udfAccess;
        private Valraria.Data.UserAccess userAccess;

        #region Convert
        /// <summary>
        /// Returns content with every recognised token replaced. A key that is null or empty skips
        /// its pass, so passing only abEntryKey fills just the address book tokens and its custom
        /// field tokens. strResMgr supplies the localised public, private, yes and no words, and
        /// mode picks the line break used when [Name and Address] is expanded. If any setup step
        /// throws, content comes back exactly as it was passed in.
        /// </summary>
        public string ConvertMergeFieldToValue(string content, string abEntryKey, string csCaseKey, string oppKey, StrResourceMgr strResMgr, string mode)
        {
            try
            {
                // CheckLogin is given the page itself. Its result is the key that every access
                // object created below is built from.
                LoginString = UserAccess.CheckLogin(this);
                // Casting a missing session entry yields null, and the call on the next line then
                // throws. The catch below turns that into returning content untouched.
                abMaster = (AddressBookMaster)Session["maxAb"];
                abAccess = abMaster.CreateAbEntryAccess(LoginString);
                caseAccess = abMaster.CreateCSCaseAccess(LoginString);
                oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                optAccess = abMaster.CreateOptionAccess(LoginString);
                udfAccess = abMaster.CreateUdfAccess(LoginString);
                // Both custom field readers are set to the portal culture before any pass reads
                // through them.
                udfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
                dfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                // User and group access are needed for the owner, assignee and read access fields,
                // which store IDs that must be turned into display names.
                userAccess = abMaster.CreateUserAccess(LoginString);
                groupAccess = abMaster.CreateGroupAccess(LoginString);
            }
            catch (Exception)
            {
                // Any failure while building the access objects returns the input with no token
                // replaced. Only this setup is guarded, so exceptions thrown inside the merge
                // passes below reach the caller.
                return content;
            }

            // The case pass runs first, then the opportunity pass, then the address book pass. For
            // example, [Status] is left unchanged by both case and opportunity renaming, so when a
            // case record is found the case status fills it and the opportunity pass no longer
            // sees the token.
            MergeAgainstCSCase(ref content, csCaseKey);
            MergeAgainstOpportunity(ref content, oppKey);
            // The address book pass runs last. It is the only pass that expands [Name and
            // Address], and the only one that uses strResMgr and mode.
            MergeAgainstAbEntry(ref content, abEntryKey, strResMgr, mode);

            return content;
        }
        #endregion

        /// <summary>
        /// Reads the entry by key and, if it exists, fills the standard address book tokens from
        /// the merge field list. It chooses a branch by the option's display name with spaces and
        /// tabs removed. Values come from the entry object, from user and group lookups, from
        /// option lists, or from two custom field lists: udfList from udfAccess and udfX from
        /// dfAccess. The custom field tokens from udfList are merged at the end whether or not the
        /// entry was found.
        /// </summary>
        private void MergeAgainstAbEntry(ref string content, string abEntryKey, StrResourceMgr strResMgr, string mode)
        {
            // mergeField is the token text searched for in content, and mergeFieldNoSpace selects
            // the branch. Both are rebuilt for every option in the loop.
            string mergeField = "";
            string mergeFieldNoSpace = "";
            OptionList fieldList = null;

            // A null or empty key skips this whole pass, including the custom field merge.
            if (abEntryKey != null && abEntryKey != "")
            {
                // Search.KEY builds a lookup by key. Only the first entry of the result is ever
                // used.
                AbEntryList abList = abAccess.ReadList(Search.KEY(abEntryKey));

                string key = "";
                try
                {
                    // The key stored on the read entry is preferred. Indexing an empty list
                    // throws, and the catch then falls back to the key passed in, so the custom
                    // field reads below always get a key.
                    key = abList[0].Key;
                }
                catch (Exception)
                {
                    key = abEntryKey;
                }

                // Two custom field lists are read for the same key. udfList feeds EmailAddress2,
                // EmailAddress3, LeadStatus, Website and the final MergeUDF. udfX feeds the
                // accounting link, category, do-not-solicit, distribution and external login
                // fields.
                UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionAndUdfList(key, true);
                UdfDefinitionList udfX = dfAccess.ReadUdfDefinitionAndUdfList(key, true);

                // Standard fields are filled only when the entry exists. Otherwise only MergeUDF
                // runs below, and any standard tokens stay in content.
                if (abList.Count > 0)
                {
                    AbEntry abItem = abList[0];
                    // The merge field list is fetched fresh on every call. CorrectFieldNames then
                    // replaces the option whose FieldValue is "U.59900" with one named by the
                    // detail field access and moves it to the end of the list. This must happen
                    // before the loop reads DisplayValue.
                    fieldList = Column.GetAbEntryMergeFieldList(null);
                    CorrectFieldNames(this, ref fieldList);

                    //[Name and Address] covers special case
                    if (content.Contains("[Name and Address]"))
                    {
                        // mode is upper-cased before the comparison, so "html" and "Html" both
                        // give "<BR>" and any other value gives CRLF. mode must not be null when
                        // this token is present, because ToUpper is called on it.
                        string newLine = (mode.ToUpper() == "HTML" ? "<BR>": "\r\n") ;
                        // The expansion happens before the field loop, so the tokens it inserts,
                        // such as [First Name], [Company] and [City], are filled later in this
                        // same pass. Every occurrence of [Name and Address] is expanded, not only
                        // the first.
                        content = content.Replace("[Name and Address]", "[First Name] [Last Name]" + newLine + "[Company]" + newLine + "[Address Line 1]" + newLine + "[Address Line 2]" + newLine + "[City] [State / Province] [Zip / Postal Code]\r\n" + newLine +"[Country]");
                    }

                    // Each option's display value yields one token. When that token is absent from
                    // content, the option is skipped without any data lookup.
                    foreach (Option option in fieldList)
                    {
                        // Tabs are removed before the token is built, and owner type 1 leaves the
                        // name otherwise unchanged. For example, "First Name" gives the token
                        // "[First Name]" and the branch key "FirstName".
                        mergeField = RenameMergeField(1, option.DisplayValue.Replace("\t", ""));
                        mergeFieldNoSpace = option.DisplayValue.Replace(" ", "").Replace("\t", "");
                        // Contains and Replace both compare ordinally and are case-sensitive. A
                        // token written twice is filled twice, but "[first name]" does not match
                        // "[First Name]".
                        if (content.Contains("[" + mergeField + "]"))
                        {
                            if (mergeFieldNoSpace == "AccountingLinkType")
                            {
                                // FieldValue holds a two-character prefix before the numeric
                                // custom field ID, and Substring(2) removes it, so "U.59900"
                                // becomes 59900. A FieldValue that is not in this form makes
                                // Convert.ToInt32 throw, and nothing in this pass catches that.
                                int accountingLinkUdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                // The result of GetMyUdfByID is dereferenced without a null check,
                                // so the ID must exist in udfX. A null Field blanks the token.
                                MyUdf accountingLinkUdf = UdfManager.GetMyUdfByID(udfX, accountingLinkUdfID);
                                if (accountingLinkUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", accountingLinkUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "AccountManager")
                            {
                                // FieldFullValue returns the stored account manager value, which
                                // GetUser uses as a user ID. An unknown user blanks the token
                                // instead of showing the raw ID.
                                User AccountManager = userAccess.GetUser(abItem.FieldFullValue(mergeFieldNoSpace));
                                if (AccountManager != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", AccountManager.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Category")
                            {
                                // Category uses the same prefixed ID lookup in udfX as the
                                // accounting link field above.
                                int CategoryUdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                MyUdf CategoryUdf = UdfManager.GetMyUdfByID(udfX, CategoryUdfID);
                                if (CategoryUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", CategoryUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Company" ||
                                    mergeFieldNoSpace == "Mr/Ms" ||
                                    mergeFieldNoSpace == "FirstName" ||
                                    mergeFieldNoSpace == "MiddleName" ||
                                    mergeFieldNoSpace == "LastName" ||
                                    mergeFieldNoSpace == "Position" ||
                                    mergeFieldNoSpace == "Salutation" ||
                                    mergeFieldNoSpace == "ReportsTo" ||
                                    mergeFieldNoSpace == "Territory" ||
                                    mergeFieldNoSpace == "TerritoryStatus")
                            {
                                // Name and territory tokens depend on the entry's concrete type,
                                // and each type fills only the fields it has. An entry that
                                // matches none of the four type checks leaves all of these tokens
                                // in content.
                                if (MaxData.IsCompany(abItem))
                                {
                                    // A company has no personal fields, so Mr/Ms, first, middle
                                    // and last name, position, salutation and reports-to are all
                                    // replaced with empty strings.
                                    Company CompanyItem = (Company)abItem;
                                    if (mergeFieldNoSpace == "Company")
                                    {
                                        if (CompanyItem.CompanyName != null)
                                            content = content.Replace("[" + mergeField + "]", CompanyItem.CompanyName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Mr/Ms")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "FirstName")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "MiddleName")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "LastName")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Position")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Salutation")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "ReportsTo")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Territory")
                                    {
                                        if (CompanyItem.Territory != null)
                                        {
                                            // Reads the option list for the territory field and
                                            // inserts the display text of the option whose
                                            // FieldValue equals the stored value. If no option
                                            // matches, the token stays in content.
                                            OptionList list = optAccess.ReadList(CompanyItem.Territory);
                                            foreach (Option op in list)
                                            {
                                                if (op.FieldValue == CompanyItem.Territory.Value)
                                                {
                                                    content = content.Replace("[" + mergeField + "]", op.DisplayValue);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            content = content.Replace("[" + mergeField + "]", "");
                                        }
                                    }
                                    else if (mergeFieldNoSpace == "TerritoryStatus")
                                    {
                                        // The stored status is passed as text to
                                        // GetTerritoryStatusString, and the string it returns is
                                        // inserted.
                                        if (CompanyItem.TerritoryStatus != null)
                                            content = content.Replace("[" + mergeField + "]", Territory.GetTerritoryStatusString(CompanyItem.TerritoryStatus.ToString()));
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                }
                                else if (MaxData.IsIndividual(abItem))
                                {
                                    // Individuals fill Mr/Ms, the name fields, position and
                                    // salutation from their own properties. ReportsTo is always
                                    // blanked for them.
                                    Individual IndividualItem = (Individual)abItem;
                                    if (mergeFieldNoSpace == "Company")
                                    {
                                        if (IndividualItem.CompanyName != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.CompanyName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Mr/Ms")
                                    {
                                        if (IndividualItem.MrMs != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.MrMs.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "FirstName")
                                    {
                                        if (IndividualItem.FirstName != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.FirstName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "MiddleName")
                                    {
                                        if (IndividualItem.MiddleName != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.MiddleName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "LastName")
                                    {
                                        if (IndividualItem.LastName != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.LastName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Position")
                                    {
                                        if (IndividualItem.Position != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.Position.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Salutation")
                                    {
                                        if (IndividualItem.Salutation != null)
                                            content = content.Replace("[" + mergeField + "]", IndividualItem.Salutation.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "ReportsTo")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Territory")
                                    {
                                        if (IndividualItem.Territory != null)
                                        {
                                            // Same option list match as for companies. A stored
                                            // value with no matching option leaves the token
                                            // unreplaced.
                                            OptionList list = optAccess.ReadList(IndividualItem.Territory);
                                            foreach (Option op in list)
                                            {
                                                if (op.FieldValue == IndividualItem.Territory.Value)
                                                {
                                                    content = content.Replace("[" + mergeField + "]", op.DisplayValue);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            content = content.Replace("[" + mergeField + "]", "");
                                        }
                                    }
                                    else if (mergeFieldNoSpace == "TerritoryStatus")
                                    {
                                        if (IndividualItem.TerritoryStatus != null)
                                            content = content.Replace("[" + mergeField + "]", Territory.GetTerritoryStatusString(IndividualItem.TerritoryStatus.ToString()));
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                }
                                else if (MaxData.IsContact(abItem))
                                {
                                    // Contacts keep the personal fields and resolve ReportsTo
                                    // through another entry. They have no territory, so both
                                    // territory tokens are blanked.
                                    Contact ContactItem = (Contact)abItem;
                                    if (mergeFieldNoSpace == "Company")
                                    {
                                        if (ContactItem.CompanyName != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.CompanyName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Mr/Ms")
                                    {
                                        if (ContactItem.MrMs != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.MrMs.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "FirstName")
                                    {
                                        if (ContactItem.FirstName != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.FirstName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "MiddleName")
                                    {
                                        if (ContactItem.MiddleName != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.MiddleName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "LastName")
                                    {
                                        if (ContactItem.LastName != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.LastName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Position")
                                    {
                                        if (ContactItem.Position != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.Position.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Salutation")
                                    {
                                        if (ContactItem.Salutation != null)
                                            content = content.Replace("[" + mergeField + "]", ContactItem.Salutation.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "ReportsTo")
                                    {
                                        // ReportsTo holds the key of another address book entry,
                                        // and that entry's full name is inserted. Any failure in
                                        // the lookup is swallowed and leaves reportsto empty, so
                                        // the token is still removed.
                                        if (ContactItem.ReportsTo != null)
                                        {
                                            string reportsto = "";
                                            try
                                            {
                                                AbEntry AbItem = MaxData.getEntryByKey(abAccess, ContactItem.ReportsTo.Value);
                                                reportsto = AbItem.FullName.Value;
                                            }
                                            catch { }
                                            content = content.Replace("[" + mergeField + "]", reportsto);
                                        }
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Territory")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "TerritoryStatus")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                }
                                else if (MaxData.IsDefaultEntry(abItem))
                                {
                                    // Default entries fill only company, Mr/Ms, reports-to and the
                                    // territory tokens. First, middle and last name, position and
                                    // salutation have no branch here, so those tokens stay in
                                    // content for this type.
                                    DefaultEntry DefaultEntryItem = (DefaultEntry)abItem;
                                    if (mergeFieldNoSpace == "Company")
                                    {
                                        if (DefaultEntryItem.CompanyName != null)
                                            content = content.Replace("[" + mergeField + "]", DefaultEntryItem.CompanyName.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Mr/Ms")
                                    {
                                        if (DefaultEntryItem.MrMs != null)
                                            content = content.Replace("[" + mergeField + "]", DefaultEntryItem.MrMs.ToString());
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "ReportsTo")
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                    else if (mergeFieldNoSpace == "Territory")
                                    {
                                        if (DefaultEntryItem.Territory != null)
                                        {
                                            // Same option list match as for companies and
                                            // individuals.
                                            OptionList list = optAccess.ReadList(DefaultEntryItem.Territory);
                                            foreach (Option op in list)
                                            {
                                                if (op.FieldValue == DefaultEntryItem.Territory.Value)
                                                {
                                                    content = content.Replace("[" + mergeField + "]", op.DisplayValue);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            content = content.Replace("[" + mergeField + "]", "");
                                        }
                                    }
                                    else if (mergeFieldNoSpace == "TerritoryStatus")
                                    {
                                        if (DefaultEntryItem.TerritoryStatus != null)
                                            content = content.Replace("[" + mergeField + "]", Territory.GetTerritoryStatusString(DefaultEntryItem.TerritoryStatus.ToString()));
                                        else
                                            content = content.Replace("[" + mergeField + "]", "");
                                    }
                                }
                            }
                            else if (mergeFieldNoSpace == "DoNotSolicitBy")
                            {
                                // Do-not-solicit uses the same prefixed ID lookup in udfX as the
                                // accounting link and category fields.
                                int DoNotSolicitByUdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                MyUdf DoNotSolicitByUdf = UdfManager.GetMyUdfByID(udfX, DoNotSolicitByUdfID);
                                if (DoNotSolicitByUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", DoNotSolicitByUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "EmailAddress" || mergeFieldNoSpace == "EmailAddressDefault")
                            {
                                if (abItem.EmailAddress1 != null)
                                    content = content.Replace("[" + mergeField + "]", Server.HtmlEncode(abItem.EmailAddress1.ToString()));
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "EmailAddress2")
                            {
                                // The second and third addresses come from udfList rather than
                                // udfX, by the ID after the prefix. They are HTML-encoded like the
                                // first address.
                                int EmailAddress2UdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                MyUdf EmailAddress2Udf = UdfManager.GetMyUdfByID(udfList, EmailAddress2UdfID);
                                if (EmailAddress2Udf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", Server.HtmlEncode(EmailAddress2Udf.definition.Field.ToString()));
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "EmailAddress3")
                            {
                                int EmailAddress3UdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                MyUdf EmailAddress3Udf = UdfManager.GetMyUdfByID(udfList, EmailAddress3UdfID);
                                if (EmailAddress3Udf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", Server.HtmlEncode(EmailAddress3Udf.definition.Field.ToString()));
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "EmailDescription" || mergeFieldNoSpace == "EmailAddressDefaultDescription")
                            {
                                // The description tokens are inserted without HTML encoding,
                                // unlike the addresses themselves.
                                if (abItem.EmailAddress1Description != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.EmailAddress1Description.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "EmailDescription2")
                            {
                                if (abItem.EmailAddress2Description != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.EmailAddress2Description.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "EmailDescription3")
                            {
                                if (abItem.EmailAddress3Description != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.EmailAddress3Description.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Fax")
                            {
                                // The fax token is filled from Phone2.
                                if (abItem.Phone2 != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.Phone2.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "FullAccess")
                            {
                                // Owner is tried first as a user ID and then as a group ID. If
                                // neither is found, the localised public label is inserted. Owner
                                // itself must be non-null, because its Value is read directly.
                                User user = userAccess.GetUser(abItem.Owner.Value);
                                if (user != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", user.DisplayName);
                                }
                                else
                                {
                                    Group group = groupAccess.GetGroup(abItem.Owner.Value);
                                    if (group != null)
                                    {
                                        content = content.Replace("[" + mergeField + "]", group.Name.ToString());
                                    }
                                    else
                                    {
                                        content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_ABOOK_PUBLIC"));
                                    }
                                }
                            }
                            else if (mergeFieldNoSpace == "IDentification")
                            {
                                // GetIDentification is called twice, once for the null test and
                                // once for the value that is inserted.
                                if (MaxData.GetIDentification(abItem) != null)
                                    content = content.Replace("[" + mergeField + "]", MaxData.GetIDentification(abItem));
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "LeadStatus")
                            {
                                // LeadStatus reads a fixed custom field ID from udfList instead of
                                // the ID carried in FieldValue.
                                MyUdf LeadStatusUdf = UdfManager.GetMyUdfByID(udfList, 57998);
                                if (LeadStatusUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", LeadStatusUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "MaxExchangeDistribution")
                            {
                                // Contacts always get an empty string for this field, and other
                                // types read it from udfX by the prefixed ID. The branch is
                                // reached only when the display name set by CorrectFieldNames,
                                // with spaces removed, equals "MaxExchangeDistribution".
                                if (!MaxData.IsContact(abItem))
                                {
                                    int MaxExchangeDistributionUdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                    MyUdf MaxExchangeDistributionUdf = UdfManager.GetMyUdfByID(udfX, MaxExchangeDistributionUdfID);
                                    if (MaxExchangeDistributionUdf.definition.Field != null)
                                    {
                                        content = content.Replace("[" + mergeField + "]", MaxExchangeDistributionUdf.definition.Field.ToString());
                                    }
                                    else
                                    {
                                        content = content.Replace("[" + mergeField + "]", "");
                                    }
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Name")
                            {
                                // Name is filled from the entry's FullName.
                                if (abItem.FullName != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.FullName.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Partner")
                            {
                                string partners = "";
                                Hashtable htAbKeys = new Hashtable();
                                // Only the first partner returned by ReadPartnerList is inserted.
                                // With no partners, the token becomes an empty string.
                                AbEntryList partnerList = abAccess.ReadPartnerList(abItem, ref htAbKeys);
                                if (partnerList.Count > 0)
                                    partners = MaxData.getEntryName(partnerList[0]);
                                content = content.Replace("[" + mergeField + "]", partners);
                            }
                            else if (mergeFieldNoSpace == "ExternalSiteLoginID" || mergeFieldNoSpace == "VisitorID")
                            {
                                // ExternalSiteLoginID and VisitorID both read the same fixed
                                // custom field ID from udfX.
                                MyUdf ExternalSiteLoginIDUdf = UdfManager.GetMyUdfByID(udfX, 60035);
                                if (ExternalSiteLoginIDUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", ExternalSiteLoginIDUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Private")
                            {
                                // A null or empty owner value counts as public, and any owner
                                // makes the entry private. Both labels come from strResMgr.
                                if (string.IsNullOrEmpty(abItem.Owner.Value))
                                    content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_ABOOK_PUBLIC"));
                                else
                                    content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_ABOOK_PRIVATE"));
                            }
                            else if (mergeFieldNoSpace == "ExternalSitePIN")
                            {
                                // The external site PIN is filled from PortalPin.
                                if (abItem.PortalPin != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.PortalPin.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "ReadAccess")
                            {
                                // Same user, then group, then public lookup as FullAccess, applied
                                // to the ReadAccess value. ReadAccess must be non-null.
                                User user = userAccess.GetUser(abItem.ReadAccess.Value);
                                if (user != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", user.DisplayName);
                                }
                                else
                                {
                                    Group group = groupAccess.GetGroup(abItem.ReadAccess.Value);
                                    if (group != null)
                                    {
                                        content = content.Replace("[" + mergeField + "]", group.Name.ToString());
                                    }
                                    else
                                    {
                                        content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_ABOOK_PUBLIC"));
                                    }
                                }
                            }
                            else if (mergeFieldNoSpace == "SalesLead")
                            {
                                // Only a LeadStatus value of exactly 1 gives the yes text. Any
                                // other value, including 0, gives the no text, and a null
                                // LeadStatus blanks the token.
                                if (abItem.LeadStatus != null)
                                {
                                    if (abItem.LeadStatus.Value == 1)
                                        content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"));
                                    else
                                        content = content.Replace("[" + mergeField + "]", strResMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"));
                                }
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "State/Province")
                            {
                                // CurrentAddress must exist, because only its StateProvince is
                                // null-checked. Zip/PostalCode below relies on the same rule.
                                if (abItem.CurrentAddress.StateProvince != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.CurrentAddress.StateProvince.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Website")
                            {
                                // Website reads from udfList by the prefixed ID, like the second
                                // and third email addresses.
                                int WebsiteUdfID = System.Convert.ToInt32(option.FieldValue.Substring(2));
                                MyUdf WebsiteUdf = UdfManager.GetMyUdfByID(udfList, WebsiteUdfID);
                                if (WebsiteUdf.definition.Field != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", WebsiteUdf.definition.Field.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Zip/PostalCode")
                            {
                                if (abItem.CurrentAddress.ZipCode != null)
                                    content = content.Replace("[" + mergeField + "]", abItem.CurrentAddress.ZipCode.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else
                            {
                                // Any other field is read by its name without spaces through
                                // FieldFullValueSpecial. A null result leaves the token in content
                                // untouched.
                                string fieldFullValueSpecial = abItem.FieldFullValueSpecial(mergeFieldNoSpace);
                                if (fieldFullValueSpecial != null)
                                    content = content.Replace("[" + mergeField + "]", fieldFullValueSpecial);
                            }
                        
                        }
                    }

                }
                // This runs even when no entry was found, using the udfList read for the key, so
                // custom field tokens are still filled.
                MergeUDF(ref content, udfList);
            }


        }

        /// <summary>
        /// Case pass: reads the case by key and fills case tokens from the case merge field list,
        /// renamed with owner type 3, then merges udfList. Unlike the address book pass, tabs are
        /// not removed from DisplayValue and CorrectFieldNames is not applied to the list.
        /// </summary>
        private void MergeAgainstCSCase(ref string content, string csCaseKey)
        {
            string mergeField = "";
            string mergeFieldNoSpace = "";
            OptionList fieldList = null;

            if (csCaseKey != null && csCaseKey != "")
            {
                // Only the first case returned by the key search is used.
                CSCaseList caseList = caseAccess.ReadList(Search.KEY(csCaseKey));
                // The custom field lists are read with the key passed in, before the case is known
                // to exist, so MergeUDF below runs even when no case matches.
                UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionAndUdfList(csCaseKey, true);

                UdfDefinitionList udfX = dfAccess.ReadUdfDefinitionAndUdfList(csCaseKey, true);

                if (caseList.Count > 0)
                {
                    CSCase caseItem = caseList[0];
                    fieldList = Column.GetCSCaseMergeFieldList(null);
                    foreach (Option option in fieldList)
                    {
                        // Type 3 renaming gives some case tokens their own names. For example,
                        // "Categories" becomes "[Case Categories]" and "Created By" becomes "[Case
                        // Creator]", while the branch still tests the original name without
                        // spaces, such as "CreatedBy".
                        mergeField = RenameMergeField(3, option.DisplayValue);
                        mergeFieldNoSpace = option.DisplayValue.Replace(" ", "");
                        if (content.Contains("[" + mergeField + "]"))
                        {
                            // Only spaces are removed to build the branch key, so the '#' stays
                            // and the display name must reduce to exactly "Article#".
                            if (mergeFieldNoSpace == "Article#")
                            {
                                if (caseItem.ArticleNumber != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.ArticleNumber.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "AssignedTo")
                            {
                                // AssignedTo, CaseOwner, Creator, ResolvedBy and ModifiedBy hold
                                // user IDs. Each is looked up with GetUser, and an unknown user
                                // blanks the token. The property itself is dereferenced without a
                                // null check.
                                User AssignedToUser = userAccess.GetUser(caseItem.AssignedTo.Value);
                                if (AssignedToUser != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", AssignedToUser.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "BillingType")
                            {
                                // The billing type token is filled from FeeTypeName.
                                if (caseItem.FeeTypeName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.FeeTypeName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseFee")
                            {
                                if (caseItem.Fee != null)
                                {
                                    // The fee is turned into text with ToString rather than
                                    // ToFriendlyString, unlike the dates and custom field values.
                                    content = content.Replace("[" + mergeField + "]", caseItem.Fee.Value.ToString());
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseOrigin")
                            {
                                if (caseItem.OriginName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.OriginName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseOwner")
                            {
                                User CaseOwner = userAccess.GetUser(caseItem.CaseOwner.Value);
                                if (CaseOwner != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", CaseOwner.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseQueue")
                            {
                                if (caseItem.QueueName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.QueueName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseReason")
                            {
                                if (caseItem.ReasonName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.ReasonName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CaseType")
                            {
                                if (caseItem.TypeName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.TypeName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Categories")
                            {
                                string strPrdName = "";
                                string strCategoryName = "";
                                // ReadProductAndCategory fills both names through ref parameters.
                                // This branch uses only the category, and the Products/Services
                                // branch calls it again for the product.
                                caseAccess.ReadProductAndCategory(caseItem.Key, ref strPrdName, ref strCategoryName);
                                if (!string.IsNullOrEmpty(strCategoryName))
                                    content = content.Replace("[" + mergeField + "]", strCategoryName);
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Company/Individual")
                            {
                                // Company/Individual is filled from the case's ParentName.
                                if (caseItem.ParentName != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.ParentName.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "CreatedBy")
                            {
                                User CreatedBy = userAccess.GetUser(caseItem.Creator.Value);
                                if (CreatedBy != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", CreatedBy.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CreationDate")
                            {
                                // Case dates are formatted with ToFriendlyString. A null date
                                // blanks the token.
                                if (caseItem.CreationDate != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.CreationDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "IDentification")
                            {
                                // For cases, the IDentification token is filled from ClientId.
                                if (caseItem.ClientId != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.ClientId.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Follow-UpDeadline")
                            {
                                // The follow-up deadline token is filled from DeadlineDate.
                                if (caseItem.DeadlineDate != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.DeadlineDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Priority")
                            {
                                if (caseItem.PriorityName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.PriorityName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Products/Services")
                            {
                                string strPrdName = "";
                                string strCategoryName = "";
                                // A second read of the same product and category pair. Here only
                                // the product name is used, and an empty name blanks the token.
                                caseAccess.ReadProductAndCategory(caseItem.Key, ref strPrdName, ref strCategoryName);
                                if (!string.IsNullOrEmpty(strPrdName))
                                    content = content.Replace("[" + mergeField + "]", strPrdName);
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "ResolutionDate")
                            {
                                if (caseItem.ResolvedDate != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.ResolvedDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "ResolvedBy")
                            {
                                User ResolvedBy = userAccess.GetUser(caseItem.ResolvedBy.Value);
                                if (ResolvedBy != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", ResolvedBy.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "LastModifiedDate")
                            {
                                if (caseItem.LastModifyDate != null)
                                    content = content.Replace("[" + mergeField + "]", caseItem.LastModifyDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "ModifiedBy")
                            {
                                User ModifiedBy = userAccess.GetUser(caseItem.ModifiedBy.Value);
                                if (ModifiedBy != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", ModifiedBy.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Severity")
                            {
                                if (caseItem.SeverityName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.SeverityName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Status")
                            {
                                if (caseItem.StatusName != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", caseItem.StatusName.Value);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else
                            {
                                // Any other case field is read by its name without spaces. A null
                                // result leaves the token untouched.
                                string fieldFullValueSpecial = caseItem.FieldFullValueSpecial(mergeFieldNoSpace);
                                if (fieldFullValueSpecial != null)
                                    content = content.Replace("[" + mergeField + "]", fieldFullValueSpecial);
                            }
                        }
                    }
                }
                // This runs whether or not a case matched the key.
                MergeUDF(ref content, udfList);
            }

        }

        /// <summary>
        /// Opportunity pass with the same structure as the case pass, using owner type 2 renaming.
        /// Categories and products come from dfAccess as joined strings. Competitor and partner
        /// names are joined with "; ", and ConfidenceRating is read from udfX.
        /// </summary>
        private void MergeAgainstOpportunity(ref string content, string oppKey)
        {
            string mergeField = "";
            string mergeFieldNoSpace = "";
            OptionList fieldList = null;

            if (oppKey != null && oppKey != "")
            {
                // Only the first opportunity returned by the key search is used. Both custom field
                // lists are read with oppKey, even when nothing is found.
                OpportunityList oppList = oppAccess.ReadList(Search.KEY(oppKey));
                UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionAndUdfList(oppKey, true);
                UdfDefinitionList udfX = dfAccess.ReadUdfDefinitionAndUdfList(oppKey, true);

                if (oppList.Count > 0)
                {
                    Opportunity oppItem = oppList[0];
                    fieldList = Column.GetOpportunityMergeFieldList(null);

                    foreach (Option option in fieldList)
                    {
                        // Type 2 renaming changes "IDentification" to "[Opportunity Id]",
                        // "Categories" to "[Opportunity Categories]" and "Contact Name" to
                        // "[Opportunity Contact Name]". These tokens therefore differ from the
                        // address book token [IDentification], which keeps its name.
                        mergeField = RenameMergeField(2, option.DisplayValue);
                        mergeFieldNoSpace = option.DisplayValue.Replace(" ", "");
                        if (content.Contains("[" + mergeField + "]"))
                        {
                            if (mergeFieldNoSpace == "Categories")
                            {
                                // GetFieldValue is given a fixed field ID, the opportunity key and
                                // ", " as its separator argument. A null or empty result blanks
                                // the token.
                                string OpportunityCategories = dfAccess.GetFieldValue(60025, oppItem.Key, ", ");
                                if (!string.IsNullOrEmpty(OpportunityCategories))
                                    content = content.Replace("[" + mergeField + "]", OpportunityCategories);
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CloseDate")
                            {
                                if (oppItem.CloseDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.CloseDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Company/Individual")
                            {
                                if (oppItem.ParentName != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.ParentName.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "CompetitorsinthisOpportunity")
                            {
                                string Competitor = "";
                                Hashtable htAbKeys = new Hashtable();
                                // All competitor names are joined with "; " and the trailing
                                // separator is trimmed.
                                AbEntryList competitorList = oppAccess.ReadCompetitorList(oppItem, ref htAbKeys);
                                if (competitorList.Count > 0)
                                {
                                    foreach (AbEntry abitem in competitorList)
                                    {
                                        Competitor += MaxData.getEntryName(abitem) + "; ";
                                    }
                                    // TrimEnd removes every trailing ';' or ' ' character, not the
                                    // exact separator. Names A and B give "A; B; " and then "A;
                                    // B", and a last name that itself ends in a space or semicolon
                                    // also loses those characters.
                                    Competitor = Competitor.TrimEnd("; ".ToCharArray());
                                }
                                content = content.Replace("[" + mergeField + "]", Competitor);
                            }
                            else if (mergeFieldNoSpace == "CompletionReason")
                            {
                                if (oppItem.ReasonName != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.ReasonName.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "ConfidenceRating")
                            {
                                // This lookup tests the returned object for null and inserts its
                                // DisplayValue, unlike the address book lookups, which read
                                // definition.Field.
                                MyUdf ConfidenceRatingUdf = UdfManager.GetMyUdfByID(udfX, 60045);
                                if (ConfidenceRatingUdf != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", ConfidenceRatingUdf.DisplayValue);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "Creator")
                            {
                                User Creator = userAccess.GetUser(oppItem.Creator.Value);
                                if (Creator != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", Creator.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "CreationDate")
                            {
                                if (oppItem.CreationDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.CreationDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Description")
                            {
                                if (oppItem.Comment != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.Comment.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "IDentification")
                            {
                                // For opportunities, IDentification is filled from OpportunityId,
                                // under the renamed token [Opportunity Id].
                                if (oppItem.OpportunityId != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.OpportunityId.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "LastModifiedDate")
                            {
                                if (oppItem.LastModifyDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.LastModifyDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "ModifiedBy")
                            {
                                User ModifiedBy = userAccess.GetUser(oppItem.ModifiedBy.Value);
                                if (ModifiedBy != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", ModifiedBy.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "OpportunityLeader")
                            {
                                // The opportunity leader is looked up from TeamLeader as a user
                                // ID. An unknown user blanks the token.
                                User OpportunityLeader = userAccess.GetUser(oppItem.TeamLeader.Value);
                                if (OpportunityLeader != null)
                                {
                                    content = content.Replace("[" + mergeField + "]", OpportunityLeader.DisplayName);
                                }
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "PartnersinthisOpportunity")
                            {
                                string Partners = "";
                                Hashtable htAbKeys = new Hashtable();
                                // Partners use the same join and trim as competitors, and every
                                // partner is listed, unlike the single partner in the address book
                                // pass.
                                AbEntryList partnerList = oppAccess.ReadPartnerList(oppItem, ref htAbKeys);
                                if (partnerList.Count > 0)
                                {
                                    foreach (AbEntry abitem in partnerList)
                                    {
                                        Partners += MaxData.getEntryName(abitem) + "; ";
                                    }
                                    Partners = Partners.TrimEnd("; ".ToCharArray());
                                }
                                content = content.Replace("[" + mergeField + "]", Partners);
                            }
                            else if (mergeFieldNoSpace == "Products/Services")
                            {
                                // Products use the same GetFieldValue call as categories, with a
                                // different fixed field ID.
                                string OpportunityProducts = dfAccess.GetFieldValue(60028, oppItem.Key, ", ");
                                if (!string.IsNullOrEmpty(OpportunityProducts))
                                    content = content.Replace("[" + mergeField + "]", OpportunityProducts);
                                else
                                {
                                    content = content.Replace("[" + mergeField + "]", "");
                                }
                            }
                            else if (mergeFieldNoSpace == "ProjectedCloseDate")
                            {
                                if (oppItem.EstimatedCloseDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.EstimatedCloseDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Revenue")
                            {
                                // Revenue is filled from ActualRevenue, turned into text with
                                // ToString.
                                if (oppItem.ActualRevenue != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.ActualRevenue.Value.ToString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Stage")
                            {
                                // The Stage token is filled from Rating.
                                if (oppItem.Rating != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.Rating.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "StartDate")
                            {
                                if (oppItem.StartDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.StartDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Status")
                            {
                                if (oppItem.StatusName != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.StatusName.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "Strategy")
                            {
                                if (oppItem.StrategyName != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.StrategyName.Value);
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else if (mergeFieldNoSpace == "UserCloseDate")
                            {
                                // UserCloseDate is filled from DisplayCloseDate, separate from the
                                // CloseDate branch above.
                                if (oppItem.DisplayCloseDate != null)
                                    content = content.Replace("[" + mergeField + "]", oppItem.DisplayCloseDate.ToFriendlyString());
                                else
                                    content = content.Replace("[" + mergeField + "]", "");
                            }
                            else
                            {
                                // Any other opportunity field is read by its name without spaces.
                                // A null result leaves the token untouched.
                                string fieldFullValueSpecial = oppItem.FieldFullValueSpecial(mergeFieldNoSpace);
                                if (fieldFullValueSpecial != null)
                                    content = content.Replace("[" + mergeField + "]", fieldFullValueSpecial);
                            }
                        }
                    }
                }
                // This runs whether or not an opportunity matched the key.
                MergeUDF(ref content, udfList);
            }

        }

        #region MergeUDF
        /// <summary>
        /// Replaces custom field tokens for every definition in the list. A definition with an
        /// empty folder matches "[FieldName]", and one with a folder matches "[Folder\FieldName]";
        /// for example, folder "Sales" and field "Region" give "[Sales\Region]". A present value is
        /// inserted through ToFriendlyString, and a null value blanks the token.
        /// </summary>
        private void MergeUDF(ref string content, UdfDefinitionList udfDefList)
        {
            string folder;
            string fieldname;

            foreach (UdfDefinition udfDef in udfDefList)
            {
                folder = udfDef.Folder;
                fieldname = udfDef.FieldName;
                // Contains guards each Replace, so definitions whose token is absent are never
                // formatted. The folder is compared with "" exactly.
                if (folder == "" && content.Contains("[" + fieldname + "]"))
                {
                    if (udfDef.Field != null)
                    {
                        content = content.Replace("[" + fieldname + "]", udfDef.Field.ToFriendlyString());
                    }
                    else
                    {
                        content = content.Replace("[" + fieldname + "]", "");
                    }
                }
                else if (content.Contains("[" + folder + "\\" + fieldname + "]"))
                {
                    if (udfDef.Field != null)
                    {
                        content = content.Replace("[" + folder + "\\" + fieldname + "]", udfDef.Field.ToFriendlyString());
                    }
                    else
                    {
                        content = content.Replace("[" + folder + "\\" + fieldname + "]", "");
                    }
                }
            }
        }
        #endregion

        #region RenameMergeField
        /// <summary>
        /// Maps a field's display name to its token text for owner type 1 (address book entry, left
        /// unchanged), 2 (opportunity) or 3 (case). Any other type also returns the name unchanged.
        /// Replace works on substrings and the calls are chained, so a name containing one of these
        /// words anywhere is rewritten; for example, "Products/Services" under type 3 becomes "Case
        /// Products Services". The method is public and static and needs no page instance.
        /// </summary>
        public static string RenameMergeField(int ownerType, string field)
        {
            string renamedField = field;

            switch (ownerType)
            {
                case 1: //abEntry
                    break;
                case 2: //opp
                    // Each Replace runs on the result of the one before. None of the replacement
                    // texts contains a later pattern, so no name is rewritten twice.
                    renamedField = renamedField
                        .Replace("Categories", "Opportunity Categories")
                        .Replace("Contact Name", "Opportunity Contact Name")
                        .Replace("IDentification", "Opportunity Id")
                        .Replace("Products/Services", "Opportunity Products Services");
                    break;
                case 3: //case
                    renamedField = renamedField
                        .Replace("Categories", "Case Categories")
                        .Replace("Created By", "Case Creator")
                        .Replace("Products/Services", "Case Products Services");
                    break;
            }
            return renamedField;
        }
        #endregion

        #region CorrectFieldNames
        /// <summary>
        /// Finds the first option whose FieldValue is "U.59900" and replaces it with a new option
        /// whose display name is read from a detail field access. The new option keeps the list ID
        /// and the same FieldValue but is appended at the end, so it moves to the last position. A
        /// list without such an option is left unchanged.
        /// </summary>
        internal static void CorrectFieldNames(System.Web.UI.Page oPage, ref OptionList oFieldList)
        {
            for (int i = 0; i < oFieldList.Count; i++)
            {
                Option tempOption = oFieldList[i];
                // A zero result from CompareTo means the value equals "U.59900".
                if (tempOption.FieldValue.CompareTo("U.59900") == 0)
                {
                    // As a static method it cannot use the instance fields, so it builds its own
                    // detail field access from Session["maxAb"] and Session["loginString"]. Both
                    // must be present, or this line throws.
                    DetailFieldAccess oDetailFieldAccess =
                                          ((AddressBookMaster)oPage.Session["maxAb"]).
                                              CreateDetailFieldAccess(oPage.Session["loginString"].ToString());
                    // The culture is set before the name is read, as in ConvertMergeFieldToValue.
                    oDetailFieldAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                    Option newOption =
                        new Option(tempOption.OptionListId,
                                   oDetailFieldAccess.ReadMaxExchangeDistributionFieldName(),
                                   "U.59900", "4");

                    // Returning right after the swap stops the loop from reaching the appended
                    // option again at the end of the list.
                    oFieldList.RemoveAt(i);
                    oFieldList.Add(newOption);
                    return;
                }
            }
        }
        #endregion
    }
}
