/*
 * Exposes four library accessor calls as SOAP web methods, and every one of them follows the same
 * shape. Each method obtains the shared AddressBookMaster, creates a fresh accessor bound to the
 * caller's login string, turns off PopulateFieldLabels, makes one library call and copies the
 * outcome into service-side types returned through ref parameters. An MxException is turned into
 * an ErrorMessage and a false return. Any other exception is not caught here and leaves the method
 * unhandled. The note method also copies in the other direction: it builds a library note from the
 * request, lets the library act on it, then writes the library's field state back into the
 * caller's object.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

/// <summary>
/// This web service provides an interface to the MxAbObject accessor classes.
/// One web method is provided for each non-constructor method of the classes
/// of the same name:
///     AccessRight;
///     AddressBookChange;
///     CommunicationAccess;
///     CurrencyAccess;
///     GoalAccess;
///     NoteAccess;
///     OptionAccess;
///     ResourceAccess;
///     StepAccess;
///     TeamAccess.
/// Subclass MxAbObject together with classes derived from it are also supported as 
/// inputs to and outputs from these web method.
///
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Add members to teamKey from groupKey. Members added are those users in the group 
    /// who have sufficient rights to be team members.
    /// </summary>
    /// <param name="sLoginString">login string</param>
    /// <param name="teamKey">a team key</param>
    /// <param name="groupKey">a group key</param>
    /// <param name="ReturnValue">the members that have been added as a result of the method call</param>
    /// <param name="errMsg">error message</param>
    /// <returns> true if successful otherwise false and errMsg has the error message</returns>
    [WebMethod]
    
    public bool TeamAccessAddMembersFromGroup(string sLoginString, string teamKey, string groupKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        // The flag stays true unless the catch block runs, so the bool result means exactly "no
        // MxException was thrown" and nothing more.
        bool methodOK = true;
        // An out parameter must be assigned on every path, and null here is what a caller sees on
        // success; it is only replaced in the catch block.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The accessor is created per request from the login string, so nothing from a
            // previous call's accessor is reused; the login string is passed on as given with no
            // check here.
            TeamAccess instanceRef = addressBookMaster.CreateTeamAccess(sLoginString);
            // Set before the data call so that AddMembersFromGroup runs with field labels turned
            // off.
            instanceRef.PopulateFieldLabels = false;
            // The returned list holds only the members added by this call, not the whole team
            // membership.
            TeamMemberList ReturnList = instanceRef.AddMembersFromGroup(teamKey, groupKey);
            // The array is sized to the list count, so an empty list yields a zero-length array
            // rather than null; if the call above throws, this line never runs and ReturnValue
            // keeps whatever the caller sent in.
            ReturnValue = new TeamMember[ReturnList.Count];
            // Example: a list of three added members fills indices 0, 1 and 2, one service-side
            // element per library element, in the list's order.
            for (Int32 Count = 0; Count < ReturnList.Count; Count += 1)
            {
                // A new TeamMember is made for each element and seven properties are copied by
                // hand, so a property added to the library type is not returned unless a line is
                // added here.
                ReturnValue[Count] = new TeamMember();
                ReturnValue[Count].MemberRight = ReturnList[Count].MemberRight;
                ReturnValue[Count].MemberRole = ReturnList[Count].MemberRole;
                ReturnValue[Count].UserName = ReturnList[Count].UserName;
                ReturnValue[Count].User = ReturnList[Count].User;
                ReturnValue[Count].Team = ReturnList[Count].Team;
                ReturnValue[Count].OwnerAddressBook = ReturnList[Count].OwnerAddressBook;
                ReturnValue[Count].Key = ReturnList[Count].Key;
            }
        }
        catch (MxException ex)
        {
            // Only MxException is translated; its ErrorDetail and ErrorMessage become the Detail
            // and Message that the client receives.
            methodOK = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // False here always comes with a non-null errMsg, and true always with a null one.
        return methodOK;
    }
    /// <summary>
    /// Returns the start date of the last quarter as a string through ReturnValue; the only input
    /// is the login string.
    /// </summary>
    [WebMethod]
    
    public bool CurrencyAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool methodOK = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // Same setup as the team method, with a currency accessor instead of a team accessor.
            CurrencyAccess instanceRef = addressBookMaster.CreateCurrencyAccess(sLoginString);
            instanceRef.PopulateFieldLabels = false;
            // The string from the library is passed through unchanged, so its date format is
            // whatever GetLastQuarterStartDate produces; on an MxException ReturnValue keeps the
            // caller's value.
            ReturnValue = instanceRef.GetLastQuarterStartDate();
        }
        catch (MxException ex)
        {
            // Failure handling is identical to the other methods: false, plus an ErrorMessage
            // built from the exception.
            methodOK = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return methodOK;
    }
    /// <summary>
    /// Round trip for a default opportunity note: request values go into a new library DefaultNote,
    /// the library stores it for sUserKey, and the resulting field state is written back into
    /// pDefaultNote.
    /// </summary>
    [WebMethod]
    
    public bool NoteAccessSetDefaultOpportunityNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
    {
        bool methodOK = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            NoteAccess instanceRef = addressBookMaster.CreateNoteAccess(sLoginString);
            instanceRef.PopulateFieldLabels = false;
            // A new library object is filled instead of passing the client's object, because the
            // library and service types are separate and every value must be copied across.
            Valraria.Data.DefaultNote objDefaultNote = new Valraria.Data.DefaultNote();
            // The key is carried over only when it is non-null and non-empty; a null or "" key
            // leaves the new object with its own initial key.
            if (pDefaultNote.Key != null && pDefaultNote.Key.Length > 0)
            {
                objDefaultNote.ResetKey(pDefaultNote.Key);
            }
            // Modifiable is read from the new library object, not from the request, so the library
            // decides which fields accept client input, and the Modifiable flags sent by the
            // client are ignored on the way in.
            if (objDefaultNote.RecordId.Modifiable == true)
            {
                // RecordId, Type and Important values are copied without a null check, unlike the
                // other fields below.
                objDefaultNote.RecordId.Value = pDefaultNote.RecordId.Value;
                objDefaultNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }
            if (objDefaultNote.Owner.Modifiable == true)
            {
                // The null guard means a client that leaves Owner empty keeps the new object's
                // initial value instead of clearing it; Tag is still copied either way.
                if (pDefaultNote.Owner.Value != null)
                {
                    objDefaultNote.Owner.Value = pDefaultNote.Owner.Value;
                }
                objDefaultNote.Owner.Tag = pDefaultNote.Owner.Tag;
            }
            if (objDefaultNote.ReadAccess.Modifiable == true)
            {
                if (pDefaultNote.ReadAccess.Value != null)
                {
                    objDefaultNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                }
                objDefaultNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }
            if (objDefaultNote.Type.Modifiable == true)
            {
                objDefaultNote.Type.Value = pDefaultNote.Type.Value;
                objDefaultNote.Type.Tag = pDefaultNote.Type.Tag;
            }
            if (objDefaultNote.TypeName.Modifiable == true)
            {
                if (pDefaultNote.TypeName.Value != null)
                {
                    objDefaultNote.TypeName.Value = pDefaultNote.TypeName.Value;
                }
                objDefaultNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }
            if (objDefaultNote.DateTime.Modifiable == true)
            {
                // The three date parts are applied separately and each only when non-null, so a
                // client can send just the date, just the time, or a full value.
                if (pDefaultNote.DateTime.TimeValue != null)
                {
                    objDefaultNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                }
                if (pDefaultNote.DateTime.DateValue != null)
                {
                    objDefaultNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                }
                // Value is assigned after TimeValue and DateValue, so if these setters overlap,
                // the combined value is the one that remains.
                if (pDefaultNote.DateTime.Value != null)
                {
                    objDefaultNote.DateTime.Value = pDefaultNote.DateTime.Value;
                }
                objDefaultNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }
            if (objDefaultNote.Creator.Modifiable == true)
            {
                if (pDefaultNote.Creator.Value != null)
                {
                    objDefaultNote.Creator.Value = pDefaultNote.Creator.Value;
                }
                objDefaultNote.Creator.Tag = pDefaultNote.Creator.Tag;
            }
            if (objDefaultNote.Category.Modifiable == true)
            {
                if (pDefaultNote.Category.Value != null)
                {
                    objDefaultNote.Category.Value = pDefaultNote.Category.Value;
                }
                objDefaultNote.Category.Tag = pDefaultNote.Category.Tag;
            }
            if (objDefaultNote.Text.Modifiable == true)
            {
                if (pDefaultNote.Text.Value != null)
                {
                    objDefaultNote.Text.Value = pDefaultNote.Text.Value;
                }
                objDefaultNote.Text.Tag = pDefaultNote.Text.Tag;
            }
            if (objDefaultNote.RichText.Modifiable == true)
            {
                if (pDefaultNote.RichText.Value != null)
                {
                    objDefaultNote.RichText.Value = pDefaultNote.RichText.Value;
                }
                objDefaultNote.RichText.Tag = pDefaultNote.RichText.Tag;
            }
            if (objDefaultNote.Important.Modifiable == true)
            {
                objDefaultNote.Important.Value = pDefaultNote.Important.Value;
                objDefaultNote.Important.Tag = pDefaultNote.Important.Tag;
            }
            // bTextOnly is copied unconditionally, with no Modifiable check.
            objDefaultNote.bTextOnly = pDefaultNote.bTextOnly;
            // A null OwnerAddressBook keeps the new object's own value.
            if (pDefaultNote.OwnerAddressBook != null)
            {
                objDefaultNote.OwnerAddressBook = pDefaultNote.OwnerAddressBook;
            }
            // If this call throws an MxException, pDefaultNote has not been touched yet, because
            // every write so far went to objDefaultNote only.
            instanceRef.SetDefaultOpportunityNote(objDefaultNote, sUserKey);
            // From here every field is copied back, including Modifiable, limits, option list
            // data, Mandatory, FieldLabel and FieldName, so the client receives the library's
            // state after the call, not an echo of its request.
            pDefaultNote.RecordId.Modifiable = objDefaultNote.RecordId.Modifiable;
            pDefaultNote.RecordId.Value = objDefaultNote.RecordId.Value;
            pDefaultNote.RecordId.MaximumValue = objDefaultNote.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = objDefaultNote.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = objDefaultNote.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = objDefaultNote.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = objDefaultNote.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = objDefaultNote.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = objDefaultNote.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = objDefaultNote.RecordId.ResourceId;
            pDefaultNote.RecordId.FieldLabel = objDefaultNote.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = objDefaultNote.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = objDefaultNote.RecordId.Tag;
            // Text-like fields such as Owner return character limits and user or group key rules
            // instead of the minimum and maximum values that RecordId and Type return.
            pDefaultNote.Owner.MustBeUserOrGroupKey = objDefaultNote.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = objDefaultNote.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = objDefaultNote.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = objDefaultNote.Owner.MinimumCharacters;
            pDefaultNote.Owner.Value = objDefaultNote.Owner.Value;
            pDefaultNote.Owner.Key = objDefaultNote.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = objDefaultNote.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = objDefaultNote.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = objDefaultNote.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = objDefaultNote.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = objDefaultNote.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = objDefaultNote.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = objDefaultNote.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = objDefaultNote.Owner.FieldName;
            pDefaultNote.Owner.Tag = objDefaultNote.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = objDefaultNote.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = objDefaultNote.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = objDefaultNote.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = objDefaultNote.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = objDefaultNote.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = objDefaultNote.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = objDefaultNote.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = objDefaultNote.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = objDefaultNote.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = objDefaultNote.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = objDefaultNote.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = objDefaultNote.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = objDefaultNote.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = objDefaultNote.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = objDefaultNote.ReadAccess.Tag;
            pDefaultNote.Type.Modifiable = objDefaultNote.Type.Modifiable;
            pDefaultNote.Type.Value = objDefaultNote.Type.Value;
            pDefaultNote.Type.MaximumValue = objDefaultNote.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = objDefaultNote.Type.MinimumValue;
            pDefaultNote.Type.Key = objDefaultNote.Type.Key;
            pDefaultNote.Type.OptionListDefined = objDefaultNote.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = objDefaultNote.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = objDefaultNote.Type.Mandatory;
            pDefaultNote.Type.OptionListId = objDefaultNote.Type.OptionListId;
            pDefaultNote.Type.ResourceId = objDefaultNote.Type.ResourceId;
            pDefaultNote.Type.FieldLabel = objDefaultNote.Type.FieldLabel;
            pDefaultNote.Type.FieldName = objDefaultNote.Type.FieldName;
            pDefaultNote.Type.Tag = objDefaultNote.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = objDefaultNote.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = objDefaultNote.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = objDefaultNote.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = objDefaultNote.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = objDefaultNote.TypeName.Value;
            pDefaultNote.TypeName.Key = objDefaultNote.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = objDefaultNote.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = objDefaultNote.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = objDefaultNote.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = objDefaultNote.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = objDefaultNote.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = objDefaultNote.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = objDefaultNote.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = objDefaultNote.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = objDefaultNote.TypeName.Tag;
            // The DateTime block also returns NullPossible and all three value forms, so the
            // client can see the date, the time and the combined value as the library holds them.
            pDefaultNote.DateTime.Modifiable = objDefaultNote.DateTime.Modifiable;
            pDefaultNote.DateTime.NullPossible = objDefaultNote.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = objDefaultNote.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = objDefaultNote.DateTime.DateValue;
            pDefaultNote.DateTime.Value = objDefaultNote.DateTime.Value;
            // The three patterns come from static members of MxDateTime, not from this note's
            // field, so they are the same for every note returned.
            pDefaultNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = objDefaultNote.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = objDefaultNote.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = objDefaultNote.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = objDefaultNote.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = objDefaultNote.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = objDefaultNote.DateTime.ResourceId;
            pDefaultNote.DateTime.FieldLabel = objDefaultNote.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = objDefaultNote.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = objDefaultNote.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = objDefaultNote.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = objDefaultNote.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = objDefaultNote.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = objDefaultNote.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = objDefaultNote.Creator.Value;
            pDefaultNote.Creator.Key = objDefaultNote.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = objDefaultNote.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = objDefaultNote.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = objDefaultNote.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = objDefaultNote.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = objDefaultNote.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = objDefaultNote.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = objDefaultNote.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = objDefaultNote.Creator.FieldName;
            pDefaultNote.Creator.Tag = objDefaultNote.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = objDefaultNote.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = objDefaultNote.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = objDefaultNote.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = objDefaultNote.Category.MinimumCharacters;
            pDefaultNote.Category.Value = objDefaultNote.Category.Value;
            pDefaultNote.Category.Key = objDefaultNote.Category.Key;
            pDefaultNote.Category.OptionListDefined = objDefaultNote.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = objDefaultNote.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = objDefaultNote.Category.Mandatory;
            pDefaultNote.Category.OptionListId = objDefaultNote.Category.OptionListId;
            pDefaultNote.Category.ResourceId = objDefaultNote.Category.ResourceId;
            pDefaultNote.Category.Modifiable = objDefaultNote.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = objDefaultNote.Category.FieldLabel;
            pDefaultNote.Category.FieldName = objDefaultNote.Category.FieldName;
            pDefaultNote.Category.Tag = objDefaultNote.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = objDefaultNote.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = objDefaultNote.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = objDefaultNote.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = objDefaultNote.Text.MinimumCharacters;
            pDefaultNote.Text.Value = objDefaultNote.Text.Value;
            pDefaultNote.Text.Key = objDefaultNote.Text.Key;
            pDefaultNote.Text.OptionListDefined = objDefaultNote.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = objDefaultNote.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = objDefaultNote.Text.Mandatory;
            pDefaultNote.Text.OptionListId = objDefaultNote.Text.OptionListId;
            pDefaultNote.Text.ResourceId = objDefaultNote.Text.ResourceId;
            pDefaultNote.Text.Modifiable = objDefaultNote.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = objDefaultNote.Text.FieldLabel;
            pDefaultNote.Text.FieldName = objDefaultNote.Text.FieldName;
            pDefaultNote.Text.Tag = objDefaultNote.Text.Tag;
            pDefaultNote.RichText.MustBeUserOrGroupKey = objDefaultNote.RichText.MustBeUserOrGroupKey;
            pDefaultNote.RichText.MustBeUserKey = objDefaultNote.RichText.MustBeUserKey;
            pDefaultNote.RichText.MaximumCharacters = objDefaultNote.RichText.MaximumCharacters;
            pDefaultNote.RichText.MinimumCharacters = objDefaultNote.RichText.MinimumCharacters;
            pDefaultNote.RichText.Value = objDefaultNote.RichText.Value;
            pDefaultNote.RichText.Key = objDefaultNote.RichText.Key;
            pDefaultNote.RichText.OptionListDefined = objDefaultNote.RichText.OptionListDefined;
            pDefaultNote.RichText.OptionListExclusive = objDefaultNote.RichText.OptionListExclusive;
            pDefaultNote.RichText.Mandatory = objDefaultNote.RichText.Mandatory;
            pDefaultNote.RichText.OptionListId = objDefaultNote.RichText.OptionListId;
            pDefaultNote.RichText.ResourceId = objDefaultNote.RichText.ResourceId;
            pDefaultNote.RichText.Modifiable = objDefaultNote.RichText.Modifiable;
            pDefaultNote.RichText.FieldLabel = objDefaultNote.RichText.FieldLabel;
            pDefaultNote.RichText.FieldName = objDefaultNote.RichText.FieldName;
            pDefaultNote.RichText.Tag = objDefaultNote.RichText.Tag;
            // Important returns no limits or character rules, only its value and the common field
            // metadata.
            pDefaultNote.Important.Value = objDefaultNote.Important.Value;
            pDefaultNote.Important.Key = objDefaultNote.Important.Key;
            pDefaultNote.Important.OptionListDefined = objDefaultNote.Important.OptionListDefined;
            pDefaultNote.Important.OptionListExclusive = objDefaultNote.Important.OptionListExclusive;
            pDefaultNote.Important.Mandatory = objDefaultNote.Important.Mandatory;
            pDefaultNote.Important.OptionListId = objDefaultNote.Important.OptionListId;
            pDefaultNote.Important.ResourceId = objDefaultNote.Important.ResourceId;
            pDefaultNote.Important.Modifiable = objDefaultNote.Important.Modifiable;
            pDefaultNote.Important.FieldLabel = objDefaultNote.Important.FieldLabel;
            pDefaultNote.Important.FieldName = objDefaultNote.Important.FieldName;
            pDefaultNote.Important.Tag = objDefaultNote.Important.Tag;
            // bTextOnly and OwnerAddressBook are returned as the library left them, even though
            // neither was checked for Modifiable on the way in.
            pDefaultNote.bTextOnly = objDefaultNote.bTextOnly;
            pDefaultNote.OwnerAddressBook = objDefaultNote.OwnerAddressBook;
            // The key is written back last, so the client gets whatever key the object holds after
            // SetDefaultOpportunityNote, which may differ from the one it sent.
            pDefaultNote.Key = objDefaultNote.Key;
        }
        catch (MxException ex)
        {
            // An MxException during the copy-back would leave pDefaultNote partly updated, because
            // its fields are written in place; before the library call it stays as sent.
            methodOK = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return methodOK;
    }
    /// <summary>
    /// Returns the start date of the first quarter of the given fiscal year as a string through
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    
    public bool CurrencyAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool methodOK = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // A new currency accessor is built for this call as well; none is shared with
            // CurrencyAccessGetLastQuarterStartDate.
            CurrencyAccess instanceRef = addressBookMaster.CreateCurrencyAccess(sLoginString);
            instanceRef.PopulateFieldLabels = false;
            // fiscalYear is passed through with no range check here, so any limits on it come from
            // GetQ1StartDate itself.
            ReturnValue = instanceRef.GetQ1StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // As in the other methods, ReturnValue keeps the caller's value when an MxException is
            // caught, so callers should test the bool result before using it.
            methodOK = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return methodOK;
    }
}
