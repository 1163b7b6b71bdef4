/*
 * Exposes data-layer reads and writes as SOAP web methods on a partial web service class, and
 * every method here has the same shape. A call gets the address book master, creates the access
 * object that matches its own name from the caller's login string, and turns off field-label
 * population. It then forwards its arguments to one data-layer method. Results go back through ref
 * parameters, while the bool return value and the out ErrorMessage report whether an MxException
 * was raised. The currency list method also copies each data-layer record, property by property,
 * into a new array of Currency objects for the client.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Web.Services.Protocols;


	public partial class ValrariaWebServiceData : WebService
	{
		/// <summary>
		/// Reads the currency prefix for sCurrencyKey through a DetailFieldAccess and returns it in
		/// ReturnValue. It returns true unless the data layer raises an MxException; in that case
		/// it returns false and fills errMsg. Exceptions of any other type are not caught here and
		/// leave the method unhandled.
		/// </summary>
		[WebMethod]
		
		public  bool DetailFieldAccessReadCurrencyPrefix(string sLoginString, 
												string sCurrencyKey, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			// Starts as success, and only the MxException handler changes it, so a normal run
			// through the try block returns true with errMsg still null.
			bool succeeded = true;
			// errMsg is an out parameter, so it must be assigned on every path before returning.
			// Setting it to null up front covers the success path, where the caller gets no error
			// object.
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					// The login string goes to the master unchanged, so any check of it happens
					// inside CreateDetailFieldAccess. A failure there is inside the try block and
					// is reported the same way as a failed read.
					DetailFieldAccess DetailFieldAccess1 = abMaster.CreateDetailFieldAccess(sLoginString);
					// The flag is set on the new access object before any data call, and every
					// wrapper in this class sets it to false at this same point in its sequence.
					DetailFieldAccess1.PopulateFieldLabels = false;
					// If ReadCurrencyPrefix throws, this assignment never runs and ReturnValue
					// keeps whatever the caller passed in. Callers must therefore check the bool
					// result before they trust ReturnValue.
					ReturnValue = DetailFieldAccess1.ReadCurrencyPrefix(sCurrencyKey);
				}
			 catch(MxException diag)
			{
					// On failure, the exception's ErrorDetail and ErrorMessage are copied into a
					// new ErrorMessage. Because the exception is caught, the method still returns
					// normally, and the client reads both texts from errMsg.
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns the last quarter end date from a CustomAccess as a string. The success and
		/// failure contract is the same as for the other wrappers: true with ReturnValue set, or
		/// false with errMsg filled.
		/// </summary>
		[WebMethod]
		
		public  bool CustomAccessGetLastQuarterEndDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					CustomAccess CustomAccess1 = abMaster.CreateCustomAccess(sLoginString);
					CustomAccess1.PopulateFieldLabels = false;
					// No date parsing or formatting happens here, so the client receives exactly
					// the string the data layer produces.
					ReturnValue = CustomAccess1.GetLastQuarterEndDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns the next quarter start date from a GroupAccess as a string, with the same
		/// bool-plus-errMsg contract.
		/// </summary>
		[WebMethod]
		
		public  bool GroupAccessGetNextQuarterStartDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					GroupAccess GroupAccess1 = abMaster.CreateGroupAccess(sLoginString);
					GroupAccess1.PopulateFieldLabels = false;
					// On an MxException this assignment is skipped and the caller's incoming
					// ReturnValue stays as it was.
					ReturnValue = GroupAccess1.GetNextQuarterStartDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Saves the fiscal year start month through a TerritoryAccess. startMonth is a ref
		/// parameter, so the value goes in from the caller and is written back to the caller after
		/// the save.
		/// </summary>
		[WebMethod]
		
		public  bool TerritoryAccessSaveFiscalYearStartMonth(string sLoginString, 
												ref FiscalYearStartMonth startMonth,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					TerritoryAccess TerritoryAccess1 = abMaster.CreateTerritoryAccess(sLoginString);
					TerritoryAccess1.PopulateFieldLabels = false;
					// The incoming value is handed to the data layer under its full Valraria.Data
					// type name.
					Valraria.Data.FiscalYearStartMonth startMonth_TT = startMonth;
					TerritoryAccess1.SaveFiscalYearStartMonth(startMonth_TT);
					// Writing startMonth_TT back means the caller receives whatever the local
					// holds once SaveFiscalYearStartMonth returns. If the save throws, this line
					// is skipped and startMonth is left as the caller sent it.
					startMonth = startMonth_TT;
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Reads the two e-mail signature flags through an EmailAccess. Unlike the other readers,
		/// it has no ReturnValue; both flags come back through their own ref parameters.
		/// </summary>
		[WebMethod]
		
		public  bool EmailAccessGetEmailSignatureOptions(string sLoginString, 
												ref bool enableAutoSignature,
												ref bool enableForForwardReply,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					EmailAccess EmailAccess1 = abMaster.CreateEmailAccess(sLoginString);
					EmailAccess1.PopulateFieldLabels = false;
					// Both flags are passed on by reference, so the data layer writes straight
					// into the caller's variables without a local copy. If it sets one flag and
					// then throws, that write stays in place even though the method returns false.
					EmailAccess1.GetEmailSignatureOptions(ref enableAutoSignature, ref enableForForwardReply);
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Stores message body data for sKey through a CampaignAccess. Nothing is returned except
		/// the success flag and, on failure, errMsg.
		/// </summary>
		[WebMethod]
		
		public  bool CampaignAccessSetMessageBodyData(string sLoginString, 
												string sKey, 
												string data,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					CampaignAccess CampaignAccess1 = abMaster.CreateCampaignAccess(sLoginString);
					CampaignAccess1.PopulateFieldLabels = false;
					// sKey and data are passed through unchanged, with no null or empty check
					// here. How such values are treated depends entirely on SetMessageBodyData,
					// and any MxException it raises becomes a false return.
					CampaignAccess1.SetMessageBodyData(sKey, data);
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns this quarter's end date from a DetailFieldAccess as a string, with the usual
		/// bool-plus-errMsg contract.
		/// </summary>
		[WebMethod]
		
		public  bool DetailFieldAccessGetThisQuarterEndDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					DetailFieldAccess DetailFieldAccess1 = abMaster.CreateDetailFieldAccess(sLoginString);
					DetailFieldAccess1.PopulateFieldLabels = false;
					ReturnValue = DetailFieldAccess1.GetThisQuarterEndDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Reads whether the opportunity for sOpportunityKey is scheduled, using an
		/// OpportunityAccess. The answer lives in ReturnValue and is separate from the method's own
		/// bool. A true return with ReturnValue false means the read worked and the answer is no; a
		/// false return means the read failed and ReturnValue should be ignored.
		/// </summary>
		[WebMethod]
		
		public  bool OpportunityAccessReadIsOpportunityScheduled(string sLoginString, 
												string sOpportunityKey, 
												ref bool ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					OpportunityAccess OpportunityAccess1 = abMaster.CreateOpportunityAccess(sLoginString);
					OpportunityAccess1.PopulateFieldLabels = false;
					// The key goes to ReadIsOpportunityScheduled as received; an unknown or empty
					// key is handled, or rejected through an MxException, by the data layer.
					ReturnValue = OpportunityAccess1.ReadIsOpportunityScheduled(sOpportunityKey);
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns this quarter's start date from an ArticleAccess as a string, with the usual
		/// bool-plus-errMsg contract.
		/// </summary>
		[WebMethod]
		
		public  bool ArticleAccessGetThisQuarterStartDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					ArticleAccess ArticleAccess1 = abMaster.CreateArticleAccess(sLoginString);
					ArticleAccess1.PopulateFieldLabels = false;
					ReturnValue = ArticleAccess1.GetThisQuarterStartDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns the current fiscal month number from an ActionPlanAccess in the int ReturnValue.
		/// </summary>
		[WebMethod]
		
		public  bool ActionPlanAccessGetCurrentFiscalMonth(string sLoginString, 
												ref int ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					ActionPlanAccess ActionPlanAccess1 = abMaster.CreateActionPlanAccess(sLoginString);
					ActionPlanAccess1.PopulateFieldLabels = false;
					// The month number is assigned straight from the data layer with no range
					// check, so the caller sees exactly the number it computes.
					ReturnValue = ActionPlanAccess1.GetCurrentFiscalMonth();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Reads a list of currencies matching sSearchString through a CurrencyAccess. It converts
		/// the data-layer CurrencyList into a Currency array that the web method can return to its
		/// client.
		/// </summary>
		[WebMethod]
		
		public  bool CurrencyAccessReadList(string sLoginString, 
												string sSearchString, 
												int iMaxRecords, 
												ref Currency[] ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					CurrencyAccess CurrencyAccess1 = abMaster.CreateCurrencyAccess(sLoginString);
					CurrencyAccess1.PopulateFieldLabels = false;
					// The search string and record limit are passed through unchanged. How a limit
					// of zero or a negative limit behaves is up to ReadList.
					Valraria.Data.CurrencyList CurrencyList_TT = CurrencyAccess1.ReadList(sSearchString, iMaxRecords);
					// The array is sized from the list count. For example, a list of 3 entries
					// gives an array with indexes 0 to 2. An empty list gives a zero-length array,
					// the loop body never runs, and the method returns true.
					ReturnValue = new Currency[CurrencyList_TT.Count];
					for (int i=0; i < CurrencyList_TT.Count; i++)
					{
						// Each slot gets a fresh Currency. The loop then writes into ShortName and
						// the other members without creating them, so it depends on a new Currency
						// already holding those member objects.
						ReturnValue[i] = new Currency();
						// ShortName, Name, Prefix, Creator, ModifiedBy and Requestor are each
						// copied with the same fifteen properties in the same order. These cover
						// the key-kind flags, character limits, value and key, option list
						// settings, mandatory and modifiable flags, resource id, label, name and
						// tag.
						ReturnValue[i].ShortName.MustBeUserOrGroupKey = CurrencyList_TT[i].ShortName.MustBeUserOrGroupKey;
						ReturnValue[i].ShortName.MustBeUserKey = CurrencyList_TT[i].ShortName.MustBeUserKey;
						ReturnValue[i].ShortName.MaximumCharacters = CurrencyList_TT[i].ShortName.MaximumCharacters;
						ReturnValue[i].ShortName.MinimumCharacters = CurrencyList_TT[i].ShortName.MinimumCharacters;
						ReturnValue[i].ShortName.Value = CurrencyList_TT[i].ShortName.Value;
						ReturnValue[i].ShortName.Key = CurrencyList_TT[i].ShortName.Key;
						ReturnValue[i].ShortName.OptionListDefined = CurrencyList_TT[i].ShortName.OptionListDefined;
						ReturnValue[i].ShortName.OptionListExclusive = CurrencyList_TT[i].ShortName.OptionListExclusive;
						ReturnValue[i].ShortName.Mandatory = CurrencyList_TT[i].ShortName.Mandatory;
						ReturnValue[i].ShortName.OptionListId = CurrencyList_TT[i].ShortName.OptionListId;
						ReturnValue[i].ShortName.ResourceId = CurrencyList_TT[i].ShortName.ResourceId;
						ReturnValue[i].ShortName.Modifiable = CurrencyList_TT[i].ShortName.Modifiable;
						ReturnValue[i].ShortName.FieldLabel = CurrencyList_TT[i].ShortName.FieldLabel;
						ReturnValue[i].ShortName.FieldName = CurrencyList_TT[i].ShortName.FieldName;
						ReturnValue[i].ShortName.Tag = CurrencyList_TT[i].ShortName.Tag;
						ReturnValue[i].Name.MustBeUserOrGroupKey = CurrencyList_TT[i].Name.MustBeUserOrGroupKey;
						ReturnValue[i].Name.MustBeUserKey = CurrencyList_TT[i].Name.MustBeUserKey;
						ReturnValue[i].Name.MaximumCharacters = CurrencyList_TT[i].Name.MaximumCharacters;
						ReturnValue[i].Name.MinimumCharacters = CurrencyList_TT[i].Name.MinimumCharacters;
						ReturnValue[i].Name.Value = CurrencyList_TT[i].Name.Value;
						ReturnValue[i].Name.Key = CurrencyList_TT[i].Name.Key;
						ReturnValue[i].Name.OptionListDefined = CurrencyList_TT[i].Name.OptionListDefined;
						ReturnValue[i].Name.OptionListExclusive = CurrencyList_TT[i].Name.OptionListExclusive;
						ReturnValue[i].Name.Mandatory = CurrencyList_TT[i].Name.Mandatory;
						ReturnValue[i].Name.OptionListId = CurrencyList_TT[i].Name.OptionListId;
						ReturnValue[i].Name.ResourceId = CurrencyList_TT[i].Name.ResourceId;
						ReturnValue[i].Name.Modifiable = CurrencyList_TT[i].Name.Modifiable;
						ReturnValue[i].Name.FieldLabel = CurrencyList_TT[i].Name.FieldLabel;
						ReturnValue[i].Name.FieldName = CurrencyList_TT[i].Name.FieldName;
						ReturnValue[i].Name.Tag = CurrencyList_TT[i].Name.Tag;
						ReturnValue[i].Prefix.MustBeUserOrGroupKey = CurrencyList_TT[i].Prefix.MustBeUserOrGroupKey;
						ReturnValue[i].Prefix.MustBeUserKey = CurrencyList_TT[i].Prefix.MustBeUserKey;
						ReturnValue[i].Prefix.MaximumCharacters = CurrencyList_TT[i].Prefix.MaximumCharacters;
						ReturnValue[i].Prefix.MinimumCharacters = CurrencyList_TT[i].Prefix.MinimumCharacters;
						ReturnValue[i].Prefix.Value = CurrencyList_TT[i].Prefix.Value;
						ReturnValue[i].Prefix.Key = CurrencyList_TT[i].Prefix.Key;
						ReturnValue[i].Prefix.OptionListDefined = CurrencyList_TT[i].Prefix.OptionListDefined;
						ReturnValue[i].Prefix.OptionListExclusive = CurrencyList_TT[i].Prefix.OptionListExclusive;
						ReturnValue[i].Prefix.Mandatory = CurrencyList_TT[i].Prefix.Mandatory;
						ReturnValue[i].Prefix.OptionListId = CurrencyList_TT[i].Prefix.OptionListId;
						ReturnValue[i].Prefix.ResourceId = CurrencyList_TT[i].Prefix.ResourceId;
						ReturnValue[i].Prefix.Modifiable = CurrencyList_TT[i].Prefix.Modifiable;
						ReturnValue[i].Prefix.FieldLabel = CurrencyList_TT[i].Prefix.FieldLabel;
						ReturnValue[i].Prefix.FieldName = CurrencyList_TT[i].Prefix.FieldName;
						ReturnValue[i].Prefix.Tag = CurrencyList_TT[i].Prefix.Tag;
						// Date fields such as CreationDate copy NullPossible, TimeValue, DateValue
						// and Value from the record. They then take their three pattern properties
						// from elsewhere and copy the common key, option list, label and tag
						// properties.
						ReturnValue[i].CreationDate.NullPossible = CurrencyList_TT[i].CreationDate.NullPossible;
						ReturnValue[i].CreationDate.TimeValue = CurrencyList_TT[i].CreationDate.TimeValue;
						ReturnValue[i].CreationDate.DateValue = CurrencyList_TT[i].CreationDate.DateValue;
						ReturnValue[i].CreationDate.Value = CurrencyList_TT[i].CreationDate.Value;
						// The three patterns come from Valraria.Data.MxDateTime rather than from
						// the record. As a result, every date field in every returned element
						// carries the same pattern values; the same holds for LastModifyDate and
						// CurrentRateEffectiveDate below.
						ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].CreationDate.Key = CurrencyList_TT[i].CreationDate.Key;
						ReturnValue[i].CreationDate.OptionListDefined = CurrencyList_TT[i].CreationDate.OptionListDefined;
						ReturnValue[i].CreationDate.OptionListExclusive = CurrencyList_TT[i].CreationDate.OptionListExclusive;
						ReturnValue[i].CreationDate.Mandatory = CurrencyList_TT[i].CreationDate.Mandatory;
						ReturnValue[i].CreationDate.OptionListId = CurrencyList_TT[i].CreationDate.OptionListId;
						ReturnValue[i].CreationDate.ResourceId = CurrencyList_TT[i].CreationDate.ResourceId;
						ReturnValue[i].CreationDate.Modifiable = CurrencyList_TT[i].CreationDate.Modifiable;
						ReturnValue[i].CreationDate.FieldLabel = CurrencyList_TT[i].CreationDate.FieldLabel;
						ReturnValue[i].CreationDate.FieldName = CurrencyList_TT[i].CreationDate.FieldName;
						ReturnValue[i].CreationDate.Tag = CurrencyList_TT[i].CreationDate.Tag;
						ReturnValue[i].LastModifyDate.NullPossible = CurrencyList_TT[i].LastModifyDate.NullPossible;
						ReturnValue[i].LastModifyDate.TimeValue = CurrencyList_TT[i].LastModifyDate.TimeValue;
						ReturnValue[i].LastModifyDate.DateValue = CurrencyList_TT[i].LastModifyDate.DateValue;
						ReturnValue[i].LastModifyDate.Value = CurrencyList_TT[i].LastModifyDate.Value;
						ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].LastModifyDate.Key = CurrencyList_TT[i].LastModifyDate.Key;
						ReturnValue[i].LastModifyDate.OptionListDefined = CurrencyList_TT[i].LastModifyDate.OptionListDefined;
						ReturnValue[i].LastModifyDate.OptionListExclusive = CurrencyList_TT[i].LastModifyDate.OptionListExclusive;
						ReturnValue[i].LastModifyDate.Mandatory = CurrencyList_TT[i].LastModifyDate.Mandatory;
						ReturnValue[i].LastModifyDate.OptionListId = CurrencyList_TT[i].LastModifyDate.OptionListId;
						ReturnValue[i].LastModifyDate.ResourceId = CurrencyList_TT[i].LastModifyDate.ResourceId;
						ReturnValue[i].LastModifyDate.Modifiable = CurrencyList_TT[i].LastModifyDate.Modifiable;
						ReturnValue[i].LastModifyDate.FieldLabel = CurrencyList_TT[i].LastModifyDate.FieldLabel;
						ReturnValue[i].LastModifyDate.FieldName = CurrencyList_TT[i].LastModifyDate.FieldName;
						ReturnValue[i].LastModifyDate.Tag = CurrencyList_TT[i].LastModifyDate.Tag;
						ReturnValue[i].Creator.MustBeUserOrGroupKey = CurrencyList_TT[i].Creator.MustBeUserOrGroupKey;
						ReturnValue[i].Creator.MustBeUserKey = CurrencyList_TT[i].Creator.MustBeUserKey;
						ReturnValue[i].Creator.MaximumCharacters = CurrencyList_TT[i].Creator.MaximumCharacters;
						ReturnValue[i].Creator.MinimumCharacters = CurrencyList_TT[i].Creator.MinimumCharacters;
						ReturnValue[i].Creator.Value = CurrencyList_TT[i].Creator.Value;
						ReturnValue[i].Creator.Key = CurrencyList_TT[i].Creator.Key;
						ReturnValue[i].Creator.OptionListDefined = CurrencyList_TT[i].Creator.OptionListDefined;
						ReturnValue[i].Creator.OptionListExclusive = CurrencyList_TT[i].Creator.OptionListExclusive;
						ReturnValue[i].Creator.Mandatory = CurrencyList_TT[i].Creator.Mandatory;
						ReturnValue[i].Creator.OptionListId = CurrencyList_TT[i].Creator.OptionListId;
						ReturnValue[i].Creator.ResourceId = CurrencyList_TT[i].Creator.ResourceId;
						ReturnValue[i].Creator.Modifiable = CurrencyList_TT[i].Creator.Modifiable;
						ReturnValue[i].Creator.FieldLabel = CurrencyList_TT[i].Creator.FieldLabel;
						ReturnValue[i].Creator.FieldName = CurrencyList_TT[i].Creator.FieldName;
						ReturnValue[i].Creator.Tag = CurrencyList_TT[i].Creator.Tag;
						ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = CurrencyList_TT[i].ModifiedBy.MustBeUserOrGroupKey;
						ReturnValue[i].ModifiedBy.MustBeUserKey = CurrencyList_TT[i].ModifiedBy.MustBeUserKey;
						ReturnValue[i].ModifiedBy.MaximumCharacters = CurrencyList_TT[i].ModifiedBy.MaximumCharacters;
						ReturnValue[i].ModifiedBy.MinimumCharacters = CurrencyList_TT[i].ModifiedBy.MinimumCharacters;
						ReturnValue[i].ModifiedBy.Value = CurrencyList_TT[i].ModifiedBy.Value;
						ReturnValue[i].ModifiedBy.Key = CurrencyList_TT[i].ModifiedBy.Key;
						ReturnValue[i].ModifiedBy.OptionListDefined = CurrencyList_TT[i].ModifiedBy.OptionListDefined;
						ReturnValue[i].ModifiedBy.OptionListExclusive = CurrencyList_TT[i].ModifiedBy.OptionListExclusive;
						ReturnValue[i].ModifiedBy.Mandatory = CurrencyList_TT[i].ModifiedBy.Mandatory;
						ReturnValue[i].ModifiedBy.OptionListId = CurrencyList_TT[i].ModifiedBy.OptionListId;
						ReturnValue[i].ModifiedBy.ResourceId = CurrencyList_TT[i].ModifiedBy.ResourceId;
						ReturnValue[i].ModifiedBy.Modifiable = CurrencyList_TT[i].ModifiedBy.Modifiable;
						ReturnValue[i].ModifiedBy.FieldLabel = CurrencyList_TT[i].ModifiedBy.FieldLabel;
						ReturnValue[i].ModifiedBy.FieldName = CurrencyList_TT[i].ModifiedBy.FieldName;
						ReturnValue[i].ModifiedBy.Tag = CurrencyList_TT[i].ModifiedBy.Tag;
						// CurrentRate is numeric, so it copies DecimalPlaces and the minimum and
						// maximum value bounds instead of character limits, then the same common
						// properties as the other fields.
						ReturnValue[i].CurrentRate.DecimalPlaces = CurrencyList_TT[i].CurrentRate.DecimalPlaces;
						ReturnValue[i].CurrentRate.MaximumValue = CurrencyList_TT[i].CurrentRate.MaximumValue;
						ReturnValue[i].CurrentRate.MinimumValue = CurrencyList_TT[i].CurrentRate.MinimumValue;
						ReturnValue[i].CurrentRate.Value = CurrencyList_TT[i].CurrentRate.Value;
						ReturnValue[i].CurrentRate.Key = CurrencyList_TT[i].CurrentRate.Key;
						ReturnValue[i].CurrentRate.OptionListDefined = CurrencyList_TT[i].CurrentRate.OptionListDefined;
						ReturnValue[i].CurrentRate.OptionListExclusive = CurrencyList_TT[i].CurrentRate.OptionListExclusive;
						ReturnValue[i].CurrentRate.Mandatory = CurrencyList_TT[i].CurrentRate.Mandatory;
						ReturnValue[i].CurrentRate.OptionListId = CurrencyList_TT[i].CurrentRate.OptionListId;
						ReturnValue[i].CurrentRate.ResourceId = CurrencyList_TT[i].CurrentRate.ResourceId;
						ReturnValue[i].CurrentRate.Modifiable = CurrencyList_TT[i].CurrentRate.Modifiable;
						ReturnValue[i].CurrentRate.FieldLabel = CurrencyList_TT[i].CurrentRate.FieldLabel;
						ReturnValue[i].CurrentRate.FieldName = CurrencyList_TT[i].CurrentRate.FieldName;
						ReturnValue[i].CurrentRate.Tag = CurrencyList_TT[i].CurrentRate.Tag;
						ReturnValue[i].CurrentRateEffectiveDate.NullPossible = CurrencyList_TT[i].CurrentRateEffectiveDate.NullPossible;
						ReturnValue[i].CurrentRateEffectiveDate.TimeValue = CurrencyList_TT[i].CurrentRateEffectiveDate.TimeValue;
						ReturnValue[i].CurrentRateEffectiveDate.DateValue = CurrencyList_TT[i].CurrentRateEffectiveDate.DateValue;
						ReturnValue[i].CurrentRateEffectiveDate.Value = CurrencyList_TT[i].CurrentRateEffectiveDate.Value;
						ReturnValue[i].CurrentRateEffectiveDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].CurrentRateEffectiveDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].CurrentRateEffectiveDate.Key = CurrencyList_TT[i].CurrentRateEffectiveDate.Key;
						ReturnValue[i].CurrentRateEffectiveDate.OptionListDefined = CurrencyList_TT[i].CurrentRateEffectiveDate.OptionListDefined;
						ReturnValue[i].CurrentRateEffectiveDate.OptionListExclusive = CurrencyList_TT[i].CurrentRateEffectiveDate.OptionListExclusive;
						ReturnValue[i].CurrentRateEffectiveDate.Mandatory = CurrencyList_TT[i].CurrentRateEffectiveDate.Mandatory;
						ReturnValue[i].CurrentRateEffectiveDate.OptionListId = CurrencyList_TT[i].CurrentRateEffectiveDate.OptionListId;
						ReturnValue[i].CurrentRateEffectiveDate.ResourceId = CurrencyList_TT[i].CurrentRateEffectiveDate.ResourceId;
						ReturnValue[i].CurrentRateEffectiveDate.Modifiable = CurrencyList_TT[i].CurrentRateEffectiveDate.Modifiable;
						ReturnValue[i].CurrentRateEffectiveDate.FieldLabel = CurrencyList_TT[i].CurrentRateEffectiveDate.FieldLabel;
						ReturnValue[i].CurrentRateEffectiveDate.FieldName = CurrencyList_TT[i].CurrentRateEffectiveDate.FieldName;
						ReturnValue[i].CurrentRateEffectiveDate.Tag = CurrencyList_TT[i].CurrentRateEffectiveDate.Tag;
						ReturnValue[i].Requestor.MustBeUserOrGroupKey = CurrencyList_TT[i].Requestor.MustBeUserOrGroupKey;
						ReturnValue[i].Requestor.MustBeUserKey = CurrencyList_TT[i].Requestor.MustBeUserKey;
						ReturnValue[i].Requestor.MaximumCharacters = CurrencyList_TT[i].Requestor.MaximumCharacters;
						ReturnValue[i].Requestor.MinimumCharacters = CurrencyList_TT[i].Requestor.MinimumCharacters;
						ReturnValue[i].Requestor.Value = CurrencyList_TT[i].Requestor.Value;
						ReturnValue[i].Requestor.Key = CurrencyList_TT[i].Requestor.Key;
						ReturnValue[i].Requestor.OptionListDefined = CurrencyList_TT[i].Requestor.OptionListDefined;
						ReturnValue[i].Requestor.OptionListExclusive = CurrencyList_TT[i].Requestor.OptionListExclusive;
						ReturnValue[i].Requestor.Mandatory = CurrencyList_TT[i].Requestor.Mandatory;
						ReturnValue[i].Requestor.OptionListId = CurrencyList_TT[i].Requestor.OptionListId;
						ReturnValue[i].Requestor.ResourceId = CurrencyList_TT[i].Requestor.ResourceId;
						ReturnValue[i].Requestor.Modifiable = CurrencyList_TT[i].Requestor.Modifiable;
						ReturnValue[i].Requestor.FieldLabel = CurrencyList_TT[i].Requestor.FieldLabel;
						ReturnValue[i].Requestor.FieldName = CurrencyList_TT[i].Requestor.FieldName;
						ReturnValue[i].Requestor.Tag = CurrencyList_TT[i].Requestor.Tag;
						// These last three are plain values copied directly onto the Currency,
						// with no nested field object behind them.
						ReturnValue[i].IsCorporateCurrency = CurrencyList_TT[i].IsCorporateCurrency;
						ReturnValue[i].OwnerAddressBook = CurrencyList_TT[i].OwnerAddressBook;
						ReturnValue[i].Key = CurrencyList_TT[i].Key;
					}
				}
			 catch(MxException diag)
			{
					// If ReadList raises an MxException, ReturnValue is never replaced, and the
					// caller keeps the array reference it sent in.
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns this quarter's start date from an EmailAccess as a string. It takes the same
		/// steps as the ArticleAccess version, but the call goes through a different access object.
		/// </summary>
		[WebMethod]
		
		public  bool EmailAccessGetThisQuarterStartDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					EmailAccess EmailAccess1 = abMaster.CreateEmailAccess(sLoginString);
					EmailAccess1.PopulateFieldLabels = false;
					ReturnValue = EmailAccess1.GetThisQuarterStartDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns the second quarter's start date for fiscalYear from a CSCaseAccess as a string.
		/// </summary>
		[WebMethod]
		
		public  bool CSCaseAccessGetQ2StartDate(string sLoginString, 
												int fiscalYear, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					CSCaseAccess CSCaseAccess1 = abMaster.CreateCSCaseAccess(sLoginString);
					CSCaseAccess1.PopulateFieldLabels = false;
					// fiscalYear is forwarded with no range check here, so any year value,
					// including zero or a negative one, reaches GetQ2StartDate unchanged.
					ReturnValue = CSCaseAccess1.GetQ2StartDate(fiscalYear);
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
		/// <summary>
		/// Returns the last quarter end date from an AddressAccess as a string, with the same
		/// bool-plus-errMsg contract as the CustomAccess version.
		/// </summary>
		[WebMethod]
		
		public  bool AddressAccessGetLastQuarterEndDate(string sLoginString, 
												ref string ReturnValue,
												out ErrorMessage errMsg)
		{
			bool succeeded = true;
			errMsg = null;
			try{
					AddressBookMaster abMaster = GetAddressBookMaster();
					AddressAccess AddressAccess1 = abMaster.CreateAddressAccess(sLoginString);
					AddressAccess1.PopulateFieldLabels = false;
					// As in the other date readers, the string is passed through untouched. On an
					// MxException the caller's ReturnValue is left as it was.
					ReturnValue = AddressAccess1.GetLastQuarterEndDate();
				}
			 catch(MxException diag)
			{
					succeeded = false;
					errMsg = new ErrorMessage();
					errMsg.Detail= diag.ErrorDetail;
					errMsg.Message = diag.ErrorMessage ;
			}
			 return succeeded;
	}
	}
