/*
 * Serves an ASP.NET endpoint that answers with XML for mail merge. Depending on the request query
 * parameter, it does one of three things: lists the merge fields available for an address-book
 * entry, opportunity, case or user; records a "Letter Printed" note; or resolves merge-field
 * values for one record. Page_Load reads the query, takes the login string from the query or from
 * session, dispatches, and writes the result as an inline XML response. GenerateFieldListXml
 * encodes UDF folder and name pairs into prefixed field names. GenerateMergeFieldXml decodes them
 * back to type ids, loads the record and its closest contact through GetEntry, and merges each
 * field through Column.MergeData, falling back to MergeCurrentUserData. Most failures are
 * swallowed, and the caller gets whatever XML was built so far.
 */
using System;
using System.Collections;
using System.Web;
using System.Xml;
using Valraria.Data;
using Valraria.Portal.Shared;

namespace Valraria.Employee.Services
{
    /// <summary>
    /// Implementing IRequiresSessionState makes Session usable, which Page_Load needs for persist
    /// mode and GenerateMergeFieldXml needs to store the logged-in user.
    /// </summary>
    public class Merge : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region Private Methods
        /// <summary>
        /// Loads the record named by key, choosing the access object by the kind of object the key
        /// identifies, and returns the first row of a full read. closestContact is the entry itself
        /// for address-book kinds; for an opportunity or case it is the entry at ContactKey, or at
        /// ParentKey when ContactKey is empty. If nothing is found it is left as the caller passed
        /// it. ds gets the data set built from the list that was read. When the key matches no
        /// handled kind or the read returns no rows, the result is a fresh empty AbEntry and ds
        /// stays null.
        /// </summary>
        private MxAbObject GetEntry(string loginString, string key, ArrayList typeIdList, ref AbEntry closestContact, out System.Data.DataSet ds)
        {
            MxAbObject entry = new AbEntry();
            AddressBookMaster masterAccess = new AddressBookMaster();
            // The key is parsed once so each branch can test which object kind it refers to.
            MxKey mxkey = new MxKey(key);
            ColumnSetupAccess setupAccess = masterAccess.CreateColumnSetupAccess(loginString);
            // ds is an out parameter, so it needs a value on every path; it stays null when no
            // branch reads a row.
            ds = null;

            switch (true)
            {
                case true:
                    if (mxkey.IsForObject("AbEntry") || mxkey.IsForObject("Company") || mxkey.IsForObject("Individual") || mxkey.IsForObject("Contact"))
                    {
                        AbEntryAccess abentryAccess = masterAccess.CreateAbEntryAccess(loginString);
                        // Both the master read and any contact read pass the same typeIdList built
                        // by GenerateMergeFieldXml, and only element 0 of the result is used.
                        AbEntryList entryList = abentryAccess.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                        if (entryList.Count > 0)
                        {
                            entry = entryList[0];
                            // Here master and closest contact are the same object.
                            // GenerateMergeFieldXml then sees equal keys and blanks the master, so
                            // merging reads only this record.
                            closestContact = entryList[0];
                            ds = setupAccess.GetAbEntryPartnerDataSet(entryList);
                        }
                    }
                    else if (mxkey.IsForObject("Opportunity"))
                    {
                        // NOTE: we need to retrieve the Opportunity entry together with the data set of its partners and competitors
                        OpportunityAccess oppAccess = masterAccess.CreateOpportunityAccess(loginString);
                        OpportunityList oppList = oppAccess.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                        if (oppList.Count > 0)
                        {
                           
                            Opportunity opp = oppList[0];
                            entry = opp;
                            // The data set comes from the opportunity list, not from the contact
                            // read below, so partner and competitor data always follow the master
                            // record.
                            ds = setupAccess.GetOppEntryPartnerAndCompetitorDataSet(oppList);

                            // we need to also set the closest contact in this case, by looking 
                            // at the contact link on the opportunity entry, or if that's not set then use the company link

                            string contactKey = opp.ContactKey.Value;
                            // Example: an opportunity with an empty ContactKey but a company
                            // ParentKey is merged against that company's entry. If both keys are
                            // empty, no contact read happens.
                            if (contactKey.Length == 0)
                            {
                                contactKey = opp.ParentKey;
                            }
                            if (0 < contactKey.Length)
                            {
                                AbEntryAccess abentryAccess = masterAccess.CreateAbEntryAccess(loginString);
                                // A key that finds no entry leaves closestContact unchanged, so
                                // GenerateMergeFieldXml keeps the empty AbEntry it passed in.
                                AbEntryList entryList = abentryAccess.ReadListFull(Valraria.Employee.Search.KEY(contactKey), typeIdList, 0);
                                if (entryList.Count > 0)
                                {
                                    closestContact = entryList[0];
                                }
                            }

                        }

                    }
                    else if (mxkey.IsForObject("CSCase"))
                    {
                        CSCaseAccess caseAccess = masterAccess.CreateCSCaseAccess(loginString);
                        // The case branch follows the opportunity branch step for step; only the
                        // access object and the data-set call differ.
                        CSCaseList caseList = caseAccess.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                        if (caseList.Count > 0)
                        {
                            CSCase mxCase = caseList[0];
                            entry = mxCase;
                            ds = setupAccess.GetCsEntryPartnerDataSet(caseList);
                            // we need to also set the closest contact in this case, by looking 
                            // at the contact link on the case entry, or if that's not set then use the company link
                            string contactKey = mxCase.ContactKey.Value;
                            if (contactKey.Length == 0)
                            {
                                // As with opportunities, the case's ParentKey is used only when
                                // its ContactKey is empty.
                                contactKey = mxCase.ParentKey;
                            }
                            if (0 < contactKey.Length)
                            {
                                AbEntryAccess abentryAccess = masterAccess.CreateAbEntryAccess(loginString);
                                AbEntryList entryList = abentryAccess.ReadListFull(Valraria.Employee.Search.KEY(contactKey), typeIdList, 0);
                                if (entryList.Count > 0)
                                {
                                    closestContact = entryList[0];
                                }
                            }
                        }
                    }

                    // The switch has a single case that always matches, so this break just leaves
                    // the block with whatever the matching branch set.
                    break;
            }

            return entry;
        }
        /// <summary>
        /// Produces an AbEntries root holding one AbEntry element with one attribute per requested
        /// field. The first pass over the comma-separated field list turns UDF merge names into
        /// "U.&lt;typeId&gt;" entries and collects the type ids. The second pass merges each entry,
        /// trying the closest contact first, then the master record, then the current user. The
        /// root is returned even when an exception occurs, in which case it has no AbEntry child.
        /// </summary>
        private System.Xml.XmlElement GenerateMergeFieldXml(string key, string loginString, string listOfFields)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("AbEntries");
            
