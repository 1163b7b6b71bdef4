public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns true with ReturnValue filled on success; if the data layer throws MxException it
    /// returns false and fills errMsg instead, and any other exception escapes to the caller.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CampaignAccessReadAutomatedCampaignTemplateList(string sLoginString, ref AutoCampaignTemplate[] ReturnValue, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;
		try {
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			// The campaign access object is built from the caller's login string, so every read
			// below runs under that login.
			Valraria.Data.CampaignAccess oCampaignAccess = oAddressBookMaster.CreateCampaignAccess(sLoginString);
			
			// The flag is set before the read so that it applies to the list fetched on the next
			// line.
			oCampaignAccess.PopulateFieldLabels = false;
			Valraria.Data.AutoCampaignTemplateList oReturnValue = oCampaignAccess.ReadAutomatedCampaignTemplateList();
			
			// The array is sized to the list count, so an empty list yields a zero-length array,
			// not null. If MxException is thrown later in the loop, the caller still gets this new
			// array with unfilled null entries.
			ReturnValue = new AutoCampaignTemplate[oReturnValue.Count];
			for (int i = 0; i < oReturnValue.Count; i++) {
				// Name and Description are written member by member below, so the constructor must
				// create both; a null one would throw NullReferenceException, which the catch does
				// not handle.
				ReturnValue[i] = new AutoCampaignTemplate();
				
				// The Name field's settings, value and key are copied one property at a time,
				// fifteen in all.
				ReturnValue[i].Name.Modifiable = oReturnValue[i].Name.Modifiable;
				ReturnValue[i].Name.MustBeUserOrGroupKey = oReturnValue[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = oReturnValue[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = oReturnValue[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = oReturnValue[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = oReturnValue[i].Name.Value;
				ReturnValue[i].Name.Key = oReturnValue[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = oReturnValue[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = oReturnValue[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = oReturnValue[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = oReturnValue[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = oReturnValue[i].Name.ResourceId;
				ReturnValue[i].Name.FieldLabel = oReturnValue[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = oReturnValue[i].Name.FieldName;
				ReturnValue[i].Name.Tag = oReturnValue[i].Name.Tag;
				
				// The same fifteen properties are copied for Description.
				ReturnValue[i].Description.Modifiable = oReturnValue[i].Description.Modifiable;
				ReturnValue[i].Description.MustBeUserOrGroupKey = oReturnValue[i].Description.MustBeUserOrGroupKey;
				ReturnValue[i].Description.MustBeUserKey = oReturnValue[i].Description.MustBeUserKey;
				ReturnValue[i].Description.MaximumCharacters = oReturnValue[i].Description.MaximumCharacters;
				ReturnValue[i].Description.MinimumCharacters = oReturnValue[i].Description.MinimumCharacters;
				ReturnValue[i].Description.Value = oReturnValue[i].Description.Value;
				ReturnValue[i].Description.Key = oReturnValue[i].Description.Key;
				ReturnValue[i].Description.OptionListDefined = oReturnValue[i].Description.OptionListDefined;
				ReturnValue[i].Description.OptionListExclusive = oReturnValue[i].Description.OptionListExclusive;
				ReturnValue[i].Description.Mandatory = oReturnValue[i].Description.Mandatory;
				ReturnValue[i].Description.OptionListId = oReturnValue[i].Description.OptionListId;
				ReturnValue[i].Description.ResourceId = oReturnValue[i].Description.ResourceId;
				ReturnValue[i].Description.FieldLabel = oReturnValue[i].Description.FieldLabel;
				ReturnValue[i].Description.FieldName = oReturnValue[i].Description.FieldName;
				ReturnValue[i].Description.Tag = oReturnValue[i].Description.Tag;
				
				// The template's own scalar members are copied last.
				ReturnValue[i].TemplateType = oReturnValue[i].TemplateType;
				ReturnValue[i].OwnerAddressBook = oReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = oReturnValue[i].Key;
			}
		} catch (Valraria.Data.MxException ex) {
			// Only MxException is handled here; its detail and message are copied into errMsg.
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return Success;
	}
}
