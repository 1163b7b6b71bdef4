/*
 * Finds user-defined field definitions in a list by upper-case name or numeric type id, wraps one
 * in a MyUdf that holds display-ready values, and classifies type ids as predefined or not.
 * Definition lists are read through a data-access object and kept in session state, one cached
 * list per owner type and per access kind, so later requests reuse the list instead of querying
 * again. MyUdf builds an HTML label and an edit script call from its definition. ObjectType maps a
 * key string to an integer object kind by parsing it as an MxKey and testing object names in a
 * fixed order.
 */
using System.Data.SqlClient;

using System.Security.Principal;
using System.Web.SessionState;
using Valraria.Data;
using System.Collections.Generic;

namespace Valraria.Employee
{
	public class UdfManager
	{
        /// <summary>
        /// Both range bounds are inclusive, so 55000 and 59999 are themselves inside the predefined
        /// range.
        /// </summary>
        public const int UDFID_SDF_RANGE_START = 55000;
        public const int UDFID_SDF_RANGE_END = 59999;

        public const int UDFID_EMAIL_ADDRESS = 58850;
        public const int UDFID_EMAIL_ADDRESS2 = 58852;
        public const int UDFID_EMAIL_ADDRESS3 = 58853;
        public const int UDFID_WEB_SITE = 58851;
        public const int UDFID_MAX_EXCHANGE = 59900;

