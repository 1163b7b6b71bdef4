using System;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Data is a webservice project to expose MPE's data interface to external
/// clients/platforms.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Deletes a user-defined field item.
    /// Only applicable to UDF lookup that are a list.
    /// </summary>
    /// <param name="sLoginString">Login string of the current logged on user. NOT VALIDATED</param>
    /// <param name="udfSetupTableItemKey">Unique key of the udf entry</param>
    /// <param name="errMsg">Error returned from the operation. 'Null' if the operation was successful.</param>
    /// <returns>True if the operation was successful, False otherwise.</returns>    
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemDelete(string sLoginString,
        string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
        // Starts true so any path that leaves the try block without an MxException reports
        // success; only the catch below turns it false.
        bool ok = true;
        // An out parameter must be assigned on every path; null here is what tells the caller the
        // call succeeded.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
            // Field labels are not needed just to delete an item, so they are not loaded.
            dfa.PopulateFieldLabels = false;

            dfa.UdfSetupTableItemDelete(udfSetupTableItemKey);
        }
        catch (MxException mxe)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return ok;
    }

    /// <summary>
    /// Inserts an email notes record.
    /// </summary>
    /// <param name="sLoginString">Login string of the current logged on user. NOT VALIDATED</param>
    /// <param name="sToKey">Keys of the recipients. Required.</param>
    /// <param name="sTo">To: Email Addresses:Semicolon-separated variable.  Required.</param>
    /// <param name="sCc">Optional.</param>
    /// <param name="sBcc">Optional.</param>
    /// <param name="sSubject">Email Subject Required.</param>
    /// <param name="sBody">Email Body Required.</param>
    /// <param name="bIncludeBodyInNote">Boolean: Include email body in Note True = include.  Required.</param>
    /// <param name="sNoteText">Note associated with email.  Required.</param>
    /// <param name="bMentionDocumentAdded">Boolean: Mention document added true = mention.  Required.</param>
    /// <param name="iEntityType">Type of the entity to associate the email note against. 0 for Contact. 1 for Lead. See also MpdConstants.MpdTableType for more values.  READONLY.</param>
    /// <param name="errMsg">Error returned from the operation. 'Null' if the operation was successful.</param>
    /// <returns>True if the operation was successful, False otherwise.</returns>    
    [WebMethod]
    public bool EmailAccessInsertEmailNote(string sLoginString,
        string sToKey,
        string sTo,
        string sCc,
        string sBcc,
        string sSubject,
        string sBody,
        bool bIncludeBodyInNote,
        string sNoteText,
        bool bMentionDocumentAdded,
        int iEntityType,
        out ErrorMessage errMsg)
    {
        bool ok = true;
        // Null on success, set only in the catch, so a non-null errMsg always pairs with a false
        // return.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            EmailAccess ea = abm.CreateEmailAccess(sLoginString);
            ea.PopulateFieldLabels = false;

            // Arguments are passed through unchanged; iEntityType chooses the record the note is
            // attached to, for example 0 for a contact and 1 for a lead.
            ea.InsertEmailNote(sToKey,
                    sTo,
                    sCc,
                    sBcc,
                    sSubject,
                    sBody,
                    bIncludeBodyInNote,
                    sNoteText,
                    bMentionDocumentAdded,
                    iEntityType);
        }
        catch (MxException mxe)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return ok;
    }

    /// <summary>
    /// Returns the text that should be added to an email signature.
    /// </summary>
    /// <returns>Returns the text that should be added to an email signature.</returns>
    [WebMethod]
    public bool EmailAccessGetEmailSignatureText(string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool ok = true;
        // On failure ReturnValue keeps whatever the caller sent in, because it is a ref parameter
        // and is assigned only when the call succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            EmailAccess ea = abm.CreateEmailAccess(sLoginString);
            ea.PopulateFieldLabels = false;

            // Assigned only after GetEmailSignatureText returns, so an exception leaves the
            // caller's value as it was.
            ReturnValue = ea.GetEmailSignatureText();
        }
        catch (MxException mxe)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return ok;
    }
}
