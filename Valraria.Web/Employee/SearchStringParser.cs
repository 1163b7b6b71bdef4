using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee
{
	public class SearchStringParser : MxSearchString
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="OwnerType">Defines the parent object type for search string.  Valid values are AbEntry, CSCase, and Opportunity.</param>
		/// <param name="SearchString">MxSearchString object made up from the string.</param>
		/// <param name="UdfAccessObject">UdfAccess object made up from the object to read the UdfDefinition.</param>
		/// <param name="DetailFieldAccessObject">DetailFieldAccess object made up from the object to read the DetailUDFDefinition.</param>
		public SearchStringParser(MaxDataContainer MxDataPageContainer, string OwnerType, string SearchString, UdfAccess UdfAccessObject, DetailFieldAccess DetailFieldAccessObject)
		{
			contructor(MxDataPageContainer, OwnerType, SearchString, UdfAccessObject, DetailFieldAccessObject);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="OwnerType">Defines the parent object type for search string.  Valid values are AbEntry, CSCase, and Opportunity.</param>
		/// <param name="SearchString">MxSearchString object made up from the string.</param>
		/// <param name="ForColoringFlag">Defines whether or not the search string would be use for category coloring</param>
		/// <param name="UdfAccessObject">UdfAccess object made up from the object to read the UdfDefinition.</param>
		/// <param name="DetailFieldAccessObject">DetailFieldAccess object made up from the object to read the DetailUDFDefinition.</param>
		public SearchStringParser(MaxDataContainer MxDataPageContainer, string OwnerType, string SearchString, UdfAccess UdfAccessObject, DetailFieldAccess DetailFieldAccessObject, bool ForColoringFlag)
		{
			// This must be set before contructor runs, because GetFields reads it to choose
			// coloring fields for TASK owners.
			IsForColoring = ForColoringFlag;
			contructor(MxDataPageContainer, OwnerType, SearchString, UdfAccessObject, DetailFieldAccessObject);
		}

		private void contructor(MaxDataContainer MxDataPageContainer, string OwnerType, string SearchString, UdfAccess UdfAccessObject, DetailFieldAccess DetailFieldAccessObject)
		{
			this.InitString(SearchString);

			ValueSetArray = new System.Collections.ArrayList();

			m_pUdfAccess = UdfAccessObject;
			m_pDetFieldAccess = DetailFieldAccessObject;
			m_sOwnerType = OwnerType;

			// GetFields and the option access both read the data container, so it has to be stored
			// before either is used.
			m_oMaxDataContainer = MxDataPageContainer;
			m_oOptionAccess = m_oMaxDataContainer.MasterBook.CreateOptionAccess(m_oMaxDataContainer.LoginString);

			// ABENTRY_ fields are loaded only when the raw string mentions that prefix. Filters on
			// such fields look them up in AbFields, which is loaded only for CSCASE and
			// OPPORTUNITY owners.
			GetFields(OwnerType, SearchString.IndexOf("ABENTRY_") > -1);

			// The resource manager comes from the session, so this needs a live HTTP context. It
			// is read after GetFields and before any value set is opened.
			m_StrResMgr = ((StrResourceMgr)System.Web.HttpContext.Current.Session["StringResourceManager"]);
		}

		protected override bool IsParsingSearchConstant { get { return false; } }

		#region private members

		private bool				ScopeInside = false;
		private ValueSet			m_pCurrentValueSet = null;
		private UdfAccess			m_pUdfAccess;
		private DetailFieldAccess	m_pDetFieldAccess;
		private string				m_sOwnerType;
		public ArrayList			ValueSetArray;

		private MaxFields			Fields;
		private MaxFields			AbFields;
		private MaxDataContainer	m_oMaxDataContainer = null;
		private OptionAccess		m_oOptionAccess;
		private StrResourceMgr		m_StrResMgr;
		private bool				IsForColoring = false;
		private bool				DoMatchAllCondition = true;
		#endregion

		/// <summary>
		/// This loads the appropriate MaxFields objects which is basically a collection of MaxField objects.
		/// This object knows the fields for the base type (as defined in the tblFieldOption and 
		/// system default fields).  If the loadAbFieldsToo flag is defined as true, then the
		/// ABENTRY_ related fields will added to the collection.  
		/// </summary>
		/// <param name="OwnerType"></param>
		/// <param name="loadAbFieldsToo"></param>
		private void GetFields(string OwnerType, bool loadAbFieldsToo)
		{
			// An owner type not listed here leaves Fields unset. GetParentKey throws for such a
			// type instead.
			switch (OwnerType)
			{
				case "ABENTRY":
					Fields = new MaxAbEntryFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value, "");
					break;
				case "CSCASE":
					Fields = new MaxCSCaseFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
					if (loadAbFieldsToo)
						AbFields = new MaxAbEntryFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value, "ABENTRY_");
					break;
				case "OPPORTUNITY":
					Fields = new MaxOpportunityFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
					if (loadAbFieldsToo)
						AbFields = new MaxAbEntryFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value, "ABENTRY_");
					break;
				case "CAMPAIGN":
					Fields = new MaxCampaignFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
					break;
				case "TASK":
					if (IsForColoring)
						Fields = new MaxTaskColoringFields(m_oMaxDataContainer.Page.Session);
					else
						Fields = new MaxTaskFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
					break;
			}
		}

		/// <summary>
		/// Set the filters.
		/// </summary>
		public void SetFilters()
		{
			SetFiltersGeneric();
		}

		/// <summary>
		/// Since we no longer have to assign the mxFieldInfo, just return the Field Name
		/// otherwise, was difficult to determine whether or not the mxFieldInfo if left at
		/// the default value was because of a parsing failure.
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="dummy"></param>
		/// <param name="fldInfo"></param>
		/// <returns></returns>
		protected override string VerifyField(string FieldName, int dummy, ref MxFieldInfo fldInfo)
		{
			// Field info is always reported as null, and the name is returned unchanged, so the
			// base parser never relies on field info from this class.
			fldInfo = null;
			return FieldName;
		}

		/// <summary>
		/// Begin a new valueset.  (since now, we can't group many different items of the same field together,
		/// then closing and opening a new set is required.)
		/// </summary>
		/// <param name="oMaxField"></param>
		private void OpenValueSet(MaxField oMaxField)
		{
			m_pCurrentValueSet = new ValueSet(oMaxField, m_StrResMgr);
			m_pCurrentValueSet.DoMatchAll = DoMatchAllCondition;
		}

		/// <summary>
		/// End the value set, only if it has values inside.
		/// </summary>
		private void CloseValueSet()
		{
			if (m_pCurrentValueSet != null)
			{
				// Sets with no values are dropped and never reach ValueSetArray, so a filter whose
				// field could not be resolved leaves no trace.
				if (m_pCurrentValueSet.Count > 0)
				{
					ValueSetArray.Add(m_pCurrentValueSet);
				}

				m_pCurrentValueSet = null;
			}
		}

		/// <summary>
		/// Condition has been started.
		/// </summary>
		/// <param name="iType"></param>
		protected override void DoStartFilter(int iType) 
		{
			// Type 1 starts a match-all condition and any other value a match-any one. A set still
			// open with the other mode is closed here so that all and any values never share one
			// set.
			DoMatchAllCondition = (1 == iType);

			// The mode recorded here is copied into each set opened afterwards by OpenValueSet, so
			// it must be set before any filter in the condition runs.
			if (m_pCurrentValueSet != null && m_pCurrentValueSet.DoMatchAll != DoMatchAllCondition)
			{
				CloseValueSet();
				m_pCurrentValueSet = null;
			}

			// While this is true, TryToClose leaves the current set open, so that several values
			// for one field inside a condition gather into a single set until DoEndFilter.
			ScopeInside = true; 
		}

		/// <summary>
		/// Condition has ended.
		/// </summary>
		protected override void DoEndFilter()
		{
			CloseValueSet();
			ScopeInside = false;
		}

		/// <summary>
		/// Handles a key filter.  (Ignored by this class).
		/// </summary>
		/// <param name="sKeyValue"></param>
		protected override void DoKeyFilter(string sKeyValue)
		{
		}

		/// <summary>
		/// Handle an equal filter.
		/// </summary>
		/// <param name="sFriendlyField"></param>
		/// <param name="sField"></param>
		/// <param name="sSearch"></param>
		/// <param name="bNeg"></param>
		protected override void DoEqualFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
		{
			MaxField pCheckType = null;

			if (sField.StartsWith("ABENTRY_"))
				pCheckType = AbFields.GetFieldByID(sField);
			else
				pCheckType = Fields.GetFieldByID(sField);

			string sDisplay = sSearch;
			string sValue = "";
			bool pOption = false;

			if (pCheckType != null)
			{
				if (pCheckType.Type == MaxFieldType.MaxFieldTypeOption)
				{
					SetCurrentValueSet(pCheckType);
					OptionList pList = m_oOptionAccess.ReadSearchList(((MaxFieldUser)pCheckType).mxField);

					//the Current User appears as the first property list
					MaxFieldUser pUserFld = (MaxFieldUser)pCheckType;
					// For these option lists a "current user" entry is put first, so a saved
					// search on the current-user code shows a readable label.
					if (pUserFld.mxField.OptionListId == 82038 || pUserFld.mxField.OptionListId == 82025 ||
						pUserFld.mxField.OptionListId == 82024 || pUserFld.mxField.OptionListId == 82001 || 
						pUserFld.mxField.OptionListId == 82054)
					{
						Option opt1 = new Option(pUserFld.mxField.OptionListId, m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_CUR_USER"), User.GetUserKeyFromId(MxSearchString.UserCurrentCode));
						pList.Insert(0, opt1);

						//Make sure the second record is the (Public).  Otherwise, newly created user
						//will be positioned as 1st option which is wrong.
						if (pList.Count > 1 && String.IsNullOrEmpty(pList[1].FieldValue))
						{
							pList.RemoveAt(1);
							opt1 = new Option(pUserFld.mxField.OptionListId, MxSearchString.UserPublicCode, User.GetUserKeyFromId(MxSearchString.UserPublicCode));
							pList.Insert(1, opt1);
						}
					}

					// A value found in no option is shown as stored.
					sDisplay = GetOptionListItemDisplayValue(pList, sSearch);
					sValue = sSearch;
					pOption = true;
				}
				else if (pCheckType.GetType() == typeof(MaxFieldAbEntry))
				{
					if (String.Compare(sField, "REPORTSTO", true) == 0)
					{
						// A "%" or "*" wildcard on REPORTSTO means no particular entry, so it is
						// treated as empty and shown as blank.
						if (String.Compare(sSearch, "%") == 0 || String.Compare(sSearch, "*") == 0)
						{
							sSearch = null;
						}
						sValue = sSearch;
						AbEntryAccess pAbEntryAccess = m_oMaxDataContainer.MasterBook.CreateAbEntryAccess(m_oMaxDataContainer.LoginString);
						if (!String.IsNullOrEmpty(sSearch))
						{
							// A key that matches no entry shows as blank instead of the raw key.
							AbEntryList pAbEntryList = pAbEntryAccess.ReadList(MakeKEY(sSearch));
							if (pAbEntryList != null && pAbEntryList.Count > 0)
							{
								sDisplay = pAbEntryList[0].FullName.Value;
							}
							else
							{
								sDisplay = "";
							}
						}
						else
						{
							sDisplay = "";
						}
					}
				}
				else if (pCheckType.GetType() == typeof(MaxBooleanField))
				{
					MaxBooleanField boolField = (MaxBooleanField)pCheckType;
					if (boolField.Items != null && boolField.Items.Length > 0)
					{
						sDisplay = boolField.GetDisplayValue(sSearch);
					}
					sValue = sSearch;
					SetCurrentValueSet(pCheckType);
					// Boolean values are single choices, never ranges, even if an earlier range
					// filter on the field marked the set.
					m_pCurrentValueSet.IsRange = false;
					pOption = true;
				}
			}

			// Fields that are not options or booleans get a plain field built from the friendly
			// label, and the raw search text is displayed.
			if (!pOption)
			{
				if (sField.StartsWith("ABENTRY_"))
				{
					SetCurrentValueSet(new MaxField(AbFields.GetFieldLabelByCleanCode(sFriendlyField), sField, false, true));
				}
				else
				{
					SetCurrentValueSet(new MaxField(Fields.GetFieldLabelByCleanCode(sFriendlyField), sField, false, true));
				}
			}
			// This holds for the whole set, so the last filter's negation wins for every value
			// gathered in it.
			m_pCurrentValueSet.IsEqual = !bNeg;

			if (pCheckType != null && pCheckType.GetType() == typeof(MaxFieldAbEntry))
			{
				m_pCurrentValueSet.IsAbEntryKey = true;
			}

			// The code for "no value assigned" is compared without regard to case, and it replaces
			// both the display and the stored value, whatever the field type.
			if (String.Compare(sSearch, MxSearchString.NoValueAssignedCode, true) == 0)
			{
				sDisplay = MxSearchString.NoValueAssignedValue;
				sValue = MxSearchString.NoValueAssignedCode;
			}
			m_pCurrentValueSet.Values.Add(new ValueRange(sDisplay, sValue));

			TryToClose();
		}

		/// <summary>
		/// Handle a udf field equal filter.
		/// </summary>
		/// <param name="sFieldKey"></param>
		/// <param name="sSearch"></param>
		/// <param name="bNeg"></param>
		protected override void DoEqualFilterUDF(string sFieldKey, string sSearch, bool bNeg)
		{
			UdfDefinition pDef = GetUdfDefinition(sFieldKey);

			if (pDef != null)
			{
				// A UDF value whose negation differs from the open set on the same field starts a
				// new set, because IsEqual is kept per set and would otherwise be overwritten for
				// the values already there.
				if (m_pCurrentValueSet != null && m_pCurrentValueSet.FieldCodeClean == pDef.Key && m_pCurrentValueSet.IsEqual != !bNeg)
				{
					CloseValueSet();
					m_pCurrentValueSet = null;
				}
				SetCurrentValueSet(new MaxField(pDef));

				m_pCurrentValueSet.IsEqual = !bNeg;
				string sDisplay = GetUdfDefinitionItemDisplayValue(pDef, sSearch);
				if (String.Compare(sSearch, MxSearchString.NoValueAssignedCode, true) == 0)
				{
					sDisplay = MxSearchString.NoValueAssignedValue;
				}
				m_pCurrentValueSet.Values.Add(new ValueRange(sDisplay, sSearch));
			}

			TryToClose();
		}

		/// <summary>
		/// Handle a like filter.
		/// </summary>
		/// <param name="sFriendlyField"></param>
		/// <param name="sField"></param>
		/// <param name="sSearch"></param>
		/// <param name="bNeg"></param>
		protected override void DoLikeFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
		{
			MaxField pCheckType = null;

			if (sField.StartsWith("ABENTRY_"))
				pCheckType = AbFields.GetFieldByID(sField);
			else
				pCheckType = Fields.GetFieldByID(sField);

			if (pCheckType != null)
			{
				SetCurrentValueSet(pCheckType);
				m_pCurrentValueSet.IsEqual = !bNeg;
				// Only one trailing "%" is removed for display. The stored value stays empty
				// because a like filter has no exact value to keep.
				if (sSearch.EndsWith("%"))
				{
					sSearch = sSearch.Substring(0, sSearch.Length - 1);
				}
				m_pCurrentValueSet.Values.Add(new ValueRange(sSearch, ""));
			}
			TryToClose();
		}

		/// <summary>
		/// Handle a udf field like filter.
		/// </summary>
		/// <param name="sFieldKey"></param>
		/// <param name="sSearch"></param>
		/// <param name="bNeg"></param>
		protected override void DoLikeFilterUDF(string sFieldKey, string sSearch, bool bNeg)
		{
			UdfDefinition pDef = GetUdfDefinition(sFieldKey);

			if (pDef != null)
			{
				SetCurrentValueSet(new MaxField(pDef));
				m_pCurrentValueSet.IsEqual = !bNeg;
				string sDisplay = GetUdfDefinitionItemDisplayValue(pDef, sSearch);
				// The "%" is removed after the option lookup, so a like value that matches an
				// option still shows its label.
				if (sDisplay.EndsWith("%"))
				{
					sDisplay = sDisplay.Substring(0, sDisplay.Length - 1);
				}
				m_pCurrentValueSet.Values.Add(new ValueRange(sDisplay, ""));
			}

			TryToClose();
		}

		/// <summary>
		/// Handle a range filter.
		/// </summary>
		/// <param name="sFriendlyField"></param>
		/// <param name="sField"></param>
		/// <param name="sMin"></param>
		/// <param name="sMax"></param>
		/// <param name="bNeg"></param>
		protected override void DoRangeFilter(string sFriendlyField,
										   string sField,
										   string sMin,
										   string sMax,
										   bool bNeg)
		{
			MaxField pCheckType = null;

			if (sField.StartsWith("ABENTRY_"))
				pCheckType = AbFields.GetFieldByID(sField);
			else
				pCheckType = Fields.GetFieldByID(sField);

			if (pCheckType != null)
			{
				SetCurrentValueSet(pCheckType);
				m_pCurrentValueSet.IsEqual = !bNeg;
				m_pCurrentValueSet.IsRange = true;
				// In a range the minimum and maximum take the display and value slots of
				// ValueRange.
				m_pCurrentValueSet.Values.Add(new ValueRange(sMin, sMax));
			}
			TryToClose();
		}

		/// <summary>
		/// Handle a udf field range filter.
		/// </summary>
		/// <param name="sFieldKey"></param>
		/// <param name="sMin"></param>
		/// <param name="sMax"></param>
		/// <param name="bNeg"></param>
		protected override void DoRangeFilterUDF(string sFieldKey, string sMin, string sMax, bool bNeg)
		{
			UdfDefinition pDef = GetUdfDefinition(sFieldKey);

			if (pDef != null)
			{
				SetCurrentValueSet(new MaxField(pDef));
				m_pCurrentValueSet.IsEqual = !bNeg;
				m_pCurrentValueSet.IsRange = true;
				string sMinDisplay = GetUdfDefinitionItemDisplayValue(pDef, sMin);
				string sMaxDisplay = GetUdfDefinitionItemDisplayValue(pDef, sMax);
				// Each end is mapped to its option label on its own. An end that matches no option
				// is shown as stored.
				m_pCurrentValueSet.Values.Add(new ValueRange(sMinDisplay, sMaxDisplay));
			}

			TryToClose();
		}

		/// <summary>
		/// Set the current range set (which is a set of 1 or more values for a particular field).
		/// </summary>
		/// <param name="oMaxField"></param>
		private void SetCurrentValueSet(MaxField oMaxField)
		{
			// if valueSet does not exist, then create one
			if (m_pCurrentValueSet == null)
			{
				OpenValueSet(oMaxField);
			}

			//Different field, close the valueset.
			if (m_pCurrentValueSet.FieldCodeClean != oMaxField.Key)
			{
				CloseValueSet();
				OpenValueSet(oMaxField);
			}
		}

		/// <summary>
		/// Attempts to close and make available a valueset.
		/// </summary>
		private void TryToClose()
		{
			// Outside a condition every filter stands alone, so its set is closed at once and
			// added to ValueSetArray if it holds a value.
			if (ScopeInside == true)
			{
				//Still inside a condition; the valueset stays open.
				return;
			}

			if (m_pCurrentValueSet != null)
			{
				CloseValueSet();
			}
		}

		/// <summary>
		/// Get the appropriate parent's primary key from a parent name.  Valid names are AbEntry, CSCase, Opportunity, Campaign and Task.
		/// </summary>
		/// <returns></returns>
		private string GetParentKey()
		{
			switch (m_sOwnerType)
			{
				case "ABENTRY":
					return ((new AbEntry()).Key);
				case "CSCASE":
					return ((new CSCase()).Key);
				case "OPPORTUNITY":
					return ((new Opportunity()).Key);
				case "CAMPAIGN":
					return ((new AutomatedCampaign()).Key);
				case "TASK":
					return ((new Task()).Key);
				default:
					// Reached only for owner types outside the five handled above.
					throw new Exception("SearchStringParser :: Invalid OwnerType. Only AbEntry, CSCase, or Opportunity objects are supported.");
			}
		}

		/// <summary>
		/// Get the UDFDefinition object based on the field key.
		/// </summary>
		/// <param name="Key"></param>
		/// <returns></returns>
		private UdfDefinition GetUdfDefinition(string Key)
		{
			UdfDefinitionList pDefinitionList;

			// The lookup tries owner UDFs, then owner detail fields. For CSCASE and OPPORTUNITY it
			// next tries the AbEntry UDFs and detail fields, and returns the first match or null.
			pDefinitionList = m_pUdfAccess.ReadUdfDefinitionList(GetParentKey(), Key);

			if (pDefinitionList.Count == 0)
			{
				pDefinitionList = m_pDetFieldAccess.ReadUdfDefinitionList(GetParentKey(), Key);

				if (pDefinitionList.Count == 0)
				{
					if (m_sOwnerType == "CSCASE" || m_sOwnerType == "OPPORTUNITY")
					{
						pDefinitionList = m_pUdfAccess.ReadUdfDefinitionList((new AbEntry()).Key, Key);
						if (pDefinitionList.Count == 0)
						{
							pDefinitionList = m_pDetFieldAccess.ReadUdfDefinitionList((new AbEntry()).Key, Key);
						}
					}

					if (pDefinitionList.Count == 0)
					{
						return null;
					}
				}
			}

			// Only the first definition is used when several match the key.
			return pDefinitionList[0];
		}

		/// <summary>
		/// From a UdfDefinition object, get the appropriate display value from a particular field value.
		/// </summary>
		/// <param name="UdfDef"></param>
		/// <param name="FieldValue"></param>
		/// <returns></returns>
		private string GetUdfDefinitionItemDisplayValue(UdfDefinition UdfDef, string FieldValue)
		{
			if (UdfDef != null)
			{
				OptionList opList = UdfDef.Items;

				// Matching is exact and case-sensitive. An unmatched value is returned as given.
				foreach (Option opt1 in opList)
				{
					if (opt1.FieldValue == FieldValue)
						return opt1.DisplayValue;
				}
			}

			return FieldValue;
		}

		/// <summary>
		/// From an option list, get the appropriate display value from a particular field value.
		/// </summary>
		/// <param name="List"></param>
		/// <param name="FieldValue"></param>
		/// <returns></returns>
		private string GetOptionListItemDisplayValue(OptionList List, string FieldValue)
		{
			foreach (Option opt1 in List)
			{
				if (opt1.FieldValue == FieldValue)
					return opt1.DisplayValue;
			}

			return FieldValue;
		}

		/// <summary>
		/// The list is built once per session and cached under a session key, so later calls ignore
		/// the resource manager passed in and keep the labels from the first build.
		/// </summary>
		public static NameValueCollection GetPredefinedDateList(Valraria.Administrator.StrResourceMgr strResMgr)
		{
			// A null resource manager falls back to the one stored in the session.
			if (strResMgr == null)
			{
				strResMgr = ((StrResourceMgr)System.Web.HttpContext.Current.Session["StringResourceManager"]);
			}

			if (System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] == null)
			{
				NameValueCollection coll = new NameValueCollection();
				coll.Add(MxSearchString.DateTodayCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_TODAY"));
				coll.Add(MxSearchString.DateBeforeTodayCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETODAY"));
				coll.Add(MxSearchString.DateTomorrowCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_TOMORROW"));
				coll.Add(MxSearchString.DateBeforeTomorrowCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETOMORROW"));
				coll.Add(MxSearchString.DateYesterdayCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_YESTERDAY"));
				coll.Add(MxSearchString.DateThisWeekCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_THISWEEK"));
				coll.Add(MxSearchString.DateNextWeekCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTWEEK"));
				coll.Add(MxSearchString.DateLastWeekCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTWEEK"));
				coll.Add(MxSearchString.DateWeek2DateCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_WEEK2DATE"));
				coll.Add(MxSearchString.DateThisMonthCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_THISMONTH"));
				coll.Add(MxSearchString.DateNextMonthCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTMONTH"));
				coll.Add(MxSearchString.DateLastMonthCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTMONTH"));
				coll.Add(MxSearchString.DateMonth2DateCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_MONTH2DATE"));
				coll.Add(MxSearchString.DateCurrentFiscalQuarterCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALQ"));
				coll.Add(MxSearchString.DateNextFiscalQuarterCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALQ"));
				coll.Add(MxSearchString.DateLastFiscalQuarterCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALQ"));
				coll.Add(MxSearchString.DateCurrentFiscalYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALYEAR"));
				coll.Add(MxSearchString.DateNextFiscalYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALYEAR"));
				coll.Add(MxSearchString.DateLastFiscalYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALYEAR"));
				coll.Add(MxSearchString.DateFiscalYear2DateCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_FISCALYEAR2DATE"));
				coll.Add(MxSearchString.DateCurrentCalendarYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_CURCALYEAR"));
				coll.Add(MxSearchString.DateNextCalendarYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTCALYEAR"));
				coll.Add(MxSearchString.DateLastCalendarYearCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTCALYEAR"));
				coll.Add(MxSearchString.DateYear2DateCode, strResMgr.GetString(-1, "GEN_SEARCH_CONST_YEAR2DATE"));

				System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] = coll;
			}
			return System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] as NameValueCollection;
		}
		public static String GetPredefinedDateText(String dateCode)
		{
			if (System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] == null)
			{
				// The session manager is passed through because a direct call from here has no
				// resource manager of its own.
				System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] = GetPredefinedDateList(((StrResourceMgr)System.Web.HttpContext.Current.Session["StringResourceManager"]));
			}
			NameValueCollection coll = System.Web.HttpContext.Current.Session["_PredefinedDateConstants_"] as NameValueCollection;
			// An unknown date code returns null from the NameValueCollection.
			return coll[dateCode];
		}
	}
}
