using System;
using System.Security.Principal;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    // CampaignAccess
    [WebMethod]
    /// <summary>
    /// Returns the list of attachment file names.
    /// 
    /// Permissions for Automated Campaign access are determined by
    /// the object (view and/or change) the operator has when the CampaignAccess object is created.
    /// </summary>
    /// 
    /// <param name="autoCampEmailActKey"><see cref="CampaignAccess.AutoCampaignEmailAccessKey"/>.</param>
    /// <param name="ReturnValue">AutoCampaignEmailAttachment[] containing: <see cref="MxField.MustBeUserOrGroupKey"/>; <see cref="MxField.MustBeUserKey"/>; 
    ///             <see cref="MxField.MaximumCharacters"/>; <see cref="MxField.MinimumCharacters"/>; <see cref="MxField.Value"/>; <see cref="MxField.Key"/>; 
    ///             <see cref="MxField.OptionListDefined"/>; <see cref="MxField.OptionListExclusive"/>; <see cref="MxField.Mandatory"/>; <see cref="MxField.OptionListId"/>; 
    ///             <see cref="MxField.ResourceId"/>; <see cref="MxField.Modifiable"/>; <see cref="MxField.FieldLabel"/>; <see cref="MxField.FieldName"/>; 
    ///             <see cref="MxField.Tag"/>; <see cref="Library.MustBeUserOrGroupKey"/>; <see cref="Library.MustBeUserKey"/>; <see cref="Library.MaximumCharacters"/>; 
    ///             <see cref="Library.MinimumCharacters"/>; <see cref="Library.Value"/>; <see cref="Library.Key"/>; <see cref="Library.OptionListDefined"/>; 
    ///             <see cref="Library.OptionListExclusive"/>; <see cref="Library.Mandatory"/>; <see cref="Library.OptionListId"/>; <see cref="Library.ResourceId"/>; 
    ///             <see cref="Library.Modifiable"/>; <see cref="Library.FieldLabel"/>; <see cref="Library.FieldName"/>; <see cref="Library.Tag"/>; <see cref="Library.MaximumValue"/>; 
    ///             <see cref="Library.MinimumValue"/>; <see cref="MxObject.ItemType"/>; <see cref="MxAbObject.OwnerAddressBook"/>; <see cref="MxObject.Key"/>.
    ///             </param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean CampaignAccessReadAutomatedCampaignEmailAttachmentList(string sLoginString, string autoCampEmailActKey, ref AutoCampaignEmailAttachment[] ReturnValue, out ErrorMessage errMsg)
    {
        // rtnCode starts true and is cleared only in the catch, so true means no MxException was
        // raised. It does not mean that any rows were found.
        Boolean rtnCode = true;
        // errMsg must be assigned on every path because it is an out parameter. It stays null on
        // success, so callers should test the Boolean result before reading it.
        errMsg = null;

        try
        {
            AddressBookMaster MyAddressBookMaster = GetAddressBookMaster();
            // The access object is created for the operator named by sLoginString. The view and
            // change rights it holds at this point decide what the read on line 46 may return.
            CampaignAccess MyCampaignAccess = MyAddressBookMaster.CreateCampaignAccess(sLoginString);
            // This is set before the read on line 46 so that the setting is in force when the list
            // is produced. FieldLabel is still copied below from whatever the read returns.
            MyCampaignAccess.PopulateFieldLabels = false;
            AutoCampaignEmailAttachmentList MyAutoCampaignEmailAttachmentList = MyCampaignAccess.ReadAutomatedCampaignEmailAttachmentList(autoCampEmailActKey);
            // Count 0 yields a zero-length array rather than null, so callers get an empty list
            // when the e-mail has no attachments.
            ReturnValue = new AutoCampaignEmailAttachment[MyAutoCampaignEmailAttachmentList.Count];
            // Each source attachment is copied into a new web-service object, field by field, so
            // the order and length of ReturnValue match the list read on line 46.
            for (int I = 0; I < MyAutoCampaignEmailAttachmentList.Count; I++)
            {
                // The assignments below write into PathName, EmailStatus, Name, Extension,
                // Description, Owner, Status, Size and FileName without creating them. They rely
                // on this constructor providing those members. A null member would throw
                // NullReferenceException, which the catch below does not handle.
                ReturnValue[I] = new AutoCampaignEmailAttachment();
                ReturnValue[I].PathName.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].PathName.MustBeUserOrGroupKey;
                ReturnValue[I].PathName.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].PathName.MustBeUserKey;
                ReturnValue[I].PathName.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].PathName.MaximumCharacters;
                ReturnValue[I].PathName.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].PathName.MinimumCharacters;
                ReturnValue[I].PathName.Value = MyAutoCampaignEmailAttachmentList[I].PathName.Value;
                ReturnValue[I].PathName.Key = MyAutoCampaignEmailAttachmentList[I].PathName.Key;
                ReturnValue[I].PathName.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].PathName.OptionListDefined;
                ReturnValue[I].PathName.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].PathName.OptionListExclusive;
                ReturnValue[I].PathName.Mandatory = MyAutoCampaignEmailAttachmentList[I].PathName.Mandatory;
                ReturnValue[I].PathName.OptionListId = MyAutoCampaignEmailAttachmentList[I].PathName.OptionListId;
                ReturnValue[I].PathName.ResourceId = MyAutoCampaignEmailAttachmentList[I].PathName.ResourceId;
                ReturnValue[I].PathName.Modifiable = MyAutoCampaignEmailAttachmentList[I].PathName.Modifiable;
                ReturnValue[I].PathName.FieldLabel = MyAutoCampaignEmailAttachmentList[I].PathName.FieldLabel;
                ReturnValue[I].PathName.FieldName = MyAutoCampaignEmailAttachmentList[I].PathName.FieldName;
                ReturnValue[I].PathName.Tag = MyAutoCampaignEmailAttachmentList[I].PathName.Tag;
                ReturnValue[I].EmailStatus.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].EmailStatus.MustBeUserOrGroupKey;
                ReturnValue[I].EmailStatus.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].EmailStatus.MustBeUserKey;
                ReturnValue[I].EmailStatus.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].EmailStatus.MaximumCharacters;
                ReturnValue[I].EmailStatus.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].EmailStatus.MinimumCharacters;
                ReturnValue[I].EmailStatus.Value = MyAutoCampaignEmailAttachmentList[I].EmailStatus.Value;
                ReturnValue[I].EmailStatus.Key = MyAutoCampaignEmailAttachmentList[I].EmailStatus.Key;
                ReturnValue[I].EmailStatus.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].EmailStatus.OptionListDefined;
                ReturnValue[I].EmailStatus.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].EmailStatus.OptionListExclusive;
                ReturnValue[I].EmailStatus.Mandatory = MyAutoCampaignEmailAttachmentList[I].EmailStatus.Mandatory;
                ReturnValue[I].EmailStatus.OptionListId = MyAutoCampaignEmailAttachmentList[I].EmailStatus.OptionListId;
                ReturnValue[I].EmailStatus.ResourceId = MyAutoCampaignEmailAttachmentList[I].EmailStatus.ResourceId;
                ReturnValue[I].EmailStatus.Modifiable = MyAutoCampaignEmailAttachmentList[I].EmailStatus.Modifiable;
                ReturnValue[I].EmailStatus.FieldLabel = MyAutoCampaignEmailAttachmentList[I].EmailStatus.FieldLabel;
                ReturnValue[I].EmailStatus.FieldName = MyAutoCampaignEmailAttachmentList[I].EmailStatus.FieldName;
                ReturnValue[I].EmailStatus.Tag = MyAutoCampaignEmailAttachmentList[I].EmailStatus.Tag;
                ReturnValue[I].Name.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].Name.MustBeUserOrGroupKey;
                ReturnValue[I].Name.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].Name.MustBeUserKey;
                ReturnValue[I].Name.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].Name.MaximumCharacters;
                ReturnValue[I].Name.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].Name.MinimumCharacters;
                ReturnValue[I].Name.Value = MyAutoCampaignEmailAttachmentList[I].Name.Value;
                ReturnValue[I].Name.Key = MyAutoCampaignEmailAttachmentList[I].Name.Key;
                ReturnValue[I].Name.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Name.OptionListDefined;
                ReturnValue[I].Name.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Name.OptionListExclusive;
                ReturnValue[I].Name.Mandatory = MyAutoCampaignEmailAttachmentList[I].Name.Mandatory;
                ReturnValue[I].Name.OptionListId = MyAutoCampaignEmailAttachmentList[I].Name.OptionListId;
                ReturnValue[I].Name.ResourceId = MyAutoCampaignEmailAttachmentList[I].Name.ResourceId;
                ReturnValue[I].Name.Modifiable = MyAutoCampaignEmailAttachmentList[I].Name.Modifiable;
                ReturnValue[I].Name.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Name.FieldLabel;
                ReturnValue[I].Name.FieldName = MyAutoCampaignEmailAttachmentList[I].Name.FieldName;
                ReturnValue[I].Name.Tag = MyAutoCampaignEmailAttachmentList[I].Name.Tag;
                ReturnValue[I].Extension.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].Extension.MustBeUserOrGroupKey;
                ReturnValue[I].Extension.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].Extension.MustBeUserKey;
                ReturnValue[I].Extension.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].Extension.MaximumCharacters;
                ReturnValue[I].Extension.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].Extension.MinimumCharacters;
                ReturnValue[I].Extension.Value = MyAutoCampaignEmailAttachmentList[I].Extension.Value;
                ReturnValue[I].Extension.Key = MyAutoCampaignEmailAttachmentList[I].Extension.Key;
                ReturnValue[I].Extension.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Extension.OptionListDefined;
                ReturnValue[I].Extension.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Extension.OptionListExclusive;
                ReturnValue[I].Extension.Mandatory = MyAutoCampaignEmailAttachmentList[I].Extension.Mandatory;
                ReturnValue[I].Extension.OptionListId = MyAutoCampaignEmailAttachmentList[I].Extension.OptionListId;
                ReturnValue[I].Extension.ResourceId = MyAutoCampaignEmailAttachmentList[I].Extension.ResourceId;
                ReturnValue[I].Extension.Modifiable = MyAutoCampaignEmailAttachmentList[I].Extension.Modifiable;
                ReturnValue[I].Extension.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Extension.FieldLabel;
                ReturnValue[I].Extension.FieldName = MyAutoCampaignEmailAttachmentList[I].Extension.FieldName;
                ReturnValue[I].Extension.Tag = MyAutoCampaignEmailAttachmentList[I].Extension.Tag;
                ReturnValue[I].Description.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].Description.MustBeUserOrGroupKey;
                ReturnValue[I].Description.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].Description.MustBeUserKey;
                ReturnValue[I].Description.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].Description.MaximumCharacters;
                ReturnValue[I].Description.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].Description.MinimumCharacters;
                ReturnValue[I].Description.Value = MyAutoCampaignEmailAttachmentList[I].Description.Value;
                ReturnValue[I].Description.Key = MyAutoCampaignEmailAttachmentList[I].Description.Key;
                ReturnValue[I].Description.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Description.OptionListDefined;
                ReturnValue[I].Description.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Description.OptionListExclusive;
                ReturnValue[I].Description.Mandatory = MyAutoCampaignEmailAttachmentList[I].Description.Mandatory;
                ReturnValue[I].Description.OptionListId = MyAutoCampaignEmailAttachmentList[I].Description.OptionListId;
                ReturnValue[I].Description.ResourceId = MyAutoCampaignEmailAttachmentList[I].Description.ResourceId;
                ReturnValue[I].Description.Modifiable = MyAutoCampaignEmailAttachmentList[I].Description.Modifiable;
                ReturnValue[I].Description.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Description.FieldLabel;
                ReturnValue[I].Description.FieldName = MyAutoCampaignEmailAttachmentList[I].Description.FieldName;
                ReturnValue[I].Description.Tag = MyAutoCampaignEmailAttachmentList[I].Description.Tag;
                ReturnValue[I].Owner.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].Owner.MustBeUserOrGroupKey;
                ReturnValue[I].Owner.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].Owner.MustBeUserKey;
                ReturnValue[I].Owner.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].Owner.MaximumCharacters;
                ReturnValue[I].Owner.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].Owner.MinimumCharacters;
                ReturnValue[I].Owner.Value = MyAutoCampaignEmailAttachmentList[I].Owner.Value;
                ReturnValue[I].Owner.Key = MyAutoCampaignEmailAttachmentList[I].Owner.Key;
                ReturnValue[I].Owner.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Owner.OptionListDefined;
                ReturnValue[I].Owner.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Owner.OptionListExclusive;
                ReturnValue[I].Owner.Mandatory = MyAutoCampaignEmailAttachmentList[I].Owner.Mandatory;
                ReturnValue[I].Owner.OptionListId = MyAutoCampaignEmailAttachmentList[I].Owner.OptionListId;
                ReturnValue[I].Owner.ResourceId = MyAutoCampaignEmailAttachmentList[I].Owner.ResourceId;
                ReturnValue[I].Owner.Modifiable = MyAutoCampaignEmailAttachmentList[I].Owner.Modifiable;
                ReturnValue[I].Owner.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Owner.FieldLabel;
                ReturnValue[I].Owner.FieldName = MyAutoCampaignEmailAttachmentList[I].Owner.FieldName;
                ReturnValue[I].Owner.Tag = MyAutoCampaignEmailAttachmentList[I].Owner.Tag;
                // Status and Size carry MaximumValue and MinimumValue instead of the character
                // limits and the user or group key flags used by the text fields above. Each
                // field's set of copied members has to match its kind on both sides.
                ReturnValue[I].Status.Value = MyAutoCampaignEmailAttachmentList[I].Status.Value;
                ReturnValue[I].Status.MaximumValue = MyAutoCampaignEmailAttachmentList[I].Status.MaximumValue;
                ReturnValue[I].Status.MinimumValue = MyAutoCampaignEmailAttachmentList[I].Status.MinimumValue;
                ReturnValue[I].Status.Key = MyAutoCampaignEmailAttachmentList[I].Status.Key;
                ReturnValue[I].Status.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Status.OptionListDefined;
                ReturnValue[I].Status.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Status.OptionListExclusive;
                ReturnValue[I].Status.Mandatory = MyAutoCampaignEmailAttachmentList[I].Status.Mandatory;
                ReturnValue[I].Status.OptionListId = MyAutoCampaignEmailAttachmentList[I].Status.OptionListId;
                ReturnValue[I].Status.ResourceId = MyAutoCampaignEmailAttachmentList[I].Status.ResourceId;
                ReturnValue[I].Status.Modifiable = MyAutoCampaignEmailAttachmentList[I].Status.Modifiable;
                ReturnValue[I].Status.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Status.FieldLabel;
                ReturnValue[I].Status.FieldName = MyAutoCampaignEmailAttachmentList[I].Status.FieldName;
                ReturnValue[I].Status.Tag = MyAutoCampaignEmailAttachmentList[I].Status.Tag;
                ReturnValue[I].Size.Value = MyAutoCampaignEmailAttachmentList[I].Size.Value;
                ReturnValue[I].Size.MaximumValue = MyAutoCampaignEmailAttachmentList[I].Size.MaximumValue;
                ReturnValue[I].Size.MinimumValue = MyAutoCampaignEmailAttachmentList[I].Size.MinimumValue;
                ReturnValue[I].Size.Key = MyAutoCampaignEmailAttachmentList[I].Size.Key;
                ReturnValue[I].Size.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].Size.OptionListDefined;
                ReturnValue[I].Size.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].Size.OptionListExclusive;
                ReturnValue[I].Size.Mandatory = MyAutoCampaignEmailAttachmentList[I].Size.Mandatory;
                ReturnValue[I].Size.OptionListId = MyAutoCampaignEmailAttachmentList[I].Size.OptionListId;
                ReturnValue[I].Size.ResourceId = MyAutoCampaignEmailAttachmentList[I].Size.ResourceId;
                ReturnValue[I].Size.Modifiable = MyAutoCampaignEmailAttachmentList[I].Size.Modifiable;
                ReturnValue[I].Size.FieldLabel = MyAutoCampaignEmailAttachmentList[I].Size.FieldLabel;
                ReturnValue[I].Size.FieldName = MyAutoCampaignEmailAttachmentList[I].Size.FieldName;
                ReturnValue[I].Size.Tag = MyAutoCampaignEmailAttachmentList[I].Size.Tag;
                // IsEmbedded, ContentId, ItemType, OwnerAddressBook and Key are plain values on
                // the attachment. They are assigned directly rather than through a nested field.
                ReturnValue[I].IsEmbedded = MyAutoCampaignEmailAttachmentList[I].IsEmbedded;
                ReturnValue[I].ContentId = MyAutoCampaignEmailAttachmentList[I].ContentId;
                ReturnValue[I].FileName.MustBeUserOrGroupKey = MyAutoCampaignEmailAttachmentList[I].FileName.MustBeUserOrGroupKey;
                ReturnValue[I].FileName.MustBeUserKey = MyAutoCampaignEmailAttachmentList[I].FileName.MustBeUserKey;
                ReturnValue[I].FileName.MaximumCharacters = MyAutoCampaignEmailAttachmentList[I].FileName.MaximumCharacters;
                ReturnValue[I].FileName.MinimumCharacters = MyAutoCampaignEmailAttachmentList[I].FileName.MinimumCharacters;
                ReturnValue[I].FileName.Value = MyAutoCampaignEmailAttachmentList[I].FileName.Value;
                ReturnValue[I].FileName.Key = MyAutoCampaignEmailAttachmentList[I].FileName.Key;
                ReturnValue[I].FileName.OptionListDefined = MyAutoCampaignEmailAttachmentList[I].FileName.OptionListDefined;
                ReturnValue[I].FileName.OptionListExclusive = MyAutoCampaignEmailAttachmentList[I].FileName.OptionListExclusive;
                ReturnValue[I].FileName.Mandatory = MyAutoCampaignEmailAttachmentList[I].FileName.Mandatory;
                ReturnValue[I].FileName.OptionListId = MyAutoCampaignEmailAttachmentList[I].FileName.OptionListId;
                ReturnValue[I].FileName.ResourceId = MyAutoCampaignEmailAttachmentList[I].FileName.ResourceId;
                ReturnValue[I].FileName.Modifiable = MyAutoCampaignEmailAttachmentList[I].FileName.Modifiable;
                ReturnValue[I].FileName.FieldLabel = MyAutoCampaignEmailAttachmentList[I].FileName.FieldLabel;
                ReturnValue[I].FileName.FieldName = MyAutoCampaignEmailAttachmentList[I].FileName.FieldName;
                ReturnValue[I].FileName.Tag = MyAutoCampaignEmailAttachmentList[I].FileName.Tag;
                ReturnValue[I].ItemType = MyAutoCampaignEmailAttachmentList[I].ItemType;
                ReturnValue[I].OwnerAddressBook = MyAutoCampaignEmailAttachmentList[I].OwnerAddressBook;
                ReturnValue[I].Key = MyAutoCampaignEmailAttachmentList[I].Key;
            }
        }
        catch (MxException ex)
        {
            rtnCode = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied as the data layer supplies them. No text is added
            // here.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }

    // MxAbAccess
    [WebMethod]
    /// <summary>
    /// Gets the date that this quarter starts.
    /// </summary>
    /// 
    /// <param name="ReturnValue">String containing the start date of this quarter.</param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean MxAbAccessGetThisQuarterStartDate(ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean rtnCode = true;
        errMsg = null;

        // The try covers both construction and the call, so an MxException raised while building
        // the access object is also reported through errMsg.
        try
        {
            // This object is built directly, not through AddressBookMaster, and no login string is
            // involved. This is the only method here that reads data without an operator session.
            MxAbAccess MyMxAbAccess = null;
            MyMxAbAccess = new MxAbAccess();
            MyMxAbAccess.PopulateFieldLabels = false;
            // The date comes back as a string in the data layer's own format. No parsing or
            // culture handling happens here.
            ReturnValue = MyMxAbAccess.GetThisQuarterStartDate();
        }
        catch (MxException ex)
        {
            // On failure ReturnValue keeps whatever the caller passed in, because it is assigned
            // only after a successful call.
            rtnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }

    // AbEntryAccess
    [System.Web.Services.WebMethod]
    /// <summary>
    /// Set the culture of a Valraria object. To be used when format is DATASET. 
    /// 
    /// Use .NET culture names. The default culture is invariant.
    /// </summary>
    /// 
    /// <param name="sLoginString">Login string of the operator.</param>
    /// <param name="sCultureString">String containing format code.</param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean AbEntryAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // This method returns no data. The Boolean and errMsg are the only signs of whether the
        // culture was accepted.
        Boolean rtnCode = true;
        errMsg = null;

        try
        {
            AddressBookMaster MyAddressBookMaster = GetAddressBookMaster();
            // The culture is set on an access object created in this call for the given login
            // string. It is the culture used when that object formats data as DATASET.
            AbEntryAccess MyAbEntryAccess = MyAddressBookMaster.CreateAbEntryAccess(sLoginString);
            MyAbEntryAccess.PopulateFieldLabels = false;
            // sCultureString is passed on unchanged. Validation of the culture name is left to the
            // data layer, which reports a rejected name as an MxException.
            MyAbEntryAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            rtnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }

    // AddressBookMaster
    [WebMethod]
    /// <summary>
    /// Opens a login thru a user external to Valraria. First an encrypted string containing user information 
    /// is sent to Valraria (ExternalUserString). Then the user's credentials are sent (IsUserString, PsString). 
    /// 
    /// If the login is successful or if the password has expired, the login string will be populated when the
    /// ReturnValue is equal to the literal _OPERATOR_LOGIN_SUCCEEDED or _OPERATOR_PASSWORD_EXPIRED respectively.
    /// </summary>
    /// 
    /// <param name="sContext">Must be equal to "_EXTERNAL_USER". Required by module MXUSRMGR.DLL; not required by COM component.</param>
    /// <param name="sSubContext">Not applicable. Required by module MXUSRMGR.DLL; not required by COM component.</param>
    /// <param name="sAlternateRequiredCategory">Not applicable. Required by module MXUSRMGR.DLL; not required by COM component.</param>
    /// <param name="sUserId">Contains the encrypted string containing user information.</param>
    /// <param name="sPassword">Not applicable. Required by module MXUSRMGR.DLL; not required by COM component.</param>
    /// <param name="sLoggedInAbEntryKey">AbEntry key of the operator that just logged in.</param>
    /// <param name="ReturnValue">String containing a success/failure return code and the login string.</param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean AddressBookMasterExternalLogin(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, 
        string sPassword, ref string sLoggedInAbEntryKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean rtnCode = true;
        errMsg = null;

        try
        {
            // No login string is needed here because this call is what produces one. The other
            // methods take it as sLoginString.
            AddressBookMaster MyAddressBookMaster = GetAddressBookMaster();
            // A true result from this web method only means that no MxException was raised.
            // Whether the login itself succeeded is carried in the ReturnValue string produced by
            // ExternalLogin, which is returned unchanged.
            ReturnValue = MyAddressBookMaster.ExternalLogin(sContext, sSubContext, sAlternateRequiredCategory, sUserId, 
                sPassword, out sLoggedInAbEntryKey);
        }
        catch (MxException ex)
        {
            // If ExternalLogin throws, ReturnValue and sLoggedInAbEntryKey keep the values the
            // caller sent, since nothing is assigned to them before the exception.
            rtnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }

    // EmailAccess
    [WebMethod]
    /// <summary>
    /// Gets the date that the fourth quarter of the given fiscal year starts.
    /// </summary>
    /// 
    /// <param name="sLoginString">Login string of the operator.</param>
    /// <param name="fiscalYear">Fiscal year.</param>
    /// <param name="ReturnValue">String containing the start date of the fourth quarter.</param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean EmailAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean rtnCode = true;
        errMsg = null;

        try
        {
            AddressBookMaster MyAddressBookMaster = GetAddressBookMaster();
            // The access object is tied to sLoginString, so the operator's session decides the
            // fiscal settings the date is based on.
            EmailAccess MyEmailAccess = MyAddressBookMaster.CreateEmailAccess(sLoginString);
            // This flag is set before GetQ4StartDate on every call because each call builds a
            // fresh access object.
            MyEmailAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through without range checks. Values the data layer rejects
            // surface as an MxException and a false result.
            ReturnValue = MyEmailAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            rtnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }

    // CompanyLibAccess
    [WebMethod]
    /// <summary>
    /// Set the culture of a Valraria object. To be used when format is DATASET. 
    /// </summary>
    /// 
    /// <param name="sLoginString">Login string of the operator.</param>
    /// <param name="sCultureString">String containing format code.</param>
    /// <param name="errMsg">ErrorMessage containing: <see cref="ErrorDetail"/>; <see cref="ErrorMessage"/>.</param>
    /// <returns>Boolean indicating whether the method succeeded without throwing an exception (true) or failed and threw an exception (false).</returns>
    public Boolean CompanyLibAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // As in the other methods, true means no MxException and errMsg stays null. Other
        // exception types are not caught.
        Boolean rtnCode = true;
        errMsg = null;

        try
        {
            AddressBookMaster MyAddressBookMaster = GetAddressBookMaster();
            // This mirrors AbEntryAccessSetObjectCulture but acts on a CompanyLibAccess object.
            // Setting the culture on one access type does not set it on the other within these
            // methods.
            CompanyLibAccess MyCompanyLibAccess = MyAddressBookMaster.CreateCompanyLibAccess(sLoginString);
            MyCompanyLibAccess.PopulateFieldLabels = false;
            // The culture string goes to the data layer unchanged. A rejected value comes back as
            // an MxException.
            MyCompanyLibAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            rtnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return rtnCode;
    }
}