            try
            {
                AddressBookMaster masterAccess = new AddressBookMaster();
                ColumnSetupAccess setupAccess = masterAccess.CreateColumnSetupAccess(loginString);
                UdfAccess udfAccess = masterAccess.CreateUdfAccess(loginString);
                User loggedInUser = setupAccess.GetLoggedInUser(loginString);
                // The session value is written here, before any merging. It is not read again in
                // this class.
                Session.Add("loggedInUser", loggedInUser);
                // TimeZoneHelper must be initialised before MergeCurrentUserData runs, because
                // that method fetches the helper to convert today's date and time.
                TimeZoneHelper.InitializeTimeZoneHelper(loggedInUser.Key, masterAccess.CreateUserAccess(loginString), -1);

                // This copy is rewritten during the first pass whenever a UDF name is resolved.
                // The second pass splits this rewritten list rather than mergedFields.
                string toDecodeListOfFields = listOfFields.ToString();

                // Consecutive or trailing commas produce empty entries, which the length test
                // below skips.
                string[] mergedFields = listOfFields.Split(",".ToCharArray());

                // retrieve the list of udfs so we can map the merge fields to their type ids
                UdfDefinitionList abentryUdfs = udfAccess.ReadUdfDefinitionList(new AbEntry().Key);
                UdfDefinitionList oppUdfs = udfAccess.ReadUdfDefinitionList(new Opportunity().Key);
                UdfDefinitionList csUdfs = udfAccess.ReadUdfDefinitionList(new CSCase().Key);
                // A User keyed with a placeholder id is built only to supply a key to
                // ReadUdfDefinitionList, the same way GenerateFieldListXml does for FIELDLISTUSER.
                User user = new User();
                user.UserId.Value = "DUMMY";
                user.ComposeKey("User", "DUMMY");
                UdfDefinitionList userUdfs = udfAccess.ReadUdfDefinitionList(user.Key);

                // go through the list of fields to return and build a list of type ids to retrieve
                ArrayList typeIdList = new ArrayList();


                // Maps each rewritten "U.<typeId>" entry back to the field name the caller sent,
                // so the output attribute carries the caller's name.
                Hashtable decodedUdfHash = new Hashtable();

                foreach (string mergedField in mergedFields)
                {
                    if (0 < mergedField.Length)
                    {
                        // These two names add fixed type ids but keep their own names in the list,
                        // so MergeData receives them unchanged.
                        if (mergedField.CompareTo("S.ProductName") == 0)
                        {
                            typeIdList.Add(60028);
                        }
                        else if (mergedField.CompareTo("S.CategoryName") == 0)
                        {
                            typeIdList.Add(60025);
                        }
                        else if (mergedField.StartsWith("UC.") && 3 < mergedField.Length)
                        {
                            string udfMergeField = ServiceUtility.MergeFieldDecode(
                                mergedField.Substring(3, mergedField.Length - 3).Replace("schrxfbk", "\\"));


                            foreach (UdfDefinition udf in abentryUdfs)
                            {
                                if (udfMergeField.CompareTo(udf.Folder + "\\" + udf.FieldName) == 0)
                                {
                                    // Whole-entry replacement keeps a longer field that starts
                                    // with the same text from being changed along with this one.
                                    toDecodeListOfFields = ReplaceListEntry(toDecodeListOfFields, mergedField, "U." + udf.TypeId.ToString());
                                    typeIdList.Add(udf.TypeId);
                                    decodedUdfHash["U." + udf.TypeId.ToString()] = mergedField;
                                    // Only the first matching definition is used.
                                    break;
                                }
                            }
                        }
                        else if (mergedField.StartsWith("UO.") && 3 < mergedField.Length)
                        {
                            // Same decoding and matching as the UC. branch, but against
                            // opportunity UDFs.
                            string udfMergeField = ServiceUtility.MergeFieldDecode(
                                mergedField.Substring(3, mergedField.Length - 3).Replace("schrxfbk", "\\"));


                            foreach (UdfDefinition udf in oppUdfs)
                            {
                                if (udfMergeField.CompareTo(udf.Folder + "\\" + udf.FieldName) == 0)
                                {
                                   toDecodeListOfFields = ReplaceListEntry(toDecodeListOfFields, mergedField, "U." + udf.TypeId.ToString());
                                    typeIdList.Add(udf.TypeId);
                                     decodedUdfHash["U." + udf.TypeId.ToString()] = mergedField;
                                    break;
                                }
                            }
                        }
                        else if (mergedField.StartsWith("US.") && 3 < mergedField.Length)
                        {
                            // Same decoding and matching as the UC. branch, but against case UDFs.
                            string udfMergeField = ServiceUtility.MergeFieldDecode(
                                mergedField.Substring(3, mergedField.Length - 3).Replace("schrxfbk", "\\"));

                            foreach (UdfDefinition udf in csUdfs)
                            {
                                if (udfMergeField.CompareTo(udf.Folder + "\\" + udf.FieldName) == 0)
                                {
                                    toDecodeListOfFields = ReplaceListEntry(toDecodeListOfFields, mergedField, "U." + udf.TypeId.ToString());
                                    typeIdList.Add(udf.TypeId);
                                     decodedUdfHash["U." + udf.TypeId.ToString()] = mergedField;
                                    break;
                                }
                            }
                        }
                        else if (mergedField.StartsWith("UY.") && 3 < mergedField.Length)
                        {
                            // Same decoding and matching as the UC. branch, but against user UDFs;
                            // MergeCurrentUserData later resolves these against the logged-in
                            // user.
                            string udfMergeField = ServiceUtility.MergeFieldDecode(
                                mergedField.Substring(3, mergedField.Length - 3).Replace("schrxfbk", "\\"));

                            foreach (UdfDefinition udf in userUdfs)
                            {
                                // remember that the '\' character is encoded as 'schrxfbk' in the merge field names
                                if (udfMergeField.CompareTo(udf.Folder + "\\" + udf.FieldName) == 0)
                                {
                                    toDecodeListOfFields = ReplaceListEntry(toDecodeListOfFields, mergedField, "U." + udf.TypeId.ToString());
                                    typeIdList.Add(udf.TypeId);
                                     decodedUdfHash["U." + udf.TypeId.ToString()] = mergedField;
                                    break;
                                }

                            }
                        }
                        else if (mergedField.StartsWith("U.") && 2 < mergedField.Length)
                        {
                            try
                            {
                                int typeId = Int32.Parse(mergedField.Replace("U.", ""));
                                typeIdList.Add(typeId);

                            }
                            catch (Exception)
                            {
                            }
                        }

                    }
                }


                // get the abentry/opp/case entry that we're mailmerging for -- we need to populate both the master record and the closest contact if it's an opp or case
                AbEntry closestContact = new AbEntry();
                System.Data.DataSet ds = null;
                // closestContact starts as an empty AbEntry and is replaced only when GetEntry
                // finds a contact.
                MxAbObject masterEntry = GetEntry(loginString, key, typeIdList, ref closestContact, out ds);
                // Equal keys mean the record was itself the contact, so the master is blanked to
                // keep the fallback merge from reading the same record twice.
                if (masterEntry.Key.CompareTo(closestContact.Key) == 0)
                {
                    masterEntry = new AbEntry();
                }

                // create the mergeFieldList that we'll merge from
                Hashtable userList = setupAccess.GetUsersAndGroupsHash();
                Hashtable currencyInfo = setupAccess.GetCurrencyInfoHash();
                Hashtable territoryInfo = setupAccess.GetTerritoryHash();

                System.Xml.XmlElement entryNode = xmlDoc.CreateElement("AbEntry");

                // From here on, UDF fields appear as "U.<typeId>", the form the first pass rewrote
                // them to.
                string[] decodedMergedFields = toDecodeListOfFields.Split(",".ToCharArray());

                foreach (string decodedMergedField in decodedMergedFields)
                {
                    if (0 < decodedMergedField.Length)
                    {
                        // merge the field through a column, first from the contact record
                        string text = "";
                        string runningText = "";
                        Column mailColumn = new Column();
                        // The field is wrapped in braces to form a one-field column template, for
                        // example "{U.5000}".
                        mailColumn.Text.Value = "{" + decodedMergedField + "}";
                        // The contact is merged first with a fixed "en-US" culture and the shared
                        // data set.
                        mailColumn.MergeData(
                            closestContact,
                            null,
                            null,
                            null,
                            userList,
                            currencyInfo,
                            territoryInfo,
                            ref text,
                            ref runningText,
                            "en-US",
                            ds);
                        // if not found in the contact record, look in the master record
                        if (text.Length == 0)
                        {

                            // The master record is tried only when the contact produced no text,
                            // so contact values win whenever both records hold the field.
                            mailColumn.MergeData(
                                masterEntry,
                                null,
                                null,
                                null,
                                userList,
                                currencyInfo,
                                territoryInfo,
                                ref text,
                                ref runningText,
                                "en-US",
                                ds);
                        }

                        // if not found in either location, we'll process the mail merge fields manually for the current user
                        if (text.Length == 0)
                        {

                            // The placeholder is handed to the user merge. text is taken only if
                            // the placeholder changed, so a field that no source knows ends up as
                            // an empty attribute.
                            string tempText = "{" + decodedMergedField + "}";
                            MergeCurrentUserData(loggedInUser, loginString, ref tempText);
                            if (tempText.CompareTo("{" + decodedMergedField + "}") != 0)
                            {
                                text = tempText;
                            }
                        }

                        string attrName = "";
                        // Rewritten UDF entries get back the caller's prefixed name; all other
                        // entries use their own name.
                        if (decodedUdfHash.ContainsKey(decodedMergedField))
                        {
                            attrName = decodedUdfHash[decodedMergedField].ToString();
                        }
                        else
                        {
                            attrName = decodedMergedField.ToString();
                        }

                        if (0 < attrName.Length)
                        {
                            // XmlElement.SetAttribute overwrites an existing attribute, so a field
                            // requested twice yields one attribute holding the last value.
                            entryNode.SetAttribute(attrName, ServiceUtility.EncodeXmlPropertyValue(text));
                        }
                    }

                }


                // The entry is attached only after every field is processed, so any exception
                // above leaves the root empty.
                root.AppendChild(entryNode);

            }
            catch
            {
                return root;
            }

