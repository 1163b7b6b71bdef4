/*
 * Two web methods on the partial service class follow the same pattern. Each fetches an
 * address-book master, asks it for an access object bound to the caller's sLoginString, switches
 * field-label population off, and runs one data operation. One deletes a task by key. The other
 * reads the opportunity stage list and copies it, property by property, into a new array of
 * OpportunityStage objects. Success is reported through the bool return value; a
 * Valraria.Data.MxException turns it false and fills the out ErrorMessage from the exception,
 * while other exception types are not caught here.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

    /// <summary>
    /// Web method: deletes the task identified by sKey for the session described by sLoginString.
    /// Returns true on success; on a Valraria.Data.MxException it returns false and fills errMsg.
    /// Any other exception type is not caught here and propagates to the ASMX runtime.
    /// </summary>
    [ WebMethod ]
    public bool
    TaskAccessDelete(
        string
        sLoginString,
        string
        sKey,
        out
        ErrorMessage
        errMsg
        )
    {
        // Starts true so that any run without an MxException reports success; only the catch block
        // sets it to false.
        bool
        methodResult =
        true;
        // As an out parameter, errMsg must be assigned before the method can return, and null
        // tells the caller that no error occurred.
        errMsg
        =
        null;
        try
        {
            // The master is obtained on every call and acts as the factory for the session-bound
            // access object created next.
            Valraria.Data.
            AddressBookMaster
            oMasterAB
            =
            GetAddressBookMaster();
            // CreateTaskAccess receives the login string, so the later Delete runs under the
            // session that string describes.
            Valraria.Data.
            TaskAccess
            oTaskAccess
            =
            oMasterAB.CreateTaskAccess(
            sLoginString
            );
            // This is set after the access object exists and before Delete, so the operation runs
            // with label population already off.
            oTaskAccess.PopulateFieldLabels =
            false;
            // If Delete throws an MxException, control jumps to the catch block and the method
            // returns false.
            oTaskAccess.Delete(
            sKey
            );
        }
        catch (Valraria.Data.
            MxException
            MxError
            )
        {
            // Only MxException is translated into a false result with an ErrorMessage built from
            // its ErrorDetail and ErrorMessage.
            methodResult =
            false;
            errMsg
            =
            new
            ErrorMessage();
            errMsg.Detail =
            MxError.ErrorDetail;
            errMsg.Message =
            MxError.ErrorMessage;
        }

        // On success errMsg stays null; on a caught MxException it holds the copied detail and
        // message.
        return methodResult;
    }

    /// <summary>
    /// This web method reads the opportunity stage list for the session and returns it through the
    /// ref array. If an MxException is thrown by CreateOpportunityAccess or
    /// ReadOpportunityStageList, ReturnValue is never assigned and keeps whatever array the caller
    /// passed in.
    /// </summary>
    [ WebMethod ]
    public bool
    OpportunityAccessReadOpportunityStageList
    (
     string
     sLoginString,
     ref
     OpportunityStage
     [
     ]
     ReturnValue,
     out
     ErrorMessage
     errMsg
     )
    {
        bool
        methodResult =
        true;
        errMsg
        =
        null;
        try
        {
            Valraria.Data.
            AddressBookMaster
            oMasterAB
            =
            GetAddressBookMaster();
            // The opportunity access object is created from the same login string, mirroring the
            // task path above.
            Valraria.Data.
            OpportunityAccess
            oOpportunityAccess
            =
            oMasterAB.CreateOpportunityAccess(
            sLoginString
            );
            // Label population is turned off before the read, so the list is fetched with this
            // setting in effect.
            oOpportunityAccess.PopulateFieldLabels =
            false;
            // The read result is a Valraria.Data list, which the loop below copies into the web
            // service's own OpportunityStage type.
            Valraria.Data.
            OpportunityStageList
            oOpportunityStageList
            =
            oOpportunityAccess.ReadOpportunityStageList();
            // The array is sized to the list's Count. An empty list yields a zero-length array
            // rather than null, so callers can iterate it without a null check.
            ReturnValue
            =
            new
            OpportunityStage[oOpportunityStageList.Count];
            // Index i in the array mirrors index i in the list. For example, three stages produce
            // ReturnValue[0..2] in the same order.
            for (int i = 0;i < oOpportunityStageList.Count;i++ )
            {
                // The assignments below write straight into Name, From, To, Order and
                // IsSystemStage, so they rely on this constructor having created those
                // sub-objects.
                ReturnValue[i] =
                new
                OpportunityStage();
                // Name carries text-style metadata (MustBeUserOrGroupKey, MustBeUserKey,
                // MinimumCharacters, MaximumCharacters) besides the shared attributes, and every
                // one is copied individually.
                ReturnValue[i].Name.MustBeUserOrGroupKey =
                oOpportunityStageList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey =
                oOpportunityStageList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters =
                oOpportunityStageList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters =
                oOpportunityStageList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value =
                oOpportunityStageList[i].Name.Value;
                ReturnValue[i].Name.Key =
                oOpportunityStageList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined =
                oOpportunityStageList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive =
                oOpportunityStageList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory =
                oOpportunityStageList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId =
                oOpportunityStageList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId =
                oOpportunityStageList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable =
                oOpportunityStageList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel =
                oOpportunityStageList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName =
                oOpportunityStageList[i].Name.FieldName;
                ReturnValue[i].Name.Tag =
                oOpportunityStageList[i].Name.Tag;
                // From, To and Order carry MinimumValue and MaximumValue instead of character
                // limits. Their copy blocks list the same properties in the same order.
                ReturnValue[i].From.Value =
                oOpportunityStageList[i].From.Value;
                ReturnValue[i].From.MaximumValue =
                oOpportunityStageList[i].From.MaximumValue;
                ReturnValue[i].From.MinimumValue =
                oOpportunityStageList[i].From.MinimumValue;
                ReturnValue[i].From.Key =
                oOpportunityStageList[i].From.Key;
                ReturnValue[i].From.OptionListDefined =
                oOpportunityStageList[i].From.OptionListDefined;
                ReturnValue[i].From.OptionListExclusive =
                oOpportunityStageList[i].From.OptionListExclusive;
                ReturnValue[i].From.Mandatory =
                oOpportunityStageList[i].From.Mandatory;
                ReturnValue[i].From.OptionListId =
                oOpportunityStageList[i].From.OptionListId;
                ReturnValue[i].From.ResourceId =
                oOpportunityStageList[i].From.ResourceId;
                ReturnValue[i].From.Modifiable =
                oOpportunityStageList[i].From.Modifiable;
                ReturnValue[i].From.FieldLabel =
                oOpportunityStageList[i].From.FieldLabel;
                ReturnValue[i].From.FieldName =
                oOpportunityStageList[i].From.FieldName;
                ReturnValue[i].From.Tag =
                oOpportunityStageList[i].From.Tag;
                ReturnValue[i].To.Value =
                oOpportunityStageList[i].To.Value;
                ReturnValue[i].To.MaximumValue =
                oOpportunityStageList[i].To.MaximumValue;
                ReturnValue[i].To.MinimumValue =
                oOpportunityStageList[i].To.MinimumValue;
                ReturnValue[i].To.Key =
                oOpportunityStageList[i].To.Key;
                ReturnValue[i].To.OptionListDefined =
                oOpportunityStageList[i].To.OptionListDefined;
                ReturnValue[i].To.OptionListExclusive =
                oOpportunityStageList[i].To.OptionListExclusive;
                ReturnValue[i].To.Mandatory =
                oOpportunityStageList[i].To.Mandatory;
                ReturnValue[i].To.OptionListId =
                oOpportunityStageList[i].To.OptionListId;
                ReturnValue[i].To.ResourceId =
                oOpportunityStageList[i].To.ResourceId;
                ReturnValue[i].To.Modifiable =
                oOpportunityStageList[i].To.Modifiable;
                ReturnValue[i].To.FieldLabel =
                oOpportunityStageList[i].To.FieldLabel;
                ReturnValue[i].To.FieldName =
                oOpportunityStageList[i].To.FieldName;
                ReturnValue[i].To.Tag =
                oOpportunityStageList[i].To.Tag;
                ReturnValue[i].Order.Value =
                oOpportunityStageList[i].Order.Value;
                ReturnValue[i].Order.MaximumValue =
                oOpportunityStageList[i].Order.MaximumValue;
                ReturnValue[i].Order.MinimumValue =
                oOpportunityStageList[i].Order.MinimumValue;
                ReturnValue[i].Order.Key =
                oOpportunityStageList[i].Order.Key;
                ReturnValue[i].Order.OptionListDefined =
                oOpportunityStageList[i].Order.OptionListDefined;
                ReturnValue[i].Order.OptionListExclusive =
                oOpportunityStageList[i].Order.OptionListExclusive;
                ReturnValue[i].Order.Mandatory =
                oOpportunityStageList[i].Order.Mandatory;
                ReturnValue[i].Order.OptionListId =
                oOpportunityStageList[i].Order.OptionListId;
                ReturnValue[i].Order.ResourceId =
                oOpportunityStageList[i].Order.ResourceId;
                ReturnValue[i].Order.Modifiable =
                oOpportunityStageList[i].Order.Modifiable;
                ReturnValue[i].Order.FieldLabel =
                oOpportunityStageList[i].Order.FieldLabel;
                ReturnValue[i].Order.FieldName =
                oOpportunityStageList[i].Order.FieldName;
                ReturnValue[i].Order.Tag =
                oOpportunityStageList[i].Order.Tag;
                // IsSystemStage has neither value nor character limits, so only Value, Key and the
                // shared option-list, label and access attributes are copied.
                ReturnValue[i].IsSystemStage.Value =
                oOpportunityStageList[i].IsSystemStage.Value;
                ReturnValue[i].IsSystemStage.Key =
                oOpportunityStageList[i].IsSystemStage.Key;
                ReturnValue[i].IsSystemStage.OptionListDefined =
                oOpportunityStageList[i].IsSystemStage.OptionListDefined;
                ReturnValue[i].IsSystemStage.OptionListExclusive =
                oOpportunityStageList[i].IsSystemStage.OptionListExclusive;
                ReturnValue[i].IsSystemStage.Mandatory =
                oOpportunityStageList[i].IsSystemStage.Mandatory;
                ReturnValue[i].IsSystemStage.OptionListId =
                oOpportunityStageList[i].IsSystemStage.OptionListId;
                ReturnValue[i].IsSystemStage.ResourceId =
                oOpportunityStageList[i].IsSystemStage.ResourceId;
                ReturnValue[i].IsSystemStage.Modifiable =
                oOpportunityStageList[i].IsSystemStage.Modifiable;
                ReturnValue[i].IsSystemStage.FieldLabel =
                oOpportunityStageList[i].IsSystemStage.FieldLabel;
                ReturnValue[i].IsSystemStage.FieldName =
                oOpportunityStageList[i].IsSystemStage.FieldName;
                ReturnValue[i].IsSystemStage.Tag =
                oOpportunityStageList[i].IsSystemStage.Tag;
                // The remaining members are plain values on the stage itself rather than
                // sub-objects, so they are assigned directly.
                ReturnValue[i].IsOverlapping =
                oOpportunityStageList[i].IsOverlapping;
                ReturnValue[i].OwnerAddressBook =
                oOpportunityStageList[i].OwnerAddressBook;
                // Key is copied last, completing the stage entry.
                ReturnValue[i].Key =
                oOpportunityStageList[i].Key;
            }
        }
        catch (Valraria.Data.
            MxException
            MxError
            )
        {
            // This is the same MxException translation as in TaskAccessDelete: the result turns
            // false and errMsg receives the exception's detail and message.
            methodResult =
            false;
            errMsg
            =
            new
            ErrorMessage();
            errMsg.Detail =
            MxError.ErrorDetail;
            errMsg.Message =
            MxError.ErrorMessage;
        }

        // A true result means ReturnValue was replaced with a freshly built array holding one
        // entry per list item.
        return methodResult;
    }
}
