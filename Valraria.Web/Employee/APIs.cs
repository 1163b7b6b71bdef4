using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.IO;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Text;

using Valraria;
using Valraria.Data;
using Valraria.Web;
using Valraria.Administrator;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Employee
{
    /// <summary>
    /// Represents a search string for gathering documents based on a search
    /// </summary>
    public class Search
    {
        //cookies information
        private const string CookiesName = "EMPPCookies";
        /// <summary>
        /// Separates the two ends of a range value packed into one string; RangeIt splits on this
        /// character and expects exactly two parts.
        /// </summary>
        public const string RangeDividerString = "^";

        /// <summary>
        /// Saves the current search in the cookie
        /// </summary>
        public static void SaveLastSearch(System.Web.UI.Page parent, string SearchString)
        {
            // Expects "loggedInUser" in session; if it is missing, the cast yields null and
            // reading UserId throws.
            System.Web.SessionState.HttpSessionState HttpSession = parent.Session;
            System.Web.HttpResponse Response = parent.Response;
            //save the last search string in a cookie
            string lastAbEntryList = "lastAbEntryList_" + ((Valraria.Data.User)HttpSession["loggedInUser"]).UserId.Value;
            // Reading Response.Cookies by name creates the cookie if absent, so one cookie holds a
            // sub-value per user id.
            System.Web.HttpCookie cookie = Response.Cookies[CookiesName];
            cookie.Expires = DateTime.Today.AddYears(1);
            cookie.Path = "";//compatibile with Employeeasp
            cookie[lastAbEntryList] = SearchString;
            // Session.Add replaces an existing value, so the session always holds only the latest
            // search.
            HttpSession.Add("lastSearchTextInSession", SearchString);
        }

        /// <summary>
        /// Loads the last search, either from a session value or from a cookie
        /// </summary>
        public static string LoadLastSearch(System.Web.UI.Page parent)
        {
            //first, check in the session -- Last search string (for processing events)
            System.Web.SessionState.HttpSessionState HttpSession = parent.Session;
            // The session copy wins over the cookie, so a search saved during this session hides
            // an older cookie value.
            if (HttpSession["lastSearchTextInSession"] != null)
            {
                return HttpSession["lastSearchTextInSession"].ToString();
            }

            //this is not present in the session (just launched the tabbed dialog, loads from the cookie)
            string lastAbEntryList = "lastAbEntryList_" + ((Valraria.Data.User)HttpSession["loggedInUser"]).UserId.Value;
            HttpCookie cookie = parent.Request.Cookies[CookiesName];
            if (cookie != null && cookie[lastAbEntryList] != null)
            {
                return cookie[lastAbEntryList].ToString();
            }

            // Returns an empty string, never null, when neither store has a search.
            return "";
        }

        /// <summary>
        /// Means AND, with two contraints
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string AND(string a, string b)
        {
            // An empty side drops out, so AND("", x) is just x; both empty gives "". A null
            // argument throws here.
            if (a.Length == 0)
                return b;
            if (b.Length == 0)
                return a;
            // Operands are not quoted, so nested expressions such as EQ(...) keep their own
            // quoting.
            return Operation("AND", a, b, false);
        }

        /// <summary>
        /// Means OR, with two contraints
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string OR(string a, string b)
        {
            if (a.Length == 0)
                return b;
            if (b.Length == 0)
                return a;
            return Operation("OR", a, b, false);
        }

        /// <summary>
        /// Means = (EQ)
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string EQ(string a, string b)
        {
            return Operation("EQ", a, b, true);
        }

        /// <summary>
        /// Means &lt;&gt; (NEQ)
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string NEQ(string a, string b)
        {
            return Operation("NEQ", a, b, true);
        }

        /// <summary>
        /// Means LIKE
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string LIKE(string a, object b)
        {
            // Quote strips every double quote from the value before wrapping it, so embedded
            // quotes are lost rather than escaped.
            b = Quote(b);
            return Operation("LIKE", a, b, true);
        }

        /// <summary>
        /// Specifies a certain record based on key
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string KEY(string a)
        {
            return Operation("KEY", a, true);
        }

        /// <summary>
        /// Specifies a range
        /// </summary>
        /// <param name="field"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static string RANGE(string field, string from, string to)
        {
            return Operation("RANGE", field, from, to, true);
        }

        /// <summary>
        /// All results will be from the list supplied
        /// </summary>
        /// <param name="listOfKeys"></param>
        /// <returns></returns>
        public static string LIST(string listOfKeys)
        {
            // Keys go in unquoted, so a key with a comma splits into two entries.
            return Operation("LIST", listOfKeys, false);
        }

        /// <summary>
        /// All elements of the array will be listed
        /// </summary>
        /// <param name="listOfKeys"></param>
        /// <returns></returns>
        public static string LIST(ArrayList listOfKeys)
        {
            string tempString = string.Empty;

            // Each element is cast to string; a non-string element throws InvalidCastException.
            foreach (string item in listOfKeys)
            {
                if (tempString.Length > 0)
                    tempString += ",";

                tempString += item;
            }

            // An empty list gives "LIST()".
            return LIST(tempString);
        }

        /************************************
        *       Supporting methods      *
        ************************************/
        /// <summary>
        /// Used for the generation of OR/AND constructs
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static string Operation(string oper, string a, object oB, bool CanQuote)
        {
            if (oB == null)
                oB = "";

            string b = oB.ToString();

            if (CanQuote)
            {
                a = Quote(a);
                b = Quote(b);
            }
            // Example: Operation("eq", "Name", "Bob", true) gives EQ("Name","Bob").
            return (oper.ToUpper() + "(" + a + "," + b + ")");
        }

        private static string Operation(string oper, string a, object oB, object oC, bool CanQuote)
        {
            if (oB == null)
                oB = "";

            string b = oB.ToString();

            if (oC == null)
                oC = "";

            string c = oC.ToString();

            if (CanQuote)
            {
                a = Quote(a);
                b = Quote(b);
                c = Quote(c);
            }
            return (oper.ToUpper() + "(" + a + "," + b + "," + c + ")");
        }

        /// <summary>
        /// Used for the generation of "special" OR/AND constructs
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        private static string Operation(string oper, object oA, bool CanQuote)
        {
            if (oA == null)
                oA = "";

            string a = oA.ToString();

            if (CanQuote)
            {
                a = Quote(a);
            }
            return (oper.ToUpper() + "(" + a + ")");
        }

        /// <summary>
        /// Removing quotes rather than escaping means the value can never close its own quoted
        /// literal.
        /// </summary>
        private static string Quote(object oA)
        {
            if (oA == null)
                oA = "";

            string a = oA.ToString().Replace("\"", "");
            return DoubleQuote(a);
        }

        /// <summary>
        /// Add double quotes around the specified string
        /// </summary>
        /// <param name="TargetString">The string to be added double quotes</param>
        /// <returns>a string with double quote added</returns>
        public static string DoubleQuote(string TargetString)
        {
            return "\"" + TargetString + "\"";
        }

        /// <summary>
        /// Convert a "list" (i.e., list(key1,key2,key3)) into an "or(key1,key2,key3)" string
        /// </summary>
        /// <param name="OriginalString"></param>
        /// <returns></returns>
        public static string OptimizeLIST(string OriginalString)
        {
            // With the default of 21, lists of up to 20 keys become OR(KEY(...),...); larger lists
            // stay as LIST().
            return OptimizeLIST(OriginalString, 21);
        }

        /// <summary>
        /// Convert a "list" (i.e., list(key1,key2,key3)) into an "or(key1,key2,key3)" string
        /// </summary>
        /// <param name="OriginalString"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string OptimizeLIST(string OriginalString, int size)
        {
            if (OriginalString.ToUpper().StartsWith("LIST(") == false)
                return OriginalString;//Not a LIST, no optimization is needed

            // Assumes the string ends with ")"; the last character is dropped unchecked. A
            // five-character "LIST(" throws here, outside the try.
            string KeyString = OriginalString.Substring(5, OriginalString.Length - 5 - 1);//strip off "list(" and ")"
            try
            {
                string[] keys = KeyString.Split(',');
                // Split always returns at least one element, so "LIST()" becomes OR(KEY("")).
                if (keys.Length > 0 && keys.Length < size)
                {
                    OriginalString = "OR(";//convert a "list" into an "or(key1,key2,key3)" string
                    string tempKeys = "";
                    foreach (string key in keys)
                    {
                        // Each key is quoted, e.g. LIST(a,b) becomes OR(KEY("a"),KEY("b")).
                        tempKeys += "," + KEY(key.Trim());
                    }
                    OriginalString += tempKeys.Substring(1/*skip the first ',' in the front */) + ")";
                }
            }
            catch { }
            return OriginalString;
        }

        /// <summary>
        /// The MyLeads has its search string in a whole different way from other radio button list box
        /// </summary>
        /// <param name="rbList">The radio button list box that contains the search options.</param>
        /// <param name="UserKey"></param>
        /// <returns></returns>
        public static string GetLeadsSearchString(RadioButtonList rbList, string UserKey)
        {
            //0:"Unqualified" 1:"Qualified" 2:"Unassigned" 3:"Assigned to Me"
            string SearchString = "";

            // Index 1 is not handled, so choosing it returns an empty search string.
            if (rbList == null || rbList.SelectedIndex < 0)
                return "";

            //Construct the search string based on user's choice
            switch (rbList.SelectedIndex)
            {
                case 0: { SearchString = Search.EQ("LeadStatus", "0"); break; }//LeadStatus = 0
                case 2: { SearchString = Search.EQ("LeadStatus", "1"); break; }//LeadStatus = 1
                case 3: { SearchString = Search.AND(Search.EQ("LeadStatus", "1"), Search.EQ("AccountManager", UserKey)); break; }//LeadStatus = 1 && AccountManager match UserKey
            }

            return SearchString;
        }

        /// <summary>
        /// Convert a ListKey search string to a OR() one, e.g., transforms "list(key1,key2,key3)" to "or(key://a/1,key://b/2,key://c/3)"
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public static string FakeListKeyword(string searchString)
        {
            return FakeListKeyword(searchString, false);
        }

        /// <summary>
        /// Added the only difference of adding the optional keys infront of the actual keys. Optional keys also need to be quoted.
        /// </summary>
        /// <param name="searchString"></param>
        /// <param name="bHotlistGrid">True if displaying hot list. False otherwise. </param>
        /// <returns></returns>
        public static string FakeListKeyword(string searchString, bool bHotlistGrid)
        {
            int startIndex = -1, endIndex = -1;
            string keysString = "";

            // Matching is case-sensitive and finds "LIST" anywhere, so a lowercase "list(" is
            // returned unchanged.
            if ((startIndex = searchString.IndexOf("LIST")) == -1)
                return searchString;

            startIndex = searchString.IndexOf("(", startIndex) + 1;
            endIndex = searchString.IndexOf(")", startIndex);

            // Takes text up to the first ")" after the opening bracket; if none exists, IndexOf
            // returns -1 and Substring throws.
            keysString = searchString.Substring(startIndex, endIndex - startIndex);
            //remove the blanks before parsing with , delimiter
            keysString = keysString.Replace(" ", "");

            string[] keysArray = keysString.Split(',');

            // Never true, since Split returns at least one element; "LIST()" ends up as KEY("").
            if (keysArray.Length == 0)
                return "";
            string before = searchString.Substring(0, searchString.IndexOf("LIST"));
            string after = searchString.Substring(endIndex + 1);
            if (keysArray.Length == 1)
                return before + KEY(keysArray[0]) + after;

            return before + FakeListKeyword(new ArrayList(keysArray), bHotlistGrid) + after;
        }

        /// <summary>
        /// Convert a ArrayList to a OR() one, e.g., transforms arraylist(key1,key2,key3) to "or(key://a/1,key://b/2,key://c/3)"
        /// </summary>
        /// <param name="keysArray"></param>
        /// <param name="bHotlistGrid">True if displaying hot list, false otherwise.</param>
        /// <returns></returns>
        public static string FakeListKeyword(ArrayList keysArray, bool bHotlistGrid)
        {
            string searchString = "OR(";
            int i = 0;

            for (i = 0; i < keysArray.Count; i++)
            {
                MxKey key = new MxKey(keysArray[i] as string);

                // In the hot list grid, appointment keys are left out; every other key is kept.
                if (!bHotlistGrid || !key.IsForObject("Appointment"))
                {
                    searchString += KEY(keysArray[i] as string);
                    // A comma follows every kept key except the last index; if the last key is
                    // skipped, the trailing comma is removed below.
                    if (i < keysArray.Count - 1)
                        searchString += ",";
                }
            }

            if (searchString.EndsWith(","))
                searchString = searchString.Substring(0, searchString.Length - 1);//remove the last ,

            // If every key is skipped the result is "OR()".
            searchString += ")";

            return searchString;
        }

        /// <summary>
        /// Convert the LastSearchString / Selected item(s) / All items into the CurrentSearchString using the ModifyCurrentListOption provided.
        /// </summary>
        /// <param name="PageHandle"></param>
        /// <param name="LastSearchString"></param>
        /// <param name="CurrentSearchString"></param>
        /// <param name="ModifyCurrentListOption">0:(LastSearchString OR CurrentSearchString) 1:(LastSearchString AND CurrentSearchString) 2:CurrentSearchString(original) </param>		
        /// <returns>Combined searchString</returns>
        public static string ApplyModifyCurrentListOption(Page PageHandle, string LastSearchString, string CurrentSearchString, int ModifyCurrentListOption)
        {
            //If the LastSearchString is not set 
            //then use the CurrentSearchString
            if (LastSearchString == null || LastSearchString == string.Empty)
                return CurrentSearchString;//Don't have to go through the options

            //check the option to see what to combine
            if (ModifyCurrentListOption < 2)
            {
                //If the LastSearchString is "LIST(key01,key02,key03)", strip off the to make it "key01,key02,key03" 
                //and then convert them into "OR(key://ABE/01,key://ABE/02,key://ABE/03)"
                if (LastSearchString.ToUpper().StartsWith("LIST("))
                {
                    // Strips "LIST(" and assumes a closing ")" as the last character.
                    LastSearchString = LastSearchString.Substring("LIST(".Length);
                    LastSearchString = LastSearchString.Substring(0, LastSearchString.Length - 1);

                    string[] oldKeys = LastSearchString.Split(',');
                    // Never true, since Split always returns at least one element.
                    if (oldKeys.Length < 1)
                        return CurrentSearchString;//Use the original search string

                    //Convert, construct a search string based on LIST of keys below separately later
                    LastSearchString = "OR(";
                    foreach (string key in oldKeys)
                        LastSearchString += KEY(key) + ",";
                    LastSearchString = LastSearchString.Substring(0, LastSearchString.Length - 1) + ")";
                }

                //Modify search criteria based on the option set in Search Setup dialog box
                switch (ModifyCurrentListOption)
                {
                    case 0:
                        {
                            //AddToCurrentList: This will add the records on the current address book list 
                            //to the existing search results. I.e., the "LastSearchString" OR "CurrentSearchString"

                            return (OR(LastSearchString, CurrentSearchString));
                        }
                    case 1:
                        {
                            //OverwriteSelectedEntries; This will add the records on the current address book list to any 
                            //previously changed search results by overwriting those records, if applicable. 
                            //If there are no selected records on the list, this feature will be disabled. 
                            //I.e., ("LastSearchString" - Selected Keys) OR "CurrentSearchString"
                            ContentModule cm = new ContentModule(PageHandle, "");
                            // Selected grid keys replace the last search; with no selection the
                            // last search is kept as it is.
                            ArrayList selectedKeys = cm.GetSelectedKeysList();

                            if (selectedKeys.Count > 0)
                            {
                                //Now Convert selected keys of the grid into "OR(key://ABE/01,key://ABE/02,key://ABE/03)" first
                                LastSearchString = "OR(";
                                foreach (string key in selectedKeys)
                                    LastSearchString += KEY(key) + ",";
                                LastSearchString = LastSearchString.Substring(0, LastSearchString.Length - 1) + ")";
                            }

                            //Now "LastSearchString" is either: "or(key://ABE/01,key://ABE/06)", OR original "LastSearchString";
                            //then combineit with the (current search string AND the string with LastSearchString-SelectedKeys) 
                            //hence "LastSearchString" - SelectedKeys means the keys same old search string doesn't conatin 
                            //any of selected keys						
                            return (AND(LastSearchString, CurrentSearchString));
                        }
                    // Option 2 and any other value return the current search unchanged.
                    default: { break; }
                }
            }
            return CurrentSearchString;
        }
    }

    /// <summary>
    /// Provides specific functionality for advanced search. This class will
    /// construct a proper search string based on the specific parameters
    /// 
    /// To use this class, construct one instance for every operation and
    /// call consturctFieldsSearchString, which will return the
    /// proper search string for the operation.
    /// </summary>
    public class AdvancedSearch
    {
        MaxDataContainer Page;

        public AdvancedSearch(MaxDataContainer mxDataContainer)
        {
            Page = mxDataContainer;
        }
        public string ConstructFieldsSearchString(bool DoMatchAll, ArrayList ValueSetRows)
        {
            string searchString = "";
            int count = 0;
            bool doMatchAll = DoMatchAll;

            // Returns null, not "", when there are no rows; an empty list gives "".
            if (ValueSetRows == null)
                // No fields modified
                return null;

            foreach(ValueSet vs in ValueSetRows)
            {
                if (count > 0)
                    searchString += ", ";

                searchString += ProcessSearchString(vs);
                count++;
            }
            // Wraps only with two or more rows: AND(...) when DoMatchAll is true, otherwise
            // OR(...). A single row stays bare.
            searchString = ConditionWrap(doMatchAll, searchString, 2);
            
            return searchString;
        }

        private string ProcessSearchString(ValueSet vs)
        {
            string searchString = (vs.IsTable == false) ? ProcessSimpleValueSet(vs) : ProcessTableValueSet(vs);

            return ConditionWrapValueSet(vs, searchString, vs.Count);
        }

        private string ProcessSimpleValueSet(ValueSet vs)
        {
            string searchString = string.Empty;
            string tempEQString = string.Empty;
            bool bUseEQ;

            for (int i = 0; i < vs.Count; i++)
            {
                // Values marked as "no value assigned" always use EQ/NEQ, since LIKE with a
                // wildcard would match the marker text.
                bUseEQ = vs.NoLike;
                if (string.Compare(((ValueRange)vs.Values[i]).NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
                    bUseEQ = true;

                tempEQString = (vs.IsEqual) ? "LIKE" : "NLIKE";
                if (bUseEQ)
                    tempEQString = (vs.IsEqual) ? "EQ" : "NEQ";
                
                if (i > 0) 
                    searchString += ", ";

                // For searching date fields, using form EQ(), NEQ, or RANGE()
                // Date field does not handle LIKE []
                if (vs.IsDate)
                {
                    searchString += RangeIt(vs, i);
                    continue;
                }

                ValueRange vr = (ValueRange)vs.Values[i];

                // There's a problem with the handling of '*' characters in the search string.
                // The % character was being explicitly inserted into the string here, we just need to
                // replace the '*' with '%' and let them handle it.
                string from = vr.NonQuotedFrom.Replace("*", "%");
                string to = string.Empty;
                // Key fields search on the To value as written, without the wildcard change to
                // "*".
                if (vs.IsAbEntryKey)
                    from = vr.NonQuotedTo;// for email
                else if (vr.NonQuotedTo.Trim() != string.Empty)
                    to = vr.NonQuotedTo.Replace("*", "%");

                // Values are HTML-decoded first, then embedded quotes are backslash-escaped for
                // the quoted literal.
                from = Page.Page.Server.HtmlDecode(from).Replace("\"", "\\\"");
                to = Page.Page.Server.HtmlDecode(to).Replace("\"", "\\\"");

                if (String.Compare(vr.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
                {
                    from = MxSearchString.NoValueAssignedCode;
                    to = string.Empty;
                }

                string prefix = "";
                string postfix = "%";

                if (bUseEQ)
                    postfix = "";

                // Phone fields match from the left with a wildcard, e.g. "555" becomes "%555",
                // except for the no-value marker.
                if (vs.FieldCode.StartsWith("Phone") && !vs.FieldCode.Contains("Desc"))
                {
                    postfix = "";
                    prefix = (String.Compare(from, Valraria.Data.MxSearchString.NoValueAssignedCode, true) == 0) ? "" : "%";
                }
                // Website fields match anywhere, e.g. "acme" becomes "%acme%"; this overrides the
                // plain EQ empty postfix.
                if (vs.FieldCode.StartsWith("Website"))
                {
                    postfix = "%";
                    prefix = (String.Compare(from, Valraria.Data.MxSearchString.NoValueAssignedCode, true) == 0) ? "" : "%";
                }

                // The '%' characters need to be printed after trimming the user input so as to enable
                // the like search function
                if (to == string.Empty)
                {
                    searchString += String.Format("{0}({1}, \"{2}\")", tempEQString, vs.FieldCode, prefix + from + postfix);
                }
                else
                {
                    string customField = vs.FieldCode;
                    if ((customField.ToUpper().CompareTo("CONTACTKEY") == 0))
                        customField = "CONTACTNAME";

                    // A non-empty To turns the entry into RANGE/NRANGE; CONTACTKEY is searched by
                    // CONTACTNAME instead.
                    tempEQString = (vs.IsEqual) ? "RANGE" : "NRANGE";
                    searchString += String.Format("{0}({1}, \"{2}\", \"{3}\")", tempEQString, customField, from, to);
                }
            }

            // Wildcarding a blank field can cause an exception to occur,
            // so SearchString uses a wildcard of '%'
            if ((searchString == "") && (vs.FieldCode.ToUpper().CompareTo("OPPORTUNITYID") != 0))
            {
                // Only reached when the set has no values; ACTUALREVENUE uses "0" and other fields
                // use "%", while OPPORTUNITYID stays empty.
                tempEQString = (vs.IsEqual) ? (vs.NoLike ? "EQ" : "LIKE") : (vs.NoLike ? "NEQ" : "NLIKE");
                if (vs.FieldCode.ToUpper().CompareTo("ACTUALREVENUE") == 0)
                    searchString += String.Format("{0}({1}, \"{2}\")", tempEQString, vs.FieldCode, "0");
                else
                    searchString += String.Format("{0}({1}, \"{2}\")", tempEQString, vs.FieldCode, "%");
            }

            return searchString;
        }

        private string ProcessTableValueSet(ValueSet vs)
        {
            string searchString = "";
            for (int i = 0; i < vs.Count; i++)
            {
                if (i > 0)
                    searchString += ", ";
                searchString += EqualIt(vs, i);
            }
            return searchString;
        }

        private string RangeIt(ValueSet vs, int valueIndex)
        {
            ValueRange vr = (ValueRange)vs.Values[valueIndex];

            string tempEqString = (vs.IsEqual) ? "RANGE" : "NRANGE";

            if (string.Compare(vr.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
            {
                return string.Format("EQ({0}, \"{1}\")", vs.FieldCode, Valraria.Data.MxSearchString.NoValueAssignedCode);
            }
            else if (vs.IsDate)
            {
                // check if the string is "Last Year", "This Month" or any other of the predefine
                // constants, If so the LEST/RIGHT token can be used and everything is already quoted
                // "This month", "Last Quarter", "First Quarter", etc
                if (MxSearchString.IsPredefinedDateConstant(vr.NonQuotedFrom))
                {
                    tempEqString = (vs.IsEqual) ? "EQ" : "NEQ";
                    return string.Format("{0}({1}, \"{2}\")", tempEqString, vs.FieldCode, vr.NonQuotedFrom);
                }
                else
                {
                    // For searching date fields, so when you search ansi format (yyyy-mm-dd)
                    // it will use offical format yyyymmdd.
                    return string.Format("{0}({1},\"{2}\",\"{3}\")", tempEqString, vs.FieldCode,
                                         MaxData.ParseStringToMxDate(vr.NonQuotedFrom.ToString()),
                                         MaxData.ParseStringToMxDate(vr.NonQuotedTo.ToString()));
                }
            }
            else if (vs.IsRange)
            {
                // split the fields
                string[] twoFields = vr.NonQuotedTo.ToString().Split("^".ToCharArray());
                // Expects the To value to hold "from^to"; without a "^" there is one part and
                // reading the second throws.
                return string.Format("{0}({1},\"{2}\",\"{3}\")", tempEqString, vs.FieldCode, twoFields[0], twoFields[1]);
            }
            else
            {
                return string.Format("{0}({1},\"{2}\",\"{3}\")", tempEqString, vs.FieldCode, vr.NonQuotedFrom.ToString(), vr.NonQuotedTo.ToString());
            }
        }

        private string EqualIt(ValueSet vs, int valueIndex)
        {
            ValueRange vr = (ValueRange)vs.Values[valueIndex];
            return string.Format("{0}({1},\"{2}\")", (vs.IsEqual) ? "EQ" : "NEQ", vs.FieldCode, vr.NonQuotedTo.ToString());
        }

        private string ConditionWrapValueSet(ValueSet vs, string searchString, int count)
        {
            return ConditionWrap(vs.DoMatchAll, searchString, count);
        }

        private string ConditionWrap(bool condition, string searchString, int count)
        {
            // Count is the number of values in the set, so one value is never wrapped.
            if (count > 1)
            {
                if (condition == false)
                    return "OR(" + searchString + ")";
                return "AND(" + searchString + ")";
            }
            return searchString;
        }
    }

    #region Search History Control
    /// <summary>
    /// For controlling the search history, via DorviRa8 Employee portal
    /// </summary>
    public class SearchHistory
    {
        #region SearchCondition struct

        public class SearchCondition
        {
            private ArrayList m_AllKeys;
            private string m_ColSetup;
            private bool m_Optimization;

            /// <summary>
            /// The constructor for a search criteria 
            /// </summary>
            /// <param name="allKeys"></param>
            /// <param name="columnSetup"></param>
            public SearchCondition(ArrayList allKeys, string columnSetup)
            {
                m_AllKeys = new ArrayList();
                m_AllKeys.AddRange(allKeys);
                m_ColSetup = columnSetup;
                m_Optimization = false;
            }

            /// <summary>
            /// All keys in the search history, noly readable
            /// </summary>
            public ArrayList AllKeys
            {
                get { return m_AllKeys; }
            }

            /// <summary>
            /// For accessing the column setup string
            /// </summary>
            public string ColumnSetup
            {
                get { return m_ColSetup; }
                set { m_ColSetup = value; }
            }

            /// <summary>
            /// For accessing the column setup id, integer value converted from the column setup string
            /// </summary>
            public int ColumnSetupId
            {
                get { return Valraria.Data.ColumnSetup.ConvertToId(m_ColSetup); }
            }

            /// <summary>
            /// Optimization means convert "LIST()" to "OR()"
            /// </summary>
            public bool Optimization
            {
                get { return m_Optimization; }
                set { m_Optimization = value; }
            }

            /// <summary>
            /// Get the search string in the structure 
            /// </summary>
            /// <returns></returns>
            public string GetSearchString()
            {
                string CurrentSearchString = null;

                //The page keeps tracks of all selected keys, housed in a struct
                if (m_AllKeys.Count == 0)
                {
                    return string.Empty;//To use the original search string
                }

                CurrentSearchString = Search.LIST(m_AllKeys);
                if (m_Optimization)
                    CurrentSearchString = Search.OptimizeLIST(CurrentSearchString);//Convert "LIST()" to "OR()"

                return CurrentSearchString;
            }
        }
        #endregion

        #region Myself -- Data Member

        /// <summary>
        /// Holds at most 8 entries; pushing a ninth drops the oldest one.
        /// </summary>
        private const int MAX_HISTORY_DEPTH = 8;
        private Stack History;
        #endregion

        public SearchHistory()
        {
            History = new Stack(MAX_HISTORY_DEPTH);
        }

        //For clearing all histories, usually called when column setup is changed
        public void Clear()
        {
            History.Clear();
        }


        public void Add(ArrayList Keys, string colSetupKey)
        {
            SearchCondition sc = new SearchCondition(Keys, colSetupKey);
            // The constructor copies the key list, so later changes to the caller's list do not
            // affect history.
            History.Push(sc);

            if (History.Count > MAX_HISTORY_DEPTH)
            {
                // Popup the bottom one but only keep the top MAX_HISTORY_DEPTH
                Array tempArray = History.ToArray();
                this.Clear();
                for (int i = (MAX_HISTORY_DEPTH - 1); i >= 0; i--)
                {
                    History.Push(tempArray.GetValue(i));
                }
            }
        }

        /// <summary>
        /// Return the SearchCondition structure, null if the queue is empty
        /// </summary>
        /// <returns></returns>
        public SearchCondition Retrieve()
        {
            return Retrieve(false);
        }

        /// <summary>
        /// Return the SearchCondition structure, null if the queue is empty. Set doOptimize =true to convert 
        /// the "LIST()" as a part of SearchString to "OR()"
        /// </summary>
        /// <returns></returns>
        public SearchCondition Retrieve(bool doOptimize)
        {
            if (!IsEmpty())
            {
                // Retrieving removes the entry, so each saved search can be read back only once.
                SearchCondition sc = (SearchCondition)History.Pop();
                sc.Optimization = doOptimize;//  if true, "LIST()" will be "OR()"
                return sc;
            }

            return null;
        }

        public bool IsEmpty()
        {
            return (History.Count == 0);
        }

    }
    #endregion
}

public class CampaignUserGridDataProvider : MaxGrid2DataProvider
{
	// Gets the DataColumns based on the Columns
	private DataColumn[] MaxGrid2Columns()
	{
		// Makes two columns per shown column after Key and Type: 2 + 3*2 = 8 for five headers,
		// matching row indexes 0–7.
		DataColumn[] columns = new DataColumn[m_Columns.Length * 2 - 2];
		columns[0] = new DataColumn("KEY");
		columns[1] = new DataColumn("TYPE");

		for (int i = 2; i < m_Columns.Length; i++)
		{
			// Column i fills slots 2(i-1) and 2(i-1)+1; i=2 gives SORT0001 at 2 and DATA0001 at 3.
			columns[(i - 1) * 2] = new DataColumn("SORT" + (i - 1).ToString("D4"));//for displaying
			columns[(i - 1) * 2 + 1] = new DataColumn("DATA" + (i - 1).ToString("D4"));//for the actual value
		}
		return columns;
	}
	
	//see Addressbookentrieslist/Activitylist.aspx.cs for usage
	//For display(for table), starting from ACTI. Here display starting from logname, att testno won't be shown
	private string[] m_Columns = new string[] { "Key", "Type", "Address Book Entry", "Email Address", "Fax Number" };
	//attached with colWidthData to decide which is displayed, if zero, hide the column.
	private int[] m_ColWidths = new int[] { 0, 0, 150, 200, 100 };
	
	Valraria.Administrator.StrResourceMgr m_StrResMgr;
	string m_CurrentCampaingKey;
	bool m_IsTestSubscribers;
	
	
	public CampaignUserGridDataProvider(Valraria.Data.AddressBookMaster abMaster, string loginString, Valraria.Data.User currentUser, Valraria.Administrator.StrResourceMgr strResMgr, string currentCampaingKey, bool isTestor)
		: base(abMaster, loginString, currentUser)
	{
		m_StrResMgr = strResMgr;
		m_CurrentCampaingKey = currentCampaingKey;
		m_IsTestSubscribers = isTestor;
		
		// Replaces the default English headers with localized ones; the array is per instance, so
		// other grids keep theirs.
		m_Columns[2] = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_SUBSGRID_COL_1");
		m_Columns[3] = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_SUBSGRID_COL_2");
		m_Columns[4] = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_SUBSGRID_COL_3");
	}
	
	/// <summary>
	/// Populates the Column Data
	/// </summary>
	public override void OnColumnData()
	{
		// Adds the columns only once; Key and Type are left out and the widths are taken by
		// matching index.
		if (ColumnSet.IsEmpty())
		{
			// We have to add namely our fields :) - in this case, the m_Columns array
			// I left KEY and TYPE columns intentionally, for navigation needs
			// They are optional anyway

			// Key and Type are being handled by their respective property,
			// since they're considered to be "optional"
			for (int c = 2; c < m_Columns.Length; c++)
			{
				ColumnSet.AddColumn(new MaxGrid2Column(
					m_Columns[c],
					m_ColWidths[c]));
			}
		}
	}
	
	private DataRow AddActivityToDataTable(DataTable dataTable, Valraria.Data.AutoCampaignSubscriber campSubs)
	{
		DataRow row = dataTable.NewRow();

		row[0] = campSubs.Key;
		row[1] = 0;
		// The same value goes in both the sort and the display column.
		row[2] = row[3] = (campSubs.SubscriberName);
		row[4] = row[5] = (campSubs.SubscriberEmail);
		row[6] = row[7] = (campSubs.SubscriberFax);

		return row;
	}

	public override DataTable OnInitAll()
	{
		DataTable dataTable = new DataTable("GridData");
		dataTable.Columns.AddRange(MaxGrid2Columns());

		try
		{
			Valraria.Data.CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
			Valraria.Data.AutoCampaignSubscriberList subscriberList = campaignAccess.ReadAutoCampaignSubscriberList(m_CurrentCampaingKey, m_IsTestSubscribers);

			foreach (Valraria.Data.AutoCampaignSubscriber subscriber in subscriberList)
			{
				dataTable.Rows.Add(AddActivityToDataTable(dataTable, subscriber));
			}
		}
		catch { }

		return dataTable;
	}

	public override void OnDeleteRecords(ArrayList keysToDelete)
	{
		Valraria.Data.CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);

		ArrayList recordsToRemove = new ArrayList();

		// Without campaign modify rights nothing is removed, and the grid is told no records were
		// deleted.
		if (CurrentUser.Rights.CampaignModify.Value)
		{
			foreach (string Key in keysToDelete)
			{
				try
				{
					campaignAccess.RemoveAutoCampaignSubscriber(Key);
					// A key is reported as removed only after the removal call succeeds; failed
					// keys stay in the grid.
					recordsToRemove.Add(Key);
				}
				catch { }
			}
		}

		RecordsToRemove.AddRange(recordsToRemove);
	}

	/// <summary>
	/// This methods gets the Default PageSize from the default C++ CASGridUtil
	/// </summary>
	public override int OnGetDefaultPageSize()
	{
		// Get the helper
		MaxGridPageSizeHelper MaxGridSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
		// Falls back to the base page size when the session has no helper.
		if (MaxGridSizeHelper != null)
			return MaxGridSizeHelper.GetDefaultPageSize("mgdSubscribers");

		return base.OnGetDefaultPageSize();
	}

	/// <summary>
	/// Sets the Default PageSize to the C++ CASGridUtil
	/// </summary>
	public override void OnPageSizeChange(int newPageSize)
	{
		// Get the helper
		MaxGridPageSizeHelper MaxGridSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
		if (MaxGridSizeHelper != null)
			MaxGridSizeHelper.SetDefaultPageSize(
				Master, LoginString, CurrentUser.UserId.Value, "mgdSubscribers", newPageSize);
		else
			base.OnPageSizeChange(newPageSize);
	}
}