        /// <summary>
        /// Only the stored field name is upper-cased before comparing, so a match needs
        /// UdfFieldName already in upper case: "PHONE" finds a field named "Phone", but "Phone"
        /// does not. The first match in list order is returned, and null is returned when nothing
        /// matches.
        /// </summary>
        public static UdfDefinition GetUdfDefByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                if (udfDef.FieldName.ToUpper().CompareTo(UdfFieldName) == 0)
                    return udfDef;
            }
            return null;
        }

        /// <summary>
        /// Returns the first definition whose TypeId equals ID, or null when none does.
        /// </summary>
        public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
        {
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                if (udfDef.TypeId == ID)
                    return udfDef;
            }
            return null;
        }

        public static int GetUdfType(UdfDefinition udfDef)
        {
            return udfDef.DataType;
        }

        public static MyUdf GetMyUdf(UdfDefinition udfDef)
        {
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// When no definition matches, the MyUdf is still built but around a null definition, so
        /// callers get an object rather than null.
        /// </summary>
        public static MyUdf GetMyUdfByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            UdfDefinition udfDef = GetUdfDefByName(UdfDefList, UdfFieldName);
            return new MyUdf(udfDef);
        }

        public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
        {
            UdfDefinition udfDef = GetUdfDefByID(UdfDefList, ID);
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// An id counts as predefined only inside 55000..59999 and only if it is none of the five
        /// listed exceptions. For example, 57000 gives true, 58850 gives false as an exception, and
        /// 60025 gives false as out of range.
        /// </summary>
        public static bool IsUdfPredefined(int nTypeId)
        {
            if (nTypeId < UDFID_SDF_RANGE_START)
                return false;
            if (UDFID_SDF_RANGE_END < nTypeId)
                return false;

            if (UdfManager.UDFID_EMAIL_ADDRESS == nTypeId)
                return false;
            if (UdfManager.UDFID_EMAIL_ADDRESS2 == nTypeId)
                return false;
            if (UdfManager.UDFID_EMAIL_ADDRESS3 == nTypeId)
                return false;
            if (UdfManager.UDFID_WEB_SITE == nTypeId)
                return false;
            if (UdfManager.UDFID_MAX_EXCHANGE == nTypeId)
                return false;

            return true;
        }


        /// <summary>
        /// Reads a UDF DEfinition List from the database the first time, subsequently, retrieves the definition
        /// list from a Session state.  If CurrentUDFKey is not an empty string, it will
        /// return a list with only that UDF Definition.
        /// </summary>
        /// <param name="Session">The context's session state</param>
        /// <param name="udfAccess">The udf data access from the context</param>
        /// <param name="OwnerType">Company, AbEntry, Contact, Individual</param>
        /// <param name="CurrentUDFKey">if not an empty string, only returns one UDF Definition</param>
        /// <returns>UdfDefinitionList</returns>
        public static UdfDefinitionList ReadUdfDefinitionList(HttpSessionState Session, UdfAccess udfAccess, string OwnerType, string CurrentUDFKey)
        {
            // The session key includes OwnerType, so each owner type keeps its own cached list.
            string key = "UDF_MANAGER_UDF_DEF_LIST_" + OwnerType;
            object obj = Session[key];

            if (obj != null)
            {
                // A null CurrentUDFKey is not equal to string.Empty, so it is handled as a
                // single-key request, not as a request for the full list.
                if (CurrentUDFKey != string.Empty)
                {
                    // A new list is built, so the cached list is never trimmed. It holds the first
                    // definition whose Key matches, or nothing if no key matches.
                    UdfDefinitionList udfDefList = new UdfDefinitionList();
                    foreach (UdfDefinition udfDef in (UdfDefinitionList)obj)
                    {
                        if (udfDef.Key == CurrentUDFKey)
                        {
                            udfDefList.Add(udfDef);
                            break;
                        }
                    }
                    return udfDefList;
                }
                else
                {
                    // The cached list object itself is returned, not a copy, so changes a caller
                    // makes to it persist for the rest of the session.
                    return (UdfDefinitionList)obj;
                }
            }
            else
            {
                UdfDefinitionList udfDefList;
                // On a cache miss with CurrentUDFKey set, only that one definition is read, and it
                // is not stored; only the full list, read with an empty CurrentUDFKey, is cached.
                if (CurrentUDFKey != string.Empty)
                {
                    udfDefList = udfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType), CurrentUDFKey);
                }
                else
                {
                    udfDefList = udfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType));
                    Session.Add(key, udfDefList);
                }
                return udfDefList;
            }
        }

        /// <summary>
        /// Reads a UDF DEfinition List from the database the first time, subsequently, retrieves the definition
        /// list from a Session state.  If CurrentUDFKey is not an empty string, it will
        /// return a list with only that UDF Definition.
        /// </summary>
        /// <param name="Session">The context's session state</param>
        /// <param name="dfAccess">The DetailField access from the context</param>
        /// <param name="OwnerType">Company, AbEntry, Contact, Individual</param>
        /// <param name="CurrentUDFKey">if not an empty string, only returns one UDF Definition</param>
        /// <returns>UdfDefinitionList</returns>
        public static UdfDefinitionList ReadUdfDefinitionList(HttpSessionState Session, DetailFieldAccess dfAccess, string OwnerType, string CurrentUDFKey)
        {
            // A different key prefix from the UdfAccess overload keeps detail-field lists and UDF
            // lists for the same owner type in separate session entries.
            string key = "UDF_MANAGER_DET_FIELD_DEF_LIST_" + OwnerType;
            object obj = Session[key];

            if (obj != null)
            {
                if (CurrentUDFKey != string.Empty)
                {
                    UdfDefinitionList udfDefList = new UdfDefinitionList();
                    foreach (UdfDefinition udfDef in (UdfDefinitionList)obj)
                    {
                        if (udfDef.Key == CurrentUDFKey)
                        {
                            udfDefList.Add(udfDef);
                            break;
                        }
                    }
                    return udfDefList;
                }
                else
                {
                    return (UdfDefinitionList)obj;
                }
            }
            else
            {
                UdfDefinitionList udfDefList;
                // As in the UdfAccess overload, only a full-list read is stored in the session,
                // and a single-key read on a miss goes to the data source every time.
                if (CurrentUDFKey != string.Empty)
                {
                    udfDefList = dfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType), CurrentUDFKey);
                }
                else
                {
                    udfDefList = dfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType));
                    Session.Add(key, udfDefList);
                }
                return udfDefList;
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, so any value not listed, such as "Company" or
        /// "abentry", yields an empty owner key. Each listed case returns the Key of a freshly
        /// constructed instance of the matching type.
        /// </summary>
        private static string GetOwnerKeyByType(string OwnerType)
        {
            switch (OwnerType)
            {
                case "ABENTRY":
                    return new AbEntry().Key;
                case "OPPORTUNITY":
                    return new Opportunity().Key;
                case "CSCASE":
                    return new CSCase().Key;
                case "CAMPAIGN":
                    return new AutomatedCampaign().Key;
                case "TASK":
                    return new Task().Key;
                default:
                    return "";

            }
        }

    }

    /// <summary>
    /// Copies a definition's name, type, key and current value into public fields for page binding.
    /// </summary>
    public class MyUdf
    {
        public UdfDefinition definition;
        public string DisplayValue;
        public string Name;
        public string Key;
        public string FieldKey;
        public int Type;
        public bool isEmpty;

        public MyUdf(UdfDefinition udfDef)
        {
            definition = udfDef;
	        // With a null definition every field keeps its default: strings stay null, Type stays
	        // 0 and isEmpty stays false.
	        if (udfDef == null)
	            return;

            Name = udfDef.FieldName;
            Type = udfDef.DataType;
            Key = udfDef.Key;

            // A definition without a Field is treated as having no value, so DisplayValue and
            // FieldKey are empty strings and isEmpty is true.
            if (udfDef.Field != null)
            {
                // The value text is formatted with the portal culture string, not the thread
                // culture.
                DisplayValue = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                FieldKey = udfDef.Field.Key;
                isEmpty = false;
            }
            else
            {
                DisplayValue = "";
                FieldKey = "";
                isEmpty = true;
            }
        }

        /// <summary>
        /// The name is encoded and the mandatory marker is raw HTML, so Label must be written to
        /// the page without encoding or the markup shows as text.
        /// </summary>
        public string Label
        {
            get
            {
                // Without a definition there is no Mandatory flag to read, so only the encoded
                // name is returned.
                if (definition == null)
                    return System.Web.HttpUtility.HtmlEncode(Name);

                string label = System.Web.HttpUtility.HtmlEncode(Name);
                if (definition.Mandatory)
                    label += "<sup><font color=red>*</font></sup>";
                return label;
            }
        }
        
        /// <summary>
        /// Reads definition.FieldName, and SingleSelect for table types, so it needs a non-null
        /// definition. A multi-select Table field named "Due Date" gives
        /// ShowTableUDFValue("Due_Date","&lt;encoded key&gt;", "EDIT"); and every other field gets
        /// ShowSimpleUDFValue with the same arguments.
        /// </summary>
        public string OnClickCode(System.Web.UI.Page page)
        {
            string encodedKey = page.Server.UrlEncode(Key);
            string strScriptFunc = "";
            if (Type == UdfType.Table && !definition.SingleSelect)
                strScriptFunc = "ShowTableUDFValue";
            else
                strScriptFunc = "ShowSimpleUDFValue";
            // Spaces in the field name become underscores, for example "Due Date" becomes
            // "Due_Date", and the key is URL-encoded to fit inside the quoted script arguments.
            // The name is encoded as a script string.
            return strScriptFunc + string.Format("(\"{0}\",\"{1}\", \"EDIT\");", System.Web.HttpUtility.JavaScriptStringEncode(definition.FieldName.Replace(" ", "_")), encodedKey);
        }

        /// <summary>
        /// Returns the current value cast to MxString only when Type is UdfType.String, which is 3.
        /// Other types, or a missing value, give null. It reads definition.Field, so the definition
        /// must not be null.
        /// </summary>
        public MxString StringField
        {
            get
            {
                if (definition.Field != null)
                {
                    if (Type == UdfType.String)
                        return (MxString)definition.Field;
                    else 
                        return null;
                }
                else
                {
                    return null;
                }

            }
            set
            {

            }
        }
    }

    public partial class UdfType
    {
        /// <summary>
        /// These values are compared against UdfDefinition.DataType and MyUdf.Type.
        /// </summary>
        public const int Table = 0;
        public const int Date = 1;
        public const int Alphanumeric = 2;
        public const int String = 3;
    }

    public partial class ObjectType
    {
        public const int Unknown = -1;
        public const int UnknownAbEntry = -2;

        public const int AbEntry = 1;
        public const int CsCase = 2;
        public const int Opportunity = 3;
        public const int Campaign = 4;
        public const int User = 5;
        public const int Group = 6;
        public const int Note = 7;
        public const int Appointment = 8;
        public const int Task = 9;

        // ES-Only
        public const int Company = 10;
        public const int Contact = 11;
        public const int Individual = 12;
        public const int Article = 13;
        public const int OpportunitySuccessFactor = 14;
        public const int OpportunityRole = 15;
        public const int OpportunityStep = 16;
        public const int OpportunityActivity = 17;
        public const int ActionPlan = 18;
        public const int ActionPlanAppointment = 19;
        public const int ActionPlanTask = 20;
        public const int ActionPlanTemplate = 21;
        public const int SearchCatalog = 22;
        public const int Quota = 23;
        public const int AutoCampaignActivity = 24;
        public const int MarketingPlanActivity = 25;

        /// <summary>
        /// A key that MxKey cannot parse returns Unknown (-1) instead of throwing. The checks run
        /// in order and the first name that matches decides the result, so "Campaign" and
        /// "AutomatedCampaign" keys both return Campaign (4).
        /// </summary>
        public static int GetObjectType(string key)
        {
            MxKey k = null;
            try
            {
                k = new MxKey(key);
            }
            catch
            {
                return Unknown;
            }

            if (k.IsForObject("AbEntry")) return AbEntry;
            if (k.IsForObject("Company")) return Company;
            if (k.IsForObject("Contact")) return Contact;
            if (k.IsForObject("Individual")) return Individual;
            if (k.IsForObject("CSCase")) return CsCase;
            if (k.IsForObject("Opportunity")) return Opportunity;
            if (k.IsForObject("Campaign")) return Campaign;
            if (k.IsForObject("AutomatedCampaign")) return Campaign;
            if (k.IsForObject("User")) return User;
            if (k.IsForObject("Group")) return Group;
            if (k.IsForObject("Note")) return Note;
            if (k.IsForObject("Appointment")) return Appointment;
            if (k.IsForObject("Task")) return Task;
            if (k.IsForObject("Article")) return Article;
            if (k.IsForObject("OpportunitySuccessFactor")) return OpportunitySuccessFactor;
            if (k.IsForObject("OpportunityRole")) return OpportunityRole;
            if (k.IsForObject("OpportunityStep")) return OpportunityStep;
            if (k.IsForObject("OpportunityActivity")) return OpportunityActivity;
            if (k.IsForObject("ActionPlan")) return ActionPlan;
            if (k.IsForObject("ActionPlanTemplateAppointment")) return ActionPlanAppointment;
            if (k.IsForObject("ActionPlanTemplateTask")) return ActionPlanTask;
            if (k.IsForObject("ActionPlanTemplate")) return ActionPlanTemplate;
            if (k.IsForObject("SearchCatalog")) return SearchCatalog;
            if (k.IsForObject("Quota")) return Quota;
            if (k.IsForObject("AutoCampaignActivity")) return AutoCampaignActivity;
            if (k.IsForObject("MarketingPlanActivity")) return MarketingPlanActivity;

            // A key that parses but names none of the listed objects also returns Unknown, so
            // Unknown does not tell a bad key from an unlisted one.
            return Unknown;
        }

        /// <summary>
        /// Passing Type as Unknown (-1) returns true for any key that is unparseable or unlisted,
        /// since GetObjectType returns Unknown for both.
        /// </summary>
        public static bool IsForObject(string Key, int Type)
        {
            return Type == GetObjectType(Key);
        }

        /// <summary>
        /// The key is parsed once and true is returned for kinds 1, 10, 11 and 12.
        /// </summary>
        public static bool IsForAbEntryOrCompanyOrContactOrIndividual(string Key)
        {
            int Type = GetObjectType(Key);
            return (Type == AbEntry) ||
            		(Type == Company) ||
            		(Type == Contact) ||
            		(Type == Individual);
        }
    }

    public class SpecialUDFTypeID 
    {
        /// <summary>
        /// These ids are above UDFID_SDF_RANGE_END, so IsUdfPredefined returns false for each of
        /// them.
        /// </summary>
        public const int Category = 60025;
        public const int Product = 60028;
        public const int ConfidenceRating = 60045;
    }
}
