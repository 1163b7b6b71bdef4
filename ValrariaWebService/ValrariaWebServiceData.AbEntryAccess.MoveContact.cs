using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Moves a contact from one address book entry to another.
    /// </summary>
    /// <param name="sourceKey">The key of the address book entry whose contact is being moved.</param>
    /// <param name="targetKey">The key of the address book entry to which the contact is being moved.</param>
    /// <param name="useMainAddress">Indicates whether the contact's main office address replaces the existing address on the target address book entry.</param>
    /// <param name="prefixNotes">Indicates whether the contact's notes are copied to the notes of the target address book entry.</param>
    /// <param name="prefixText">The prefix heading text for any contact notes that are copied.</param>
    /// <param name="maintainAssociation">Indicates whether to maintain an association with the source address book entry.</param>
    /// <param name="updateRelatedEntries">Indicates whether to transfer related entries from the source to the target address book.</param>
    /// <param name="updateFavoriteLists">Indicates whether to update favorite lists.</param>
    /// <param name="updateCampaigns">Indicates whether to update campaigns.</param>
    /// <param name="deleteSourceEntry">Indicates whether to delete the source address book entry if all its contacts are moved to a different address book entry.</param>
    /// <param name="ReturnValue">Receives the result of the move.</param>
    /// <returns>True if the contact was successfully moved; false otherwise.</returns>
    [WebMethod]
    public bool AbEntryAccessMoveContact(string sLoginString, System.String sourceKey, System.String targetKey, System.Boolean useMainAddress, System.Boolean prefixNotes, System.String prefixText, System.Boolean maintainAssociation, System.Boolean updateRelatedEntries, System.Boolean updateFavoriteLists, System.Boolean updateCampaigns, System.Boolean deleteSourceEntry, ref System.String ReturnValue, out ErrorMessage errMsg)
    {
        // The method starts out as successful and becomes false only in the catch block, so true
        // means MoveContact did not throw an MxException.
        bool _returnVal = true;
        // An out parameter must be assigned on every path, so errMsg starts as null; it stays null
        // on success.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AbEntryAccess xObj = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // Field labels are switched off before the move because this call never reads them.
            xObj.PopulateFieldLabels = false;
            // ReturnValue is assigned only when MoveContact returns normally; if an MxException is
            // thrown, the caller's value is left unchanged and must be ignored.
            ReturnValue = xObj.MoveContact(sourceKey, targetKey, useMainAddress, prefixNotes, prefixText, maintainAssociation, updateRelatedEntries, updateFavoriteLists, updateCampaigns, deleteSourceEntry);
        }
        catch (MxException ex)
        {
            _returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _returnVal;
    }

}
