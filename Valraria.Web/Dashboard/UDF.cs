/*
 * UdfManager finds UDF definitions in a list by upper-case field name or by type ID, and wraps
 * them in MyUdf objects for display. It also flags type IDs in a reserved range as predefined, and
 * reads definition lists for an owner type through UdfAccess or DetailFieldAccess. Each read keeps
 * the owner type's full list in the session and answers later single-key requests by filtering
 * that cached list. MyUdf copies a definition's name, type, key and formatted field value, and
 * builds an HTML label.
 */
using System;
using System.Collections.Generic;


using Valraria.Data;
using System.Web.SessionState;

namespace Valraria.Dashboard
{
    public class UdfManager
    {
        #region Windows live Email format defs
        /// <summary>
        /// Inclusive bounds of the range that IsUdfPredefined treats as predefined, minus the five
        /// IDs listed below.
        /// </summary>
        public const int UDFID_SDF_RANGE_START = 55000;
		public const int UDFID_SDF_RANGE_END = 59999;

		public const int UDFID_EMAIL_ADDRESS = 58850;
		public const int UDFID_EMAIL_ADDRESS2 = 58852;
		public const int UDFID_EMAIL_ADDRESS3 = 58853;
		public const int UDFID_WEB_SITE = 58851;
		public const int UDFID_MAX_EXCHANGE = 59900;

        #endregion


        #region Get UDF Definition
        /// <summary>
        /// Find UdfDefinition from the list by comparing FieldName
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="UdfFieldName"></param>
        /// <returns></returns>
        public static UdfDefinition GetUdfDefByName(UdfDefinitionList UdfDefList, String UdfFieldName)
        {
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                // The definition's name is uppercased but the argument is not, so callers must
                // pass an upper-case name: field "Region" matches "REGION" but not "Region". The
                // first match wins.
                if (udfDef.FieldName.ToUpper().CompareTo(UdfFieldName) == 0)
                {
                    return udfDef;
                }
            }
            return null;
        }

