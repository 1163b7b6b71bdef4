/*
 * Exposes a web method that reads the campaign message body template list for a login string and
 * hands it to the caller as web-service-side MessageBodyTemplate and MessageBodyItem objects. The
 * method gets the address book master, builds a CampaignAccess from the login string, turns off
 * PopulateFieldLabels and reads the list. It then walks that list by index, picks each output
 * element's type from the source entry's exact runtime type, and copies every shown property one
 * by one. Results come back through the ref array and the bool return value, and an MxException
 * becomes an ErrorMessage in the out parameter. Nothing is kept between calls: each call builds
 * its own access object.
 */
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Method to Access CampaignAccess
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Valraria WebServiceData CampaignAccess - GetMessageBodyTemplateList
    /// </summary>
    /// <param name="sLoginString">string loginstring, sLoginString is required to perform all methods</param>
    /// <param name=" MessageBodyTemplate[] ReturnValue"> Returns the list of MessageBodyTemplateList</param>
    /// <param name=" ErrorMessage errMsg"> Returns the error message</param>
    /// <returns>bool</returns>
    [WebMethod]
    public bool CampaignAccessReadMessageBodyTemplateList(string sLoginString, ref MessageBodyTemplate[] ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts out as success. Only the MxException handler sets it to false, so any
        // run that reaches the end of the try block returns true, even when the list is empty.
        bool ret = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null here gives callers null on success, and the catch block replaces it on failure.
        errMsg = null;
        // Only MxException is caught below. Any other exception, such as a NullReferenceException
        // from a null nested property during copying, leaves the web method uncaught, and ret and
        // errMsg are never returned to the caller.
        try
        {
            // The address book master is fetched on each call and is only used here to create the
            // campaign access object. It is not stored on the service instance.
            AddressBookMaster ab = this.GetAddressBookMaster();
            // The caller's login string goes straight to CreateCampaignAccess and is not checked
            // here. If that call signals a problem with an MxException, control jumps to the catch
            // block and ReturnValue still holds whatever the caller passed in, because the new
            // array has not been assigned yet.
            Valraria.Data.CampaignAccess ByObj = ab.CreateCampaignAccess(sLoginString);
            // The flag is set on the same object before ReadMessageBodyTemplateList runs. Moving
            // this line below the read would leave the read under the object's default setting.
            // The FieldLabel values copied later come from whatever the read produces.
            ByObj.PopulateFieldLabels = false;
            // The returned list is indexed by position and has a Count. Entries may be null, which
            // the loop handles on its own. The code only reads the list and never changes it.
            Valraria.Data.MessageBodyTemplateList loRetVal = ByObj.ReadMessageBodyTemplateList();
            // The output array is sized to the source count, so indexes match one to one. Example:
            // a count of 3 gives a three-slot array, filled at 0, 1 and 2. A count of 0 gives an
            // empty array, the loop body never runs and the method returns true. Once this
            // assignment runs, a later MxException leaves the caller with this partly filled
            // array.
            ReturnValue = new MessageBodyTemplate[loRetVal.Count];
            // Count is read again on each pass. The list is not changed inside the loop, so the
            // bound stays equal to the array length set just above.
            for (int i = 0; i < loRetVal.Count; i++)
            {
                // A null source entry gives a null output slot, so positions stay aligned.
                // Example: a source of [null, item, template] becomes [null, new MessageBodyItem,
                // new MessageBodyTemplate].
                if (loRetVal[i] == null)
                    ReturnValue[i] = null;
                else if (loRetVal[i].GetType() == typeof(Valraria.Data.MessageBodyItem))
                {
                    // This branch is taken only when the entry's runtime type is exactly
                    // Valraria.Data.MessageBodyItem. A subclass of it fails the equality test and
                    // falls to the template branch. Because of that exact match, the as-casts on
                    // the source below never yield null, and the cast on ReturnValue[i] succeeds
                    // because this line just created that object. The writes into Name, Extension
                    // and the other nested members assume the new object's constructor has already
                    // created those members.
                    ReturnValue[i] = new MessageBodyItem();
                    (ReturnValue[i] as MessageBodyItem).Name.MustBeUserOrGroupKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MessageBodyItem).Name.MustBeUserKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.MustBeUserKey;
                    (ReturnValue[i] as MessageBodyItem).Name.MaximumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.MaximumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Name.MinimumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.MinimumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Name.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.Value;
                    (ReturnValue[i] as MessageBodyItem).Name.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.Key;
                    (ReturnValue[i] as MessageBodyItem).Name.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Name.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Name.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Name.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Name.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Name.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Name.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Name.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Name.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Name.Tag;
                    (ReturnValue[i] as MessageBodyItem).Extension.MustBeUserOrGroupKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MessageBodyItem).Extension.MustBeUserKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.MustBeUserKey;
                    (ReturnValue[i] as MessageBodyItem).Extension.MaximumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.MaximumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Extension.MinimumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.MinimumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Extension.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.Value;
                    (ReturnValue[i] as MessageBodyItem).Extension.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.Key;
                    (ReturnValue[i] as MessageBodyItem).Extension.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Extension.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Extension.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Extension.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Extension.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Extension.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Extension.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Extension.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Extension.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Extension.Tag;
                    (ReturnValue[i] as MessageBodyItem).Description.MustBeUserOrGroupKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MessageBodyItem).Description.MustBeUserKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.MustBeUserKey;
                    (ReturnValue[i] as MessageBodyItem).Description.MaximumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.MaximumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Description.MinimumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.MinimumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Description.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.Value;
                    (ReturnValue[i] as MessageBodyItem).Description.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.Key;
                    (ReturnValue[i] as MessageBodyItem).Description.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Description.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Description.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Description.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Description.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Description.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Description.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Description.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Description.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Description.Tag;
                    (ReturnValue[i] as MessageBodyItem).Owner.MustBeUserOrGroupKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MessageBodyItem).Owner.MustBeUserKey = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.MustBeUserKey;
                    (ReturnValue[i] as MessageBodyItem).Owner.MaximumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.MaximumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Owner.MinimumCharacters = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.MinimumCharacters;
                    (ReturnValue[i] as MessageBodyItem).Owner.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.Value;
                    (ReturnValue[i] as MessageBodyItem).Owner.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.Key;
                    (ReturnValue[i] as MessageBodyItem).Owner.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Owner.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Owner.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Owner.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Owner.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Owner.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Owner.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Owner.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Owner.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Owner.Tag;
                    (ReturnValue[i] as MessageBodyItem).Status.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.Value;
                    (ReturnValue[i] as MessageBodyItem).Status.MaximumValue = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.MaximumValue;
                    (ReturnValue[i] as MessageBodyItem).Status.MinimumValue = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.MinimumValue;
                    (ReturnValue[i] as MessageBodyItem).Status.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.Key;
                    (ReturnValue[i] as MessageBodyItem).Status.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Status.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Status.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Status.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Status.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Status.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Status.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Status.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Status.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Status.Tag;
                    (ReturnValue[i] as MessageBodyItem).Size.Value = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.Value;
                    (ReturnValue[i] as MessageBodyItem).Size.MaximumValue = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.MaximumValue;
                    (ReturnValue[i] as MessageBodyItem).Size.MinimumValue = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.MinimumValue;
                    (ReturnValue[i] as MessageBodyItem).Size.Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.Key;
                    (ReturnValue[i] as MessageBodyItem).Size.OptionListDefined = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.OptionListDefined;
                    (ReturnValue[i] as MessageBodyItem).Size.OptionListExclusive = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.OptionListExclusive;
                    (ReturnValue[i] as MessageBodyItem).Size.Mandatory = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.Mandatory;
                    (ReturnValue[i] as MessageBodyItem).Size.OptionListId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.OptionListId;
                    (ReturnValue[i] as MessageBodyItem).Size.ResourceId = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.ResourceId;
                    (ReturnValue[i] as MessageBodyItem).Size.Modifiable = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.Modifiable;
                    (ReturnValue[i] as MessageBodyItem).Size.FieldLabel = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.FieldLabel;
                    (ReturnValue[i] as MessageBodyItem).Size.FieldName = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.FieldName;
                    (ReturnValue[i] as MessageBodyItem).Size.Tag = (loRetVal[i] as Valraria.Data.MessageBodyItem).Size.Tag;
                    (ReturnValue[i] as MessageBodyItem).ItemType = (loRetVal[i] as Valraria.Data.MessageBodyItem).ItemType;
                    (ReturnValue[i] as MessageBodyItem).OwnerAddressBook = (loRetVal[i] as Valraria.Data.MessageBodyItem).OwnerAddressBook;
                    (ReturnValue[i] as MessageBodyItem).Key = (loRetVal[i] as Valraria.Data.MessageBodyItem).Key;
                }
                else
                {
                    // Any non-null entry whose exact type is not MessageBodyItem lands here and
                    // becomes a plain MessageBodyTemplate. It gets the same property set as the
                    // item branch above, with no cast needed because both sides are used through
                    // their template type.
                    ReturnValue[i] = new MessageBodyTemplate();
                    // The Name group copies fifteen members one by one, from MustBeUserOrGroupKey
                    // through Tag. The same fifteen are repeated for Extension, Description and
                    // Owner. The nested objects themselves are not reassigned; only their members
                    // are written.
                    ReturnValue[i].Name.MustBeUserOrGroupKey = loRetVal[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = loRetVal[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = loRetVal[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = loRetVal[i].Name.MinimumCharacters;
                    // Value is copied alongside its limits, MinimumCharacters and
                    // MaximumCharacters. This code does not check it against them.
                    ReturnValue[i].Name.Value = loRetVal[i].Name.Value;
                    ReturnValue[i].Name.Key = loRetVal[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = loRetVal[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = loRetVal[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = loRetVal[i].Name.Mandatory;
                    // OptionListId travels with OptionListDefined and OptionListExclusive, so a
                    // caller gets the option list settings together with the field's value.
                    ReturnValue[i].Name.OptionListId = loRetVal[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = loRetVal[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = loRetVal[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = loRetVal[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = loRetVal[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = loRetVal[i].Name.Tag;
                    // The Extension group mirrors the Name group member for member. A property
                    // added to that field type would need a line in each group of both branches to
                    // reach the caller.
                    ReturnValue[i].Extension.MustBeUserOrGroupKey = loRetVal[i].Extension.MustBeUserOrGroupKey;
                    ReturnValue[i].Extension.MustBeUserKey = loRetVal[i].Extension.MustBeUserKey;
                    ReturnValue[i].Extension.MaximumCharacters = loRetVal[i].Extension.MaximumCharacters;
                    ReturnValue[i].Extension.MinimumCharacters = loRetVal[i].Extension.MinimumCharacters;
                    ReturnValue[i].Extension.Value = loRetVal[i].Extension.Value;
                    ReturnValue[i].Extension.Key = loRetVal[i].Extension.Key;
                    ReturnValue[i].Extension.OptionListDefined = loRetVal[i].Extension.OptionListDefined;
                    ReturnValue[i].Extension.OptionListExclusive = loRetVal[i].Extension.OptionListExclusive;
                    ReturnValue[i].Extension.Mandatory = loRetVal[i].Extension.Mandatory;
                    ReturnValue[i].Extension.OptionListId = loRetVal[i].Extension.OptionListId;
                    ReturnValue[i].Extension.ResourceId = loRetVal[i].Extension.ResourceId;
                    ReturnValue[i].Extension.Modifiable = loRetVal[i].Extension.Modifiable;
                    ReturnValue[i].Extension.FieldLabel = loRetVal[i].Extension.FieldLabel;
                    ReturnValue[i].Extension.FieldName = loRetVal[i].Extension.FieldName;
                    ReturnValue[i].Extension.Tag = loRetVal[i].Extension.Tag;
                    // The Description group copies the same fifteen members as Name and Extension.
                    ReturnValue[i].Description.MustBeUserOrGroupKey = loRetVal[i].Description.MustBeUserOrGroupKey;
                    ReturnValue[i].Description.MustBeUserKey = loRetVal[i].Description.MustBeUserKey;
                    ReturnValue[i].Description.MaximumCharacters = loRetVal[i].Description.MaximumCharacters;
                    ReturnValue[i].Description.MinimumCharacters = loRetVal[i].Description.MinimumCharacters;
                    ReturnValue[i].Description.Value = loRetVal[i].Description.Value;
                    ReturnValue[i].Description.Key = loRetVal[i].Description.Key;
                    ReturnValue[i].Description.OptionListDefined = loRetVal[i].Description.OptionListDefined;
                    ReturnValue[i].Description.OptionListExclusive = loRetVal[i].Description.OptionListExclusive;
                    ReturnValue[i].Description.Mandatory = loRetVal[i].Description.Mandatory;
                    ReturnValue[i].Description.OptionListId = loRetVal[i].Description.OptionListId;
                    ReturnValue[i].Description.ResourceId = loRetVal[i].Description.ResourceId;
                    ReturnValue[i].Description.Modifiable = loRetVal[i].Description.Modifiable;
                    // With PopulateFieldLabels turned off before the read, FieldLabel is still
                    // copied whatever the read left in it.
                    ReturnValue[i].Description.FieldLabel = loRetVal[i].Description.FieldLabel;
                    ReturnValue[i].Description.FieldName = loRetVal[i].Description.FieldName;
                    ReturnValue[i].Description.Tag = loRetVal[i].Description.Tag;
                    // The Owner group copies the same fifteen members as the groups above. It is
                    // separate from OwnerAddressBook, which is copied as a single value near the
                    // end.
                    ReturnValue[i].Owner.MustBeUserOrGroupKey = loRetVal[i].Owner.MustBeUserOrGroupKey;
                    ReturnValue[i].Owner.MustBeUserKey = loRetVal[i].Owner.MustBeUserKey;
                    ReturnValue[i].Owner.MaximumCharacters = loRetVal[i].Owner.MaximumCharacters;
                    ReturnValue[i].Owner.MinimumCharacters = loRetVal[i].Owner.MinimumCharacters;
                    ReturnValue[i].Owner.Value = loRetVal[i].Owner.Value;
                    ReturnValue[i].Owner.Key = loRetVal[i].Owner.Key;
                    ReturnValue[i].Owner.OptionListDefined = loRetVal[i].Owner.OptionListDefined;
                    ReturnValue[i].Owner.OptionListExclusive = loRetVal[i].Owner.OptionListExclusive;
                    ReturnValue[i].Owner.Mandatory = loRetVal[i].Owner.Mandatory;
                    ReturnValue[i].Owner.OptionListId = loRetVal[i].Owner.OptionListId;
                    ReturnValue[i].Owner.ResourceId = loRetVal[i].Owner.ResourceId;
                    ReturnValue[i].Owner.Modifiable = loRetVal[i].Owner.Modifiable;
                    ReturnValue[i].Owner.FieldLabel = loRetVal[i].Owner.FieldLabel;
                    ReturnValue[i].Owner.FieldName = loRetVal[i].Owner.FieldName;
                    ReturnValue[i].Owner.Tag = loRetVal[i].Owner.Tag;
                    // Status has a different shape from the character fields. It copies Value,
                    // MaximumValue and MinimumValue in place of the character limits and the two
                    // MustBe flags, so this group has thirteen members instead of fifteen.
                    ReturnValue[i].Status.Value = loRetVal[i].Status.Value;
                    ReturnValue[i].Status.MaximumValue = loRetVal[i].Status.MaximumValue;
                    ReturnValue[i].Status.MinimumValue = loRetVal[i].Status.MinimumValue;
                    ReturnValue[i].Status.Key = loRetVal[i].Status.Key;
                    ReturnValue[i].Status.OptionListDefined = loRetVal[i].Status.OptionListDefined;
                    ReturnValue[i].Status.OptionListExclusive = loRetVal[i].Status.OptionListExclusive;
                    ReturnValue[i].Status.Mandatory = loRetVal[i].Status.Mandatory;
                    // As in the character fields, the option list members and ResourceId are
                    // copied unchanged, with no lookup or check here.
                    ReturnValue[i].Status.OptionListId = loRetVal[i].Status.OptionListId;
                    ReturnValue[i].Status.ResourceId = loRetVal[i].Status.ResourceId;
                    ReturnValue[i].Status.Modifiable = loRetVal[i].Status.Modifiable;
                    ReturnValue[i].Status.FieldLabel = loRetVal[i].Status.FieldLabel;
                    ReturnValue[i].Status.FieldName = loRetVal[i].Status.FieldName;
                    ReturnValue[i].Status.Tag = loRetVal[i].Status.Tag;
                    // Size uses the same thirteen-member shape as Status. Its Value, MinimumValue
                    // and MaximumValue are copied as they are.
                    ReturnValue[i].Size.Value = loRetVal[i].Size.Value;
                    ReturnValue[i].Size.MaximumValue = loRetVal[i].Size.MaximumValue;
                    ReturnValue[i].Size.MinimumValue = loRetVal[i].Size.MinimumValue;
                    ReturnValue[i].Size.Key = loRetVal[i].Size.Key;
                    ReturnValue[i].Size.OptionListDefined = loRetVal[i].Size.OptionListDefined;
                    ReturnValue[i].Size.OptionListExclusive = loRetVal[i].Size.OptionListExclusive;
                    ReturnValue[i].Size.Mandatory = loRetVal[i].Size.Mandatory;
                    ReturnValue[i].Size.OptionListId = loRetVal[i].Size.OptionListId;
                    ReturnValue[i].Size.ResourceId = loRetVal[i].Size.ResourceId;
                    ReturnValue[i].Size.Modifiable = loRetVal[i].Size.Modifiable;
                    ReturnValue[i].Size.FieldLabel = loRetVal[i].Size.FieldLabel;
                    ReturnValue[i].Size.FieldName = loRetVal[i].Size.FieldName;
                    ReturnValue[i].Size.Tag = loRetVal[i].Size.Tag;
                    // Three top-level members follow the nested groups. ItemType is copied as a
                    // value and does not decide which branch runs; only the entry's runtime type
                    // does that.
                    ReturnValue[i].ItemType = loRetVal[i].ItemType;
                    // OwnerAddressBook is assigned directly from the source entry's property.
                    ReturnValue[i].OwnerAddressBook = loRetVal[i].OwnerAddressBook;
                    // Key is the entry's own top-level key, separate from the Key member inside
                    // each nested field group copied above.
                    ReturnValue[i].Key = loRetVal[i].Key;
                }
            }

        }
        catch (MxException ex)
        {
            // Reaching this handler means the read or the copy threw an MxException, so the method
            // reports failure while still returning normally to the web service caller.
            ret = false;
            // A new ErrorMessage is created only on this path, so a non-null errMsg always comes
            // with a false return.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // properties, so the caller receives the exception's own error text instead of a SOAP
            // fault.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the read and every copy finished. False means an MxException occurred, errMsg
        // is filled in, and ReturnValue may be the caller's original array or a partly filled new
        // one, depending on where the exception happened.
        return ret;
    }
}