            return root;

        }

        // returns a list of user merge fields which end users can use in their email templates
        private OptionList GetUserMergeFieldList()
        {
            // Each FieldValue here must match a "{Y.*}" tag that MergeCurrentUserData replaces, or
            // the field resolves to nothing. All options share id 0 and the alternate sort value
            // "0".
            OptionList list = new OptionList();

            // NOTE: the current user's merge fields use the Y. prefix
            string alternativeSearchString = "0";
            list.Add(new Option(0, "My Address Line 1", "Y.AddressLine1", alternativeSearchString));
            list.Add(new Option(0, "My Address Line 2", "Y.AddressLine2", alternativeSearchString));
            list.Add(new Option(0, "My City", "Y.City", alternativeSearchString));
            list.Add(new Option(0, "My Company", "Y.Company", alternativeSearchString));
            list.Add(new Option(0, "My Country", "Y.Country", alternativeSearchString));
            list.Add(new Option(0, "My Department", "Y.Department", alternativeSearchString));
            list.Add(new Option(0, "My Display Name", "Y.DisplayName", alternativeSearchString));
            list.Add(new Option(0, "My Division", "Y.Division", alternativeSearchString));
            list.Add(new Option(0, "My Email Address", "Y.EmailAddress", alternativeSearchString));
            list.Add(new Option(0, "My First Name", "Y.FirstName", alternativeSearchString));
            list.Add(new Option(0, "My Initial", "Y.Initial", alternativeSearchString));
            list.Add(new Option(0, "My Last Name", "Y.LastName", alternativeSearchString));
            list.Add(new Option(0, "My Mr/Ms", "Y.MrMs", alternativeSearchString));
            list.Add(new Option(0, "My Phone 1", "Y.Phone1", alternativeSearchString));
            list.Add(new Option(0, "My Phone 1 Extension", "Y.Phone1Extension", alternativeSearchString));
            list.Add(new Option(0, "My Phone 2", "Y.Phone2", alternativeSearchString));
            list.Add(new Option(0, "My Phone 2 Extension", "Y.Phone2Extension", alternativeSearchString));
            list.Add(new Option(0, "My Phone 3", "Y.Phone3", alternativeSearchString));
            list.Add(new Option(0, "My Phone 3 Extension", "Y.Phone3Extension", alternativeSearchString));
            list.Add(new Option(0, "My Phone 4", "Y.Phone4", alternativeSearchString));
            list.Add(new Option(0, "My Phone 4 Extension", "Y.Phone4Extension", alternativeSearchString));
            list.Add(new Option(0, "My Position", "Y.Position", alternativeSearchString));
            list.Add(new Option(0, "My Salutation", "Y.Salutation", alternativeSearchString));
            list.Add(new Option(0, "My State/Province", "Y.StateProvince", alternativeSearchString));
            list.Add(new Option(0, "My Website", "Y.Website", alternativeSearchString));
            list.Add(new Option(0, "My Zip/Postal Code", "Y.ZipCode", alternativeSearchString));
            list.Add(new Option(0, "Today's Date", "Y.TodayDate", alternativeSearchString));
            list.Add(new Option(0, "Today's Time", "Y.TodayTime", alternativeSearchString));

            return list;
        }

        // Replaces the comma-separated list's entries that equal entry as a whole, so an entry that
        // begins with another's name is left alone.
        private static string ReplaceListEntry(string list, string entry, string replacement)
        {
            // Wrapping the list in commas lets the first and last entries match like middle ones.
            // Example: list "U.1,U.10", entry "U.1", replacement "U.7" gives ",U.7,U.10," and then
            // "U.7,U.10" after trimming. Matches do not overlap, so "A,A" becomes "X,A" after one
            // call.
            return ("," + list + ",").Replace("," + entry + ",", "," + replacement + ",").Trim(',');
        }

        // mail merges the current user data into the provide string object
        private void MergeCurrentUserData(User user, string loginString, ref string s)
        {
            // handle any udf entries
            if (s.StartsWith("{U."))
            {

                // read the user's udf definitions
                AddressBookMaster masterAccess = new AddressBookMaster();
                // The user's own key is used here, so the UDF values read belong to the logged-in
                // user rather than the placeholder user.
                UdfAccess udfAccess = masterAccess.CreateUdfAccess(loginString);
                UdfDefinitionList udfs = udfAccess.ReadUdfDefinitionList(user.Key);

                foreach (UdfDefinition udf in udfs)
                {
                    string tempString = string.Format("{{U.{0}}}", udf.TypeId);

                    // Only an exact "{U.<typeId>}" string is replaced; any other text in s, or an
                    // unknown type id, leaves s unchanged.
                    if (tempString == s)
                    {
                        MxField newUdf = udfAccess.ReadUdf(udf, user.Key);
                        s = newUdf.ToFriendlyString();
                    }
                }
            }
            else // handle the standard entries
            {
                // replace all the {Y.*} tags with the user's values
                s = s.Replace("{Y.AddressLine1}", user.Details.AddressLine1.ToString());
                // Tags missing from s leave it unchanged, and an unknown tag is left in place,
                // which lets the caller detect that nothing matched.
                s = s.Replace("{Y.AddressLine2}", user.Details.AddressLine2.Value);
                s = s.Replace("{Y.City}", user.Details.City.Value);
                s = s.Replace("{Y.Company}", user.Details.Company.Value);
                s = s.Replace("{Y.Country}", user.Details.Country.Value);
                s = s.Replace("{Y.Department}", user.Details.Department.Value);
                s = s.Replace("{Y.DisplayName}", user.DisplayName);
                s = s.Replace("{Y.Division}", user.Details.Division.Value);
                s = s.Replace("{Y.EmailAddress}", user.Details.EmailAddress.Value);
                s = s.Replace("{Y.FirstName}", user.Details.FirstName.Value);
                s = s.Replace("{Y.Initial}", user.Details.Initial.Value);
                s = s.Replace("{Y.LastName}", user.Details.LastName.Value);
                s = s.Replace("{Y.MrMs}", user.Details.MrMs.Value);
                s = s.Replace("{Y.Phone1}", user.Details.Phone1.Value);
                s = s.Replace("{Y.Phone1Extension}", user.Details.Phone1Extension.Value);
                s = s.Replace("{Y.Phone2}", user.Details.Phone2.Value);
                s = s.Replace("{Y.Phone2Extension}", user.Details.Phone2Extension.Value);
                s = s.Replace("{Y.Phone3}", user.Details.Phone3.Value);
                s = s.Replace("{Y.Phone3Extension}", user.Details.Phone3Extension.Value);
                s = s.Replace("{Y.Phone4}", user.Details.Phone4.Value);
                s = s.Replace("{Y.Phone4Extension}", user.Details.Phone4Extension.Value);
                s = s.Replace("{Y.Position}", user.Details.Position.Value);
                s = s.Replace("{Y.Salutation}", user.Details.Salutation.Value);
                s = s.Replace("{Y.StateProvince}", user.Details.StateProvince.Value);
                s = s.Replace("{Y.Website}", user.Details.WebSite.Value);
                s = s.Replace("{Y.ZipCode}", user.Details.ZipCode.Value);


                // The helper is looked up under "loggedInUser" and relies on the
                // InitializeTimeZoneHelper call made in GenerateMergeFieldXml.
                TimeZoneHelper helper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");

                // The date and time are computed only when their tags occur. Server time is
                // converted to the user's time zone, then formatted with the current culture's
                // short patterns.
                if (-1 < s.IndexOf("{Y.TodayDate}"))
                {
                    s = s.Replace("{Y.TodayDate}", helper.ConvertServerTimeToUserTime(System.DateTime.Now).ToShortDateString());
                }
                if (-1 < s.IndexOf("{Y.TodayTime}"))
                {
                    s = s.Replace("{Y.TodayTime}", helper.ConvertServerTimeToUserTime(System.DateTime.Now).ToShortTimeString());
                }





            }
        }


        /// <summary>
        /// A linear search comparing each option's FieldValue with mergeField; the result is false
        /// for an empty list.
        /// </summary>
        private bool IsMergeFieldInList(OptionList list, string mergeField)
        {
            bool b = false;
            foreach (Option op in list)
            {
                if (op.FieldValue.CompareTo(mergeField) == 0)
                {
                    b = true;
                    break;
                }
            }

            return b;
        }

        /// <summary>
        /// Builds a MergeFields root with one element per built-in option, followed by one per UDF
        /// of the chosen object. Each case sets the option list, the key used to read UDF
        /// definitions, and the prefix that GenerateMergeFieldXml later decodes. An unknown
        /// requestType returns an empty root.
        /// </summary>
        private System.Xml.XmlElement GenerateFieldListXml(string loginString, string requestType)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("MergeFields");
            
            
            // variable to hold the merge field list
            OptionList fieldList = null;

            AddressBookMaster masterAccess = new AddressBookMaster();
            ColumnSetupAccess setupAccess = masterAccess.CreateColumnSetupAccess(loginString);

            // the prefix used for the udfs mail merge fields (i.e. UC.{AbEntry\Test}, UO.{Opportunity\Test}, etc.)
            string mergeFieldUdfPrefix = "";

            string fullTableKey = "";

            switch (requestType)
            {
                case "FIELDLISTABENTRY":
                    fieldList = new OptionList();
                    OptionList fieldListAb = Column.GetAbEntryMergeFieldList(null);
                    foreach (Option op in fieldListAb)
                    {
                        fieldList.Add(op);
                    }

                    fullTableKey = (new AbEntry()).Key;
                    mergeFieldUdfPrefix = "UC.";
                    break;
                case "FIELDLISTOPPORTUNITY":
                    fieldList = new OptionList();
                    OptionList fieldListOpp = Column.GetOpportunityMergeFieldList(null);
                    // When multi-currency support is off, the three currency fields named below
                    // are left out of the opportunity list.
                    bool isMultiCurrency = MaxData.IsMultiCurrencySupportEnabled(setupAccess);
                    // Fields also found in the address-book list are skipped, so this list holds
                    // only fields specific to opportunities.
                    OptionList fieldListAbOpp = Column.GetAbEntryMergeFieldList(null);
                    foreach (Option op in fieldListOpp)
                    {
                        // exclude merge fields which match the abentry ones & curreny merge fields if multi-currency support is not enabled
                        if (!IsMergeFieldInList(fieldListAbOpp, op.FieldValue))
                        {

                            if (isMultiCurrency ||
                                (    (op.FieldValue.CompareTo("O.RevenueCurrencyKey") != 0) &&
                                     (op.FieldValue.CompareTo("O.RevenueCurrencyCode") != 0) &&
                                     (op.FieldValue.CompareTo("O.CorporateActualRevenue") != 0)))
                            {
                                // only add the merge field if the fields are suitable for the user
                                // based on the multi-currency settings
                                fieldList.Add(op);
                            }
                        }
                    }

                    fullTableKey = (new Opportunity()).Key;
                    mergeFieldUdfPrefix = "UO.";
                    break;

                case "FIELDLISTCSCASE":
                    fieldList = new OptionList();
                    OptionList fieldListCase = Column.GetCSCaseMergeFieldList(null);
                    // As with opportunities, fields shared with the address-book list are skipped.
                    OptionList fieldListAbCase = Column.GetAbEntryMergeFieldList(null);
                    foreach (Option op in fieldListCase)
                    {
                        // exclude merge fields which match the abentry ones
                        if (!IsMergeFieldInList(fieldListAbCase, op.FieldValue))
                        {
                            fieldList.Add(op);
                        }
                    }
                    fullTableKey = (new CSCase()).Key;
                    mergeFieldUdfPrefix = "US.";
                    break;

                case "FIELDLISTUSER":
                    fieldList = GetUserMergeFieldList();
                    // The placeholder user supplies a key for reading user UDF definitions,
                    // matching what GenerateMergeFieldXml does for UY. fields.
                    User user = new User();
                    user.UserId.Value = "DUMMY";
                    user.ComposeKey("User", "DUMMY");
                    fullTableKey = user.Key;
                    mergeFieldUdfPrefix = "UY.";
                    break;
                default: // invalid calling request
                    return root;
            }

            try
            {
                foreach (Option op in fieldList)
                {
                    // Options with an empty display value are not listed.
                    if (0 < op.DisplayValue.Length)
                    {
                        // Built-in fields pass false and their alternate sort value; UDFs below
                        // pass true and their data type instead.
                        ServiceUtility.AppendMergeFieldXmlElement(xmlDoc, root, op.FieldValue, op.DisplayValue, false, op.AlternateSortValue);
                    }
                }
            }
            catch
            {
                return root;
            }

            // add the udfs for the object
            UdfAccess udfAccess = masterAccess.CreateUdfAccess(loginString);
            // UDF definitions are read in the portal's culture before the list is built.
            udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionList(fullTableKey);
            try
            {
                foreach (UdfDefinition udf in udfList)
                {
                    try
                    {
                        // do not show the sortable renderer UDFs in merge fields
                        if (udf.TypeId != 58850 &&
                            udf.TypeId != 58851 &&
                            udf.TypeId != 58852 &&
                            udf.TypeId != 58853)
                        {
                            // Backslashes in the folder become the marker text, the marker joins
                            // folder and field name, and the result is encoded and prefixed. The
                            // display form uses slashes. Example: Folder "Sales\West" and
                            // FieldName "Rep" display as "Sales/West/Rep"; an empty folder
                            // displays as "Rep", because the leading slash is trimmed.
                            ServiceUtility.AppendMergeFieldXmlElement(xmlDoc, root,
                                mergeFieldUdfPrefix +
                                ServiceUtility.MergeFieldEncode(udf.Folder.Replace("\\", "schrxfbk") + "schrxfbk" + udf.FieldName),
                                (udf.Folder.Replace("\\", "/") +
                                     "/" + udf.FieldName).TrimStart("/".ToCharArray()),
                                true, udf.DataType.ToString());
                        }
                    }

                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
                return root;
            }

            return root;

        }

        /// <summary>
        /// Adds a type-1 note to the record named by key, with the caller's text after a "Letter
        /// Printed: " prefix. Any failure is ignored, and Page_Load still returns an empty
        /// NotePrint element.
        /// </summary>
        private void InsertPrintNote(string loginString, string key, string note)
        {
            try
            {
                AddressBookMaster masterAccess = new AddressBookMaster();
                NoteAccess access = masterAccess.CreateNoteAccess(loginString);

                Note print = new Note(key);
                print.Type.Value = 1;
                print.Text.Value = "Letter Printed: " + note;

                access.Insert(print);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region UI Code

        #region Conditionally defined controls

        /// <summary>
        /// Typed accessors over the current context's profile and application instance; neither is
        /// used elsewhere in this class.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Requests are upper-cased, so matching is case-insensitive. They are checked in order:
        /// FIELDLIST*, then NOTEPRINT*, then, for any other request, a merge when key is non-empty.
        /// Without a login string, or when nothing matches, the response body is empty.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            String key = "";
            String note = "";
            String loginString = "";

            String listOfFields = "";
            String request = "";

            // A missing key or loginString becomes "" through the null test. For the other
            // parameters, calling ToString on null throws, the exception is caught, and the
            // variable keeps "".
            try { key = Request.QueryString["key"] ?? ""; } catch { }
            // The two marker tokens in the note are turned back into angle brackets before the
            // note is stored.
            try { note = Request.QueryString["note"].ToString().Replace("$LT40444692", "<").Replace("$GT40444692", ">"); } catch { }
            try { loginString = Request.QueryString["loginString"] ?? ""; } catch { }

            try { listOfFields = Request.QueryString["listOfFields"].ToString(); }
            catch { }
            try { request = Request.QueryString["request"].ToString().ToUpper(); }
            catch { }

            String output = "";

            // check if we're in persist mode, if so, assign the login string from the session login string
            if (loginString.ToUpper().CompareTo("PERSIST") == 0)
            {
                // Convert.ToString returns an empty string for a missing session value, which
                // makes the login check below produce an empty response.
                loginString = Convert.ToString(Session["loginString"]);
            }

            if (0 < loginString.Length)
            {
                if (request.StartsWith("FIELDLIST"))
                {
                    System.Xml.XmlElement root = this.GenerateFieldListXml(loginString, request);
                    output = root.OuterXml;
                }
                else if (request.StartsWith("NOTEPRINT"))
                {
                    this.InsertPrintNote(loginString, key, note);
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement root = xmlDoc.CreateElement("NotePrint");
                    output = root.OuterXml;
                }
                else if (0 < key.Length)
                {
                    System.Xml.XmlElement root = this.GenerateMergeFieldXml(key, loginString, listOfFields);
                    output = root.OuterXml;
                }

            }

            Response.ClearContent();
            Response.ClearHeaders();
            // Content-Length is counted with the same encoding Response.Write uses, so the header
            // matches the bytes actually sent.
            Response.AddHeader("Content-Length", Response.ContentEncoding.GetByteCount(output).ToString());
            // The body is served inline under a fixed XML file name, whichever request was
            // handled.
            Response.AddHeader("content-disposition", "inline;filename=MergeData.xml");
            Response.ContentType = "text/xml";
            Response.Write(output);
            // Headers and content were cleared above, so only this XML and the headers set here
            // are sent.
            Response.Flush();
        }
    }
}
