/*
 * Answers each request with one XML body, or an encrypted text body, chosen by the uppercased
 * "request" query parameter. Without a login it can list address books, issue a short-lived auth
 * token, ping and report the current user's rights; with a login string it can run address book or
 * service case searches and read parent keys, product/category UDF options and phone/email labels.
 * Page_Load gathers the query parameters, settles the login string from the query, the session
 * ("PERSIST") or an encrypted alternate credential bundle, dispatches, and always writes whatever
 * result string it has. Each Generate helper builds a detached element in its own XmlDocument,
 * swallows failures and returns what it assembled.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Xml;
using Valraria.Data;

namespace Valraria.Employee.Services
{
    public class Search : System.Web.UI.Page
    {		
        /// <summary>
        /// Every parameter read is wrapped in try/catch because QueryString returns null for an
        /// absent key and ToString on it throws. The catch leaves the empty default, so later
        /// Length and CompareTo calls never see null.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string ss = "";
            string note = "";
            string loginString = "";
            string listOfFields = "";
            string request = "";
            string altAuth = "";
            try { ss = Request.QueryString["ss"].ToString(); }
            catch { ss = ""; }

            try { note = Request.QueryString["note"].ToString().Replace("$LT40444692", "<").Replace("$GT40444692", ">"); }
            catch { }

            try { loginString = Request.QueryString["loginString"].ToString(); }
            catch { loginString = ""; }

            try { listOfFields = Request.QueryString["listOfFields"].ToString(); }
            catch { }

            // Uppercasing makes request names case-insensitive. A missing parameter leaves "",
            // which matches no branch, so the response body is empty.
            try { request = Request.QueryString["request"].ToString().ToUpper(); }
            catch { }

            // altauth arrives encrypted. If it is absent or cannot be decrypted, altAuth stays
            // empty and the alternate login below is skipped entirely.
            try { altAuth = Encryptor.Decrypt(Request.QueryString["altauth"].ToString()); }
            catch { altAuth = ""; }

            string result = "";
            // The literal PERSIST, in any case, means reuse the login string kept in session.
            // Convert.ToString turns a missing session value into "" rather than null, which later
            // reads as not logged in.
            if (loginString.ToUpper().CompareTo("PERSIST") == 0)
            {
                loginString = Convert.ToString(Session["loginString"]);
            }

            // Alternate authentication runs after the PERSIST step. A successful login here
            // replaces a login string taken from the query or the session, and a login that throws
            // clears it to empty.
            if (0 < altAuth.Length)
            {
                string abKey = "";
                string token = "";
                string loginId = "";
                string password = "";
                // Splits the decrypted bundle into book key, token, login id and password. abKey
                // stays "" when no address book name matches.
                GetAuthenticationComponents(altAuth, ref abKey, ref token, ref loginId, ref password);
                if (0 < token.Length)
                {
                    bool validToken = false;
                    try
                    {
                        // The token is itself encrypted text whose plaintext is a UTC time, as
                        // produced by the AUTHTOKEN branch below. A client must therefore fetch a
                        // token and use it almost at once.
                        string decryptedToken = Encryptor.Decrypt(token);
                        DateTime tokenUtcTime = DateTime.Parse(decryptedToken);
                        DateTime nowUtcTime = DateTime.UtcNow;
                        TimeSpan elapsedTime = nowUtcTime.Subtract(tokenUtcTime);
                        TimeSpan maxElapsedTime = new TimeSpan(0, 0, 15);
                        TimeSpan minElapsedTime = new TimeSpan(0, 0, 0);
                        // The accepted window runs from zero up to, but not including, 15 seconds
                        // after the token time. A token stamped 10:00:00 passes at 10:00:14 but
                        // fails at 10:00:15, and it also fails if the stamp lies in the future
                        // (negative elapsed time). Decrypt or parse failures fall into the empty
                        // catch and leave validToken false.
                        if (elapsedTime.CompareTo(minElapsedTime) >= 0 && elapsedTime.CompareTo(maxElapsedTime) < 0)
                        {
                            validToken = true;
                        }
                    }
                    catch { }
                    if (validToken)
                    {
                        // A login is attempted when any credential part is present. When all three
                        // are empty, loginString keeps whatever value it already had.
                        if (0 < abKey.Length || 0 < loginId.Length || 0 < password.Length)
                        {
                            try
                            {
                                AddressBookMaster foundAb = new AddressBookMaster(abKey);
                                // Books that report requiring authentication go through
                                // LoginAuthSetup with only id and password. Other books use Login,
                                // which also takes the book key. An empty abKey is still passed to
                                // the constructor above.
                                if (foundAb.GetCurrentRequiresAuthentication())
                                {
                                    loginString = foundAb.LoginAuthSetup(loginId, password);
                                }
                                else
                                {
                                    loginString = foundAb.Login(abKey, loginId, password);
                                }
                            }
                            catch (System.Exception)
                            {
                                loginString = "";
                            }
                        }
                    }
                }
            }

            // LISTAB, AUTHTOKEN, PING and CURRENTUSER are served before the login-string check, so
            // they answer even without a login. Every later request type needs a non-empty
            // loginString.
            if (request.CompareTo("LISTAB") == 0)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement searchResults = doc.CreateElement("SearchResults");

                GlobalAccess globalAccess = new GlobalAccess();
                // Produces one SearchResult per address book, with name and alternate display name
                // passed through ServiceUtility encoding before being set as attributes.
                AddressBookList list = globalAccess.ReadAddressBookList();
                foreach (AddressBook ab in list)
                {
                    XmlElement searchResult = doc.CreateElement("SearchResult");
                    searchResult.SetAttribute("B.Name", ServiceUtility.EncodeXmlPropertyValue(ab.Name.ToString()));
                    searchResult.SetAttribute("B.AlternateDisplayName", ServiceUtility.EncodeXmlPropertyValue(ab.AlternateDisplayName.ToString()));
                    searchResults.AppendChild(searchResult);
                }
                result = searchResults.OuterXml;
            }
            else if (request.CompareTo("AUTHTOKEN") == 0)
            {
                DateTime utcTime = DateTime.UtcNow;
                // The plaintext is the UTC short date and long time joined by a space, the form
                // DateTime.Parse reads back in the altauth check above. The response is the bare
                // encrypted string, not XML.
                result = Encryptor.Encrypt(utcTime.ToShortDateString() + " " + utcTime.ToLongTimeString());
            }
            else if (request.CompareTo("PING") == 0)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement searchResults = doc.CreateElement("SearchResults");
                searchResults.SetAttribute("message", "ECHO");
                result = searchResults.OuterXml;
            }
            else if (request.CompareTo("CURRENTUSER") == 0)
            {
                // Uses whatever loginString is current at this point, which may be empty because
                // this branch sits outside the login check.
                AddressBookMaster ab = new AddressBookMaster();
                Valraria.Data.UserAccess userAccess = ab.CreateUserAccess(loginString);
                User user = userAccess.ReadLoggedInUserLight();
                XmlDocument doc = new XmlDocument();
                XmlElement searchResults = doc.CreateElement("SearchResults");
                XmlElement searchResult = doc.CreateElement("SearchResult");
                // Each right becomes one attribute on a single SearchResult, named by the right's
                // own FieldName. Together they give twenty read/insert/modify/delete flags
                // covering entries, opportunities, service cases, notes and documents.
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.AbEntryRead);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.AbEntryInsert);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.AbEntryModify);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.AbEntryDelete);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.OpportunityRead);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.OpportunityInsert);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.OpportunityModify);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.OpportunityDelete);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.CustomerServiceRead);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.CustomerServiceInsert);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.CustomerServiceModify);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.CustomerServiceDelete);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.NoteRead);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.NoteInsert);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.NoteModify);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.NoteDelete);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.DocumentRead);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.DocumentInsert);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.DocumentModify);
                SetAttributeWithBooleanFieldValue(ref searchResult, user.Rights.DocumentDelete);
                searchResults.AppendChild(searchResult);
                result = searchResults.OuterXml;
            }
            else if (0 < loginString.Length)
            {
                // Both searches need a non-empty ss. With an empty one, result stays "" and an
                // empty body goes out.
                if (request.CompareTo("SEARCHAB") == 0)
                {
                    if (0 < ss.Length)
                    {
                        XmlElement searchResults = GenerateSearchResultXml("AB", ss, loginString, listOfFields);
                        result = searchResults.OuterXml;
                    }
                }
                else if (request.CompareTo("SEARCHCS") == 0)
                {
                    if (0 < ss.Length)
                    {
                        XmlElement searchResults = GenerateSearchResultXml("CS", ss, loginString, listOfFields);
                        result = searchResults.OuterXml;
                    }
                }
                else if (request.CompareTo("SEARCHPARENTKEYS") == 0)
                {
                    // Unlike the searches, this branch runs even for an empty ss and passes it
                    // straight to the ReadList calls.
                    XmlElement parentKeys = GenerateParentKeysXml(ss, loginString);
                    result = parentKeys.OuterXml;
                }
                else if (request.CompareTo("GETPRODUCTCATEGORYUDFS") == 0)
                {
                    XmlElement productCategoryUdfs = GenerateProductCategoryValuesXml(loginString);
                    result = productCategoryUdfs.OuterXml;
                }
                else if (request.CompareTo("GETPHONEEMAILDESCRIPTIONS") == 0)
                {
                    XmlElement phoneEmailDescriptions = GeneratePhoneEmailDescriptionsXml(loginString);
                    result = phoneEmailDescriptions.OuterXml;
                }
                else if (request.CompareTo("HELLO") == 0)
                {
                    XmlDocument doc = new XmlDocument();
                    XmlElement searchResults = doc.CreateElement("SearchResults");
                    searchResults.SetAttribute("message", "hello");
                    result = searchResults.OuterXml;
                }
            }

            // Headers are cleared first so that only the ones set here are sent. Content-Length is
            // computed with the response's own encoding so it matches the bytes Response.Write
            // emits for result, which is 0 when no branch matched.
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AddHeader("Content-Length", Response.ContentEncoding.GetByteCount(result).ToString());
            Response.AddHeader("content-disposition", "inline;filename=MergeData.xml");
            Response.ContentType = "text/xml";
            Response.Write(result);
            Response.Flush();
        }

        /// <summary>
        /// Writes one MxBoolean as an attribute named after its FieldName, with Value as its text.
        /// This is the shape the CURRENTUSER reply uses.
        /// </summary>
        private void SetAttributeWithBooleanFieldValue(ref XmlElement element, MxBoolean field)
        {
            element.SetAttribute(field.FieldName.ToString(), field.Value.ToString());
        }

        /// <summary>
        /// Parses the pipe-separated plaintext book|token|loginId|password. Empty pieces are
        /// skipped, so "SALES||tok" reads the same as "SALES|tok". Each non-empty piece fills the
        /// first still-empty slot, in the order book name, token, user, and every piece after the
        /// third overwrites the password, so the last one wins. Example: "sales|T1|user1|a|b" gives
        /// book SALES, token T1, login USER1, password b. Book name and user are uppercased; token
        /// and password keep their case.
        /// </summary>
        private void GetAuthenticationComponents(string s, ref string abKey, ref string token, ref string loginId, ref string password)
        {
            string[] components = s.Split("|".ToCharArray());
            string abName = "";
            string tok = "";
            string user = "";
            string pw = "";
            foreach (string comp in components)
            {
                if (0 < comp.Length)
                {
                    if ("" != abName && "" != user && "" != tok)
                    {
                        pw = comp;
                    }
                    else if ("" != abName && "" != tok)
                    {
                        user = comp.ToUpper();
                    }
                    else if ("" != abName)
                    {
                        tok = comp;
                    }
                    else
                    {
                        abName = comp.ToUpper();
                    }
                }
            }
            loginId = user;
            password = pw;
            token = tok;
            // The book name is resolved to a key by a case-insensitive comparison against every
            // address book. The first match wins; with no match, abKey keeps the caller's value.
            GlobalAccess globalAccess = new GlobalAccess();
            AddressBookList abs = globalAccess.ReadAddressBookList();
            foreach (AddressBook ab in abs)
            {
                if (ab.Name.Value.ToUpper().CompareTo(abName) == 0)
                {
                    abKey = ab.Key;
                    break;
                }
            }
        }

        #region ws calls
        private MxAbObject GetEntry(string loginString, string key, ArrayList typeIdList, ref AbEntry closestContact)
        {
            MxAbObject validObject = new AbEntry();
            AddressBookMaster ab = new AddressBookMaster();
            MxKey mxKey = new MxKey(key);
            if (mxKey.IsForObject("AbEntry") || mxKey.IsForObject("Company") || mxKey.IsForObject("Individual") || mxKey.IsForObject("Contact"))
            {
                AbEntryAccess access = ab.CreateAbEntryAccess(loginString);
                AbEntryList abEntryList = access.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                if (abEntryList.Count > 0)
                {
                    validObject = abEntryList[0];
                    closestContact = abEntryList[0];
                }
            }
            else
            {
                if (mxKey.IsForObject("Opportunity"))
                {
                    OpportunityAccess access = ab.CreateOpportunityAccess(loginString);
                    OpportunityList tList = access.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                    if (tList.Count > 0)
                    {
                        Opportunity oppty = tList[0];
                        validObject = oppty;
                        string cKey = oppty.ContactKey.Value;
                        if (cKey.Length == 0)
                        {
                            cKey = oppty.ParentKey;
                        }
                        if (0 < cKey.Length)
                        {
                            AbEntryAccess cAccess = ab.CreateAbEntryAccess(loginString);
                            AbEntryList cList = cAccess.ReadListFull(Valraria.Employee.Search.KEY(cKey), typeIdList, 0);
                            if (cList.Count > 0)
                            {
                                closestContact = cList[0];
                            }
                        }
                    }
                }
                else
                {
                    if (mxKey.IsForObject("CSCase"))
                    {
                        CSCaseAccess access = ab.CreateCSCaseAccess(loginString);
                        CSCaseList tList = access.ReadListFull(Valraria.Employee.Search.KEY(key), typeIdList, 0);
                        if (tList.Count > 0)
                        {
                            CSCase oppty = tList[0];
                            validObject = oppty;
                            string cKey = oppty.ContactKey.Value;
                            if (cKey.Length == 0)
                            {
                                cKey = oppty.ParentKey;
                            }
                            if (0 < cKey.Length)
                            {
                                AbEntryAccess cAccess = ab.CreateAbEntryAccess(loginString);
                                AbEntryList cList = cAccess.ReadListFull(Valraria.Employee.Search.KEY(cKey), typeIdList, 0);
                                if (cList.Count > 0)
                                {
                                    closestContact = cList[0];
                                }
                            }
                        }
                    }
                }
            }
            return validObject;
        }

        /// <summary>
        /// Returns the description labels from the logged-in user's default entry as four Phone
        /// elements, then three Email elements, in slot order, so a client maps them to phone 1–4
        /// and email 1–3 by position. Any exception is swallowed, and the element is returned with
        /// whatever children were appended before the failure, possibly none.
        /// </summary>
        private XmlElement GeneratePhoneEmailDescriptionsXml(string loginString)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement phoneEmailDescriptions = doc.CreateElement("PhoneEmailDescriptions");

            try
            {

                AddressBookMaster ab = new AddressBookMaster();
                AbEntryAccess access = ab.CreateAbEntryAccess(loginString);
                DefaultEntry de = access.ReadDefaultEntry(access.GetLoggedInUserKey());

                XmlElement phone1 = doc.CreateElement("Phone");
                phone1.SetAttribute("Description", de.Phone1Description.Value);
                phoneEmailDescriptions.AppendChild(phone1);

                XmlElement phone2 = doc.CreateElement("Phone");
                phone2.SetAttribute("Description", de.Phone2Description.Value);
                phoneEmailDescriptions.AppendChild(phone2);

                XmlElement phone3 = doc.CreateElement("Phone");
                phone3.SetAttribute("Description", de.Phone3Description.Value);
                phoneEmailDescriptions.AppendChild(phone3);

                XmlElement phone4 = doc.CreateElement("Phone");
                phone4.SetAttribute("Description", de.Phone4Description.Value);
                phoneEmailDescriptions.AppendChild(phone4);


                XmlElement email1 = doc.CreateElement("Email");
                email1.SetAttribute("Description", de.EmailAddress1Description.Value);
                phoneEmailDescriptions.AppendChild(email1);

                XmlElement email2 = doc.CreateElement("Email");
                email2.SetAttribute("Description", de.EmailAddress2Description.Value);
                phoneEmailDescriptions.AppendChild(email2);

                XmlElement email3 = doc.CreateElement("Email");
                email3.SetAttribute("Description", de.EmailAddress3Description.Value);
                phoneEmailDescriptions.AppendChild(email3);
            }
            catch { }
            return phoneEmailDescriptions;
        }

        /// <summary>
        /// Treats ss as a key and looks for parent keys by trying object kinds in turn: contacts,
        /// opportunities, service cases, then tasks. The first kind that adds at least one
        /// ParentKey sets validObject and skips the later lookups. An MxKeyTypeException from a
        /// read is swallowed so the next kind is tried; any other exception ends the whole search
        /// through the outer catch and returns what was gathered.
        /// </summary>
        private XmlElement GenerateParentKeysXml(string ss, string loginString)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement parentKeys = doc.CreateElement("ParentKeys");
            bool validObject = false;
            try
            {
                AddressBookMaster ab = new AddressBookMaster();
                AbEntryAccess access = ab.CreateAbEntryAccess(loginString);
                try
                {
                    AbEntryList abEntryList = access.ReadList(ss);
                    foreach (AbEntry tEntry in abEntryList)
                    {
                        MxKey mxKey = new MxKey(tEntry.Key);
                        // Only Contact entries are reported. Companies or individuals in the list
                        // add nothing and leave validObject false, so the opportunity lookup still
                        // runs.
                        if (mxKey.IsForObject("Contact"))
                        {
                            Contact contact = (Contact)tEntry;
                            XmlElement parentKey = doc.CreateElement("ParentKey");
                            parentKey.SetAttribute("Value", contact.ParentKey.Value);
                            parentKeys.AppendChild(parentKey);
                            validObject = true;
                        }
                    }
                }
                catch (MxKeyTypeException)
                {
                }

                if (!validObject)
                {
                    OpportunityAccess opportunityAccess = ab.CreateOpportunityAccess(loginString);
                    try
                    {
                        OpportunityList tList = opportunityAccess.ReadList(ss);
                        foreach (Opportunity tOpp in tList)
                        {
                            XmlElement parentKey = doc.CreateElement("ParentKey");
                            parentKey.SetAttribute("Value", tOpp.ParentKey);
                            parentKeys.AppendChild(parentKey);
                            validObject = true;
                        }
                    }
                    catch (MxKeyTypeException)
                    {
                    }
                }

                if (!validObject)
                {
                    CSCaseAccess caseAccess = ab.CreateCSCaseAccess(loginString);
                    try
                    {
                        CSCaseList tList = caseAccess.ReadList(ss);
                        foreach (CSCase tCase in tList)
                        {
                            XmlElement parentKey = doc.CreateElement("ParentKey");
                            parentKey.SetAttribute("Value", tCase.ParentKey);
                            parentKeys.AppendChild(parentKey);
                            validObject = true;
                        }
                    }
                    catch (MxKeyTypeException)
                    {
                    }
                }

                if (!validObject)
                {
                    TaskAccess taskAccess = ab.CreateTaskAccess(loginString);
                    try
                    {
                        TaskList tList = taskAccess.ReadList(ss);
                        foreach (Task task in tList)
                        {
                            // Null and empty values both count as unset for either key.
                            if ((null != task.ParentKey.Value && "" != task.ParentKey.Value) || (null != task.ParentContactKey.Value && "" != task.ParentContactKey.Value))
                            {
                                XmlElement parentKey = doc.CreateElement("ParentKey");
                                parentKey.SetAttribute("Value", task.ParentKey.Value);
                                parentKeys.AppendChild(parentKey);
                                validObject = true;
                            }
                        }
                    }
                    catch (MxKeyTypeException)
                    {
                    }
                }
            }
            catch
            {
            }
            return parentKeys;
        }

        /// <summary>
        /// Describes the two service case UDFs with type ids 60028 and 60025, the same ids
        /// GenerateSearchResultXml adds for S.ProductName and S.CategoryName. Each becomes a Field
        /// element with its option list, followed by one Dependencies element that links option
        /// codes of one UDF to the other. An empty definition list leaves UDFDefinition empty, and
        /// any exception returns it partly filled.
        /// </summary>
        private XmlElement GenerateProductCategoryValuesXml(string loginString)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement udfDefinition = doc.CreateElement("UDFDefinition");
            try
            {
                AddressBookMaster ab = new AddressBookMaster();
                DetailFieldAccess access = ab.CreateDetailFieldAccess(loginString);
                UdfDefinitionList list = null;
                // Definitions are read for the object type of a freshly constructed CSCase, so
                // only case UDFs are considered.
                list = access.ReadUdfDefinitionList(new CSCase().Key);
                if (0 < list.Count)
                {
                    string productKey = "";
                    string categoryKey = "";
                    for (int i = 0; i < 2; i++)//loop twice, once for categories and once for products
                    {
                        int typeId = 0;
                        if (0 == i)
                        {
                            typeId = 60028;
                        }
                        else if (1 == i)
                        {
                            typeId = 60025;
                        }
                        // The Field is appended even when no definition has this type id. In that
                        // case it carries only FieldID, such as FieldID="U.60028", with no
                        // FieldName or values.
                        XmlElement field = doc.CreateElement("Field");
                        field.SetAttribute("FieldID", "U." + typeId.ToString());
                        for (int j = 0; j < list.Count; j++)
                        {
                            if (list[j].TypeId == typeId)//category or product udf
                            {
                                field.SetAttribute("FieldName", list[j].FieldName);
                                XmlElement fieldValues = doc.CreateElement("FieldValues");
                                for (int k = 0; k < list[j].Items.Count; k++)
                                {
                                    Option op = list[j].Items[k];
                                    XmlElement item = doc.CreateElement("Item");
                                    item.SetAttribute("DisplayValue", op.DisplayValue);
                                    item.SetAttribute("FieldValue", op.FieldValue);
                                    fieldValues.AppendChild(item);
                                }
                                field.AppendChild(fieldValues);

                                // Only the first definition with the matching type id is used. Its
                                // key is kept for the dependency lookup and the inner loop stops.
                                if (60028 == typeId)//product
                                {
                                    productKey = list[j].Key;
                                    break;
                                }
                                else if (60025 == typeId)//category
                                {
                                    categoryKey = list[j].Key;
                                    break;
                                }
                            }
                        }
                        udfDefinition.AppendChild(field);
                    }

                    XmlElement dependencies = doc.CreateElement("Dependencies");

                    // If either UDF was not found, its key is still "" when passed here. Keys of
                    // the returned table are cast to int and values to OptionList; each key
                    // becomes a Master CodeID with one Slave per option FieldValue. Hashtable
                    // enumeration order is unspecified, so Master elements come out in no fixed
                    // order.
                    Hashtable dependHash = access.GetDependencies(productKey, categoryKey);
                    foreach (int catId in dependHash.Keys)
                    {
                        XmlElement masterEl = doc.CreateElement("Master");
                        masterEl.SetAttribute("CodeID", catId.ToString());
                        OptionList oList = (OptionList)dependHash[catId];
                        foreach (Option op in oList)
                        {
                            XmlElement slaveEl = doc.CreateElement("Slave");
                            slaveEl.SetAttribute("CodeID", op.FieldValue);
                            masterEl.AppendChild(slaveEl);
                        }
                        dependencies.AppendChild(masterEl);
                    }
                    udfDefinition.AppendChild(dependencies);
                }
            }
            catch
            {
            }
            return udfDefinition;
        }

        /// <summary>
        /// Runs an address book ("AB") or service case ("CS") search for ss and returns one
        /// SearchResult per match, with one attribute per requested field holding the merged,
        /// encoded value. It first rewrites the comma-separated field list: UDFs requested by
        /// folder and name become numeric "U.&lt;id&gt;" names, and all UDF ids are collected so
        /// the read loads those values. keyHash remembers the original names so the output
        /// attributes use what the caller asked for.
        /// </summary>
        private XmlElement GenerateSearchResultXml(string type, string ss, string loginString, string listOfFields)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement searchResults = doc.CreateElement("SearchResults");
            try
            {
                AddressBookMaster ab = new AddressBookMaster();
                ColumnSetupAccess columnSetupAccess = ab.CreateColumnSetupAccess(loginString);
                UdfAccess udfAccess = ab.CreateUdfAccess(loginString);
                User user = columnSetupAccess.GetLoggedInUser(loginString);

                // tListOfFields is the copy that gets rewritten, while fields keeps the original
                // names for this first pass.
                String tListOfFields = listOfFields.ToString();
                String[] fields = listOfFields.Split(",".ToCharArray());
                UdfDefinitionList abUdfDefinitionList = udfAccess.ReadUdfDefinitionList(new AbEntry().Key);
                UdfDefinitionList csUdfDefinitionList = udfAccess.ReadUdfDefinitionList(new CSCase().Key);

                ArrayList queryUdfIds = new ArrayList();
                Hashtable keyHash = new Hashtable();
                foreach (String field in fields)
                {
                    if (0 < field.Length)
                    {
                        // Product and category values need their UDFs loaded, so their ids are
                        // added. The field name itself is left unchanged for MergeData to resolve.
                        if (field.CompareTo("S.ProductName") == 0)
                        {
                            queryUdfIds.Add(60028);
                        }
                        else if (field.CompareTo("S.CategoryName") == 0)
                        {
                            queryUdfIds.Add(60025);
                        }
                        else if (field.StartsWith("UC.") && 3 < field.Length)
                        {
                            // Strips the UC. prefix, turns each marker sequence into a backslash,
                            // decodes, and compares the result with Folder\FieldName of each
                            // address book UDF. Example: if a definition has Folder "Sales",
                            // FieldName "Region" and TypeId 1042, and the decoded name is
                            // "Sales\Region", then every occurrence of this field text in
                            // tListOfFields becomes "U.1042", 1042 joins the query ids, and
                            // keyHash maps "U.1042" back to the original text. A name with no
                            // match stays as it is and loads no UDF.
                            string abUdfFieldName = ServiceUtility.MergeFieldDecode(field.Substring(3, field.Length - 3).Replace("schrxfbk", "\\"));
                            foreach (UdfDefinition udfDefinition in abUdfDefinitionList)
                            {
                                if (0 == abUdfFieldName.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName))
                                {
                                    tListOfFields = tListOfFields.Replace(field, "U." + udfDefinition.TypeId.ToString());
                                    queryUdfIds.Add(udfDefinition.TypeId);
                                    // Hashtable.Add throws on a duplicate key. Requesting the same
                                    // UDF twice, or by UC. and US. names that resolve to one id,
                                    // lands in the outer catch and returns an empty SearchResults.
                                    keyHash.Add("U." + udfDefinition.TypeId.ToString(), field);
                                    break;
                                }
                            }
                        }
                        else if (field.StartsWith("US.") && 3 < field.Length)
                        {
                            // Same as the UC. branch, but matched against service case UDF
                            // definitions.
                            string csUdfFieldName = ServiceUtility.MergeFieldDecode(field.Substring(3, field.Length - 3).Replace("schrxfbk", "\\"));
                            foreach (UdfDefinition udfDefinition in csUdfDefinitionList)
                            {
                                if (0 == csUdfFieldName.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName))
                                {
                                    tListOfFields = tListOfFields.Replace(field, "U." + udfDefinition.TypeId.ToString());
                                    queryUdfIds.Add(udfDefinition.TypeId);
                                    keyHash.Add("U." + udfDefinition.TypeId.ToString(), field);
                                    break;
                                }
                            }
                        }
                        else if (field.StartsWith("U.") && 2 < field.Length)
                        {
                            try
                            {
                                // Numeric ids are used as given. A non-numeric tail such as
                                // "U.abc" fails to parse and loads nothing, but the field still
                                // goes through the merge below.
                                int udfId = int.Parse(field.Replace("U.", ""));
                                queryUdfIds.Add(udfId);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }

                // These lookup tables are read once and passed to every MergeData call to render
                // account manager, currency and territory values.
                Hashtable acctMgrHash = columnSetupAccess.GetUsersAndGroupsHash();
                Hashtable currencyInfoHash = columnSetupAccess.GetCurrencyInfoHash();
                Hashtable territoryHash = columnSetupAccess.GetTerritoryHash();

                // list stays null for any type other than AB or CS. The foreach below then throws,
                // and the method returns an empty result through its catch.
                CollectionBase list = null;
                if (type.CompareTo("AB") == 0)
                {
                    AbEntryAccess abEntryAccess = ab.CreateAbEntryAccess(loginString);
                    list = abEntryAccess.ReadListFull(ss, queryUdfIds, 0);
                }
                else if (type.CompareTo("CS") == 0)
                {
                    CSCaseAccess csCaseAccess = ab.CreateCSCaseAccess(loginString);                    
                    // The literal search string DEFAULTENTRY returns no stored cases. Instead it
                    // returns one synthetic CSCase built from the logged-in user's default case
                    // entry, carrying both address book UDF fields and case detail UDF fields, so
                    // a client can read default values through the same field list.
                    if (ss.Equals("DEFAULTENTRY"))
                    {
                        list = new CSCaseList();
                        DefaultCSCaseEntry dce = csCaseAccess.ReadDefaultCSCaseEntry(csCaseAccess.GetLoggedInUserKey());
                        CSCase dCSCase = new CSCase(new AbEntry().Key, dce);
                        UdfDefinitionList abUdfList = udfAccess.ReadUdfDefinitionAndUdfList(dce.Key, false);
                        foreach (UdfDefinition udfDefinition in abUdfList)
                        {
                            dCSCase.FieldList.Add(udfDefinition.Field);
                        }
                        DetailFieldAccess detailFieldAccess = ab.CreateDetailFieldAccess(loginString);
                        UdfDefinitionList csUdfList = detailFieldAccess.ReadUdfDefinitionAndUdfList(dce.Key, false);
                        foreach (UdfDefinition udfDefinition in csUdfList)
                        {
                            dCSCase.FieldList.Add(udfDefinition.Field);
                        }
                        ((CSCaseList)list).Add(dCSCase);
                    }
                    else
                    {
                        list = csCaseAccess.ReadListFull(ss, queryUdfIds, 0);
                    }
                }

                foreach (MxAbObject mxObject in list)
                {
                    XmlElement searchResult = doc.CreateElement("SearchResult");
                    // Splitting the rewritten list means UDFs found by name are merged under their
                    // numeric names.
                    string[] fields2 = tListOfFields.Split(",".ToCharArray());
                    foreach (String field in fields2)
                    {
                        if (0 < field.Length)
                        {
                            string text = ""; string textNotEncoded = ""; 
                            Column c = new Column();
                            // Each field is merged through a one-token column template; for
                            // example, field "U.1042" becomes "{U.1042}". MergeData writes the
                            // rendered value for this object into text using the en-US culture.
                            c.Text.Value = "{" + field + "}";

                            c.MergeData(mxObject, null, null, null, acctMgrHash, currencyInfoHash, territoryHash, ref text, ref textNotEncoded, "en-US");

                            String fieldToBeAdded = "";
                            // Rewritten UDF names are mapped back to the requested names, so the
                            // attribute keeps the caller's UC./US. name rather than U.1042. Other
                            // fields keep their own name.
                            if (keyHash.ContainsKey(field))
                            {
                                fieldToBeAdded = keyHash[field].ToString();
                            }
                            else
                            {
                                fieldToBeAdded = field.ToString();
                            }
                            if (0 < fieldToBeAdded.Length)
                            {
                                searchResult.SetAttribute(fieldToBeAdded, ServiceUtility.EncodeXmlPropertyValue(text));
                            }
                        }
                    }

                    searchResults.AppendChild(searchResult);
                }
            }
            catch
            {
                // Any failure returns the results built so far, so a caller may receive fewer
                // SearchResult elements than there were matches, or none.
                return searchResults;
            }
            return searchResults;
        }
        #endregion
   }
}
