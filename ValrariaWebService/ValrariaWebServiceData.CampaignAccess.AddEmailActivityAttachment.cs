public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that adds an attachment to an automated campaign email activity and hands the
    /// stored attachment back to the caller through ReturnValue. The login string opens a campaign
    /// access object, the data layer performs the add, and each member of the data-layer result is
    /// then copied one by one into the web-service AutoCampaignEmailAttachment. The method returns
    /// true on success. If the data layer raises MxException, it returns false and errMsg carries
    /// the error text. Any other exception type is not caught here and leaves the method.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool CampaignAccessAddEmailActivityAttachment(string sLoginString, string autoCampaignActKey, string fileName, string ext, string description, string attachedFilePath, bool embedded, ref AutoCampaignEmailAttachment ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true. Only the MxException handler below sets it to false, so any run that
        // reaches the end of the try block reports success.
        bool success = true;
        // errMsg is an out parameter, so every path must assign it. A null value tells the caller
        // there was no error, and it is replaced only in the catch block.
        errMsg = null ;
        try
        {
            // The master address book acts as the factory for the campaign access object. Any
            // MxException raised while getting it is handled by the same catch as the add itself.
            Valraria.Data.AddressBookMaster m_masterAB = this.GetAddressBookMaster();
            
            // Every later call in this method goes through this access object, which is created
            // from the caller's login string. A failure here means nothing is added and
            // ReturnValue is left as the caller passed it.
            Valraria.Data.CampaignAccess m_access = m_masterAB.CreateCampaignAccess(sLoginString);
            // Set before the add call so the setting is already in effect when the attachment is
            // created. The FieldLabel values copied below are whatever the data layer produced
            // under this setting.
            m_access.PopulateFieldLabels = false;
            
            // All caller arguments are passed through unchanged, with no checks in this method.
            // Rules about the activity key, the path or the extension belong to the data layer. A
            // null result would throw NullReferenceException at the first copy below, and that
            // exception is not an MxException.
            Valraria.Data.AutoCampaignEmailAttachment ATemp= m_access.AddEmailActivityAttachment(autoCampaignActKey, fileName, ext, description, attachedFilePath, embedded);
            // ReturnValue is replaced only once the add has returned. The copies below write
            // straight into ReturnValue.PathName, ReturnValue.EmailStatus and the other nested
            // members without creating them. This relies on the constructor supplying those nested
            // objects.
            ReturnValue = new AutoCampaignEmailAttachment();


            // Each text field is copied as the same fifteen members: user/group key flags,
            // character limits, value, key, option-list settings, mandatory and modifiable flags,
            // resource id, label, name and tag. A new member on the data-layer field type is not
            // carried over unless a line for it is added to every block.
            ReturnValue.PathName.MustBeUserOrGroupKey  = ATemp.PathName.MustBeUserOrGroupKey ;
            ReturnValue.PathName.MustBeUserKey = ATemp.PathName.MustBeUserKey ;
            ReturnValue.PathName.MaximumCharacters = ATemp.PathName.MaximumCharacters ;
            ReturnValue.PathName.MinimumCharacters = ATemp.PathName.MinimumCharacters ;
            ReturnValue.PathName.Value = ATemp.PathName.Value ;
            ReturnValue.PathName.Key = ATemp.PathName.Key ;
            ReturnValue.PathName.OptionListDefined = ATemp.PathName.OptionListDefined ;
            ReturnValue.PathName.OptionListExclusive = ATemp.PathName.OptionListExclusive ;
            ReturnValue.PathName.Mandatory = ATemp.PathName.Mandatory ;
            ReturnValue.PathName.OptionListId = ATemp.PathName.OptionListId ;
            ReturnValue.PathName.ResourceId = ATemp.PathName.ResourceId ;
            ReturnValue.PathName.Modifiable = ATemp.PathName.Modifiable ;
            ReturnValue.PathName.FieldLabel = ATemp.PathName.FieldLabel ;
            ReturnValue.PathName.FieldName = ATemp.PathName.FieldName ;
            ReturnValue.PathName.Tag = ATemp.PathName.Tag ;
            // EmailStatus is copied with the same fifteen text-field members as PathName.
            ReturnValue.EmailStatus.MustBeUserOrGroupKey  = ATemp.EmailStatus.MustBeUserOrGroupKey ;
            ReturnValue.EmailStatus.MustBeUserKey = ATemp.EmailStatus.MustBeUserKey ;
            ReturnValue.EmailStatus.MaximumCharacters = ATemp.EmailStatus.MaximumCharacters ;
            ReturnValue.EmailStatus.MinimumCharacters = ATemp.EmailStatus.MinimumCharacters ;
            ReturnValue.EmailStatus.Value = ATemp.EmailStatus.Value ;
            ReturnValue.EmailStatus.Key = ATemp.EmailStatus.Key ;
            ReturnValue.EmailStatus.OptionListDefined = ATemp.EmailStatus.OptionListDefined ;
            ReturnValue.EmailStatus.OptionListExclusive = ATemp.EmailStatus.OptionListExclusive ;
            ReturnValue.EmailStatus.Mandatory = ATemp.EmailStatus.Mandatory ;
            ReturnValue.EmailStatus.OptionListId = ATemp.EmailStatus.OptionListId ;
            ReturnValue.EmailStatus.ResourceId = ATemp.EmailStatus.ResourceId ;
            ReturnValue.EmailStatus.Modifiable = ATemp.EmailStatus.Modifiable ;
            ReturnValue.EmailStatus.FieldLabel = ATemp.EmailStatus.FieldLabel ;
            ReturnValue.EmailStatus.FieldName = ATemp.EmailStatus.FieldName ;
            ReturnValue.EmailStatus.Tag = ATemp.EmailStatus.Tag ;
            // Name follows the same fifteen-member pattern. It is separate from FileName, which is
            // copied near the end.
            ReturnValue.Name.MustBeUserOrGroupKey  = ATemp.Name.MustBeUserOrGroupKey ;
            ReturnValue.Name.MustBeUserKey = ATemp.Name.MustBeUserKey ;
            ReturnValue.Name.MaximumCharacters = ATemp.Name.MaximumCharacters ;
            ReturnValue.Name.MinimumCharacters = ATemp.Name.MinimumCharacters ;
            ReturnValue.Name.Value = ATemp.Name.Value ;
            ReturnValue.Name.Key = ATemp.Name.Key ;
            ReturnValue.Name.OptionListDefined = ATemp.Name.OptionListDefined ;
            ReturnValue.Name.OptionListExclusive = ATemp.Name.OptionListExclusive ;
            ReturnValue.Name.Mandatory = ATemp.Name.Mandatory ;
            ReturnValue.Name.OptionListId = ATemp.Name.OptionListId ;
            ReturnValue.Name.ResourceId = ATemp.Name.ResourceId ;
            ReturnValue.Name.Modifiable = ATemp.Name.Modifiable ;
            ReturnValue.Name.FieldLabel = ATemp.Name.FieldLabel ;
            ReturnValue.Name.FieldName = ATemp.Name.FieldName ;
            ReturnValue.Name.Tag = ATemp.Name.Tag ;
            // Extension holds the data layer's stored extension, which may differ from the ext
            // argument if the data layer adjusts it.
            ReturnValue.Extension.MustBeUserOrGroupKey  = ATemp.Extension.MustBeUserOrGroupKey ;
            ReturnValue.Extension.MustBeUserKey = ATemp.Extension.MustBeUserKey ;
            ReturnValue.Extension.MaximumCharacters = ATemp.Extension.MaximumCharacters ;
            ReturnValue.Extension.MinimumCharacters = ATemp.Extension.MinimumCharacters ;
            ReturnValue.Extension.Value = ATemp.Extension.Value ;
            ReturnValue.Extension.Key = ATemp.Extension.Key ;
            ReturnValue.Extension.OptionListDefined = ATemp.Extension.OptionListDefined ;
            ReturnValue.Extension.OptionListExclusive = ATemp.Extension.OptionListExclusive ;
            ReturnValue.Extension.Mandatory = ATemp.Extension.Mandatory ;
            ReturnValue.Extension.OptionListId = ATemp.Extension.OptionListId ;
            ReturnValue.Extension.ResourceId = ATemp.Extension.ResourceId ;
            ReturnValue.Extension.Modifiable = ATemp.Extension.Modifiable ;
            ReturnValue.Extension.FieldLabel = ATemp.Extension.FieldLabel ;
            ReturnValue.Extension.FieldName = ATemp.Extension.FieldName ;
            ReturnValue.Extension.Tag = ATemp.Extension.Tag ;
            // Description is copied back from the result rather than from the description
            // argument, so the caller sees the stored value.
            ReturnValue.Description.MustBeUserOrGroupKey  = ATemp.Description.MustBeUserOrGroupKey ;
            ReturnValue.Description.MustBeUserKey = ATemp.Description.MustBeUserKey ;
            ReturnValue.Description.MaximumCharacters = ATemp.Description.MaximumCharacters ;
            ReturnValue.Description.MinimumCharacters = ATemp.Description.MinimumCharacters ;
            ReturnValue.Description.Value = ATemp.Description.Value ;
            ReturnValue.Description.Key = ATemp.Description.Key ;
            ReturnValue.Description.OptionListDefined = ATemp.Description.OptionListDefined ;
            ReturnValue.Description.OptionListExclusive = ATemp.Description.OptionListExclusive ;
            ReturnValue.Description.Mandatory = ATemp.Description.Mandatory ;
            ReturnValue.Description.OptionListId = ATemp.Description.OptionListId ;
            ReturnValue.Description.ResourceId = ATemp.Description.ResourceId ;
            ReturnValue.Description.Modifiable = ATemp.Description.Modifiable ;
            ReturnValue.Description.FieldLabel = ATemp.Description.FieldLabel ;
            ReturnValue.Description.FieldName = ATemp.Description.FieldName ;
            ReturnValue.Description.Tag = ATemp.Description.Tag ;
            // Owner is copied like the other text fields, including its user-key and
            // user-or-group-key flags.
            ReturnValue.Owner.MustBeUserOrGroupKey  = ATemp.Owner.MustBeUserOrGroupKey ;
            ReturnValue.Owner.MustBeUserKey = ATemp.Owner.MustBeUserKey ;
            ReturnValue.Owner.MaximumCharacters = ATemp.Owner.MaximumCharacters ;
            ReturnValue.Owner.MinimumCharacters = ATemp.Owner.MinimumCharacters ;
            ReturnValue.Owner.Value = ATemp.Owner.Value ;
            ReturnValue.Owner.Key = ATemp.Owner.Key ;
            ReturnValue.Owner.OptionListDefined = ATemp.Owner.OptionListDefined ;
            ReturnValue.Owner.OptionListExclusive = ATemp.Owner.OptionListExclusive ;
            ReturnValue.Owner.Mandatory = ATemp.Owner.Mandatory ;
            ReturnValue.Owner.OptionListId = ATemp.Owner.OptionListId ;
            ReturnValue.Owner.ResourceId = ATemp.Owner.ResourceId ;
            ReturnValue.Owner.Modifiable = ATemp.Owner.Modifiable ;
            ReturnValue.Owner.FieldLabel = ATemp.Owner.FieldLabel ;
            ReturnValue.Owner.FieldName = ATemp.Owner.FieldName ;
            ReturnValue.Owner.Tag = ATemp.Owner.Tag ;
            // Status and Size are numeric fields. They carry MaximumValue and MinimumValue instead
            // of character limits and have no user-key flags, so each block copies thirteen
            // members rather than fifteen.
            ReturnValue.Status.Value = ATemp.Status.Value ;
            ReturnValue.Status.MaximumValue = ATemp.Status.MaximumValue ;
            ReturnValue.Status.MinimumValue = ATemp.Status.MinimumValue ;
            ReturnValue.Status.Key = ATemp.Status.Key ;
            ReturnValue.Status.OptionListDefined = ATemp.Status.OptionListDefined ;
            ReturnValue.Status.OptionListExclusive = ATemp.Status.OptionListExclusive ;
            ReturnValue.Status.Mandatory = ATemp.Status.Mandatory ;
            ReturnValue.Status.OptionListId = ATemp.Status.OptionListId ;
            ReturnValue.Status.ResourceId = ATemp.Status.ResourceId ;
            ReturnValue.Status.Modifiable = ATemp.Status.Modifiable ;
            ReturnValue.Status.FieldLabel = ATemp.Status.FieldLabel ;
            ReturnValue.Status.FieldName = ATemp.Status.FieldName ;
            ReturnValue.Status.Tag = ATemp.Status.Tag ;
            // Size follows the same thirteen-member numeric pattern as Status.
            ReturnValue.Size.Value = ATemp.Size.Value ;
            ReturnValue.Size.MaximumValue = ATemp.Size.MaximumValue ;
            ReturnValue.Size.MinimumValue = ATemp.Size.MinimumValue ;
            ReturnValue.Size.Key = ATemp.Size.Key ;
            ReturnValue.Size.OptionListDefined = ATemp.Size.OptionListDefined ;
            ReturnValue.Size.OptionListExclusive = ATemp.Size.OptionListExclusive ;
            ReturnValue.Size.Mandatory = ATemp.Size.Mandatory ;
            ReturnValue.Size.OptionListId = ATemp.Size.OptionListId ;
            ReturnValue.Size.ResourceId = ATemp.Size.ResourceId ;
            ReturnValue.Size.Modifiable = ATemp.Size.Modifiable ;
            ReturnValue.Size.FieldLabel = ATemp.Size.FieldLabel ;
            ReturnValue.Size.FieldName = ATemp.Size.FieldName ;
            ReturnValue.Size.Tag = ATemp.Size.Tag ;
            // IsEmbedded is read back from the result rather than from the embedded argument, and
            // ContentId is assigned directly. Neither is a field object with option-list or limit
            // members.
            ReturnValue.IsEmbedded = ATemp.IsEmbedded ;
            ReturnValue.ContentId = ATemp.ContentId ;
            // FileName is the last text field and uses the same fifteen members as the others.
            ReturnValue.FileName.MustBeUserOrGroupKey  = ATemp.FileName.MustBeUserOrGroupKey ;
            ReturnValue.FileName.MustBeUserKey = ATemp.FileName.MustBeUserKey ;
            ReturnValue.FileName.MaximumCharacters = ATemp.FileName.MaximumCharacters ;
            ReturnValue.FileName.MinimumCharacters = ATemp.FileName.MinimumCharacters ;
            ReturnValue.FileName.Value = ATemp.FileName.Value ;
            ReturnValue.FileName.Key = ATemp.FileName.Key ;
            ReturnValue.FileName.OptionListDefined = ATemp.FileName.OptionListDefined ;
            ReturnValue.FileName.OptionListExclusive = ATemp.FileName.OptionListExclusive ;
            ReturnValue.FileName.Mandatory = ATemp.FileName.Mandatory ;
            ReturnValue.FileName.OptionListId = ATemp.FileName.OptionListId ;
            ReturnValue.FileName.ResourceId = ATemp.FileName.ResourceId ;
            ReturnValue.FileName.Modifiable = ATemp.FileName.Modifiable ;
            ReturnValue.FileName.FieldLabel = ATemp.FileName.FieldLabel ;
            ReturnValue.FileName.FieldName = ATemp.FileName.FieldName ;
            ReturnValue.FileName.Tag = ATemp.FileName.Tag ;
            // These three identity members are plain single assignments, with no nested field
            // object involved.
            ReturnValue.ItemType = ATemp.ItemType ;
            ReturnValue.OwnerAddressBook = ATemp.OwnerAddressBook ;
            ReturnValue.Key = ATemp.Key ;
        }
        catch(Valraria.Data.MxException e)
        {
            // Only MxException is turned into a false return. ReturnValue may already have been
            // replaced and partly filled if the exception arose after the new object was assigned.
            success = false ;
            
            // The error object is built fresh from the exception's ErrorDetail and ErrorMessage,
            // so the caller gets the data layer's wording rather than the exception's own Message
            // property.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message= e.ErrorMessage;
        }
        
        // true means the add and every copy completed. false means an MxException occurred and
        // errMsg is set.
        return success ;
    }
}
