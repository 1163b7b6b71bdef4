/*
 * Builds a newly constructed Valraria.Data.DefaultCSCaseEntry on the server and returns its
 * starting state to a web-service caller as a separate DefaultCSCaseEntry object. One web method
 * does all the work. It creates the local entry, creates the returned entry, then copies 743
 * values across one statement at a time. Those values cover 51 field objects plus five members set
 * directly on the entry. Each field object has one of four property shapes, and every block of one
 * shape copies the same properties in the same order. The outcome is reported through the bool
 * result and the errMsg out parameter.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as an ASP.NET XML web method, so the bool result and both out parameters go back to
    /// the client in the response message. The method takes no input, so every call starts from the
    /// same freshly constructed server object. It returns true when the copy finishes and false
    /// only after an MxException, in which case errMsg carries that exception's text. Example: a
    /// call in which nothing throws returns true, errMsg null and NewDefaultCSCaseEntry with all 51
    /// field objects and five entry members filled in.
    /// </summary>
    [WebMethod]
    public bool CreateNewDefaultCSCaseEntry(out DefaultCSCaseEntry NewDefaultCSCaseEntry, out
        ErrorMessage errMsg)
    {
        // Starts as true and is changed only inside the catch block. Any run that reaches the
        // return without an MxException therefore reports success, however many of the assignments
        // below actually changed a value.
        bool bReturnVal = true;
        // C# requires both out parameters to be definitely assigned before the method returns, and
        // the catch path can be reached before the entry exists, so it is set to null first.
        // Traced case: if the Valraria.Data constructor on the first line of the try throws
        // MxException, control jumps to the catch, and the caller receives a null entry alongside
        // a filled errMsg and false.
        NewDefaultCSCaseEntry = null;
        // Stays null on success because only the catch block creates an ErrorMessage. A caller can
        // therefore recognise success either by the true return value or by a null errMsg.
        errMsg = null;

        // Only Valraria.Data.MxException is caught. Any other exception, such as a
        // NullReferenceException from a missing field object, reaches ASP.NET and goes back to the
        // client as a SOAP fault instead of an ErrorMessage.
        try
        {

       // The parameterless constructor supplies every value copied below except the three date
       // pattern properties, which come from statics. Whatever defaults it sets are exactly what
       // the caller receives. After the copy this local is neither returned nor touched again, so
       // its only role is to be read from.
       Valraria.Data.DefaultCSCaseEntry localDefaultCSCaseEntry =  new Valraria.Data.DefaultCSCaseEntry();
        // Assigned to the out parameter before any copying starts. If an MxException is thrown
        // partway through, the caller still receives this object. The field objects copied before
        // the throwing statement hold the local entry's values, and the rest keep whatever they
        // held when this object was constructed.
        NewDefaultCSCaseEntry= new DefaultCSCaseEntry();
        // First of 28 field objects with the text shape. That shape has MustBeUserOrGroupKey,
        // MustBeUserKey, MaximumCharacters, MinimumCharacters and Value, followed by the
        // ten-property tail every field object shares, fifteen assignments per block. Example: if
        // the local CaseNumber has MaximumCharacters 20 and MinimumCharacters 1, the returned
        // CaseNumber carries 20 and 1. Nothing here compares Value with those limits.
        NewDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey= localDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey;
        // MustBeUserOrGroupKey and MustBeUserKey are copied as two independent flags. The returned
        // field can show both set, one set or neither, exactly as the local CaseNumber holds them,
        // because this method does not relate one to the other.
        NewDefaultCSCaseEntry.CaseNumber.MustBeUserKey= localDefaultCSCaseEntry.CaseNumber.MustBeUserKey;
        // The character limits are copied before Value in every text-shape block. The order is the
        // same in all 28 text blocks, so a change to one block can be checked line by line against
        // any other.
        NewDefaultCSCaseEntry.CaseNumber.MaximumCharacters= localDefaultCSCaseEntry.CaseNumber.MaximumCharacters;
        NewDefaultCSCaseEntry.CaseNumber.MinimumCharacters= localDefaultCSCaseEntry.CaseNumber.MinimumCharacters;
        // Value is the fifth of fifteen CaseNumber assignments and the last shape-specific one.
        // Everything after it belongs to the shared tail, which has the same ten names in every
        // block whatever its shape.
        NewDefaultCSCaseEntry.CaseNumber.Value= localDefaultCSCaseEntry.CaseNumber.Value;
        // Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
        // Modifiable, FieldLabel, FieldName and Tag form the tail that all 51 field blocks copy.
        // When a field object is added to the entry, its block needs this tail as well as its
        // shape's head properties. Otherwise the returned field keeps, for each omitted property,
        // whatever value it had when NewDefaultCSCaseEntry was constructed.
        NewDefaultCSCaseEntry.CaseNumber.Key= localDefaultCSCaseEntry.CaseNumber.Key;
        // OptionListDefined, OptionListExclusive and OptionListId are copied as three separate
        // values. No relation between them is enforced here, so the returned field holds the same
        // combination the local field holds, whatever it is.
        NewDefaultCSCaseEntry.CaseNumber.OptionListDefined= localDefaultCSCaseEntry.CaseNumber.OptionListDefined;
        NewDefaultCSCaseEntry.CaseNumber.OptionListExclusive= localDefaultCSCaseEntry.CaseNumber.OptionListExclusive;
        // Mandatory and Modifiable are copied as they stand on the local CaseNumber. This method
        // reads nothing from the request, so no caller can alter them through this call.
        NewDefaultCSCaseEntry.CaseNumber.Mandatory= localDefaultCSCaseEntry.CaseNumber.Mandatory;
        NewDefaultCSCaseEntry.CaseNumber.OptionListId= localDefaultCSCaseEntry.CaseNumber.OptionListId;
        // ResourceId is copied between OptionListId and Modifiable in every block. Like each tail
        // property it is taken only from the same-named field object on the local entry, never
        // from another field.
        NewDefaultCSCaseEntry.CaseNumber.ResourceId= localDefaultCSCaseEntry.CaseNumber.ResourceId;
        NewDefaultCSCaseEntry.CaseNumber.Modifiable= localDefaultCSCaseEntry.CaseNumber.Modifiable;
        // FieldLabel and FieldName are read from the local entry, not taken from the property name
        // used in this code. The returned labels and names follow whatever the Valraria.Data entry
        // defines for CaseNumber.
        NewDefaultCSCaseEntry.CaseNumber.FieldLabel= localDefaultCSCaseEntry.CaseNumber.FieldLabel;
        NewDefaultCSCaseEntry.CaseNumber.FieldName= localDefaultCSCaseEntry.CaseNumber.FieldName;
        // Tag is the last assignment in every one of the 51 field blocks. No later line reads any
        // property of NewDefaultCSCaseEntry back, so the blocks do not depend on one another's
        // order.
        NewDefaultCSCaseEntry.CaseNumber.Tag= localDefaultCSCaseEntry.CaseNumber.Tag;
        // First of 16 field objects with the whole-number shape: Value, MaximumValue and
        // MinimumValue, then the shared tail, thirteen assignments in all. In these blocks Value
        // is copied before its limits, whereas the decimal blocks set DecimalPlaces and both
        // limits before Value. Each block keeps its own shape's order throughout the method.
        NewDefaultCSCaseEntry.RecordId.Value= localDefaultCSCaseEntry.RecordId.Value;
        // MaximumValue and MinimumValue are copied unchanged. Nothing between here and the return
        // checks that MinimumValue is below MaximumValue or that Value lies between them. Example:
        // a local RecordId with Value 15, MinimumValue 1 and MaximumValue 10 would come back as
        // 15, 1 and 10.
        NewDefaultCSCaseEntry.RecordId.MaximumValue= localDefaultCSCaseEntry.RecordId.MaximumValue;
        NewDefaultCSCaseEntry.RecordId.MinimumValue= localDefaultCSCaseEntry.RecordId.MinimumValue;
        // RecordId.Key belongs to this field object and is separate from the entry-level Key
        // assigned as the very last statement of the try block. The two are read from different
        // places on the local entry.
        NewDefaultCSCaseEntry.RecordId.Key= localDefaultCSCaseEntry.RecordId.Key;
        NewDefaultCSCaseEntry.RecordId.OptionListDefined= localDefaultCSCaseEntry.RecordId.OptionListDefined;
        NewDefaultCSCaseEntry.RecordId.OptionListExclusive= localDefaultCSCaseEntry.RecordId.OptionListExclusive;
        NewDefaultCSCaseEntry.RecordId.Mandatory= localDefaultCSCaseEntry.RecordId.Mandatory;
        NewDefaultCSCaseEntry.RecordId.OptionListId= localDefaultCSCaseEntry.RecordId.OptionListId;
        NewDefaultCSCaseEntry.RecordId.ResourceId= localDefaultCSCaseEntry.RecordId.ResourceId;
        NewDefaultCSCaseEntry.RecordId.Modifiable= localDefaultCSCaseEntry.RecordId.Modifiable;
        NewDefaultCSCaseEntry.RecordId.FieldLabel= localDefaultCSCaseEntry.RecordId.FieldLabel;
        NewDefaultCSCaseEntry.RecordId.FieldName= localDefaultCSCaseEntry.RecordId.FieldName;
        NewDefaultCSCaseEntry.RecordId.Tag= localDefaultCSCaseEntry.RecordId.Tag;
        // CaseId uses the text shape rather than the whole-number shape RecordId uses. Its fifteen
        // assignments therefore include MaximumCharacters and MinimumCharacters instead of
        // MaximumValue and MinimumValue.
        NewDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey= localDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.CaseId.MustBeUserKey= localDefaultCSCaseEntry.CaseId.MustBeUserKey;
        NewDefaultCSCaseEntry.CaseId.MaximumCharacters= localDefaultCSCaseEntry.CaseId.MaximumCharacters;
        NewDefaultCSCaseEntry.CaseId.MinimumCharacters= localDefaultCSCaseEntry.CaseId.MinimumCharacters;
        // CaseId.Value comes from the local CaseId alone. It is not derived from CaseNumber or
        // RecordId even though all three are copied next to each other.
        NewDefaultCSCaseEntry.CaseId.Value= localDefaultCSCaseEntry.CaseId.Value;
        NewDefaultCSCaseEntry.CaseId.Key= localDefaultCSCaseEntry.CaseId.Key;
        NewDefaultCSCaseEntry.CaseId.OptionListDefined= localDefaultCSCaseEntry.CaseId.OptionListDefined;
        NewDefaultCSCaseEntry.CaseId.OptionListExclusive= localDefaultCSCaseEntry.CaseId.OptionListExclusive;
        NewDefaultCSCaseEntry.CaseId.Mandatory= localDefaultCSCaseEntry.CaseId.Mandatory;
        NewDefaultCSCaseEntry.CaseId.OptionListId= localDefaultCSCaseEntry.CaseId.OptionListId;
        NewDefaultCSCaseEntry.CaseId.ResourceId= localDefaultCSCaseEntry.CaseId.ResourceId;
        NewDefaultCSCaseEntry.CaseId.Modifiable= localDefaultCSCaseEntry.CaseId.Modifiable;
        NewDefaultCSCaseEntry.CaseId.FieldLabel= localDefaultCSCaseEntry.CaseId.FieldLabel;
        NewDefaultCSCaseEntry.CaseId.FieldName= localDefaultCSCaseEntry.CaseId.FieldName;
        NewDefaultCSCaseEntry.CaseId.Tag= localDefaultCSCaseEntry.CaseId.Tag;
        // ClientId is copied in the text shape while ClientNumber, the next block, uses the
        // whole-number shape. The method copies each one separately and never builds one from the
        // other, so they agree on the returned entry only if they agree on the local one.
        NewDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ClientId.MustBeUserKey= localDefaultCSCaseEntry.ClientId.MustBeUserKey;
        // Example: a local ClientId with MaximumCharacters 40 and MinimumCharacters 0 gives a
        // returned ClientId with 40 and 0. Only these two character limits and the text-shape
        // flags distinguish this block's head from a whole-number block's head.
        NewDefaultCSCaseEntry.ClientId.MaximumCharacters= localDefaultCSCaseEntry.ClientId.MaximumCharacters;
        NewDefaultCSCaseEntry.ClientId.MinimumCharacters= localDefaultCSCaseEntry.ClientId.MinimumCharacters;
        NewDefaultCSCaseEntry.ClientId.Value= localDefaultCSCaseEntry.ClientId.Value;
        NewDefaultCSCaseEntry.ClientId.Key= localDefaultCSCaseEntry.ClientId.Key;
        NewDefaultCSCaseEntry.ClientId.OptionListDefined= localDefaultCSCaseEntry.ClientId.OptionListDefined;
        NewDefaultCSCaseEntry.ClientId.OptionListExclusive= localDefaultCSCaseEntry.ClientId.OptionListExclusive;
        NewDefaultCSCaseEntry.ClientId.Mandatory= localDefaultCSCaseEntry.ClientId.Mandatory;
        NewDefaultCSCaseEntry.ClientId.OptionListId= localDefaultCSCaseEntry.ClientId.OptionListId;
        NewDefaultCSCaseEntry.ClientId.ResourceId= localDefaultCSCaseEntry.ClientId.ResourceId;
        NewDefaultCSCaseEntry.ClientId.Modifiable= localDefaultCSCaseEntry.ClientId.Modifiable;
        NewDefaultCSCaseEntry.ClientId.FieldLabel= localDefaultCSCaseEntry.ClientId.FieldLabel;
        NewDefaultCSCaseEntry.ClientId.FieldName= localDefaultCSCaseEntry.ClientId.FieldName;
        NewDefaultCSCaseEntry.ClientId.Tag= localDefaultCSCaseEntry.ClientId.Tag;
        // ClientNumber's thirteen assignments follow the whole-number order: Value first, then
        // MaximumValue and MinimumValue, then the shared tail starting at Key.
        NewDefaultCSCaseEntry.ClientNumber.Value= localDefaultCSCaseEntry.ClientNumber.Value;
        NewDefaultCSCaseEntry.ClientNumber.MaximumValue= localDefaultCSCaseEntry.ClientNumber.MaximumValue;
        NewDefaultCSCaseEntry.ClientNumber.MinimumValue= localDefaultCSCaseEntry.ClientNumber.MinimumValue;
        NewDefaultCSCaseEntry.ClientNumber.Key= localDefaultCSCaseEntry.ClientNumber.Key;
        NewDefaultCSCaseEntry.ClientNumber.OptionListDefined= localDefaultCSCaseEntry.ClientNumber.OptionListDefined;
        NewDefaultCSCaseEntry.ClientNumber.OptionListExclusive= localDefaultCSCaseEntry.ClientNumber.OptionListExclusive;
        NewDefaultCSCaseEntry.ClientNumber.Mandatory= localDefaultCSCaseEntry.ClientNumber.Mandatory;
        NewDefaultCSCaseEntry.ClientNumber.OptionListId= localDefaultCSCaseEntry.ClientNumber.OptionListId;
        NewDefaultCSCaseEntry.ClientNumber.ResourceId= localDefaultCSCaseEntry.ClientNumber.ResourceId;
        NewDefaultCSCaseEntry.ClientNumber.Modifiable= localDefaultCSCaseEntry.ClientNumber.Modifiable;
        NewDefaultCSCaseEntry.ClientNumber.FieldLabel= localDefaultCSCaseEntry.ClientNumber.FieldLabel;
        NewDefaultCSCaseEntry.ClientNumber.FieldName= localDefaultCSCaseEntry.ClientNumber.FieldName;
        NewDefaultCSCaseEntry.ClientNumber.Tag= localDefaultCSCaseEntry.ClientNumber.Tag;
        // ContactKey is a text-shape field object. It is distinct from the entry-level Key and
        // ParentKey members assigned at the end of the method, and its own Key property, sixth in
        // this block, is distinct from both.
        NewDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ContactKey.MustBeUserKey= localDefaultCSCaseEntry.ContactKey.MustBeUserKey;
        NewDefaultCSCaseEntry.ContactKey.MaximumCharacters= localDefaultCSCaseEntry.ContactKey.MaximumCharacters;
        NewDefaultCSCaseEntry.ContactKey.MinimumCharacters= localDefaultCSCaseEntry.ContactKey.MinimumCharacters;
        // ContactKey.Value is copied as held by the local entry. ContactName, further down, is a
        // separate text-shape block, and neither is filled from the other.
        NewDefaultCSCaseEntry.ContactKey.Value= localDefaultCSCaseEntry.ContactKey.Value;
        NewDefaultCSCaseEntry.ContactKey.Key= localDefaultCSCaseEntry.ContactKey.Key;
        NewDefaultCSCaseEntry.ContactKey.OptionListDefined= localDefaultCSCaseEntry.ContactKey.OptionListDefined;
        NewDefaultCSCaseEntry.ContactKey.OptionListExclusive= localDefaultCSCaseEntry.ContactKey.OptionListExclusive;
        NewDefaultCSCaseEntry.ContactKey.Mandatory= localDefaultCSCaseEntry.ContactKey.Mandatory;
        NewDefaultCSCaseEntry.ContactKey.OptionListId= localDefaultCSCaseEntry.ContactKey.OptionListId;
        NewDefaultCSCaseEntry.ContactKey.ResourceId= localDefaultCSCaseEntry.ContactKey.ResourceId;
        NewDefaultCSCaseEntry.ContactKey.Modifiable= localDefaultCSCaseEntry.ContactKey.Modifiable;
        NewDefaultCSCaseEntry.ContactKey.FieldLabel= localDefaultCSCaseEntry.ContactKey.FieldLabel;
        NewDefaultCSCaseEntry.ContactKey.FieldName= localDefaultCSCaseEntry.ContactKey.FieldName;
        NewDefaultCSCaseEntry.ContactKey.Tag= localDefaultCSCaseEntry.ContactKey.Tag;
        // Status uses the whole-number shape. StatusName, copied near the end of the try block in
        // the text shape, is a separate field object with its own fifteen assignments. It is not
        // built from Status.Value.
        NewDefaultCSCaseEntry.Status.Value= localDefaultCSCaseEntry.Status.Value;
        NewDefaultCSCaseEntry.Status.MaximumValue= localDefaultCSCaseEntry.Status.MaximumValue;
        // Status.MinimumValue is copied immediately after MaximumValue, matching every other
        // whole-number block.
        NewDefaultCSCaseEntry.Status.MinimumValue= localDefaultCSCaseEntry.Status.MinimumValue;
        NewDefaultCSCaseEntry.Status.Key= localDefaultCSCaseEntry.Status.Key;
        NewDefaultCSCaseEntry.Status.OptionListDefined= localDefaultCSCaseEntry.Status.OptionListDefined;
        NewDefaultCSCaseEntry.Status.OptionListExclusive= localDefaultCSCaseEntry.Status.OptionListExclusive;
        NewDefaultCSCaseEntry.Status.Mandatory= localDefaultCSCaseEntry.Status.Mandatory;
        NewDefaultCSCaseEntry.Status.OptionListId= localDefaultCSCaseEntry.Status.OptionListId;
        NewDefaultCSCaseEntry.Status.ResourceId= localDefaultCSCaseEntry.Status.ResourceId;
        NewDefaultCSCaseEntry.Status.Modifiable= localDefaultCSCaseEntry.Status.Modifiable;
        NewDefaultCSCaseEntry.Status.FieldLabel= localDefaultCSCaseEntry.Status.FieldLabel;
        NewDefaultCSCaseEntry.Status.FieldName= localDefaultCSCaseEntry.Status.FieldName;
        NewDefaultCSCaseEntry.Status.Tag= localDefaultCSCaseEntry.Status.Tag;
        // Description follows the text shape. Example: a local Description with MinimumCharacters
        // 0 and MaximumCharacters 255 yields a returned Description with 0 and 255. Its Mandatory
        // and Modifiable values come across in the same block, unchanged.
        NewDefaultCSCaseEntry.Description.MustBeUserOrGroupKey= localDefaultCSCaseEntry.Description.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.Description.MustBeUserKey= localDefaultCSCaseEntry.Description.MustBeUserKey;
        NewDefaultCSCaseEntry.Description.MaximumCharacters= localDefaultCSCaseEntry.Description.MaximumCharacters;
        NewDefaultCSCaseEntry.Description.MinimumCharacters= localDefaultCSCaseEntry.Description.MinimumCharacters;
        // Description.Value is copied after both character limits. The returned Value is whatever
        // the local one holds, even if its length lies outside those limits, because nothing here
        // measures it.
        NewDefaultCSCaseEntry.Description.Value= localDefaultCSCaseEntry.Description.Value;
        NewDefaultCSCaseEntry.Description.Key= localDefaultCSCaseEntry.Description.Key;
        NewDefaultCSCaseEntry.Description.OptionListDefined= localDefaultCSCaseEntry.Description.OptionListDefined;
        NewDefaultCSCaseEntry.Description.OptionListExclusive= localDefaultCSCaseEntry.Description.OptionListExclusive;
        NewDefaultCSCaseEntry.Description.Mandatory= localDefaultCSCaseEntry.Description.Mandatory;
        NewDefaultCSCaseEntry.Description.OptionListId= localDefaultCSCaseEntry.Description.OptionListId;
        NewDefaultCSCaseEntry.Description.ResourceId= localDefaultCSCaseEntry.Description.ResourceId;
        NewDefaultCSCaseEntry.Description.Modifiable= localDefaultCSCaseEntry.Description.Modifiable;
        NewDefaultCSCaseEntry.Description.FieldLabel= localDefaultCSCaseEntry.Description.FieldLabel;
        NewDefaultCSCaseEntry.Description.FieldName= localDefaultCSCaseEntry.Description.FieldName;
        NewDefaultCSCaseEntry.Description.Tag= localDefaultCSCaseEntry.Description.Tag;
        // First of three field objects with the decimal shape: DecimalPlaces, MaximumValue,
        // MinimumValue and Value, then the shared tail, fourteen assignments. DecimalPlaces comes
        // first and Value last among the head properties, the reverse of the whole-number blocks.
        // Example: DecimalPlaces 2, MinimumValue 0.5, MaximumValue 100 and Value 1.25 on the local
        // Fee come back as those same four values, and nothing here rounds Value to DecimalPlaces.
        NewDefaultCSCaseEntry.Fee.DecimalPlaces= localDefaultCSCaseEntry.Fee.DecimalPlaces;
        NewDefaultCSCaseEntry.Fee.MaximumValue= localDefaultCSCaseEntry.Fee.MaximumValue;
        NewDefaultCSCaseEntry.Fee.MinimumValue= localDefaultCSCaseEntry.Fee.MinimumValue;
        // In the decimal shape Value is written only after DecimalPlaces and both limits are
        // already set on the returned Fee. This is the one shape where Value is not the first or
        // last head property copied.
        NewDefaultCSCaseEntry.Fee.Value= localDefaultCSCaseEntry.Fee.Value;
        NewDefaultCSCaseEntry.Fee.Key= localDefaultCSCaseEntry.Fee.Key;
        NewDefaultCSCaseEntry.Fee.OptionListDefined= localDefaultCSCaseEntry.Fee.OptionListDefined;
        NewDefaultCSCaseEntry.Fee.OptionListExclusive= localDefaultCSCaseEntry.Fee.OptionListExclusive;
        NewDefaultCSCaseEntry.Fee.Mandatory= localDefaultCSCaseEntry.Fee.Mandatory;
        NewDefaultCSCaseEntry.Fee.OptionListId= localDefaultCSCaseEntry.Fee.OptionListId;
        NewDefaultCSCaseEntry.Fee.ResourceId= localDefaultCSCaseEntry.Fee.ResourceId;
        NewDefaultCSCaseEntry.Fee.Modifiable= localDefaultCSCaseEntry.Fee.Modifiable;
        NewDefaultCSCaseEntry.Fee.FieldLabel= localDefaultCSCaseEntry.Fee.FieldLabel;
        NewDefaultCSCaseEntry.Fee.FieldName= localDefaultCSCaseEntry.Fee.FieldName;
        NewDefaultCSCaseEntry.Fee.Tag= localDefaultCSCaseEntry.Fee.Tag;
        // CaseOwner, Creator, ModifiedBy, AssignedTo and ResolvedBy are five consecutive
        // text-shape blocks. Each copies MustBeUserOrGroupKey and MustBeUserKey as independent
        // flags, so any combination of the two on the local field reappears on the returned one.
        NewDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey= localDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.CaseOwner.MustBeUserKey= localDefaultCSCaseEntry.CaseOwner.MustBeUserKey;
        NewDefaultCSCaseEntry.CaseOwner.MaximumCharacters= localDefaultCSCaseEntry.CaseOwner.MaximumCharacters;
        NewDefaultCSCaseEntry.CaseOwner.MinimumCharacters= localDefaultCSCaseEntry.CaseOwner.MinimumCharacters;
        // CaseOwner.Value is taken from the freshly constructed local entry. It reflects that
        // constructor's state, not the identity of the web-service caller, which this method never
        // reads.
        NewDefaultCSCaseEntry.CaseOwner.Value= localDefaultCSCaseEntry.CaseOwner.Value;
        NewDefaultCSCaseEntry.CaseOwner.Key= localDefaultCSCaseEntry.CaseOwner.Key;
        NewDefaultCSCaseEntry.CaseOwner.OptionListDefined= localDefaultCSCaseEntry.CaseOwner.OptionListDefined;
        NewDefaultCSCaseEntry.CaseOwner.OptionListExclusive= localDefaultCSCaseEntry.CaseOwner.OptionListExclusive;
        NewDefaultCSCaseEntry.CaseOwner.Mandatory= localDefaultCSCaseEntry.CaseOwner.Mandatory;
        NewDefaultCSCaseEntry.CaseOwner.OptionListId= localDefaultCSCaseEntry.CaseOwner.OptionListId;
        NewDefaultCSCaseEntry.CaseOwner.ResourceId= localDefaultCSCaseEntry.CaseOwner.ResourceId;
        NewDefaultCSCaseEntry.CaseOwner.Modifiable= localDefaultCSCaseEntry.CaseOwner.Modifiable;
        NewDefaultCSCaseEntry.CaseOwner.FieldLabel= localDefaultCSCaseEntry.CaseOwner.FieldLabel;
        NewDefaultCSCaseEntry.CaseOwner.FieldName= localDefaultCSCaseEntry.CaseOwner.FieldName;
        NewDefaultCSCaseEntry.CaseOwner.Tag= localDefaultCSCaseEntry.CaseOwner.Tag;
        // Creator repeats the text-shape list of fifteen properties. Its Value and Key come from
        // the local Creator alone and are not tied to CaseOwner or ModifiedBy.
        NewDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey= localDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.Creator.MustBeUserKey= localDefaultCSCaseEntry.Creator.MustBeUserKey;
        NewDefaultCSCaseEntry.Creator.MaximumCharacters= localDefaultCSCaseEntry.Creator.MaximumCharacters;
        NewDefaultCSCaseEntry.Creator.MinimumCharacters= localDefaultCSCaseEntry.Creator.MinimumCharacters;
        NewDefaultCSCaseEntry.Creator.Value= localDefaultCSCaseEntry.Creator.Value;
        NewDefaultCSCaseEntry.Creator.Key= localDefaultCSCaseEntry.Creator.Key;
        NewDefaultCSCaseEntry.Creator.OptionListDefined= localDefaultCSCaseEntry.Creator.OptionListDefined;
        NewDefaultCSCaseEntry.Creator.OptionListExclusive= localDefaultCSCaseEntry.Creator.OptionListExclusive;
        NewDefaultCSCaseEntry.Creator.Mandatory= localDefaultCSCaseEntry.Creator.Mandatory;
        NewDefaultCSCaseEntry.Creator.OptionListId= localDefaultCSCaseEntry.Creator.OptionListId;
        NewDefaultCSCaseEntry.Creator.ResourceId= localDefaultCSCaseEntry.Creator.ResourceId;
        NewDefaultCSCaseEntry.Creator.Modifiable= localDefaultCSCaseEntry.Creator.Modifiable;
        NewDefaultCSCaseEntry.Creator.FieldLabel= localDefaultCSCaseEntry.Creator.FieldLabel;
        NewDefaultCSCaseEntry.Creator.FieldName= localDefaultCSCaseEntry.Creator.FieldName;
        NewDefaultCSCaseEntry.Creator.Tag= localDefaultCSCaseEntry.Creator.Tag;
        // ModifiedBy, like every field here, comes from the constructed local entry and not from
        // any request or session data. This method reads nothing from the HTTP context, so
        // repeated calls return the same ModifiedBy as long as the constructor yields the same
        // value.
        NewDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ModifiedBy.MustBeUserKey= localDefaultCSCaseEntry.ModifiedBy.MustBeUserKey;
        NewDefaultCSCaseEntry.ModifiedBy.MaximumCharacters= localDefaultCSCaseEntry.ModifiedBy.MaximumCharacters;
        NewDefaultCSCaseEntry.ModifiedBy.MinimumCharacters= localDefaultCSCaseEntry.ModifiedBy.MinimumCharacters;
        NewDefaultCSCaseEntry.ModifiedBy.Value= localDefaultCSCaseEntry.ModifiedBy.Value;
        NewDefaultCSCaseEntry.ModifiedBy.Key= localDefaultCSCaseEntry.ModifiedBy.Key;
        NewDefaultCSCaseEntry.ModifiedBy.OptionListDefined= localDefaultCSCaseEntry.ModifiedBy.OptionListDefined;
        NewDefaultCSCaseEntry.ModifiedBy.OptionListExclusive= localDefaultCSCaseEntry.ModifiedBy.OptionListExclusive;
        NewDefaultCSCaseEntry.ModifiedBy.Mandatory= localDefaultCSCaseEntry.ModifiedBy.Mandatory;
        NewDefaultCSCaseEntry.ModifiedBy.OptionListId= localDefaultCSCaseEntry.ModifiedBy.OptionListId;
        NewDefaultCSCaseEntry.ModifiedBy.ResourceId= localDefaultCSCaseEntry.ModifiedBy.ResourceId;
        NewDefaultCSCaseEntry.ModifiedBy.Modifiable= localDefaultCSCaseEntry.ModifiedBy.Modifiable;
        NewDefaultCSCaseEntry.ModifiedBy.FieldLabel= localDefaultCSCaseEntry.ModifiedBy.FieldLabel;
        NewDefaultCSCaseEntry.ModifiedBy.FieldName= localDefaultCSCaseEntry.ModifiedBy.FieldName;
        NewDefaultCSCaseEntry.ModifiedBy.Tag= localDefaultCSCaseEntry.ModifiedBy.Tag;
        // AssignedTo's fifteen assignments run from MustBeUserOrGroupKey to Tag in the same order
        // as CaseOwner's, which keeps the five neighbouring blocks comparable line for line.
        NewDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey= localDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.AssignedTo.MustBeUserKey= localDefaultCSCaseEntry.AssignedTo.MustBeUserKey;
        NewDefaultCSCaseEntry.AssignedTo.MaximumCharacters= localDefaultCSCaseEntry.AssignedTo.MaximumCharacters;
        NewDefaultCSCaseEntry.AssignedTo.MinimumCharacters= localDefaultCSCaseEntry.AssignedTo.MinimumCharacters;
        // Example: if the local AssignedTo.Value differs from CaseOwner.Value, the returned entry
        // shows the same difference, since each block copies only from its own same-named field
        // object.
        NewDefaultCSCaseEntry.AssignedTo.Value= localDefaultCSCaseEntry.AssignedTo.Value;
        NewDefaultCSCaseEntry.AssignedTo.Key= localDefaultCSCaseEntry.AssignedTo.Key;
        NewDefaultCSCaseEntry.AssignedTo.OptionListDefined= localDefaultCSCaseEntry.AssignedTo.OptionListDefined;
        NewDefaultCSCaseEntry.AssignedTo.OptionListExclusive= localDefaultCSCaseEntry.AssignedTo.OptionListExclusive;
        NewDefaultCSCaseEntry.AssignedTo.Mandatory= localDefaultCSCaseEntry.AssignedTo.Mandatory;
        NewDefaultCSCaseEntry.AssignedTo.OptionListId= localDefaultCSCaseEntry.AssignedTo.OptionListId;
        NewDefaultCSCaseEntry.AssignedTo.ResourceId= localDefaultCSCaseEntry.AssignedTo.ResourceId;
        NewDefaultCSCaseEntry.AssignedTo.Modifiable= localDefaultCSCaseEntry.AssignedTo.Modifiable;
        NewDefaultCSCaseEntry.AssignedTo.FieldLabel= localDefaultCSCaseEntry.AssignedTo.FieldLabel;
        NewDefaultCSCaseEntry.AssignedTo.FieldName= localDefaultCSCaseEntry.AssignedTo.FieldName;
        NewDefaultCSCaseEntry.AssignedTo.Tag= localDefaultCSCaseEntry.AssignedTo.Tag;
        // ResolvedBy is the last of the five consecutive text-shape blocks. The four date-shape
        // blocks start right after it, and ResolvedDate among them is copied independently of
        // ResolvedBy.
        NewDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ResolvedBy.MustBeUserKey= localDefaultCSCaseEntry.ResolvedBy.MustBeUserKey;
        NewDefaultCSCaseEntry.ResolvedBy.MaximumCharacters= localDefaultCSCaseEntry.ResolvedBy.MaximumCharacters;
        NewDefaultCSCaseEntry.ResolvedBy.MinimumCharacters= localDefaultCSCaseEntry.ResolvedBy.MinimumCharacters;
        NewDefaultCSCaseEntry.ResolvedBy.Value= localDefaultCSCaseEntry.ResolvedBy.Value;
        NewDefaultCSCaseEntry.ResolvedBy.Key= localDefaultCSCaseEntry.ResolvedBy.Key;
        NewDefaultCSCaseEntry.ResolvedBy.OptionListDefined= localDefaultCSCaseEntry.ResolvedBy.OptionListDefined;
        NewDefaultCSCaseEntry.ResolvedBy.OptionListExclusive= localDefaultCSCaseEntry.ResolvedBy.OptionListExclusive;
        NewDefaultCSCaseEntry.ResolvedBy.Mandatory= localDefaultCSCaseEntry.ResolvedBy.Mandatory;
        NewDefaultCSCaseEntry.ResolvedBy.OptionListId= localDefaultCSCaseEntry.ResolvedBy.OptionListId;
        NewDefaultCSCaseEntry.ResolvedBy.ResourceId= localDefaultCSCaseEntry.ResolvedBy.ResourceId;
        NewDefaultCSCaseEntry.ResolvedBy.Modifiable= localDefaultCSCaseEntry.ResolvedBy.Modifiable;
        NewDefaultCSCaseEntry.ResolvedBy.FieldLabel= localDefaultCSCaseEntry.ResolvedBy.FieldLabel;
        NewDefaultCSCaseEntry.ResolvedBy.FieldName= localDefaultCSCaseEntry.ResolvedBy.FieldName;
        NewDefaultCSCaseEntry.ResolvedBy.Tag= localDefaultCSCaseEntry.ResolvedBy.Tag;
        // First of four field objects with the date shape. It copies NullPossible, TimeValue,
        // DateValue and Value, then three format patterns, then the shared tail, seventeen
        // assignments in all. Value is copied after TimeValue and DateValue, so it is the last of
        // the four to be written on the returned field.
        NewDefaultCSCaseEntry.DeadlineDate.NullPossible= localDefaultCSCaseEntry.DeadlineDate.NullPossible;
        // TimeValue and DateValue are copied as properties of their own beside Value. All three
        // end up on the returned DeadlineDate exactly as the local field holds them, with no
        // recalculation in this method.
        NewDefaultCSCaseEntry.DeadlineDate.TimeValue= localDefaultCSCaseEntry.DeadlineDate.TimeValue;
        NewDefaultCSCaseEntry.DeadlineDate.DateValue= localDefaultCSCaseEntry.DeadlineDate.DateValue;
        NewDefaultCSCaseEntry.DeadlineDate.Value= localDefaultCSCaseEntry.DeadlineDate.Value;
        // The format patterns are read from static members of Valraria.Data.MxDateTime, not from
        // the local entry. Every date field therefore gets the same patterns.
        NewDefaultCSCaseEntry.DeadlineDate.MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
        // MxDatePattern and MxDateTimePattern follow MxTimePattern the same way. The statics are
        // read at the moment of each call. If other code in the process assigns new values to them
        // between two calls, the second response carries the new patterns.
        NewDefaultCSCaseEntry.DeadlineDate.MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
        NewDefaultCSCaseEntry.DeadlineDate.MxDateTimePattern= Valraria.Data.MxDateTime.MxDateTimePattern;
        // Once the patterns are set, DeadlineDate continues with the same ten-property tail as
        // every other shape, starting at Key.
        NewDefaultCSCaseEntry.DeadlineDate.Key= localDefaultCSCaseEntry.DeadlineDate.Key;
        NewDefaultCSCaseEntry.DeadlineDate.OptionListDefined= localDefaultCSCaseEntry.DeadlineDate.OptionListDefined;
        NewDefaultCSCaseEntry.DeadlineDate.OptionListExclusive= localDefaultCSCaseEntry.DeadlineDate.OptionListExclusive;
        NewDefaultCSCaseEntry.DeadlineDate.Mandatory= localDefaultCSCaseEntry.DeadlineDate.Mandatory;
        NewDefaultCSCaseEntry.DeadlineDate.OptionListId= localDefaultCSCaseEntry.DeadlineDate.OptionListId;
        NewDefaultCSCaseEntry.DeadlineDate.ResourceId= localDefaultCSCaseEntry.DeadlineDate.ResourceId;
        NewDefaultCSCaseEntry.DeadlineDate.Modifiable= localDefaultCSCaseEntry.DeadlineDate.Modifiable;
        NewDefaultCSCaseEntry.DeadlineDate.FieldLabel= localDefaultCSCaseEntry.DeadlineDate.FieldLabel;
        NewDefaultCSCaseEntry.DeadlineDate.FieldName= localDefaultCSCaseEntry.DeadlineDate.FieldName;
        NewDefaultCSCaseEntry.DeadlineDate.Tag= localDefaultCSCaseEntry.DeadlineDate.Tag;
        // CreationDate repeats the date-shape order exactly. It reads the three pattern properties
        // from MxDateTime again rather than copying them from DeadlineDate, so it does not depend
        // on DeadlineDate having been filled first.
        NewDefaultCSCaseEntry.CreationDate.NullPossible= localDefaultCSCaseEntry.CreationDate.NullPossible;
        NewDefaultCSCaseEntry.CreationDate.TimeValue= localDefaultCSCaseEntry.CreationDate.TimeValue;
        NewDefaultCSCaseEntry.CreationDate.DateValue= localDefaultCSCaseEntry.CreationDate.DateValue;
        // Value is again copied after DateValue and TimeValue, matching the order used in all four
        // date blocks.
        NewDefaultCSCaseEntry.CreationDate.Value= localDefaultCSCaseEntry.CreationDate.Value;
        NewDefaultCSCaseEntry.CreationDate.MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
        NewDefaultCSCaseEntry.CreationDate.MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
        NewDefaultCSCaseEntry.CreationDate.MxDateTimePattern= Valraria.Data.MxDateTime.MxDateTimePattern;
        NewDefaultCSCaseEntry.CreationDate.Key= localDefaultCSCaseEntry.CreationDate.Key;
        NewDefaultCSCaseEntry.CreationDate.OptionListDefined= localDefaultCSCaseEntry.CreationDate.OptionListDefined;
        NewDefaultCSCaseEntry.CreationDate.OptionListExclusive= localDefaultCSCaseEntry.CreationDate.OptionListExclusive;
        NewDefaultCSCaseEntry.CreationDate.Mandatory= localDefaultCSCaseEntry.CreationDate.Mandatory;
        NewDefaultCSCaseEntry.CreationDate.OptionListId= localDefaultCSCaseEntry.CreationDate.OptionListId;
        NewDefaultCSCaseEntry.CreationDate.ResourceId= localDefaultCSCaseEntry.CreationDate.ResourceId;
        NewDefaultCSCaseEntry.CreationDate.Modifiable= localDefaultCSCaseEntry.CreationDate.Modifiable;
        NewDefaultCSCaseEntry.CreationDate.FieldLabel= localDefaultCSCaseEntry.CreationDate.FieldLabel;
        NewDefaultCSCaseEntry.CreationDate.FieldName= localDefaultCSCaseEntry.CreationDate.FieldName;
        NewDefaultCSCaseEntry.CreationDate.Tag= localDefaultCSCaseEntry.CreationDate.Tag;
        // LastModifyDate copies NullPossible like the other date fields. Example: if the local
        // field has NullPossible true, the returned one reports true as well, whatever its Value
        // holds.
        NewDefaultCSCaseEntry.LastModifyDate.NullPossible= localDefaultCSCaseEntry.LastModifyDate.NullPossible;
        NewDefaultCSCaseEntry.LastModifyDate.TimeValue= localDefaultCSCaseEntry.LastModifyDate.TimeValue;
        NewDefaultCSCaseEntry.LastModifyDate.DateValue= localDefaultCSCaseEntry.LastModifyDate.DateValue;
        // LastModifyDate.Value is the constructed local entry's value. It is not set to the
        // current time here, because the method never reads the clock.
        NewDefaultCSCaseEntry.LastModifyDate.Value= localDefaultCSCaseEntry.LastModifyDate.Value;
        NewDefaultCSCaseEntry.LastModifyDate.MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
        NewDefaultCSCaseEntry.LastModifyDate.MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
        NewDefaultCSCaseEntry.LastModifyDate.MxDateTimePattern= Valraria.Data.MxDateTime.MxDateTimePattern;
        NewDefaultCSCaseEntry.LastModifyDate.Key= localDefaultCSCaseEntry.LastModifyDate.Key;
        NewDefaultCSCaseEntry.LastModifyDate.OptionListDefined= localDefaultCSCaseEntry.LastModifyDate.OptionListDefined;
        NewDefaultCSCaseEntry.LastModifyDate.OptionListExclusive= localDefaultCSCaseEntry.LastModifyDate.OptionListExclusive;
        NewDefaultCSCaseEntry.LastModifyDate.Mandatory= localDefaultCSCaseEntry.LastModifyDate.Mandatory;
        NewDefaultCSCaseEntry.LastModifyDate.OptionListId= localDefaultCSCaseEntry.LastModifyDate.OptionListId;
        NewDefaultCSCaseEntry.LastModifyDate.ResourceId= localDefaultCSCaseEntry.LastModifyDate.ResourceId;
        NewDefaultCSCaseEntry.LastModifyDate.Modifiable= localDefaultCSCaseEntry.LastModifyDate.Modifiable;
        NewDefaultCSCaseEntry.LastModifyDate.FieldLabel= localDefaultCSCaseEntry.LastModifyDate.FieldLabel;
        NewDefaultCSCaseEntry.LastModifyDate.FieldName= localDefaultCSCaseEntry.LastModifyDate.FieldName;
        NewDefaultCSCaseEntry.LastModifyDate.Tag= localDefaultCSCaseEntry.LastModifyDate.Tag;
        // ResolvedDate is the last date-shape block. After it the copy returns to the text and
        // whole-number shapes, and no further statics are read.
        NewDefaultCSCaseEntry.ResolvedDate.NullPossible= localDefaultCSCaseEntry.ResolvedDate.NullPossible;
        NewDefaultCSCaseEntry.ResolvedDate.TimeValue= localDefaultCSCaseEntry.ResolvedDate.TimeValue;
        NewDefaultCSCaseEntry.ResolvedDate.DateValue= localDefaultCSCaseEntry.ResolvedDate.DateValue;
        NewDefaultCSCaseEntry.ResolvedDate.Value= localDefaultCSCaseEntry.ResolvedDate.Value;
        NewDefaultCSCaseEntry.ResolvedDate.MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
        NewDefaultCSCaseEntry.ResolvedDate.MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
        NewDefaultCSCaseEntry.ResolvedDate.MxDateTimePattern= Valraria.Data.MxDateTime.MxDateTimePattern;
        NewDefaultCSCaseEntry.ResolvedDate.Key= localDefaultCSCaseEntry.ResolvedDate.Key;
        NewDefaultCSCaseEntry.ResolvedDate.OptionListDefined= localDefaultCSCaseEntry.ResolvedDate.OptionListDefined;
        NewDefaultCSCaseEntry.ResolvedDate.OptionListExclusive= localDefaultCSCaseEntry.ResolvedDate.OptionListExclusive;
        NewDefaultCSCaseEntry.ResolvedDate.Mandatory= localDefaultCSCaseEntry.ResolvedDate.Mandatory;
        NewDefaultCSCaseEntry.ResolvedDate.OptionListId= localDefaultCSCaseEntry.ResolvedDate.OptionListId;
        NewDefaultCSCaseEntry.ResolvedDate.ResourceId= localDefaultCSCaseEntry.ResolvedDate.ResourceId;
        NewDefaultCSCaseEntry.ResolvedDate.Modifiable= localDefaultCSCaseEntry.ResolvedDate.Modifiable;
        NewDefaultCSCaseEntry.ResolvedDate.FieldLabel= localDefaultCSCaseEntry.ResolvedDate.FieldLabel;
        NewDefaultCSCaseEntry.ResolvedDate.FieldName= localDefaultCSCaseEntry.ResolvedDate.FieldName;
        NewDefaultCSCaseEntry.ResolvedDate.Tag= localDefaultCSCaseEntry.ResolvedDate.Tag;
        // SolutionId, SolutionNumber and SolutionName share a name prefix but are three separate
        // field objects of two shapes: text, whole number and text. They are copied in separate
        // blocks, with SolutionName much further down, and this method keeps no link between them.
        NewDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey= localDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.SolutionId.MustBeUserKey= localDefaultCSCaseEntry.SolutionId.MustBeUserKey;
        NewDefaultCSCaseEntry.SolutionId.MaximumCharacters= localDefaultCSCaseEntry.SolutionId.MaximumCharacters;
        NewDefaultCSCaseEntry.SolutionId.MinimumCharacters= localDefaultCSCaseEntry.SolutionId.MinimumCharacters;
        // SolutionId.Value is copied as the local field holds it. Whether it matches
        // SolutionNumber.Value on the returned entry depends only on the local entry.
        NewDefaultCSCaseEntry.SolutionId.Value= localDefaultCSCaseEntry.SolutionId.Value;
        NewDefaultCSCaseEntry.SolutionId.Key= localDefaultCSCaseEntry.SolutionId.Key;
        NewDefaultCSCaseEntry.SolutionId.OptionListDefined= localDefaultCSCaseEntry.SolutionId.OptionListDefined;
        NewDefaultCSCaseEntry.SolutionId.OptionListExclusive= localDefaultCSCaseEntry.SolutionId.OptionListExclusive;
        NewDefaultCSCaseEntry.SolutionId.Mandatory= localDefaultCSCaseEntry.SolutionId.Mandatory;
        NewDefaultCSCaseEntry.SolutionId.OptionListId= localDefaultCSCaseEntry.SolutionId.OptionListId;
        NewDefaultCSCaseEntry.SolutionId.ResourceId= localDefaultCSCaseEntry.SolutionId.ResourceId;
        NewDefaultCSCaseEntry.SolutionId.Modifiable= localDefaultCSCaseEntry.SolutionId.Modifiable;
        NewDefaultCSCaseEntry.SolutionId.FieldLabel= localDefaultCSCaseEntry.SolutionId.FieldLabel;
        NewDefaultCSCaseEntry.SolutionId.FieldName= localDefaultCSCaseEntry.SolutionId.FieldName;
        NewDefaultCSCaseEntry.SolutionId.Tag= localDefaultCSCaseEntry.SolutionId.Tag;
        // SolutionNumber takes the whole-number order: Value, MaximumValue, MinimumValue, then the
        // tail.
        NewDefaultCSCaseEntry.SolutionNumber.Value= localDefaultCSCaseEntry.SolutionNumber.Value;
        NewDefaultCSCaseEntry.SolutionNumber.MaximumValue= localDefaultCSCaseEntry.SolutionNumber.MaximumValue;
        NewDefaultCSCaseEntry.SolutionNumber.MinimumValue= localDefaultCSCaseEntry.SolutionNumber.MinimumValue;
        NewDefaultCSCaseEntry.SolutionNumber.Key= localDefaultCSCaseEntry.SolutionNumber.Key;
        NewDefaultCSCaseEntry.SolutionNumber.OptionListDefined= localDefaultCSCaseEntry.SolutionNumber.OptionListDefined;
        NewDefaultCSCaseEntry.SolutionNumber.OptionListExclusive= localDefaultCSCaseEntry.SolutionNumber.OptionListExclusive;
        NewDefaultCSCaseEntry.SolutionNumber.Mandatory= localDefaultCSCaseEntry.SolutionNumber.Mandatory;
        NewDefaultCSCaseEntry.SolutionNumber.OptionListId= localDefaultCSCaseEntry.SolutionNumber.OptionListId;
        NewDefaultCSCaseEntry.SolutionNumber.ResourceId= localDefaultCSCaseEntry.SolutionNumber.ResourceId;
        NewDefaultCSCaseEntry.SolutionNumber.Modifiable= localDefaultCSCaseEntry.SolutionNumber.Modifiable;
        NewDefaultCSCaseEntry.SolutionNumber.FieldLabel= localDefaultCSCaseEntry.SolutionNumber.FieldLabel;
        NewDefaultCSCaseEntry.SolutionNumber.FieldName= localDefaultCSCaseEntry.SolutionNumber.FieldName;
        NewDefaultCSCaseEntry.SolutionNumber.Tag= localDefaultCSCaseEntry.SolutionNumber.Tag;
        // Subject is a text-shape block. MaximumCharacters and MinimumCharacters come across with
        // it, so a client that reads them sees the same limits the server object has.
        NewDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey= localDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.Subject.MustBeUserKey= localDefaultCSCaseEntry.Subject.MustBeUserKey;
        NewDefaultCSCaseEntry.Subject.MaximumCharacters= localDefaultCSCaseEntry.Subject.MaximumCharacters;
        NewDefaultCSCaseEntry.Subject.MinimumCharacters= localDefaultCSCaseEntry.Subject.MinimumCharacters;
        // Example: if the local Subject.Value has 10 characters and MaximumCharacters is 5, both
        // values are returned unchanged, since no length check happens in this copy.
        NewDefaultCSCaseEntry.Subject.Value= localDefaultCSCaseEntry.Subject.Value;
        NewDefaultCSCaseEntry.Subject.Key= localDefaultCSCaseEntry.Subject.Key;
        NewDefaultCSCaseEntry.Subject.OptionListDefined= localDefaultCSCaseEntry.Subject.OptionListDefined;
        NewDefaultCSCaseEntry.Subject.OptionListExclusive= localDefaultCSCaseEntry.Subject.OptionListExclusive;
        NewDefaultCSCaseEntry.Subject.Mandatory= localDefaultCSCaseEntry.Subject.Mandatory;
        NewDefaultCSCaseEntry.Subject.OptionListId= localDefaultCSCaseEntry.Subject.OptionListId;
        NewDefaultCSCaseEntry.Subject.ResourceId= localDefaultCSCaseEntry.Subject.ResourceId;
        NewDefaultCSCaseEntry.Subject.Modifiable= localDefaultCSCaseEntry.Subject.Modifiable;
        NewDefaultCSCaseEntry.Subject.FieldLabel= localDefaultCSCaseEntry.Subject.FieldLabel;
        NewDefaultCSCaseEntry.Subject.FieldName= localDefaultCSCaseEntry.Subject.FieldName;
        NewDefaultCSCaseEntry.Subject.Tag= localDefaultCSCaseEntry.Subject.Tag;
        // Despite its name, ArticleNumber is copied in the text shape, with MaximumCharacters and
        // MinimumCharacters rather than MaximumValue and MinimumValue. The shape of each block
        // follows the properties the field object exposes, not the wording of its name.
        NewDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ArticleNumber.MustBeUserKey= localDefaultCSCaseEntry.ArticleNumber.MustBeUserKey;
        NewDefaultCSCaseEntry.ArticleNumber.MaximumCharacters= localDefaultCSCaseEntry.ArticleNumber.MaximumCharacters;
        NewDefaultCSCaseEntry.ArticleNumber.MinimumCharacters= localDefaultCSCaseEntry.ArticleNumber.MinimumCharacters;
        NewDefaultCSCaseEntry.ArticleNumber.Value= localDefaultCSCaseEntry.ArticleNumber.Value;
        NewDefaultCSCaseEntry.ArticleNumber.Key= localDefaultCSCaseEntry.ArticleNumber.Key;
        NewDefaultCSCaseEntry.ArticleNumber.OptionListDefined= localDefaultCSCaseEntry.ArticleNumber.OptionListDefined;
        NewDefaultCSCaseEntry.ArticleNumber.OptionListExclusive= localDefaultCSCaseEntry.ArticleNumber.OptionListExclusive;
        NewDefaultCSCaseEntry.ArticleNumber.Mandatory= localDefaultCSCaseEntry.ArticleNumber.Mandatory;
        NewDefaultCSCaseEntry.ArticleNumber.OptionListId= localDefaultCSCaseEntry.ArticleNumber.OptionListId;
        NewDefaultCSCaseEntry.ArticleNumber.ResourceId= localDefaultCSCaseEntry.ArticleNumber.ResourceId;
        NewDefaultCSCaseEntry.ArticleNumber.Modifiable= localDefaultCSCaseEntry.ArticleNumber.Modifiable;
        NewDefaultCSCaseEntry.ArticleNumber.FieldLabel= localDefaultCSCaseEntry.ArticleNumber.FieldLabel;
        NewDefaultCSCaseEntry.ArticleNumber.FieldName= localDefaultCSCaseEntry.ArticleNumber.FieldName;
        NewDefaultCSCaseEntry.ArticleNumber.Tag= localDefaultCSCaseEntry.ArticleNumber.Tag;
        // NotifyFlag uses the whole-number shape with Value, MaximumValue and MinimumValue,
        // thirteen assignments in all, even though its name suggests a single flag.
        NewDefaultCSCaseEntry.NotifyFlag.Value= localDefaultCSCaseEntry.NotifyFlag.Value;
        NewDefaultCSCaseEntry.NotifyFlag.MaximumValue= localDefaultCSCaseEntry.NotifyFlag.MaximumValue;
        // Example: a local NotifyFlag with MinimumValue 0 and MaximumValue 1 yields a returned
        // NotifyFlag with 0 and 1. Value is copied as is, whether or not it falls in that range.
        NewDefaultCSCaseEntry.NotifyFlag.MinimumValue= localDefaultCSCaseEntry.NotifyFlag.MinimumValue;
        NewDefaultCSCaseEntry.NotifyFlag.Key= localDefaultCSCaseEntry.NotifyFlag.Key;
        NewDefaultCSCaseEntry.NotifyFlag.OptionListDefined= localDefaultCSCaseEntry.NotifyFlag.OptionListDefined;
        NewDefaultCSCaseEntry.NotifyFlag.OptionListExclusive= localDefaultCSCaseEntry.NotifyFlag.OptionListExclusive;
        NewDefaultCSCaseEntry.NotifyFlag.Mandatory= localDefaultCSCaseEntry.NotifyFlag.Mandatory;
        NewDefaultCSCaseEntry.NotifyFlag.OptionListId= localDefaultCSCaseEntry.NotifyFlag.OptionListId;
        NewDefaultCSCaseEntry.NotifyFlag.ResourceId= localDefaultCSCaseEntry.NotifyFlag.ResourceId;
        NewDefaultCSCaseEntry.NotifyFlag.Modifiable= localDefaultCSCaseEntry.NotifyFlag.Modifiable;
        NewDefaultCSCaseEntry.NotifyFlag.FieldLabel= localDefaultCSCaseEntry.NotifyFlag.FieldLabel;
        NewDefaultCSCaseEntry.NotifyFlag.FieldName= localDefaultCSCaseEntry.NotifyFlag.FieldName;
        NewDefaultCSCaseEntry.NotifyFlag.Tag= localDefaultCSCaseEntry.NotifyFlag.Tag;
        // BillingRate and BillableTime are the second and third decimal-shape blocks. Each copies
        // DecimalPlaces before the limits and Value. Example: if the local BillingRate has
        // DecimalPlaces 2 and Value 12.5, the returned one holds 2 and 12.5, unrounded by this
        // code.
        NewDefaultCSCaseEntry.BillingRate.DecimalPlaces= localDefaultCSCaseEntry.BillingRate.DecimalPlaces;
        NewDefaultCSCaseEntry.BillingRate.MaximumValue= localDefaultCSCaseEntry.BillingRate.MaximumValue;
        NewDefaultCSCaseEntry.BillingRate.MinimumValue= localDefaultCSCaseEntry.BillingRate.MinimumValue;
        NewDefaultCSCaseEntry.BillingRate.Value= localDefaultCSCaseEntry.BillingRate.Value;
        NewDefaultCSCaseEntry.BillingRate.Key= localDefaultCSCaseEntry.BillingRate.Key;
        NewDefaultCSCaseEntry.BillingRate.OptionListDefined= localDefaultCSCaseEntry.BillingRate.OptionListDefined;
        NewDefaultCSCaseEntry.BillingRate.OptionListExclusive= localDefaultCSCaseEntry.BillingRate.OptionListExclusive;
        NewDefaultCSCaseEntry.BillingRate.Mandatory= localDefaultCSCaseEntry.BillingRate.Mandatory;
        NewDefaultCSCaseEntry.BillingRate.OptionListId= localDefaultCSCaseEntry.BillingRate.OptionListId;
        NewDefaultCSCaseEntry.BillingRate.ResourceId= localDefaultCSCaseEntry.BillingRate.ResourceId;
        NewDefaultCSCaseEntry.BillingRate.Modifiable= localDefaultCSCaseEntry.BillingRate.Modifiable;
        NewDefaultCSCaseEntry.BillingRate.FieldLabel= localDefaultCSCaseEntry.BillingRate.FieldLabel;
        NewDefaultCSCaseEntry.BillingRate.FieldName= localDefaultCSCaseEntry.BillingRate.FieldName;
        NewDefaultCSCaseEntry.BillingRate.Tag= localDefaultCSCaseEntry.BillingRate.Tag;
        // BillableTime is the last decimal-shape block. Its fourteen assignments mirror Fee's
        // order exactly.
        NewDefaultCSCaseEntry.BillableTime.DecimalPlaces= localDefaultCSCaseEntry.BillableTime.DecimalPlaces;
        NewDefaultCSCaseEntry.BillableTime.MaximumValue= localDefaultCSCaseEntry.BillableTime.MaximumValue;
        NewDefaultCSCaseEntry.BillableTime.MinimumValue= localDefaultCSCaseEntry.BillableTime.MinimumValue;
        // BillableTime.Value is copied after DecimalPlaces, MaximumValue and MinimumValue, as in
        // the other two decimal blocks.
        NewDefaultCSCaseEntry.BillableTime.Value= localDefaultCSCaseEntry.BillableTime.Value;
        NewDefaultCSCaseEntry.BillableTime.Key= localDefaultCSCaseEntry.BillableTime.Key;
        NewDefaultCSCaseEntry.BillableTime.OptionListDefined= localDefaultCSCaseEntry.BillableTime.OptionListDefined;
        NewDefaultCSCaseEntry.BillableTime.OptionListExclusive= localDefaultCSCaseEntry.BillableTime.OptionListExclusive;
        NewDefaultCSCaseEntry.BillableTime.Mandatory= localDefaultCSCaseEntry.BillableTime.Mandatory;
        NewDefaultCSCaseEntry.BillableTime.OptionListId= localDefaultCSCaseEntry.BillableTime.OptionListId;
        NewDefaultCSCaseEntry.BillableTime.ResourceId= localDefaultCSCaseEntry.BillableTime.ResourceId;
        NewDefaultCSCaseEntry.BillableTime.Modifiable= localDefaultCSCaseEntry.BillableTime.Modifiable;
        NewDefaultCSCaseEntry.BillableTime.FieldLabel= localDefaultCSCaseEntry.BillableTime.FieldLabel;
        NewDefaultCSCaseEntry.BillableTime.FieldName= localDefaultCSCaseEntry.BillableTime.FieldName;
        NewDefaultCSCaseEntry.BillableTime.Tag= localDefaultCSCaseEntry.BillableTime.Tag;
        // Priority, Severity, Type, Reason, Origin, Queue, Category, Product and FeeType are nine
        // consecutive whole-number blocks. Each has a text-shape counterpart with a Name suffix
        // copied further down, and the two halves of each pair are filled independently.
        NewDefaultCSCaseEntry.Priority.Value= localDefaultCSCaseEntry.Priority.Value;
        NewDefaultCSCaseEntry.Priority.MaximumValue= localDefaultCSCaseEntry.Priority.MaximumValue;
        NewDefaultCSCaseEntry.Priority.MinimumValue= localDefaultCSCaseEntry.Priority.MinimumValue;
        NewDefaultCSCaseEntry.Priority.Key= localDefaultCSCaseEntry.Priority.Key;
        NewDefaultCSCaseEntry.Priority.OptionListDefined= localDefaultCSCaseEntry.Priority.OptionListDefined;
        NewDefaultCSCaseEntry.Priority.OptionListExclusive= localDefaultCSCaseEntry.Priority.OptionListExclusive;
        NewDefaultCSCaseEntry.Priority.Mandatory= localDefaultCSCaseEntry.Priority.Mandatory;
        NewDefaultCSCaseEntry.Priority.OptionListId= localDefaultCSCaseEntry.Priority.OptionListId;
        NewDefaultCSCaseEntry.Priority.ResourceId= localDefaultCSCaseEntry.Priority.ResourceId;
        NewDefaultCSCaseEntry.Priority.Modifiable= localDefaultCSCaseEntry.Priority.Modifiable;
        NewDefaultCSCaseEntry.Priority.FieldLabel= localDefaultCSCaseEntry.Priority.FieldLabel;
        NewDefaultCSCaseEntry.Priority.FieldName= localDefaultCSCaseEntry.Priority.FieldName;
        NewDefaultCSCaseEntry.Priority.Tag= localDefaultCSCaseEntry.Priority.Tag;
        // Severity copies its thirteen values the same way. OptionListDefined and OptionListId
        // come across with it, so the returned field carries the same values for both as the local
        // one.
        NewDefaultCSCaseEntry.Severity.Value= localDefaultCSCaseEntry.Severity.Value;
        NewDefaultCSCaseEntry.Severity.MaximumValue= localDefaultCSCaseEntry.Severity.MaximumValue;
        NewDefaultCSCaseEntry.Severity.MinimumValue= localDefaultCSCaseEntry.Severity.MinimumValue;
        NewDefaultCSCaseEntry.Severity.Key= localDefaultCSCaseEntry.Severity.Key;
        NewDefaultCSCaseEntry.Severity.OptionListDefined= localDefaultCSCaseEntry.Severity.OptionListDefined;
        NewDefaultCSCaseEntry.Severity.OptionListExclusive= localDefaultCSCaseEntry.Severity.OptionListExclusive;
        NewDefaultCSCaseEntry.Severity.Mandatory= localDefaultCSCaseEntry.Severity.Mandatory;
        NewDefaultCSCaseEntry.Severity.OptionListId= localDefaultCSCaseEntry.Severity.OptionListId;
        NewDefaultCSCaseEntry.Severity.ResourceId= localDefaultCSCaseEntry.Severity.ResourceId;
        NewDefaultCSCaseEntry.Severity.Modifiable= localDefaultCSCaseEntry.Severity.Modifiable;
        NewDefaultCSCaseEntry.Severity.FieldLabel= localDefaultCSCaseEntry.Severity.FieldLabel;
        NewDefaultCSCaseEntry.Severity.FieldName= localDefaultCSCaseEntry.Severity.FieldName;
        NewDefaultCSCaseEntry.Severity.Tag= localDefaultCSCaseEntry.Severity.Tag;
        // Type here is a property of the entry, not System.Type. NewDefaultCSCaseEntry.Type is
        // resolved as a member access, so the name does not clash with the framework type.
        NewDefaultCSCaseEntry.Type.Value= localDefaultCSCaseEntry.Type.Value;
        NewDefaultCSCaseEntry.Type.MaximumValue= localDefaultCSCaseEntry.Type.MaximumValue;
        NewDefaultCSCaseEntry.Type.MinimumValue= localDefaultCSCaseEntry.Type.MinimumValue;
        NewDefaultCSCaseEntry.Type.Key= localDefaultCSCaseEntry.Type.Key;
        NewDefaultCSCaseEntry.Type.OptionListDefined= localDefaultCSCaseEntry.Type.OptionListDefined;
        NewDefaultCSCaseEntry.Type.OptionListExclusive= localDefaultCSCaseEntry.Type.OptionListExclusive;
        NewDefaultCSCaseEntry.Type.Mandatory= localDefaultCSCaseEntry.Type.Mandatory;
        NewDefaultCSCaseEntry.Type.OptionListId= localDefaultCSCaseEntry.Type.OptionListId;
        NewDefaultCSCaseEntry.Type.ResourceId= localDefaultCSCaseEntry.Type.ResourceId;
        NewDefaultCSCaseEntry.Type.Modifiable= localDefaultCSCaseEntry.Type.Modifiable;
        NewDefaultCSCaseEntry.Type.FieldLabel= localDefaultCSCaseEntry.Type.FieldLabel;
        NewDefaultCSCaseEntry.Type.FieldName= localDefaultCSCaseEntry.Type.FieldName;
        NewDefaultCSCaseEntry.Type.Tag= localDefaultCSCaseEntry.Type.Tag;
        // Reason follows the whole-number order. ReasonName, its text counterpart, is copied in
        // its own block below.
        NewDefaultCSCaseEntry.Reason.Value= localDefaultCSCaseEntry.Reason.Value;
        NewDefaultCSCaseEntry.Reason.MaximumValue= localDefaultCSCaseEntry.Reason.MaximumValue;
        NewDefaultCSCaseEntry.Reason.MinimumValue= localDefaultCSCaseEntry.Reason.MinimumValue;
        NewDefaultCSCaseEntry.Reason.Key= localDefaultCSCaseEntry.Reason.Key;
        NewDefaultCSCaseEntry.Reason.OptionListDefined= localDefaultCSCaseEntry.Reason.OptionListDefined;
        NewDefaultCSCaseEntry.Reason.OptionListExclusive= localDefaultCSCaseEntry.Reason.OptionListExclusive;
        NewDefaultCSCaseEntry.Reason.Mandatory= localDefaultCSCaseEntry.Reason.Mandatory;
        NewDefaultCSCaseEntry.Reason.OptionListId= localDefaultCSCaseEntry.Reason.OptionListId;
        NewDefaultCSCaseEntry.Reason.ResourceId= localDefaultCSCaseEntry.Reason.ResourceId;
        NewDefaultCSCaseEntry.Reason.Modifiable= localDefaultCSCaseEntry.Reason.Modifiable;
        NewDefaultCSCaseEntry.Reason.FieldLabel= localDefaultCSCaseEntry.Reason.FieldLabel;
        NewDefaultCSCaseEntry.Reason.FieldName= localDefaultCSCaseEntry.Reason.FieldName;
        NewDefaultCSCaseEntry.Reason.Tag= localDefaultCSCaseEntry.Reason.Tag;
        // Origin repeats the whole-number list of thirteen assignments, starting with Value and
        // ending with Tag.
        NewDefaultCSCaseEntry.Origin.Value= localDefaultCSCaseEntry.Origin.Value;
        NewDefaultCSCaseEntry.Origin.MaximumValue= localDefaultCSCaseEntry.Origin.MaximumValue;
        NewDefaultCSCaseEntry.Origin.MinimumValue= localDefaultCSCaseEntry.Origin.MinimumValue;
        NewDefaultCSCaseEntry.Origin.Key= localDefaultCSCaseEntry.Origin.Key;
        NewDefaultCSCaseEntry.Origin.OptionListDefined= localDefaultCSCaseEntry.Origin.OptionListDefined;
        NewDefaultCSCaseEntry.Origin.OptionListExclusive= localDefaultCSCaseEntry.Origin.OptionListExclusive;
        NewDefaultCSCaseEntry.Origin.Mandatory= localDefaultCSCaseEntry.Origin.Mandatory;
        NewDefaultCSCaseEntry.Origin.OptionListId= localDefaultCSCaseEntry.Origin.OptionListId;
        NewDefaultCSCaseEntry.Origin.ResourceId= localDefaultCSCaseEntry.Origin.ResourceId;
        NewDefaultCSCaseEntry.Origin.Modifiable= localDefaultCSCaseEntry.Origin.Modifiable;
        NewDefaultCSCaseEntry.Origin.FieldLabel= localDefaultCSCaseEntry.Origin.FieldLabel;
        NewDefaultCSCaseEntry.Origin.FieldName= localDefaultCSCaseEntry.Origin.FieldName;
        NewDefaultCSCaseEntry.Origin.Tag= localDefaultCSCaseEntry.Origin.Tag;
        // Queue's MaximumValue and MinimumValue come across unchanged. Example: MinimumValue 1 and
        // MaximumValue 50 on the local field give 1 and 50 on the returned one, with Value copied
        // before both.
        NewDefaultCSCaseEntry.Queue.Value= localDefaultCSCaseEntry.Queue.Value;
        NewDefaultCSCaseEntry.Queue.MaximumValue= localDefaultCSCaseEntry.Queue.MaximumValue;
        NewDefaultCSCaseEntry.Queue.MinimumValue= localDefaultCSCaseEntry.Queue.MinimumValue;
        NewDefaultCSCaseEntry.Queue.Key= localDefaultCSCaseEntry.Queue.Key;
        NewDefaultCSCaseEntry.Queue.OptionListDefined= localDefaultCSCaseEntry.Queue.OptionListDefined;
        NewDefaultCSCaseEntry.Queue.OptionListExclusive= localDefaultCSCaseEntry.Queue.OptionListExclusive;
        NewDefaultCSCaseEntry.Queue.Mandatory= localDefaultCSCaseEntry.Queue.Mandatory;
        NewDefaultCSCaseEntry.Queue.OptionListId= localDefaultCSCaseEntry.Queue.OptionListId;
        NewDefaultCSCaseEntry.Queue.ResourceId= localDefaultCSCaseEntry.Queue.ResourceId;
        NewDefaultCSCaseEntry.Queue.Modifiable= localDefaultCSCaseEntry.Queue.Modifiable;
        NewDefaultCSCaseEntry.Queue.FieldLabel= localDefaultCSCaseEntry.Queue.FieldLabel;
        NewDefaultCSCaseEntry.Queue.FieldName= localDefaultCSCaseEntry.Queue.FieldName;
        NewDefaultCSCaseEntry.Queue.Tag= localDefaultCSCaseEntry.Queue.Tag;
        // Category is a whole-number block. Nothing here verifies that Category.Value falls within
        // its own limits or matches any option list.
        NewDefaultCSCaseEntry.Category.Value= localDefaultCSCaseEntry.Category.Value;
        NewDefaultCSCaseEntry.Category.MaximumValue= localDefaultCSCaseEntry.Category.MaximumValue;
        NewDefaultCSCaseEntry.Category.MinimumValue= localDefaultCSCaseEntry.Category.MinimumValue;
        NewDefaultCSCaseEntry.Category.Key= localDefaultCSCaseEntry.Category.Key;
        NewDefaultCSCaseEntry.Category.OptionListDefined= localDefaultCSCaseEntry.Category.OptionListDefined;
        NewDefaultCSCaseEntry.Category.OptionListExclusive= localDefaultCSCaseEntry.Category.OptionListExclusive;
        NewDefaultCSCaseEntry.Category.Mandatory= localDefaultCSCaseEntry.Category.Mandatory;
        NewDefaultCSCaseEntry.Category.OptionListId= localDefaultCSCaseEntry.Category.OptionListId;
        NewDefaultCSCaseEntry.Category.ResourceId= localDefaultCSCaseEntry.Category.ResourceId;
        NewDefaultCSCaseEntry.Category.Modifiable= localDefaultCSCaseEntry.Category.Modifiable;
        NewDefaultCSCaseEntry.Category.FieldLabel= localDefaultCSCaseEntry.Category.FieldLabel;
        NewDefaultCSCaseEntry.Category.FieldName= localDefaultCSCaseEntry.Category.FieldName;
        NewDefaultCSCaseEntry.Category.Tag= localDefaultCSCaseEntry.Category.Tag;
        // Product ends at Tag like every other block. ProductName is handled separately in the
        // text shape.
        NewDefaultCSCaseEntry.Product.Value= localDefaultCSCaseEntry.Product.Value;
        NewDefaultCSCaseEntry.Product.MaximumValue= localDefaultCSCaseEntry.Product.MaximumValue;
        NewDefaultCSCaseEntry.Product.MinimumValue= localDefaultCSCaseEntry.Product.MinimumValue;
        NewDefaultCSCaseEntry.Product.Key= localDefaultCSCaseEntry.Product.Key;
        NewDefaultCSCaseEntry.Product.OptionListDefined= localDefaultCSCaseEntry.Product.OptionListDefined;
        NewDefaultCSCaseEntry.Product.OptionListExclusive= localDefaultCSCaseEntry.Product.OptionListExclusive;
        NewDefaultCSCaseEntry.Product.Mandatory= localDefaultCSCaseEntry.Product.Mandatory;
        NewDefaultCSCaseEntry.Product.OptionListId= localDefaultCSCaseEntry.Product.OptionListId;
        NewDefaultCSCaseEntry.Product.ResourceId= localDefaultCSCaseEntry.Product.ResourceId;
        NewDefaultCSCaseEntry.Product.Modifiable= localDefaultCSCaseEntry.Product.Modifiable;
        NewDefaultCSCaseEntry.Product.FieldLabel= localDefaultCSCaseEntry.Product.FieldLabel;
        NewDefaultCSCaseEntry.Product.FieldName= localDefaultCSCaseEntry.Product.FieldName;
        NewDefaultCSCaseEntry.Product.Tag= localDefaultCSCaseEntry.Product.Tag;
        // FeeType is the last whole-number block of this run. Unlike Fee it has no DecimalPlaces,
        // because it uses the whole-number shape, not the decimal one.
        NewDefaultCSCaseEntry.FeeType.Value= localDefaultCSCaseEntry.FeeType.Value;
        NewDefaultCSCaseEntry.FeeType.MaximumValue= localDefaultCSCaseEntry.FeeType.MaximumValue;
        NewDefaultCSCaseEntry.FeeType.MinimumValue= localDefaultCSCaseEntry.FeeType.MinimumValue;
        NewDefaultCSCaseEntry.FeeType.Key= localDefaultCSCaseEntry.FeeType.Key;
        NewDefaultCSCaseEntry.FeeType.OptionListDefined= localDefaultCSCaseEntry.FeeType.OptionListDefined;
        NewDefaultCSCaseEntry.FeeType.OptionListExclusive= localDefaultCSCaseEntry.FeeType.OptionListExclusive;
        NewDefaultCSCaseEntry.FeeType.Mandatory= localDefaultCSCaseEntry.FeeType.Mandatory;
        NewDefaultCSCaseEntry.FeeType.OptionListId= localDefaultCSCaseEntry.FeeType.OptionListId;
        NewDefaultCSCaseEntry.FeeType.ResourceId= localDefaultCSCaseEntry.FeeType.ResourceId;
        NewDefaultCSCaseEntry.FeeType.Modifiable= localDefaultCSCaseEntry.FeeType.Modifiable;
        NewDefaultCSCaseEntry.FeeType.FieldLabel= localDefaultCSCaseEntry.FeeType.FieldLabel;
        NewDefaultCSCaseEntry.FeeType.FieldName= localDefaultCSCaseEntry.FeeType.FieldName;
        NewDefaultCSCaseEntry.FeeType.Tag= localDefaultCSCaseEntry.FeeType.Tag;
        // TypeName begins the run of text-shape Name blocks. Their order (Type, Reason, Origin,
        // Queue, Product, Category, FeeType) differs from the whole-number run above, where
        // Category comes before Product. This has no effect, since each assignment touches only
        // its own field object.
        NewDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.TypeName.MustBeUserKey= localDefaultCSCaseEntry.TypeName.MustBeUserKey;
        NewDefaultCSCaseEntry.TypeName.MaximumCharacters= localDefaultCSCaseEntry.TypeName.MaximumCharacters;
        NewDefaultCSCaseEntry.TypeName.MinimumCharacters= localDefaultCSCaseEntry.TypeName.MinimumCharacters;
        // TypeName.Value comes from the local TypeName and is not looked up from Type.Value. If
        // the two disagree on the server object, they disagree on the returned one too.
        NewDefaultCSCaseEntry.TypeName.Value= localDefaultCSCaseEntry.TypeName.Value;
        NewDefaultCSCaseEntry.TypeName.Key= localDefaultCSCaseEntry.TypeName.Key;
        NewDefaultCSCaseEntry.TypeName.OptionListDefined= localDefaultCSCaseEntry.TypeName.OptionListDefined;
        NewDefaultCSCaseEntry.TypeName.OptionListExclusive= localDefaultCSCaseEntry.TypeName.OptionListExclusive;
        NewDefaultCSCaseEntry.TypeName.Mandatory= localDefaultCSCaseEntry.TypeName.Mandatory;
        NewDefaultCSCaseEntry.TypeName.OptionListId= localDefaultCSCaseEntry.TypeName.OptionListId;
        NewDefaultCSCaseEntry.TypeName.ResourceId= localDefaultCSCaseEntry.TypeName.ResourceId;
        NewDefaultCSCaseEntry.TypeName.Modifiable= localDefaultCSCaseEntry.TypeName.Modifiable;
        NewDefaultCSCaseEntry.TypeName.FieldLabel= localDefaultCSCaseEntry.TypeName.FieldLabel;
        NewDefaultCSCaseEntry.TypeName.FieldName= localDefaultCSCaseEntry.TypeName.FieldName;
        NewDefaultCSCaseEntry.TypeName.Tag= localDefaultCSCaseEntry.TypeName.Tag;
        // ReasonName repeats the text-shape order of fifteen assignments. Its Value is not
        // computed from Reason, so the returned pair holds whatever combination the local entry
        // has.
        NewDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ReasonName.MustBeUserKey= localDefaultCSCaseEntry.ReasonName.MustBeUserKey;
        NewDefaultCSCaseEntry.ReasonName.MaximumCharacters= localDefaultCSCaseEntry.ReasonName.MaximumCharacters;
        NewDefaultCSCaseEntry.ReasonName.MinimumCharacters= localDefaultCSCaseEntry.ReasonName.MinimumCharacters;
        NewDefaultCSCaseEntry.ReasonName.Value= localDefaultCSCaseEntry.ReasonName.Value;
        NewDefaultCSCaseEntry.ReasonName.Key= localDefaultCSCaseEntry.ReasonName.Key;
        NewDefaultCSCaseEntry.ReasonName.OptionListDefined= localDefaultCSCaseEntry.ReasonName.OptionListDefined;
        NewDefaultCSCaseEntry.ReasonName.OptionListExclusive= localDefaultCSCaseEntry.ReasonName.OptionListExclusive;
        NewDefaultCSCaseEntry.ReasonName.Mandatory= localDefaultCSCaseEntry.ReasonName.Mandatory;
        NewDefaultCSCaseEntry.ReasonName.OptionListId= localDefaultCSCaseEntry.ReasonName.OptionListId;
        NewDefaultCSCaseEntry.ReasonName.ResourceId= localDefaultCSCaseEntry.ReasonName.ResourceId;
        NewDefaultCSCaseEntry.ReasonName.Modifiable= localDefaultCSCaseEntry.ReasonName.Modifiable;
        NewDefaultCSCaseEntry.ReasonName.FieldLabel= localDefaultCSCaseEntry.ReasonName.FieldLabel;
        NewDefaultCSCaseEntry.ReasonName.FieldName= localDefaultCSCaseEntry.ReasonName.FieldName;
        NewDefaultCSCaseEntry.ReasonName.Tag= localDefaultCSCaseEntry.ReasonName.Tag;
        // OriginName is copied in the text shape, independent of the whole-number Origin block
        // earlier in the try.
        NewDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.OriginName.MustBeUserKey= localDefaultCSCaseEntry.OriginName.MustBeUserKey;
        NewDefaultCSCaseEntry.OriginName.MaximumCharacters= localDefaultCSCaseEntry.OriginName.MaximumCharacters;
        NewDefaultCSCaseEntry.OriginName.MinimumCharacters= localDefaultCSCaseEntry.OriginName.MinimumCharacters;
        NewDefaultCSCaseEntry.OriginName.Value= localDefaultCSCaseEntry.OriginName.Value;
        NewDefaultCSCaseEntry.OriginName.Key= localDefaultCSCaseEntry.OriginName.Key;
        NewDefaultCSCaseEntry.OriginName.OptionListDefined= localDefaultCSCaseEntry.OriginName.OptionListDefined;
        NewDefaultCSCaseEntry.OriginName.OptionListExclusive= localDefaultCSCaseEntry.OriginName.OptionListExclusive;
        NewDefaultCSCaseEntry.OriginName.Mandatory= localDefaultCSCaseEntry.OriginName.Mandatory;
        NewDefaultCSCaseEntry.OriginName.OptionListId= localDefaultCSCaseEntry.OriginName.OptionListId;
        NewDefaultCSCaseEntry.OriginName.ResourceId= localDefaultCSCaseEntry.OriginName.ResourceId;
        NewDefaultCSCaseEntry.OriginName.Modifiable= localDefaultCSCaseEntry.OriginName.Modifiable;
        NewDefaultCSCaseEntry.OriginName.FieldLabel= localDefaultCSCaseEntry.OriginName.FieldLabel;
        NewDefaultCSCaseEntry.OriginName.FieldName= localDefaultCSCaseEntry.OriginName.FieldName;
        NewDefaultCSCaseEntry.OriginName.Tag= localDefaultCSCaseEntry.OriginName.Tag;
        // QueueName's fifteen assignments follow the same text-shape order, with MaximumCharacters
        // and MinimumCharacters preceding Value.
        NewDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.QueueName.MustBeUserKey= localDefaultCSCaseEntry.QueueName.MustBeUserKey;
        NewDefaultCSCaseEntry.QueueName.MaximumCharacters= localDefaultCSCaseEntry.QueueName.MaximumCharacters;
        NewDefaultCSCaseEntry.QueueName.MinimumCharacters= localDefaultCSCaseEntry.QueueName.MinimumCharacters;
        NewDefaultCSCaseEntry.QueueName.Value= localDefaultCSCaseEntry.QueueName.Value;
        NewDefaultCSCaseEntry.QueueName.Key= localDefaultCSCaseEntry.QueueName.Key;
        NewDefaultCSCaseEntry.QueueName.OptionListDefined= localDefaultCSCaseEntry.QueueName.OptionListDefined;
        NewDefaultCSCaseEntry.QueueName.OptionListExclusive= localDefaultCSCaseEntry.QueueName.OptionListExclusive;
        NewDefaultCSCaseEntry.QueueName.Mandatory= localDefaultCSCaseEntry.QueueName.Mandatory;
        NewDefaultCSCaseEntry.QueueName.OptionListId= localDefaultCSCaseEntry.QueueName.OptionListId;
        NewDefaultCSCaseEntry.QueueName.ResourceId= localDefaultCSCaseEntry.QueueName.ResourceId;
        NewDefaultCSCaseEntry.QueueName.Modifiable= localDefaultCSCaseEntry.QueueName.Modifiable;
        NewDefaultCSCaseEntry.QueueName.FieldLabel= localDefaultCSCaseEntry.QueueName.FieldLabel;
        NewDefaultCSCaseEntry.QueueName.FieldName= localDefaultCSCaseEntry.QueueName.FieldName;
        NewDefaultCSCaseEntry.QueueName.Tag= localDefaultCSCaseEntry.QueueName.Tag;
        // ProductName is copied before CategoryName here, the opposite of Product and Category in
        // the whole-number run. The order of independent blocks does not change any result.
        NewDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ProductName.MustBeUserKey= localDefaultCSCaseEntry.ProductName.MustBeUserKey;
        NewDefaultCSCaseEntry.ProductName.MaximumCharacters= localDefaultCSCaseEntry.ProductName.MaximumCharacters;
        NewDefaultCSCaseEntry.ProductName.MinimumCharacters= localDefaultCSCaseEntry.ProductName.MinimumCharacters;
        NewDefaultCSCaseEntry.ProductName.Value= localDefaultCSCaseEntry.ProductName.Value;
        NewDefaultCSCaseEntry.ProductName.Key= localDefaultCSCaseEntry.ProductName.Key;
        NewDefaultCSCaseEntry.ProductName.OptionListDefined= localDefaultCSCaseEntry.ProductName.OptionListDefined;
        NewDefaultCSCaseEntry.ProductName.OptionListExclusive= localDefaultCSCaseEntry.ProductName.OptionListExclusive;
        NewDefaultCSCaseEntry.ProductName.Mandatory= localDefaultCSCaseEntry.ProductName.Mandatory;
        NewDefaultCSCaseEntry.ProductName.OptionListId= localDefaultCSCaseEntry.ProductName.OptionListId;
        NewDefaultCSCaseEntry.ProductName.ResourceId= localDefaultCSCaseEntry.ProductName.ResourceId;
        NewDefaultCSCaseEntry.ProductName.Modifiable= localDefaultCSCaseEntry.ProductName.Modifiable;
        NewDefaultCSCaseEntry.ProductName.FieldLabel= localDefaultCSCaseEntry.ProductName.FieldLabel;
        NewDefaultCSCaseEntry.ProductName.FieldName= localDefaultCSCaseEntry.ProductName.FieldName;
        NewDefaultCSCaseEntry.ProductName.Tag= localDefaultCSCaseEntry.ProductName.Tag;
        // CategoryName is a text-shape block. Example: MaximumCharacters 50 on the local field
        // becomes 50 on the returned field, with no link to Category's MaximumValue.
        NewDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.CategoryName.MustBeUserKey= localDefaultCSCaseEntry.CategoryName.MustBeUserKey;
        NewDefaultCSCaseEntry.CategoryName.MaximumCharacters= localDefaultCSCaseEntry.CategoryName.MaximumCharacters;
        NewDefaultCSCaseEntry.CategoryName.MinimumCharacters= localDefaultCSCaseEntry.CategoryName.MinimumCharacters;
        NewDefaultCSCaseEntry.CategoryName.Value= localDefaultCSCaseEntry.CategoryName.Value;
        NewDefaultCSCaseEntry.CategoryName.Key= localDefaultCSCaseEntry.CategoryName.Key;
        NewDefaultCSCaseEntry.CategoryName.OptionListDefined= localDefaultCSCaseEntry.CategoryName.OptionListDefined;
        NewDefaultCSCaseEntry.CategoryName.OptionListExclusive= localDefaultCSCaseEntry.CategoryName.OptionListExclusive;
        NewDefaultCSCaseEntry.CategoryName.Mandatory= localDefaultCSCaseEntry.CategoryName.Mandatory;
        NewDefaultCSCaseEntry.CategoryName.OptionListId= localDefaultCSCaseEntry.CategoryName.OptionListId;
        NewDefaultCSCaseEntry.CategoryName.ResourceId= localDefaultCSCaseEntry.CategoryName.ResourceId;
        NewDefaultCSCaseEntry.CategoryName.Modifiable= localDefaultCSCaseEntry.CategoryName.Modifiable;
        NewDefaultCSCaseEntry.CategoryName.FieldLabel= localDefaultCSCaseEntry.CategoryName.FieldLabel;
        NewDefaultCSCaseEntry.CategoryName.FieldName= localDefaultCSCaseEntry.CategoryName.FieldName;
        NewDefaultCSCaseEntry.CategoryName.Tag= localDefaultCSCaseEntry.CategoryName.Tag;
        // FeeTypeName completes the Name counterparts of the nine whole-number blocks. Each of
        // those nine now has both a whole-number block and a text-shape block on the returned
        // entry.
        NewDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.FeeTypeName.MustBeUserKey= localDefaultCSCaseEntry.FeeTypeName.MustBeUserKey;
        NewDefaultCSCaseEntry.FeeTypeName.MaximumCharacters= localDefaultCSCaseEntry.FeeTypeName.MaximumCharacters;
        NewDefaultCSCaseEntry.FeeTypeName.MinimumCharacters= localDefaultCSCaseEntry.FeeTypeName.MinimumCharacters;
        NewDefaultCSCaseEntry.FeeTypeName.Value= localDefaultCSCaseEntry.FeeTypeName.Value;
        NewDefaultCSCaseEntry.FeeTypeName.Key= localDefaultCSCaseEntry.FeeTypeName.Key;
        NewDefaultCSCaseEntry.FeeTypeName.OptionListDefined= localDefaultCSCaseEntry.FeeTypeName.OptionListDefined;
        NewDefaultCSCaseEntry.FeeTypeName.OptionListExclusive= localDefaultCSCaseEntry.FeeTypeName.OptionListExclusive;
        NewDefaultCSCaseEntry.FeeTypeName.Mandatory= localDefaultCSCaseEntry.FeeTypeName.Mandatory;
        NewDefaultCSCaseEntry.FeeTypeName.OptionListId= localDefaultCSCaseEntry.FeeTypeName.OptionListId;
        NewDefaultCSCaseEntry.FeeTypeName.ResourceId= localDefaultCSCaseEntry.FeeTypeName.ResourceId;
        NewDefaultCSCaseEntry.FeeTypeName.Modifiable= localDefaultCSCaseEntry.FeeTypeName.Modifiable;
        NewDefaultCSCaseEntry.FeeTypeName.FieldLabel= localDefaultCSCaseEntry.FeeTypeName.FieldLabel;
        NewDefaultCSCaseEntry.FeeTypeName.FieldName= localDefaultCSCaseEntry.FeeTypeName.FieldName;
        NewDefaultCSCaseEntry.FeeTypeName.Tag= localDefaultCSCaseEntry.FeeTypeName.Tag;
        // ParentName is a text-shape field object. The entry-level ParentKey is assigned
        // separately as a single member near the end of the method, not through this block.
        NewDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ParentName.MustBeUserKey= localDefaultCSCaseEntry.ParentName.MustBeUserKey;
        NewDefaultCSCaseEntry.ParentName.MaximumCharacters= localDefaultCSCaseEntry.ParentName.MaximumCharacters;
        NewDefaultCSCaseEntry.ParentName.MinimumCharacters= localDefaultCSCaseEntry.ParentName.MinimumCharacters;
        NewDefaultCSCaseEntry.ParentName.Value= localDefaultCSCaseEntry.ParentName.Value;
        NewDefaultCSCaseEntry.ParentName.Key= localDefaultCSCaseEntry.ParentName.Key;
        NewDefaultCSCaseEntry.ParentName.OptionListDefined= localDefaultCSCaseEntry.ParentName.OptionListDefined;
        NewDefaultCSCaseEntry.ParentName.OptionListExclusive= localDefaultCSCaseEntry.ParentName.OptionListExclusive;
        NewDefaultCSCaseEntry.ParentName.Mandatory= localDefaultCSCaseEntry.ParentName.Mandatory;
        NewDefaultCSCaseEntry.ParentName.OptionListId= localDefaultCSCaseEntry.ParentName.OptionListId;
        NewDefaultCSCaseEntry.ParentName.ResourceId= localDefaultCSCaseEntry.ParentName.ResourceId;
        NewDefaultCSCaseEntry.ParentName.Modifiable= localDefaultCSCaseEntry.ParentName.Modifiable;
        NewDefaultCSCaseEntry.ParentName.FieldLabel= localDefaultCSCaseEntry.ParentName.FieldLabel;
        NewDefaultCSCaseEntry.ParentName.FieldName= localDefaultCSCaseEntry.ParentName.FieldName;
        NewDefaultCSCaseEntry.ParentName.Tag= localDefaultCSCaseEntry.ParentName.Tag;
        // ContactName pairs with the ContactKey block further up. Both are text shape, and neither
        // is filled from the other.
        NewDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ContactName.MustBeUserKey= localDefaultCSCaseEntry.ContactName.MustBeUserKey;
        NewDefaultCSCaseEntry.ContactName.MaximumCharacters= localDefaultCSCaseEntry.ContactName.MaximumCharacters;
        NewDefaultCSCaseEntry.ContactName.MinimumCharacters= localDefaultCSCaseEntry.ContactName.MinimumCharacters;
        NewDefaultCSCaseEntry.ContactName.Value= localDefaultCSCaseEntry.ContactName.Value;
        NewDefaultCSCaseEntry.ContactName.Key= localDefaultCSCaseEntry.ContactName.Key;
        NewDefaultCSCaseEntry.ContactName.OptionListDefined= localDefaultCSCaseEntry.ContactName.OptionListDefined;
        NewDefaultCSCaseEntry.ContactName.OptionListExclusive= localDefaultCSCaseEntry.ContactName.OptionListExclusive;
        NewDefaultCSCaseEntry.ContactName.Mandatory= localDefaultCSCaseEntry.ContactName.Mandatory;
        NewDefaultCSCaseEntry.ContactName.OptionListId= localDefaultCSCaseEntry.ContactName.OptionListId;
        NewDefaultCSCaseEntry.ContactName.ResourceId= localDefaultCSCaseEntry.ContactName.ResourceId;
        NewDefaultCSCaseEntry.ContactName.Modifiable= localDefaultCSCaseEntry.ContactName.Modifiable;
        NewDefaultCSCaseEntry.ContactName.FieldLabel= localDefaultCSCaseEntry.ContactName.FieldLabel;
        NewDefaultCSCaseEntry.ContactName.FieldName= localDefaultCSCaseEntry.ContactName.FieldName;
        NewDefaultCSCaseEntry.ContactName.Tag= localDefaultCSCaseEntry.ContactName.Tag;
        // SolutionName completes the three Solution fields. Its fifteen assignments close the run
        // of Name blocks before CaseAge.
        NewDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.SolutionName.MustBeUserKey= localDefaultCSCaseEntry.SolutionName.MustBeUserKey;
        NewDefaultCSCaseEntry.SolutionName.MaximumCharacters= localDefaultCSCaseEntry.SolutionName.MaximumCharacters;
        NewDefaultCSCaseEntry.SolutionName.MinimumCharacters= localDefaultCSCaseEntry.SolutionName.MinimumCharacters;
        NewDefaultCSCaseEntry.SolutionName.Value= localDefaultCSCaseEntry.SolutionName.Value;
        NewDefaultCSCaseEntry.SolutionName.Key= localDefaultCSCaseEntry.SolutionName.Key;
        NewDefaultCSCaseEntry.SolutionName.OptionListDefined= localDefaultCSCaseEntry.SolutionName.OptionListDefined;
        NewDefaultCSCaseEntry.SolutionName.OptionListExclusive= localDefaultCSCaseEntry.SolutionName.OptionListExclusive;
        NewDefaultCSCaseEntry.SolutionName.Mandatory= localDefaultCSCaseEntry.SolutionName.Mandatory;
        NewDefaultCSCaseEntry.SolutionName.OptionListId= localDefaultCSCaseEntry.SolutionName.OptionListId;
        NewDefaultCSCaseEntry.SolutionName.ResourceId= localDefaultCSCaseEntry.SolutionName.ResourceId;
        NewDefaultCSCaseEntry.SolutionName.Modifiable= localDefaultCSCaseEntry.SolutionName.Modifiable;
        NewDefaultCSCaseEntry.SolutionName.FieldLabel= localDefaultCSCaseEntry.SolutionName.FieldLabel;
        NewDefaultCSCaseEntry.SolutionName.FieldName= localDefaultCSCaseEntry.SolutionName.FieldName;
        NewDefaultCSCaseEntry.SolutionName.Tag= localDefaultCSCaseEntry.SolutionName.Tag;
        // CaseAge is copied in the text shape. CaseAgeMinutes, next, is a separate whole-number
        // block, and this method does not convert one into the other.
        NewDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey= localDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.CaseAge.MustBeUserKey= localDefaultCSCaseEntry.CaseAge.MustBeUserKey;
        NewDefaultCSCaseEntry.CaseAge.MaximumCharacters= localDefaultCSCaseEntry.CaseAge.MaximumCharacters;
        NewDefaultCSCaseEntry.CaseAge.MinimumCharacters= localDefaultCSCaseEntry.CaseAge.MinimumCharacters;
        NewDefaultCSCaseEntry.CaseAge.Value= localDefaultCSCaseEntry.CaseAge.Value;
        NewDefaultCSCaseEntry.CaseAge.Key= localDefaultCSCaseEntry.CaseAge.Key;
        NewDefaultCSCaseEntry.CaseAge.OptionListDefined= localDefaultCSCaseEntry.CaseAge.OptionListDefined;
        NewDefaultCSCaseEntry.CaseAge.OptionListExclusive= localDefaultCSCaseEntry.CaseAge.OptionListExclusive;
        NewDefaultCSCaseEntry.CaseAge.Mandatory= localDefaultCSCaseEntry.CaseAge.Mandatory;
        NewDefaultCSCaseEntry.CaseAge.OptionListId= localDefaultCSCaseEntry.CaseAge.OptionListId;
        NewDefaultCSCaseEntry.CaseAge.ResourceId= localDefaultCSCaseEntry.CaseAge.ResourceId;
        NewDefaultCSCaseEntry.CaseAge.Modifiable= localDefaultCSCaseEntry.CaseAge.Modifiable;
        NewDefaultCSCaseEntry.CaseAge.FieldLabel= localDefaultCSCaseEntry.CaseAge.FieldLabel;
        NewDefaultCSCaseEntry.CaseAge.FieldName= localDefaultCSCaseEntry.CaseAge.FieldName;
        NewDefaultCSCaseEntry.CaseAge.Tag= localDefaultCSCaseEntry.CaseAge.Tag;
        // Example: a local CaseAgeMinutes with Value 90 comes back as 90 whatever CaseAge holds,
        // since the two blocks are copied independently.
        NewDefaultCSCaseEntry.CaseAgeMinutes.Value= localDefaultCSCaseEntry.CaseAgeMinutes.Value;
        NewDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue= localDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue;
        NewDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue= localDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue;
        NewDefaultCSCaseEntry.CaseAgeMinutes.Key= localDefaultCSCaseEntry.CaseAgeMinutes.Key;
        NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined= localDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined;
        NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive= localDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive;
        NewDefaultCSCaseEntry.CaseAgeMinutes.Mandatory= localDefaultCSCaseEntry.CaseAgeMinutes.Mandatory;
        NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListId= localDefaultCSCaseEntry.CaseAgeMinutes.OptionListId;
        NewDefaultCSCaseEntry.CaseAgeMinutes.ResourceId= localDefaultCSCaseEntry.CaseAgeMinutes.ResourceId;
        NewDefaultCSCaseEntry.CaseAgeMinutes.Modifiable= localDefaultCSCaseEntry.CaseAgeMinutes.Modifiable;
        NewDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel= localDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel;
        NewDefaultCSCaseEntry.CaseAgeMinutes.FieldName= localDefaultCSCaseEntry.CaseAgeMinutes.FieldName;
        NewDefaultCSCaseEntry.CaseAgeMinutes.Tag= localDefaultCSCaseEntry.CaseAgeMinutes.Tag;
        // ElapsedTime follows the text shape, like CaseAge. It is paired by name with
        // ElapsedMinutes but shares no values with it in this code.
        NewDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey= localDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.ElapsedTime.MustBeUserKey= localDefaultCSCaseEntry.ElapsedTime.MustBeUserKey;
        NewDefaultCSCaseEntry.ElapsedTime.MaximumCharacters= localDefaultCSCaseEntry.ElapsedTime.MaximumCharacters;
        NewDefaultCSCaseEntry.ElapsedTime.MinimumCharacters= localDefaultCSCaseEntry.ElapsedTime.MinimumCharacters;
        NewDefaultCSCaseEntry.ElapsedTime.Value= localDefaultCSCaseEntry.ElapsedTime.Value;
        NewDefaultCSCaseEntry.ElapsedTime.Key= localDefaultCSCaseEntry.ElapsedTime.Key;
        NewDefaultCSCaseEntry.ElapsedTime.OptionListDefined= localDefaultCSCaseEntry.ElapsedTime.OptionListDefined;
        NewDefaultCSCaseEntry.ElapsedTime.OptionListExclusive= localDefaultCSCaseEntry.ElapsedTime.OptionListExclusive;
        NewDefaultCSCaseEntry.ElapsedTime.Mandatory= localDefaultCSCaseEntry.ElapsedTime.Mandatory;
        NewDefaultCSCaseEntry.ElapsedTime.OptionListId= localDefaultCSCaseEntry.ElapsedTime.OptionListId;
        NewDefaultCSCaseEntry.ElapsedTime.ResourceId= localDefaultCSCaseEntry.ElapsedTime.ResourceId;
        NewDefaultCSCaseEntry.ElapsedTime.Modifiable= localDefaultCSCaseEntry.ElapsedTime.Modifiable;
        NewDefaultCSCaseEntry.ElapsedTime.FieldLabel= localDefaultCSCaseEntry.ElapsedTime.FieldLabel;
        NewDefaultCSCaseEntry.ElapsedTime.FieldName= localDefaultCSCaseEntry.ElapsedTime.FieldName;
        NewDefaultCSCaseEntry.ElapsedTime.Tag= localDefaultCSCaseEntry.ElapsedTime.Tag;
        // ElapsedMinutes is the last whole-number block of the method. Its Value, MaximumValue and
        // MinimumValue are copied in the usual order.
        NewDefaultCSCaseEntry.ElapsedMinutes.Value= localDefaultCSCaseEntry.ElapsedMinutes.Value;
        NewDefaultCSCaseEntry.ElapsedMinutes.MaximumValue= localDefaultCSCaseEntry.ElapsedMinutes.MaximumValue;
        NewDefaultCSCaseEntry.ElapsedMinutes.MinimumValue= localDefaultCSCaseEntry.ElapsedMinutes.MinimumValue;
        NewDefaultCSCaseEntry.ElapsedMinutes.Key= localDefaultCSCaseEntry.ElapsedMinutes.Key;
        NewDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined= localDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined;
        NewDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive= localDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive;
        NewDefaultCSCaseEntry.ElapsedMinutes.Mandatory= localDefaultCSCaseEntry.ElapsedMinutes.Mandatory;
        NewDefaultCSCaseEntry.ElapsedMinutes.OptionListId= localDefaultCSCaseEntry.ElapsedMinutes.OptionListId;
        NewDefaultCSCaseEntry.ElapsedMinutes.ResourceId= localDefaultCSCaseEntry.ElapsedMinutes.ResourceId;
        NewDefaultCSCaseEntry.ElapsedMinutes.Modifiable= localDefaultCSCaseEntry.ElapsedMinutes.Modifiable;
        NewDefaultCSCaseEntry.ElapsedMinutes.FieldLabel= localDefaultCSCaseEntry.ElapsedMinutes.FieldLabel;
        NewDefaultCSCaseEntry.ElapsedMinutes.FieldName= localDefaultCSCaseEntry.ElapsedMinutes.FieldName;
        NewDefaultCSCaseEntry.ElapsedMinutes.Tag= localDefaultCSCaseEntry.ElapsedMinutes.Tag;
        // PriorityName, SeverityName and StatusName are the last three text-shape blocks. Each is
        // copied separately from its whole-number counterpart, Priority, Severity or Status.
        NewDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.PriorityName.MustBeUserKey= localDefaultCSCaseEntry.PriorityName.MustBeUserKey;
        NewDefaultCSCaseEntry.PriorityName.MaximumCharacters= localDefaultCSCaseEntry.PriorityName.MaximumCharacters;
        NewDefaultCSCaseEntry.PriorityName.MinimumCharacters= localDefaultCSCaseEntry.PriorityName.MinimumCharacters;
        NewDefaultCSCaseEntry.PriorityName.Value= localDefaultCSCaseEntry.PriorityName.Value;
        NewDefaultCSCaseEntry.PriorityName.Key= localDefaultCSCaseEntry.PriorityName.Key;
        NewDefaultCSCaseEntry.PriorityName.OptionListDefined= localDefaultCSCaseEntry.PriorityName.OptionListDefined;
        NewDefaultCSCaseEntry.PriorityName.OptionListExclusive= localDefaultCSCaseEntry.PriorityName.OptionListExclusive;
        NewDefaultCSCaseEntry.PriorityName.Mandatory= localDefaultCSCaseEntry.PriorityName.Mandatory;
        NewDefaultCSCaseEntry.PriorityName.OptionListId= localDefaultCSCaseEntry.PriorityName.OptionListId;
        NewDefaultCSCaseEntry.PriorityName.ResourceId= localDefaultCSCaseEntry.PriorityName.ResourceId;
        NewDefaultCSCaseEntry.PriorityName.Modifiable= localDefaultCSCaseEntry.PriorityName.Modifiable;
        NewDefaultCSCaseEntry.PriorityName.FieldLabel= localDefaultCSCaseEntry.PriorityName.FieldLabel;
        NewDefaultCSCaseEntry.PriorityName.FieldName= localDefaultCSCaseEntry.PriorityName.FieldName;
        NewDefaultCSCaseEntry.PriorityName.Tag= localDefaultCSCaseEntry.PriorityName.Tag;
        // SeverityName's fifteen assignments run in the same order as PriorityName's, from
        // MustBeUserOrGroupKey to Tag.
        NewDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.SeverityName.MustBeUserKey= localDefaultCSCaseEntry.SeverityName.MustBeUserKey;
        NewDefaultCSCaseEntry.SeverityName.MaximumCharacters= localDefaultCSCaseEntry.SeverityName.MaximumCharacters;
        NewDefaultCSCaseEntry.SeverityName.MinimumCharacters= localDefaultCSCaseEntry.SeverityName.MinimumCharacters;
        NewDefaultCSCaseEntry.SeverityName.Value= localDefaultCSCaseEntry.SeverityName.Value;
        NewDefaultCSCaseEntry.SeverityName.Key= localDefaultCSCaseEntry.SeverityName.Key;
        NewDefaultCSCaseEntry.SeverityName.OptionListDefined= localDefaultCSCaseEntry.SeverityName.OptionListDefined;
        NewDefaultCSCaseEntry.SeverityName.OptionListExclusive= localDefaultCSCaseEntry.SeverityName.OptionListExclusive;
        NewDefaultCSCaseEntry.SeverityName.Mandatory= localDefaultCSCaseEntry.SeverityName.Mandatory;
        NewDefaultCSCaseEntry.SeverityName.OptionListId= localDefaultCSCaseEntry.SeverityName.OptionListId;
        NewDefaultCSCaseEntry.SeverityName.ResourceId= localDefaultCSCaseEntry.SeverityName.ResourceId;
        NewDefaultCSCaseEntry.SeverityName.Modifiable= localDefaultCSCaseEntry.SeverityName.Modifiable;
        NewDefaultCSCaseEntry.SeverityName.FieldLabel= localDefaultCSCaseEntry.SeverityName.FieldLabel;
        NewDefaultCSCaseEntry.SeverityName.FieldName= localDefaultCSCaseEntry.SeverityName.FieldName;
        NewDefaultCSCaseEntry.SeverityName.Tag= localDefaultCSCaseEntry.SeverityName.Tag;
        // StatusName is the 51st and final field block. After its Tag, only the five entry-level
        // members remain.
        NewDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey= localDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey;
        NewDefaultCSCaseEntry.StatusName.MustBeUserKey= localDefaultCSCaseEntry.StatusName.MustBeUserKey;
        NewDefaultCSCaseEntry.StatusName.MaximumCharacters= localDefaultCSCaseEntry.StatusName.MaximumCharacters;
        NewDefaultCSCaseEntry.StatusName.MinimumCharacters= localDefaultCSCaseEntry.StatusName.MinimumCharacters;
        NewDefaultCSCaseEntry.StatusName.Value= localDefaultCSCaseEntry.StatusName.Value;
        NewDefaultCSCaseEntry.StatusName.Key= localDefaultCSCaseEntry.StatusName.Key;
        NewDefaultCSCaseEntry.StatusName.OptionListDefined= localDefaultCSCaseEntry.StatusName.OptionListDefined;
        NewDefaultCSCaseEntry.StatusName.OptionListExclusive= localDefaultCSCaseEntry.StatusName.OptionListExclusive;
        NewDefaultCSCaseEntry.StatusName.Mandatory= localDefaultCSCaseEntry.StatusName.Mandatory;
        NewDefaultCSCaseEntry.StatusName.OptionListId= localDefaultCSCaseEntry.StatusName.OptionListId;
        NewDefaultCSCaseEntry.StatusName.ResourceId= localDefaultCSCaseEntry.StatusName.ResourceId;
        NewDefaultCSCaseEntry.StatusName.Modifiable= localDefaultCSCaseEntry.StatusName.Modifiable;
        NewDefaultCSCaseEntry.StatusName.FieldLabel= localDefaultCSCaseEntry.StatusName.FieldLabel;
        NewDefaultCSCaseEntry.StatusName.FieldName= localDefaultCSCaseEntry.StatusName.FieldName;
        NewDefaultCSCaseEntry.StatusName.Tag= localDefaultCSCaseEntry.StatusName.Tag;
        // The last five assignments copy members of the entry itself, not properties of a field
        // object. Each is a single statement with no shape list. MonitoringUsers is assigned in
        // one statement, and no per-item work is done on it here.
        NewDefaultCSCaseEntry.MonitoringUsers= localDefaultCSCaseEntry.MonitoringUsers;
        // DataMachineName is taken straight from the local entry. The method does not read the
        // name of the machine it runs on.
        NewDefaultCSCaseEntry.DataMachineName= localDefaultCSCaseEntry.DataMachineName;
        // ParentKey is assigned at entry level and is separate from the ParentName field object
        // copied above.
        NewDefaultCSCaseEntry.ParentKey= localDefaultCSCaseEntry.ParentKey;
        // OwnerAddressBook is assigned in one statement, like the other entry-level members, and
        // is not examined here.
        NewDefaultCSCaseEntry.OwnerAddressBook= localDefaultCSCaseEntry.OwnerAddressBook;
        // Key is the last assignment of the try block. Once it completes, the method returns true
        // with errMsg still null.
        NewDefaultCSCaseEntry.Key= localDefaultCSCaseEntry.Key;
        }

        catch(Valraria.Data.MxException ex)
        {

            // Reached only for MxException. bReturnVal becomes false, but NewDefaultCSCaseEntry is
            // not reset. Example: after a failure inside the Fee block, the caller receives an
            // entry whose fields from CaseNumber up to the failing statement are filled, while the
            // rest keep their constructed values.
            bReturnVal = false;
            // A new ErrorMessage is created only here. Whenever the method returns, errMsg is
            // non-null exactly when the result is false.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the MxException's ErrorDetail and ErrorMessage
            // properties, not from Exception.Message. This block adds no stack trace to the
            // response.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        // This is the method's single exit point: true after a complete copy, false after an
        // MxException. Any other exception leaves the method before this line is reached.
        return bReturnVal;
    }
}