        /// <summary>
		/// Find UdfDefinition from the list by comparing TypeId
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
		public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
		{
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                // Returns the first definition with this TypeId, or null when none matches.
                if (udfDef.TypeId == ID)
                {
                    return udfDef;
                }
            }
            return null;
        }


        /// <summary>
        /// Get Type of a given UdfDefinition object
        /// </summary>
        /// <param name="udfDef"></param>
        /// <returns></returns>
        public static int GetUdfType( UdfDefinition udfDef)
        {
            return udfDef.DataType;
         }
		#endregion


        public static MyUdf GetMyUdf(UdfDefinition udfDef)
        {
            return new MyUdf(udfDef);
        }
        public static MyUdf GetMyUdfByName(UdfDefinitionList UdfDefList, String UdfFieldName)
        {
            // A name or ID that is not found still yields a MyUdf built from null. Its fields keep
            // their defaults: null strings, Type 0 and isEmpty false.
            return new MyUdf(GetUdfDefByName(UdfDefList, UdfFieldName));
        }
		public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
        {
            return new MyUdf(GetUdfDefByID(UdfDefList, ID));
        }
		/// <summary>
		/// Is udf predefined - r we should hide this UDF
		/// </summary>
		/// <param name="nTypeId"></param>
		/// <returns></returns>
		public static bool IsUdfPredefined(int nTypeId)
		{
			// True only for 55000 to 59999 inclusive, minus the five listed IDs: 57000 gives true,
			// while 58850 and 60025 give false.
			if(UDFID_SDF_RANGE_START > nTypeId)
				return false;
			if(UDFID_SDF_RANGE_END <nTypeId)
				return false;
			if(UDFID_EMAIL_ADDRESS == nTypeId)
				return false;
			if(UDFID_EMAIL_ADDRESS2 == nTypeId)
				return false;
			if(UDFID_EMAIL_ADDRESS3 == nTypeId)
				return false;
			if(UDFID_WEB_SITE == nTypeId)
				return false;
			if(UDFID_MAX_EXCHANGE == nTypeId)
				return false;

			return true;
		}

		#region Read UdfDef List from UdfAccess or DetailFieldAccess object
		/// <summary>
		/// Read UdfDef list from UdfAccess object
		/// </summary>
		/// <param name="udfAccess"></param>
		/// <returns></returns>
		public static UdfDefinitionList ReadUdfDefinitionList(HttpSessionState Session, UdfAccess udfAccess, string OwnerType, string CurrentUDFKey)
		{
			
			// The cache key uses only the owner type. Only the full list, read when CurrentUDFKey
			// is empty, is stored.
			string sessName = "UDF_MANAGER_UDF_DEF_LIST_" + OwnerType  ;
			
			object sessResult = Session[sessName];
			if (sessResult != null)
			{
				// A null key is not equal to string.Empty, so it also takes this filtering path.
				if(CurrentUDFKey != string.Empty)
				{
					// Filters the cached full list to the first definition whose Key equals
					// CurrentUDFKey. The result is a new list with zero or one entry, and the
					// cached list is not changed.
					UdfDefinitionList results = new UdfDefinitionList();
					UdfDefinitionList udfDefList = (UdfDefinitionList)sessResult;
					foreach (UdfDefinition udfDef in udfDefList)
					{
						if(udfDef.Key == CurrentUDFKey)
						{
							results.Add(udfDef);
							break;
						}
					}
					return results;
				}

				return (UdfDefinitionList)sessResult;
			}
			else
			{
				UdfDefinitionList uDefList;	
				//Owner Key
				if(CurrentUDFKey != string.Empty)
				{
					// An unknown owner type gives an empty owner key.
					uDefList = udfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType), CurrentUDFKey);
				}
				else
				{
					uDefList = udfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType));
				}
				// Until a full read fills the cache, each keyed request reaches the data layer
				// again.
				if(CurrentUDFKey == string.Empty)
					Session.Add(sessName, uDefList);

				return uDefList;
			}
		}
		
		/// <summary>
		/// Read UDF Definition List from DetailFieldAccess object
		/// </summary>
		/// <param name="dfAccess"></param>
		/// <returns></returns>
		public static UdfDefinitionList ReadUdfDefinitionList(HttpSessionState Session, DetailFieldAccess dfAccess, string OwnerType, string CurrentUDFKey)
		{
			
			// A separate prefix keeps detail-field definitions apart from UDF definitions cached
			// for the same owner type. Otherwise this method follows the same cache-then-filter
			// rules as the UdfAccess overload.
			string sessName = "UDF_MANAGER_DET_FIELD_DEF_LIST_" + OwnerType  ;
			
			object sessResult = Session[sessName];
			if (sessResult != null)
			{
				if(CurrentUDFKey != string.Empty)
				{
					UdfDefinitionList results = new UdfDefinitionList();
					UdfDefinitionList udfDefList = (UdfDefinitionList)sessResult;
					foreach (UdfDefinition udfDef in udfDefList)
					{
						if(udfDef.Key == CurrentUDFKey)
						{
							results.Add(udfDef);
							break;
						}
					}
					return results;
				}
				return (UdfDefinitionList)sessResult;
			}
			else
			{
                UdfDefinitionList udfDefList;
               
				//Owner key
				if(CurrentUDFKey != string.Empty)
				{
					udfDefList = dfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType), CurrentUDFKey);
				}
				else
				{
                    udfDefList = dfAccess.ReadUdfDefinitionList(GetOwnerKeyByType(OwnerType));
				}
                
				if(CurrentUDFKey == string.Empty)
					Session.Add(sessName, udfDefList);

				return udfDefList;
			}
		}

		#endregion


		#region Get Owner keys by passing given Owner type and to be used in UdfAccess(for udf definitions) or Dataaccess (for det fields' definitions)
		/// <summary>
		/// Get Owner keys by passing given Owner type and to be used in UdfAccess(for udf definitions)(or Dataaccess (for det fields' definitions))
		/// </summary>
		/// <param name="OwnerType"></param>
		/// <returns></returns>
		private static string GetOwnerKeyByType(string OwnerType)
		{
			// Matching is exact and case-sensitive, so "Opportunity" falls to the default.
			// "CAMPAIGN" maps to AutomatedCampaign.
			switch (OwnerType)
			{
				case "ABENTRY":													
					// The owner key is the Key of a newly constructed instance of the matching
					// class.
					return (new AbEntry().Key);
	
				case "OPPORTUNITY":					
					return (new Opportunity().Key);

				case "CSCASE":					
					return (new CSCase().Key);

				case "CAMPAIGN":					
					return (new AutomatedCampaign().Key);

				default:
					return "";
			}
		}

		#endregion


    }
    #region MyUdf
    public class MyUdf
    {
        public MyUdf(UdfDefinition udfDef)
        {
            // The definition is stored even when null, and Label checks it before reading the
            // Mandatory flag.
            definition = udfDef;
            if (udfDef == null) return;

            Name = udfDef.FieldName;
            Type = udfDef.DataType;
            Key = udfDef.Key;
            if (udfDef.Field != null)
            {
				// Formats the field value with the current culture name from
				// MaxData.GetPortalCultureString.
				DisplayValue = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                FieldKey = udfDef.Field.Key;
                // isEmpty reflects whether the definition carries a field object, not whether that
                // field's value is blank.
                isEmpty = false;
            }
            else
            {
                DisplayValue = "";
                FieldKey = "";
                isEmpty = true;
            }
        }

        public UdfDefinition definition;
        public string DisplayValue;
        public string Name;
        public string Key;
        public string FieldKey;
        public int Type;
        public bool isEmpty;

        public string Label
        {
            get
            {
                if (definition == null) { return Name; }
                string result = Name;
                // Appends raw HTML, so the label must be rendered without encoding: a mandatory
                // "Region" becomes "Region<sup><font color=red>*</font></sup>".
                if (definition.Mandatory) { result += "<sup><font color=red>*</font></sup>"; }
                return result;
            }
        }
    }
    #endregion
}
