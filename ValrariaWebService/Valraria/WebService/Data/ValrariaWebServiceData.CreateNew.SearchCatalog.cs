/*
 * Builds a default search catalog for a web-service client by constructing the library's
 * Valraria.Data.SearchCatalog and copying its state, member by member, into this namespace's
 * SearchCatalog. ASMX then serializes that copy back through the NewSearchCatalog out parameter.
 * Nothing is read from the request and nothing is written to storage, so every value the client
 * receives is what the library constructor produced. Control runs straight through one try block
 * in a fixed order: the library object, the web-service object, the field blocks, then four
 * top-level members. An MxException from the library becomes a false return with an ErrorMessage
 * holding the library's own text, while a true return means every assignment ran; all state lives
 * in locals and the two out parameters, none in the service instance.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

namespace Valraria.WebService.Data
{
    #region WEBSERVICE
    /// <summary>
    /// Provides access to the functions that can read and manipulate all of the objects present and available in Valraria Enterprise 11.
    /// </summary>
    [WebService (Namespace="Valraria.WebService.Data")]
	[WebServiceBinding (ConformsTo=WsiProfiles.BasicProfile1_1)]
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        #region --CreateNewSearchCatalog--
        /// <summary>
        /// Create a new search catalog
        /// </summary>
        /// <param name="NewSearchCatalog">If the new search catalog is successfully created, then this parameter will contain an object representing that new search catalog. This will be set to null on failure.</param>
        /// <param name="errMsg">If the new search catalog is not successfully created, then this parameter will contain an object that will detail the error message.</param>
        /// <returns>Returns true if the new search catalog was successfully created, false otherwise.</returns>
        [WebMethod]
        public bool CreateNewSearchCatalog (out SearchCatalog NewSearchCatalog, out ErrorMessage errMsg)
        {
            // Starts as true and is cleared only by the MxException handler, so any run that
            // finishes the copy reports success.
            bool success = true;
            // Both out parameters must be assigned before the method can return. Setting them here
            // leaves the catalog null when the Valraria.Data constructor on the first line of the
            // try block throws, and leaves the error message null on success.
            NewSearchCatalog = null;
            // With both out parameters set here, a normal return gives the caller one of two
            // outcomes: true with errMsg still null, or false with errMsg filled in by the
            // handler. No path sets a message and also returns true.
            errMsg = null;

            // Only Valraria.Data.MxException is caught below. Any other exception, such as a
            // NullReferenceException from a null sub-object, skips the handler and leaves the
            // method without a return value, so ASP.NET reports it to the caller as a SOAP fault
            // instead of an ErrorMessage.
            try
            {
                // The library object is built first and only read from. Its freshly constructed
                // fields are the defaults handed back to the caller. It is never saved here, so
                // calling this method stores nothing.
                Valraria.Data.SearchCatalog localChild = new Valraria.Data.SearchCatalog();

                // The unqualified SearchCatalog is the web-service type, not
                // Valraria.Data.SearchCatalog. C# resolves names in the enclosing namespace
                // Valraria.WebService.Data before types brought in by using directives. The
                // web-service type must be serializable by ASMX, which is why the library object
                // is not returned directly. This line and the copy below require its constructor
                // to create non-null Owner, ReadAccess, Name and the other field sub-objects. If
                // one is null, the assignment throws an exception that the handler below does not
                // catch.
                NewSearchCatalog = new SearchCatalog();
                // The copy is member by member and works in three shapes. Text fields such as
                // Owner, ReadAccess, Name and AssociatedColumnSetup carry 15 members each,
                // including the user or group key rules and the character limits. Numeric fields
                // such as MaximumNumberOfRecords and ModifyCurrentListOption carry 13, including
                // MinimumValue and MaximumValue. The Property flag fields carry 11, with no
                // limits. Counted up, 4 × 15 + 2 × 13 + 25 × 11 + 4 top-level members gives 365
                // assignments. A member added to either library type is not returned until a line
                // is added here.
                NewSearchCatalog.Owner.MustBeUserOrGroupKey = localChild.Owner.MustBeUserOrGroupKey;
                // The two key rules are copied as separate members. This code neither derives one
                // from the other nor checks them against each other, so the client receives the
                // pair exactly as the library object holds it.
                NewSearchCatalog.Owner.MustBeUserKey = localChild.Owner.MustBeUserKey;
                // MaximumCharacters and MinimumCharacters form a range and are copied together.
                // Any member left out of this list keeps whatever the web-service constructor gave
                // it, so dropping one end would hand the client a range built from two different
                // sources.
                NewSearchCatalog.Owner.MaximumCharacters = localChild.Owner.MaximumCharacters;
                NewSearchCatalog.Owner.MinimumCharacters = localChild.Owner.MinimumCharacters;
                // Owner.Value comes only from the library's freshly built object, never from the
                // request or the calling user. The owner a client sees is whatever that
                // constructor set, if anything.
                NewSearchCatalog.Owner.Value = localChild.Owner.Value;
                // Key is its own member beside Value. Both are copied without being compared, so
                // the client gets whatever pairing the library object held.
                NewSearchCatalog.Owner.Key = localChild.Owner.Key;
                // From Key to Tag, every block in all three shapes lists the same ten members in
                // the same order, starting with this option-list trio. Any block can therefore be
                // checked line by line against any other from here down.
                NewSearchCatalog.Owner.OptionListDefined = localChild.Owner.OptionListDefined;
                NewSearchCatalog.Owner.OptionListExclusive = localChild.Owner.OptionListExclusive;
                // Mandatory is passed through as a setting only. This method does not act on it,
                // and the catalog it returns is never checked for mandatory fields being filled.
                NewSearchCatalog.Owner.Mandatory = localChild.Owner.Mandatory;
                NewSearchCatalog.Owner.OptionListId = localChild.Owner.OptionListId;
                // ResourceId is copied as a plain value, and this method looks nothing up with it.
                NewSearchCatalog.Owner.ResourceId = localChild.Owner.ResourceId;
                // Modifiable is reported to the client but enforced nowhere in this method. The
                // method only writes to the new web-service object and never reads edits from a
                // caller.
                NewSearchCatalog.Owner.Modifiable = localChild.Owner.Modifiable;
                // FieldLabel and FieldName both come from the library object, so the service adds
                // no wording of its own to the labels a client may show.
                NewSearchCatalog.Owner.FieldLabel = localChild.Owner.FieldLabel;
                NewSearchCatalog.Owner.FieldName = localChild.Owner.FieldName;
                // Tag ends each of the 31 field blocks in every shape. A block that does not
                // finish on Tag is the first sign that one of its members was left out.
                NewSearchCatalog.Owner.Tag = localChild.Owner.Tag;
                // ReadAccess uses the same 15-member text-field shape as Owner. The same member
                // set has to be kept in step for every text field whenever one of them changes.
                NewSearchCatalog.ReadAccess.MustBeUserOrGroupKey = localChild.ReadAccess.MustBeUserOrGroupKey;
                // ReadAccess keeps its own MustBeUserKey and MustBeUserOrGroupKey rather than
                // sharing Owner's. Each field's rules must be copied from that field's own source,
                // never from a neighbouring block.
                NewSearchCatalog.ReadAccess.MustBeUserKey = localChild.ReadAccess.MustBeUserKey;
                NewSearchCatalog.ReadAccess.MaximumCharacters = localChild.ReadAccess.MaximumCharacters;
                // The minimum here is the library's value for ReadAccess specifically. For
                // example, if Owner allowed 1 to 50 characters and ReadAccess 0 to 20, each block
                // would carry its own range without either affecting the other.
                NewSearchCatalog.ReadAccess.MinimumCharacters = localChild.ReadAccess.MinimumCharacters;
                // ReadAccess.Value is the constructor's default, like Owner.Value, and is not
                // derived from any caller input. The access setting in the reply is therefore the
                // library's default.
                NewSearchCatalog.ReadAccess.Value = localChild.ReadAccess.Value;
                NewSearchCatalog.ReadAccess.Key = localChild.ReadAccess.Key;
                NewSearchCatalog.ReadAccess.OptionListDefined = localChild.ReadAccess.OptionListDefined;
                NewSearchCatalog.ReadAccess.OptionListExclusive = localChild.ReadAccess.OptionListExclusive;
                NewSearchCatalog.ReadAccess.Mandatory = localChild.ReadAccess.Mandatory;
                // OptionListId is copied even when OptionListDefined is false, because no line
                // here tests one member before copying another.
                NewSearchCatalog.ReadAccess.OptionListId = localChild.ReadAccess.OptionListId;
                NewSearchCatalog.ReadAccess.ResourceId = localChild.ReadAccess.ResourceId;
                NewSearchCatalog.ReadAccess.Modifiable = localChild.ReadAccess.Modifiable;
                NewSearchCatalog.ReadAccess.FieldLabel = localChild.ReadAccess.FieldLabel;
                NewSearchCatalog.ReadAccess.FieldName = localChild.ReadAccess.FieldName;
                // After this line, 30 of the 365 assignments have run: 15 for Owner and 15 for
                // ReadAccess.
                NewSearchCatalog.ReadAccess.Tag = localChild.ReadAccess.Tag;
                // Name arrives with the library's default value and character limits. A caller
                // filling in the catalog should keep the name length between MinimumCharacters and
                // MaximumCharacters as copied here.
                NewSearchCatalog.Name.MustBeUserOrGroupKey = localChild.Name.MustBeUserOrGroupKey;
                // Name carries the same two key rules as Owner. The copy is not tailored per field
                // and moves every member the text shape has.
                NewSearchCatalog.Name.MustBeUserKey = localChild.Name.MustBeUserKey;
                NewSearchCatalog.Name.MaximumCharacters = localChild.Name.MaximumCharacters;
                // Worked case: if the library gives Name a MinimumCharacters of 1 and a
                // MaximumCharacters of 50, a client receives exactly those two numbers, and a
                // 60-character name would fall outside the range they describe.
                NewSearchCatalog.Name.MinimumCharacters = localChild.Name.MinimumCharacters;
                // Name.Value is the library's default name. DisplayName is copied on its own line
                // at the end, so this method does not tie the two together.
                NewSearchCatalog.Name.Value = localChild.Name.Value;
                NewSearchCatalog.Name.Key = localChild.Name.Key;
                NewSearchCatalog.Name.OptionListDefined = localChild.Name.OptionListDefined;
                NewSearchCatalog.Name.OptionListExclusive = localChild.Name.OptionListExclusive;
                NewSearchCatalog.Name.Mandatory = localChild.Name.Mandatory;
                NewSearchCatalog.Name.OptionListId = localChild.Name.OptionListId;
                NewSearchCatalog.Name.ResourceId = localChild.Name.ResourceId;
                NewSearchCatalog.Name.Modifiable = localChild.Name.Modifiable;
                NewSearchCatalog.Name.FieldLabel = localChild.Name.FieldLabel;
                NewSearchCatalog.Name.FieldName = localChild.Name.FieldName;
                // After Name, 45 assignments have run, 15 for each of the three text blocks. The
                // numeric blocks that follow bring the total to 71.
                NewSearchCatalog.Name.Tag = localChild.Name.Tag;
                // MaximumNumberOfRecords is a numeric field. It copies MinimumValue and
                // MaximumValue in place of the character limits and the user or group key rules,
                // so it has 13 members instead of 15.
                NewSearchCatalog.MaximumNumberOfRecords.Value = localChild.MaximumNumberOfRecords.Value;
                // In the numeric shape, Value comes first and the two bounds sit between it and
                // Key, while text and flag blocks put Value directly before Key. Comparing blocks
                // across shapes has to go by member name until Key.
                NewSearchCatalog.MaximumNumberOfRecords.MaximumValue = localChild.MaximumNumberOfRecords.MaximumValue;
                // MaximumValue and MinimumValue bound MaximumNumberOfRecords. For example, bounds
                // of 1 and 500 would reach the client as those two numbers, and a request for 1000
                // records could be checked against them before sending.
                NewSearchCatalog.MaximumNumberOfRecords.MinimumValue = localChild.MaximumNumberOfRecords.MinimumValue;
                // From Key on, this block follows the same ten-member order, Key through Tag, as
                // the text blocks above.
                NewSearchCatalog.MaximumNumberOfRecords.Key = localChild.MaximumNumberOfRecords.Key;
                NewSearchCatalog.MaximumNumberOfRecords.OptionListDefined = localChild.MaximumNumberOfRecords.OptionListDefined;
                NewSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = localChild.MaximumNumberOfRecords.OptionListExclusive;
                // Mandatory for a numeric field is copied the same way as for text fields. Nothing
                // here fills in Value to satisfy it.
                NewSearchCatalog.MaximumNumberOfRecords.Mandatory = localChild.MaximumNumberOfRecords.Mandatory;
                NewSearchCatalog.MaximumNumberOfRecords.OptionListId = localChild.MaximumNumberOfRecords.OptionListId;
                NewSearchCatalog.MaximumNumberOfRecords.ResourceId = localChild.MaximumNumberOfRecords.ResourceId;
                // Modifiable for a numeric field is copied like the other members. This method
                // never reads input from the caller, so there is no edit for it to allow or
                // refuse.
                NewSearchCatalog.MaximumNumberOfRecords.Modifiable = localChild.MaximumNumberOfRecords.Modifiable;
                NewSearchCatalog.MaximumNumberOfRecords.FieldLabel = localChild.MaximumNumberOfRecords.FieldLabel;
                NewSearchCatalog.MaximumNumberOfRecords.FieldName = localChild.MaximumNumberOfRecords.FieldName;
                // The 13 members of MaximumNumberOfRecords bring the running count to 58.
                NewSearchCatalog.MaximumNumberOfRecords.Tag = localChild.MaximumNumberOfRecords.Tag;
                // ModifyCurrentListOption uses the same 13-member numeric shape as
                // MaximumNumberOfRecords, bounded by its own MinimumValue and MaximumValue.
                NewSearchCatalog.ModifyCurrentListOption.Value = localChild.ModifyCurrentListOption.Value;
                // ModifyCurrentListOption has its own MaximumValue, not shared with
                // MaximumNumberOfRecords. Copying the bounds from the other field would give the
                // client a range that belongs to a different setting.
                NewSearchCatalog.ModifyCurrentListOption.MaximumValue = localChild.ModifyCurrentListOption.MaximumValue;
                // Value and both bounds are copied without being compared. A Value outside
                // MinimumValue to MaximumValue in the library object would be passed on without
                // any check here.
                NewSearchCatalog.ModifyCurrentListOption.MinimumValue = localChild.ModifyCurrentListOption.MinimumValue;
                NewSearchCatalog.ModifyCurrentListOption.Key = localChild.ModifyCurrentListOption.Key;
                // OptionListDefined and OptionListExclusive are copied for a numeric field too.
                // Whether an option list applies is left to the values the library set.
                NewSearchCatalog.ModifyCurrentListOption.OptionListDefined = localChild.ModifyCurrentListOption.OptionListDefined;
                NewSearchCatalog.ModifyCurrentListOption.OptionListExclusive = localChild.ModifyCurrentListOption.OptionListExclusive;
                NewSearchCatalog.ModifyCurrentListOption.Mandatory = localChild.ModifyCurrentListOption.Mandatory;
                NewSearchCatalog.ModifyCurrentListOption.OptionListId = localChild.ModifyCurrentListOption.OptionListId;
                NewSearchCatalog.ModifyCurrentListOption.ResourceId = localChild.ModifyCurrentListOption.ResourceId;
                // Every line in this block names ModifyCurrentListOption on both sides of the
                // assignment. A block adapted from MaximumNumberOfRecords needs all 13 of its
                // lines renamed.
                NewSearchCatalog.ModifyCurrentListOption.Modifiable = localChild.ModifyCurrentListOption.Modifiable;
                NewSearchCatalog.ModifyCurrentListOption.FieldLabel = localChild.ModifyCurrentListOption.FieldLabel;
                NewSearchCatalog.ModifyCurrentListOption.FieldName = localChild.ModifyCurrentListOption.FieldName;
                // With ModifyCurrentListOption done, both numeric blocks have run, adding 26
                // assignments for a total of 71 so far.
                NewSearchCatalog.ModifyCurrentListOption.Tag = localChild.ModifyCurrentListOption.Tag;
                // This starts the Property flag fields. Each carries Value, Key, the option-list
                // settings, Mandatory, ResourceId, Modifiable, the label and name, and Tag, for 11
                // members, with no range or length limits. The address book entry group covers Or,
                // PromptValues, Contact, Individual, Company, NotLeadsOnly, LeadsOnly and
                // MyLeadsOnly, which is 8 fields or 88 assignments.
                NewSearchCatalog.PropertyAbEntryOr.Value = localChild.PropertyAbEntryOr.Value;
                // PropertyAbEntryOr gets no special treatment in the copy. Its Value reaches the
                // client as the library's default, like every other flag.
                NewSearchCatalog.PropertyAbEntryOr.Key = localChild.PropertyAbEntryOr.Key;
                NewSearchCatalog.PropertyAbEntryOr.OptionListDefined = localChild.PropertyAbEntryOr.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryOr.OptionListExclusive = localChild.PropertyAbEntryOr.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryOr.Mandatory = localChild.PropertyAbEntryOr.Mandatory;
                NewSearchCatalog.PropertyAbEntryOr.OptionListId = localChild.PropertyAbEntryOr.OptionListId;
                NewSearchCatalog.PropertyAbEntryOr.ResourceId = localChild.PropertyAbEntryOr.ResourceId;
                NewSearchCatalog.PropertyAbEntryOr.Modifiable = localChild.PropertyAbEntryOr.Modifiable;
                NewSearchCatalog.PropertyAbEntryOr.FieldLabel = localChild.PropertyAbEntryOr.FieldLabel;
                NewSearchCatalog.PropertyAbEntryOr.FieldName = localChild.PropertyAbEntryOr.FieldName;
                NewSearchCatalog.PropertyAbEntryOr.Tag = localChild.PropertyAbEntryOr.Tag;
                // PropertyAbEntryPromptValues is a separate field, not derived from
                // PropertyAbEntryOr. Each flag block reads only its own source field.
                NewSearchCatalog.PropertyAbEntryPromptValues.Value = localChild.PropertyAbEntryPromptValues.Value;
                NewSearchCatalog.PropertyAbEntryPromptValues.Key = localChild.PropertyAbEntryPromptValues.Key;
                NewSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = localChild.PropertyAbEntryPromptValues.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = localChild.PropertyAbEntryPromptValues.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryPromptValues.Mandatory = localChild.PropertyAbEntryPromptValues.Mandatory;
                NewSearchCatalog.PropertyAbEntryPromptValues.OptionListId = localChild.PropertyAbEntryPromptValues.OptionListId;
                NewSearchCatalog.PropertyAbEntryPromptValues.ResourceId = localChild.PropertyAbEntryPromptValues.ResourceId;
                NewSearchCatalog.PropertyAbEntryPromptValues.Modifiable = localChild.PropertyAbEntryPromptValues.Modifiable;
                NewSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = localChild.PropertyAbEntryPromptValues.FieldLabel;
                NewSearchCatalog.PropertyAbEntryPromptValues.FieldName = localChild.PropertyAbEntryPromptValues.FieldName;
                NewSearchCatalog.PropertyAbEntryPromptValues.Tag = localChild.PropertyAbEntryPromptValues.Tag;
                // Contact is the third address book flag. Its 11 lines match the Or and
                // PromptValues blocks member for member, from Value through Tag.
                NewSearchCatalog.PropertyAbEntryContact.Value = localChild.PropertyAbEntryContact.Value;
                NewSearchCatalog.PropertyAbEntryContact.Key = localChild.PropertyAbEntryContact.Key;
                NewSearchCatalog.PropertyAbEntryContact.OptionListDefined = localChild.PropertyAbEntryContact.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryContact.OptionListExclusive = localChild.PropertyAbEntryContact.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryContact.Mandatory = localChild.PropertyAbEntryContact.Mandatory;
                NewSearchCatalog.PropertyAbEntryContact.OptionListId = localChild.PropertyAbEntryContact.OptionListId;
                NewSearchCatalog.PropertyAbEntryContact.ResourceId = localChild.PropertyAbEntryContact.ResourceId;
                NewSearchCatalog.PropertyAbEntryContact.Modifiable = localChild.PropertyAbEntryContact.Modifiable;
                NewSearchCatalog.PropertyAbEntryContact.FieldLabel = localChild.PropertyAbEntryContact.FieldLabel;
                NewSearchCatalog.PropertyAbEntryContact.FieldName = localChild.PropertyAbEntryContact.FieldName;
                NewSearchCatalog.PropertyAbEntryContact.Tag = localChild.PropertyAbEntryContact.Tag;
                // Individual and Company, like Contact, get independent defaults. The copy does
                // not make them exclusive of each other, so any combination the library sets is
                // what the client sees.
                NewSearchCatalog.PropertyAbEntryIndividual.Value = localChild.PropertyAbEntryIndividual.Value;
                NewSearchCatalog.PropertyAbEntryIndividual.Key = localChild.PropertyAbEntryIndividual.Key;
                NewSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = localChild.PropertyAbEntryIndividual.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = localChild.PropertyAbEntryIndividual.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryIndividual.Mandatory = localChild.PropertyAbEntryIndividual.Mandatory;
                NewSearchCatalog.PropertyAbEntryIndividual.OptionListId = localChild.PropertyAbEntryIndividual.OptionListId;
                NewSearchCatalog.PropertyAbEntryIndividual.ResourceId = localChild.PropertyAbEntryIndividual.ResourceId;
                NewSearchCatalog.PropertyAbEntryIndividual.Modifiable = localChild.PropertyAbEntryIndividual.Modifiable;
                NewSearchCatalog.PropertyAbEntryIndividual.FieldLabel = localChild.PropertyAbEntryIndividual.FieldLabel;
                NewSearchCatalog.PropertyAbEntryIndividual.FieldName = localChild.PropertyAbEntryIndividual.FieldName;
                NewSearchCatalog.PropertyAbEntryIndividual.Tag = localChild.PropertyAbEntryIndividual.Tag;
                // Company is the fifth of the eight address book flags. Its block starts 44 lines
                // into the group, after four blocks of 11 lines each.
                NewSearchCatalog.PropertyAbEntryCompany.Value = localChild.PropertyAbEntryCompany.Value;
                NewSearchCatalog.PropertyAbEntryCompany.Key = localChild.PropertyAbEntryCompany.Key;
                NewSearchCatalog.PropertyAbEntryCompany.OptionListDefined = localChild.PropertyAbEntryCompany.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = localChild.PropertyAbEntryCompany.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryCompany.Mandatory = localChild.PropertyAbEntryCompany.Mandatory;
                NewSearchCatalog.PropertyAbEntryCompany.OptionListId = localChild.PropertyAbEntryCompany.OptionListId;
                NewSearchCatalog.PropertyAbEntryCompany.ResourceId = localChild.PropertyAbEntryCompany.ResourceId;
                NewSearchCatalog.PropertyAbEntryCompany.Modifiable = localChild.PropertyAbEntryCompany.Modifiable;
                NewSearchCatalog.PropertyAbEntryCompany.FieldLabel = localChild.PropertyAbEntryCompany.FieldLabel;
                NewSearchCatalog.PropertyAbEntryCompany.FieldName = localChild.PropertyAbEntryCompany.FieldName;
                NewSearchCatalog.PropertyAbEntryCompany.Tag = localChild.PropertyAbEntryCompany.Tag;
                // NotLeadsOnly, LeadsOnly and MyLeadsOnly are three separate fields copied one
                // after another. Nothing here stops them from being set together, since only the
                // library's defaults are passed on.
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = localChild.PropertyAbEntryNotLeadsOnly.Value;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = localChild.PropertyAbEntryNotLeadsOnly.Key;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = localChild.PropertyAbEntryNotLeadsOnly.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = localChild.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = localChild.PropertyAbEntryNotLeadsOnly.Mandatory;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = localChild.PropertyAbEntryNotLeadsOnly.OptionListId;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = localChild.PropertyAbEntryNotLeadsOnly.ResourceId;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = localChild.PropertyAbEntryNotLeadsOnly.Modifiable;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = localChild.PropertyAbEntryNotLeadsOnly.FieldLabel;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = localChild.PropertyAbEntryNotLeadsOnly.FieldName;
                NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = localChild.PropertyAbEntryNotLeadsOnly.Tag;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.Value = localChild.PropertyAbEntryLeadsOnly.Value;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.Key = localChild.PropertyAbEntryLeadsOnly.Key;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = localChild.PropertyAbEntryLeadsOnly.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = localChild.PropertyAbEntryLeadsOnly.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = localChild.PropertyAbEntryLeadsOnly.Mandatory;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = localChild.PropertyAbEntryLeadsOnly.OptionListId;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = localChild.PropertyAbEntryLeadsOnly.ResourceId;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = localChild.PropertyAbEntryLeadsOnly.Modifiable;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = localChild.PropertyAbEntryLeadsOnly.FieldLabel;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = localChild.PropertyAbEntryLeadsOnly.FieldName;
                NewSearchCatalog.PropertyAbEntryLeadsOnly.Tag = localChild.PropertyAbEntryLeadsOnly.Tag;
                // MyLeadsOnly is the last address book flag. Once its Tag is copied, the group's 8
                // × 11 = 88 lines are complete.
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = localChild.PropertyAbEntryMyLeadsOnly.Value;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = localChild.PropertyAbEntryMyLeadsOnly.Key;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = localChild.PropertyAbEntryMyLeadsOnly.OptionListDefined;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = localChild.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = localChild.PropertyAbEntryMyLeadsOnly.Mandatory;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = localChild.PropertyAbEntryMyLeadsOnly.OptionListId;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = localChild.PropertyAbEntryMyLeadsOnly.ResourceId;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = localChild.PropertyAbEntryMyLeadsOnly.Modifiable;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = localChild.PropertyAbEntryMyLeadsOnly.FieldLabel;
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = localChild.PropertyAbEntryMyLeadsOnly.FieldName;
                // Running total after the address book group: 71 text and numeric assignments plus
                // 88 flag assignments, 159 in all.
                NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = localChild.PropertyAbEntryMyLeadsOnly.Tag;
                // The Opportunity group has 8 flag fields: Or, PromptValues, New, InProgress, Won,
                // Lost, Abandoned and Suspended. Each copies the same 11 members as the address
                // book entry flags.
                NewSearchCatalog.PropertyOpportunityOr.Value = localChild.PropertyOpportunityOr.Value;
                // The Opportunity group has the same structure and order as the address book
                // group, starting with Or and PromptValues. It reads from its own
                // PropertyOpportunity members, so the two groups can hold different defaults.
                NewSearchCatalog.PropertyOpportunityOr.Key = localChild.PropertyOpportunityOr.Key;
                NewSearchCatalog.PropertyOpportunityOr.OptionListDefined = localChild.PropertyOpportunityOr.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityOr.OptionListExclusive = localChild.PropertyOpportunityOr.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityOr.Mandatory = localChild.PropertyOpportunityOr.Mandatory;
                NewSearchCatalog.PropertyOpportunityOr.OptionListId = localChild.PropertyOpportunityOr.OptionListId;
                NewSearchCatalog.PropertyOpportunityOr.ResourceId = localChild.PropertyOpportunityOr.ResourceId;
                NewSearchCatalog.PropertyOpportunityOr.Modifiable = localChild.PropertyOpportunityOr.Modifiable;
                NewSearchCatalog.PropertyOpportunityOr.FieldLabel = localChild.PropertyOpportunityOr.FieldLabel;
                NewSearchCatalog.PropertyOpportunityOr.FieldName = localChild.PropertyOpportunityOr.FieldName;
                NewSearchCatalog.PropertyOpportunityOr.Tag = localChild.PropertyOpportunityOr.Tag;
                // PromptValues appears as a separate field in each of the four groups. The copy
                // never shares one group's PromptValues with another's.
                NewSearchCatalog.PropertyOpportunityPromptValues.Value = localChild.PropertyOpportunityPromptValues.Value;
                NewSearchCatalog.PropertyOpportunityPromptValues.Key = localChild.PropertyOpportunityPromptValues.Key;
                NewSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = localChild.PropertyOpportunityPromptValues.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = localChild.PropertyOpportunityPromptValues.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityPromptValues.Mandatory = localChild.PropertyOpportunityPromptValues.Mandatory;
                NewSearchCatalog.PropertyOpportunityPromptValues.OptionListId = localChild.PropertyOpportunityPromptValues.OptionListId;
                NewSearchCatalog.PropertyOpportunityPromptValues.ResourceId = localChild.PropertyOpportunityPromptValues.ResourceId;
                NewSearchCatalog.PropertyOpportunityPromptValues.Modifiable = localChild.PropertyOpportunityPromptValues.Modifiable;
                NewSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = localChild.PropertyOpportunityPromptValues.FieldLabel;
                NewSearchCatalog.PropertyOpportunityPromptValues.FieldName = localChild.PropertyOpportunityPromptValues.FieldName;
                NewSearchCatalog.PropertyOpportunityPromptValues.Tag = localChild.PropertyOpportunityPromptValues.Tag;
                // New, InProgress, Won, Lost, Abandoned and Suspended are copied as six
                // independent fields. This method does not make them exclusive of each other, so
                // any mix the library constructor sets reaches the client.
                NewSearchCatalog.PropertyOpportunityNew.Value = localChild.PropertyOpportunityNew.Value;
                NewSearchCatalog.PropertyOpportunityNew.Key = localChild.PropertyOpportunityNew.Key;
                NewSearchCatalog.PropertyOpportunityNew.OptionListDefined = localChild.PropertyOpportunityNew.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityNew.OptionListExclusive = localChild.PropertyOpportunityNew.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityNew.Mandatory = localChild.PropertyOpportunityNew.Mandatory;
                NewSearchCatalog.PropertyOpportunityNew.OptionListId = localChild.PropertyOpportunityNew.OptionListId;
                NewSearchCatalog.PropertyOpportunityNew.ResourceId = localChild.PropertyOpportunityNew.ResourceId;
                NewSearchCatalog.PropertyOpportunityNew.Modifiable = localChild.PropertyOpportunityNew.Modifiable;
                NewSearchCatalog.PropertyOpportunityNew.FieldLabel = localChild.PropertyOpportunityNew.FieldLabel;
                NewSearchCatalog.PropertyOpportunityNew.FieldName = localChild.PropertyOpportunityNew.FieldName;
                NewSearchCatalog.PropertyOpportunityNew.Tag = localChild.PropertyOpportunityNew.Tag;
                NewSearchCatalog.PropertyOpportunityInProgress.Value = localChild.PropertyOpportunityInProgress.Value;
                NewSearchCatalog.PropertyOpportunityInProgress.Key = localChild.PropertyOpportunityInProgress.Key;
                NewSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = localChild.PropertyOpportunityInProgress.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = localChild.PropertyOpportunityInProgress.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityInProgress.Mandatory = localChild.PropertyOpportunityInProgress.Mandatory;
                NewSearchCatalog.PropertyOpportunityInProgress.OptionListId = localChild.PropertyOpportunityInProgress.OptionListId;
                NewSearchCatalog.PropertyOpportunityInProgress.ResourceId = localChild.PropertyOpportunityInProgress.ResourceId;
                NewSearchCatalog.PropertyOpportunityInProgress.Modifiable = localChild.PropertyOpportunityInProgress.Modifiable;
                NewSearchCatalog.PropertyOpportunityInProgress.FieldLabel = localChild.PropertyOpportunityInProgress.FieldLabel;
                NewSearchCatalog.PropertyOpportunityInProgress.FieldName = localChild.PropertyOpportunityInProgress.FieldName;
                NewSearchCatalog.PropertyOpportunityInProgress.Tag = localChild.PropertyOpportunityInProgress.Tag;
                // Won is read only from PropertyOpportunityWon. Won and Lost appear in no other
                // group copied in this method.
                NewSearchCatalog.PropertyOpportunityWon.Value = localChild.PropertyOpportunityWon.Value;
                NewSearchCatalog.PropertyOpportunityWon.Key = localChild.PropertyOpportunityWon.Key;
                NewSearchCatalog.PropertyOpportunityWon.OptionListDefined = localChild.PropertyOpportunityWon.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityWon.OptionListExclusive = localChild.PropertyOpportunityWon.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityWon.Mandatory = localChild.PropertyOpportunityWon.Mandatory;
                NewSearchCatalog.PropertyOpportunityWon.OptionListId = localChild.PropertyOpportunityWon.OptionListId;
                NewSearchCatalog.PropertyOpportunityWon.ResourceId = localChild.PropertyOpportunityWon.ResourceId;
                NewSearchCatalog.PropertyOpportunityWon.Modifiable = localChild.PropertyOpportunityWon.Modifiable;
                NewSearchCatalog.PropertyOpportunityWon.FieldLabel = localChild.PropertyOpportunityWon.FieldLabel;
                NewSearchCatalog.PropertyOpportunityWon.FieldName = localChild.PropertyOpportunityWon.FieldName;
                NewSearchCatalog.PropertyOpportunityWon.Tag = localChild.PropertyOpportunityWon.Tag;
                NewSearchCatalog.PropertyOpportunityLost.Value = localChild.PropertyOpportunityLost.Value;
                NewSearchCatalog.PropertyOpportunityLost.Key = localChild.PropertyOpportunityLost.Key;
                NewSearchCatalog.PropertyOpportunityLost.OptionListDefined = localChild.PropertyOpportunityLost.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityLost.OptionListExclusive = localChild.PropertyOpportunityLost.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityLost.Mandatory = localChild.PropertyOpportunityLost.Mandatory;
                NewSearchCatalog.PropertyOpportunityLost.OptionListId = localChild.PropertyOpportunityLost.OptionListId;
                NewSearchCatalog.PropertyOpportunityLost.ResourceId = localChild.PropertyOpportunityLost.ResourceId;
                NewSearchCatalog.PropertyOpportunityLost.Modifiable = localChild.PropertyOpportunityLost.Modifiable;
                NewSearchCatalog.PropertyOpportunityLost.FieldLabel = localChild.PropertyOpportunityLost.FieldLabel;
                NewSearchCatalog.PropertyOpportunityLost.FieldName = localChild.PropertyOpportunityLost.FieldName;
                NewSearchCatalog.PropertyOpportunityLost.Tag = localChild.PropertyOpportunityLost.Tag;
                NewSearchCatalog.PropertyOpportunityAbandoned.Value = localChild.PropertyOpportunityAbandoned.Value;
                NewSearchCatalog.PropertyOpportunityAbandoned.Key = localChild.PropertyOpportunityAbandoned.Key;
                NewSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = localChild.PropertyOpportunityAbandoned.OptionListDefined;
                NewSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = localChild.PropertyOpportunityAbandoned.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunityAbandoned.Mandatory = localChild.PropertyOpportunityAbandoned.Mandatory;
                NewSearchCatalog.PropertyOpportunityAbandoned.OptionListId = localChild.PropertyOpportunityAbandoned.OptionListId;
                NewSearchCatalog.PropertyOpportunityAbandoned.ResourceId = localChild.PropertyOpportunityAbandoned.ResourceId;
                NewSearchCatalog.PropertyOpportunityAbandoned.Modifiable = localChild.PropertyOpportunityAbandoned.Modifiable;
                NewSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = localChild.PropertyOpportunityAbandoned.FieldLabel;
                NewSearchCatalog.PropertyOpportunityAbandoned.FieldName = localChild.PropertyOpportunityAbandoned.FieldName;
                NewSearchCatalog.PropertyOpportunityAbandoned.Tag = localChild.PropertyOpportunityAbandoned.Tag;
                // Suspended closes the Opportunity group. Abandoned and Suspended also appear
                // under the same names in the Campaign group, where each is read from its own
                // member.
                NewSearchCatalog.PropertyOpportunitySuspended.Value = localChild.PropertyOpportunitySuspended.Value;
                NewSearchCatalog.PropertyOpportunitySuspended.Key = localChild.PropertyOpportunitySuspended.Key;
                NewSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = localChild.PropertyOpportunitySuspended.OptionListDefined;
                NewSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = localChild.PropertyOpportunitySuspended.OptionListExclusive;
                NewSearchCatalog.PropertyOpportunitySuspended.Mandatory = localChild.PropertyOpportunitySuspended.Mandatory;
                NewSearchCatalog.PropertyOpportunitySuspended.OptionListId = localChild.PropertyOpportunitySuspended.OptionListId;
                NewSearchCatalog.PropertyOpportunitySuspended.ResourceId = localChild.PropertyOpportunitySuspended.ResourceId;
                NewSearchCatalog.PropertyOpportunitySuspended.Modifiable = localChild.PropertyOpportunitySuspended.Modifiable;
                NewSearchCatalog.PropertyOpportunitySuspended.FieldLabel = localChild.PropertyOpportunitySuspended.FieldLabel;
                NewSearchCatalog.PropertyOpportunitySuspended.FieldName = localChild.PropertyOpportunitySuspended.FieldName;
                // After the Opportunity group, 159 + 88 = 247 of the 365 assignments have run.
                NewSearchCatalog.PropertyOpportunitySuspended.Tag = localChild.PropertyOpportunitySuspended.Tag;
                // The Campaign group has 7 flag fields: Or, PromptValues, New, InProgress,
                // Completed, Abandoned and Suspended. It has Completed where the Opportunity group
                // has Won and Lost.
                NewSearchCatalog.PropertyCampaignOr.Value = localChild.PropertyCampaignOr.Value;
                // The Campaign group opens with the same pair, Or and PromptValues. It reads from
                // PropertyCampaign members rather than the Opportunity members that share those
                // suffixes.
                NewSearchCatalog.PropertyCampaignOr.Key = localChild.PropertyCampaignOr.Key;
                NewSearchCatalog.PropertyCampaignOr.OptionListDefined = localChild.PropertyCampaignOr.OptionListDefined;
                NewSearchCatalog.PropertyCampaignOr.OptionListExclusive = localChild.PropertyCampaignOr.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignOr.Mandatory = localChild.PropertyCampaignOr.Mandatory;
                NewSearchCatalog.PropertyCampaignOr.OptionListId = localChild.PropertyCampaignOr.OptionListId;
                NewSearchCatalog.PropertyCampaignOr.ResourceId = localChild.PropertyCampaignOr.ResourceId;
                NewSearchCatalog.PropertyCampaignOr.Modifiable = localChild.PropertyCampaignOr.Modifiable;
                NewSearchCatalog.PropertyCampaignOr.FieldLabel = localChild.PropertyCampaignOr.FieldLabel;
                NewSearchCatalog.PropertyCampaignOr.FieldName = localChild.PropertyCampaignOr.FieldName;
                NewSearchCatalog.PropertyCampaignOr.Tag = localChild.PropertyCampaignOr.Tag;
                NewSearchCatalog.PropertyCampaignPromptValues.Value = localChild.PropertyCampaignPromptValues.Value;
                NewSearchCatalog.PropertyCampaignPromptValues.Key = localChild.PropertyCampaignPromptValues.Key;
                NewSearchCatalog.PropertyCampaignPromptValues.OptionListDefined = localChild.PropertyCampaignPromptValues.OptionListDefined;
                NewSearchCatalog.PropertyCampaignPromptValues.OptionListExclusive = localChild.PropertyCampaignPromptValues.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignPromptValues.Mandatory = localChild.PropertyCampaignPromptValues.Mandatory;
                NewSearchCatalog.PropertyCampaignPromptValues.OptionListId = localChild.PropertyCampaignPromptValues.OptionListId;
                NewSearchCatalog.PropertyCampaignPromptValues.ResourceId = localChild.PropertyCampaignPromptValues.ResourceId;
                NewSearchCatalog.PropertyCampaignPromptValues.Modifiable = localChild.PropertyCampaignPromptValues.Modifiable;
                NewSearchCatalog.PropertyCampaignPromptValues.FieldLabel = localChild.PropertyCampaignPromptValues.FieldLabel;
                NewSearchCatalog.PropertyCampaignPromptValues.FieldName = localChild.PropertyCampaignPromptValues.FieldName;
                NewSearchCatalog.PropertyCampaignPromptValues.Tag = localChild.PropertyCampaignPromptValues.Tag;
                // PropertyCampaignNew and PropertyCampaignInProgress share their suffixes with the
                // Opportunity group. A line copied between the groups without renaming would still
                // compile but read the wrong field, so each line here names Campaign on both
                // sides.
                NewSearchCatalog.PropertyCampaignNew.Value = localChild.PropertyCampaignNew.Value;
                NewSearchCatalog.PropertyCampaignNew.Key = localChild.PropertyCampaignNew.Key;
                NewSearchCatalog.PropertyCampaignNew.OptionListDefined = localChild.PropertyCampaignNew.OptionListDefined;
                NewSearchCatalog.PropertyCampaignNew.OptionListExclusive = localChild.PropertyCampaignNew.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignNew.Mandatory = localChild.PropertyCampaignNew.Mandatory;
                NewSearchCatalog.PropertyCampaignNew.OptionListId = localChild.PropertyCampaignNew.OptionListId;
                NewSearchCatalog.PropertyCampaignNew.ResourceId = localChild.PropertyCampaignNew.ResourceId;
                NewSearchCatalog.PropertyCampaignNew.Modifiable = localChild.PropertyCampaignNew.Modifiable;
                NewSearchCatalog.PropertyCampaignNew.FieldLabel = localChild.PropertyCampaignNew.FieldLabel;
                NewSearchCatalog.PropertyCampaignNew.FieldName = localChild.PropertyCampaignNew.FieldName;
                NewSearchCatalog.PropertyCampaignNew.Tag = localChild.PropertyCampaignNew.Tag;
                NewSearchCatalog.PropertyCampaignInProgress.Value = localChild.PropertyCampaignInProgress.Value;
                NewSearchCatalog.PropertyCampaignInProgress.Key = localChild.PropertyCampaignInProgress.Key;
                NewSearchCatalog.PropertyCampaignInProgress.OptionListDefined = localChild.PropertyCampaignInProgress.OptionListDefined;
                NewSearchCatalog.PropertyCampaignInProgress.OptionListExclusive = localChild.PropertyCampaignInProgress.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignInProgress.Mandatory = localChild.PropertyCampaignInProgress.Mandatory;
                NewSearchCatalog.PropertyCampaignInProgress.OptionListId = localChild.PropertyCampaignInProgress.OptionListId;
                NewSearchCatalog.PropertyCampaignInProgress.ResourceId = localChild.PropertyCampaignInProgress.ResourceId;
                NewSearchCatalog.PropertyCampaignInProgress.Modifiable = localChild.PropertyCampaignInProgress.Modifiable;
                NewSearchCatalog.PropertyCampaignInProgress.FieldLabel = localChild.PropertyCampaignInProgress.FieldLabel;
                NewSearchCatalog.PropertyCampaignInProgress.FieldName = localChild.PropertyCampaignInProgress.FieldName;
                NewSearchCatalog.PropertyCampaignInProgress.Tag = localChild.PropertyCampaignInProgress.Tag;
                // Completed is the one Campaign flag with no Opportunity counterpart. It still
                // takes the same 11-member flag shape as the rest.
                NewSearchCatalog.PropertyCampaignCompleted.Value = localChild.PropertyCampaignCompleted.Value;
                NewSearchCatalog.PropertyCampaignCompleted.Key = localChild.PropertyCampaignCompleted.Key;
                NewSearchCatalog.PropertyCampaignCompleted.OptionListDefined = localChild.PropertyCampaignCompleted.OptionListDefined;
                NewSearchCatalog.PropertyCampaignCompleted.OptionListExclusive = localChild.PropertyCampaignCompleted.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignCompleted.Mandatory = localChild.PropertyCampaignCompleted.Mandatory;
                NewSearchCatalog.PropertyCampaignCompleted.OptionListId = localChild.PropertyCampaignCompleted.OptionListId;
                NewSearchCatalog.PropertyCampaignCompleted.ResourceId = localChild.PropertyCampaignCompleted.ResourceId;
                NewSearchCatalog.PropertyCampaignCompleted.Modifiable = localChild.PropertyCampaignCompleted.Modifiable;
                NewSearchCatalog.PropertyCampaignCompleted.FieldLabel = localChild.PropertyCampaignCompleted.FieldLabel;
                NewSearchCatalog.PropertyCampaignCompleted.FieldName = localChild.PropertyCampaignCompleted.FieldName;
                NewSearchCatalog.PropertyCampaignCompleted.Tag = localChild.PropertyCampaignCompleted.Tag;
                NewSearchCatalog.PropertyCampaignAbandoned.Value = localChild.PropertyCampaignAbandoned.Value;
                NewSearchCatalog.PropertyCampaignAbandoned.Key = localChild.PropertyCampaignAbandoned.Key;
                NewSearchCatalog.PropertyCampaignAbandoned.OptionListDefined = localChild.PropertyCampaignAbandoned.OptionListDefined;
                NewSearchCatalog.PropertyCampaignAbandoned.OptionListExclusive = localChild.PropertyCampaignAbandoned.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignAbandoned.Mandatory = localChild.PropertyCampaignAbandoned.Mandatory;
                NewSearchCatalog.PropertyCampaignAbandoned.OptionListId = localChild.PropertyCampaignAbandoned.OptionListId;
                NewSearchCatalog.PropertyCampaignAbandoned.ResourceId = localChild.PropertyCampaignAbandoned.ResourceId;
                NewSearchCatalog.PropertyCampaignAbandoned.Modifiable = localChild.PropertyCampaignAbandoned.Modifiable;
                NewSearchCatalog.PropertyCampaignAbandoned.FieldLabel = localChild.PropertyCampaignAbandoned.FieldLabel;
                NewSearchCatalog.PropertyCampaignAbandoned.FieldName = localChild.PropertyCampaignAbandoned.FieldName;
                NewSearchCatalog.PropertyCampaignAbandoned.Tag = localChild.PropertyCampaignAbandoned.Tag;
                // Suspended is the last of the 7 Campaign flags, which together add 7 × 11 = 77
                // lines.
                NewSearchCatalog.PropertyCampaignSuspended.Value = localChild.PropertyCampaignSuspended.Value;
                NewSearchCatalog.PropertyCampaignSuspended.Key = localChild.PropertyCampaignSuspended.Key;
                NewSearchCatalog.PropertyCampaignSuspended.OptionListDefined = localChild.PropertyCampaignSuspended.OptionListDefined;
                NewSearchCatalog.PropertyCampaignSuspended.OptionListExclusive = localChild.PropertyCampaignSuspended.OptionListExclusive;
                NewSearchCatalog.PropertyCampaignSuspended.Mandatory = localChild.PropertyCampaignSuspended.Mandatory;
                NewSearchCatalog.PropertyCampaignSuspended.OptionListId = localChild.PropertyCampaignSuspended.OptionListId;
                NewSearchCatalog.PropertyCampaignSuspended.ResourceId = localChild.PropertyCampaignSuspended.ResourceId;
                NewSearchCatalog.PropertyCampaignSuspended.Modifiable = localChild.PropertyCampaignSuspended.Modifiable;
                NewSearchCatalog.PropertyCampaignSuspended.FieldLabel = localChild.PropertyCampaignSuspended.FieldLabel;
                NewSearchCatalog.PropertyCampaignSuspended.FieldName = localChild.PropertyCampaignSuspended.FieldName;
                // Running total after the Campaign group: 247 + 77 = 324.
                NewSearchCatalog.PropertyCampaignSuspended.Tag = localChild.PropertyCampaignSuspended.Tag;
                // The CSCase group has only the Or and PromptValues flag fields, 2 of them, each
                // with the same 11 members.
                NewSearchCatalog.PropertyCSCaseOr.Value = localChild.PropertyCSCaseOr.Value;
                // CSCase has only the Or and PromptValues blocks, and no status flags follow them
                // in this group.
                NewSearchCatalog.PropertyCSCaseOr.Key = localChild.PropertyCSCaseOr.Key;
                NewSearchCatalog.PropertyCSCaseOr.OptionListDefined = localChild.PropertyCSCaseOr.OptionListDefined;
                NewSearchCatalog.PropertyCSCaseOr.OptionListExclusive = localChild.PropertyCSCaseOr.OptionListExclusive;
                NewSearchCatalog.PropertyCSCaseOr.Mandatory = localChild.PropertyCSCaseOr.Mandatory;
                NewSearchCatalog.PropertyCSCaseOr.OptionListId = localChild.PropertyCSCaseOr.OptionListId;
                NewSearchCatalog.PropertyCSCaseOr.ResourceId = localChild.PropertyCSCaseOr.ResourceId;
                NewSearchCatalog.PropertyCSCaseOr.Modifiable = localChild.PropertyCSCaseOr.Modifiable;
                NewSearchCatalog.PropertyCSCaseOr.FieldLabel = localChild.PropertyCSCaseOr.FieldLabel;
                NewSearchCatalog.PropertyCSCaseOr.FieldName = localChild.PropertyCSCaseOr.FieldName;
                NewSearchCatalog.PropertyCSCaseOr.Tag = localChild.PropertyCSCaseOr.Tag;
                // PromptValues completes CSCase. The two blocks add 22 lines, bringing the total
                // to 346.
                NewSearchCatalog.PropertyCSCasePromptValues.Value = localChild.PropertyCSCasePromptValues.Value;
                NewSearchCatalog.PropertyCSCasePromptValues.Key = localChild.PropertyCSCasePromptValues.Key;
                NewSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = localChild.PropertyCSCasePromptValues.OptionListDefined;
                NewSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = localChild.PropertyCSCasePromptValues.OptionListExclusive;
                NewSearchCatalog.PropertyCSCasePromptValues.Mandatory = localChild.PropertyCSCasePromptValues.Mandatory;
                NewSearchCatalog.PropertyCSCasePromptValues.OptionListId = localChild.PropertyCSCasePromptValues.OptionListId;
                NewSearchCatalog.PropertyCSCasePromptValues.ResourceId = localChild.PropertyCSCasePromptValues.ResourceId;
                NewSearchCatalog.PropertyCSCasePromptValues.Modifiable = localChild.PropertyCSCasePromptValues.Modifiable;
                NewSearchCatalog.PropertyCSCasePromptValues.FieldLabel = localChild.PropertyCSCasePromptValues.FieldLabel;
                NewSearchCatalog.PropertyCSCasePromptValues.FieldName = localChild.PropertyCSCasePromptValues.FieldName;
                // With CSCase done, all 25 flag fields have been copied, 275 assignments in all,
                // each with the same 11 members.
                NewSearchCatalog.PropertyCSCasePromptValues.Tag = localChild.PropertyCSCasePromptValues.Tag;
                // AssociatedColumnSetup goes back to the 15-member text-field shape, including the
                // user or group key rules and the character limits.
                NewSearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey = localChild.AssociatedColumnSetup.MustBeUserOrGroupKey;
                // AssociatedColumnSetup is a field object of the text shape, separate from the
                // plain AssociatedColumnSetupName member copied later. Both are taken from the
                // library object, and neither is derived from the other here.
                NewSearchCatalog.AssociatedColumnSetup.MustBeUserKey = localChild.AssociatedColumnSetup.MustBeUserKey;
                NewSearchCatalog.AssociatedColumnSetup.MaximumCharacters = localChild.AssociatedColumnSetup.MaximumCharacters;
                NewSearchCatalog.AssociatedColumnSetup.MinimumCharacters = localChild.AssociatedColumnSetup.MinimumCharacters;
                // Its Value and the key rules above arrive as the library defaults. This method
                // looks up and checks no column setup.
                NewSearchCatalog.AssociatedColumnSetup.Value = localChild.AssociatedColumnSetup.Value;
                NewSearchCatalog.AssociatedColumnSetup.Key = localChild.AssociatedColumnSetup.Key;
                NewSearchCatalog.AssociatedColumnSetup.OptionListDefined = localChild.AssociatedColumnSetup.OptionListDefined;
                NewSearchCatalog.AssociatedColumnSetup.OptionListExclusive = localChild.AssociatedColumnSetup.OptionListExclusive;
                NewSearchCatalog.AssociatedColumnSetup.Mandatory = localChild.AssociatedColumnSetup.Mandatory;
                NewSearchCatalog.AssociatedColumnSetup.OptionListId = localChild.AssociatedColumnSetup.OptionListId;
                NewSearchCatalog.AssociatedColumnSetup.ResourceId = localChild.AssociatedColumnSetup.ResourceId;
                NewSearchCatalog.AssociatedColumnSetup.Modifiable = localChild.AssociatedColumnSetup.Modifiable;
                NewSearchCatalog.AssociatedColumnSetup.FieldLabel = localChild.AssociatedColumnSetup.FieldLabel;
                NewSearchCatalog.AssociatedColumnSetup.FieldName = localChild.AssociatedColumnSetup.FieldName;
                // This is the 361st assignment: 346 before the block plus its 15. The four
                // top-level members that follow bring the total to 365.
                NewSearchCatalog.AssociatedColumnSetup.Tag = localChild.AssociatedColumnSetup.Tag;
                // These four are plain top-level members, copied as whole values instead of member
                // by member. Key is whatever the freshly constructed library object holds. It is
                // passed on unchanged, and nothing here assigns a new one.
                NewSearchCatalog.AssociatedColumnSetupName = localChild.AssociatedColumnSetupName;
                // DisplayName is copied as its own member, not built from Name.Value. The two can
                // differ in exactly the way they differ in the library object.
                NewSearchCatalog.DisplayName = localChild.DisplayName;
                // OwnerAddressBook is separate from the Owner field block copied first. Each is
                // read from its own member, and neither is set from the other.
                NewSearchCatalog.OwnerAddressBook = localChild.OwnerAddressBook;
                // Key is the last statement in the try block. Once it completes, the handler can
                // no longer run and success keeps its initial true.
                NewSearchCatalog.Key = localChild.Key;
            }
            catch (Valraria.Data.MxException e)
            {
                // Success is reported through the return value, not by throwing. Callers must
                // check the returned bool and not rely on a fault.
                success = false;
                // The error message is created only on this path, so a non-null errMsg means the
                // library raised an MxException. NewSearchCatalog is not reassigned in this
                // handler.
                errMsg = new ErrorMessage();
                // Detail and Message are taken as-is from the library exception's ErrorDetail and
                // ErrorMessage, with no extra wording added by the service.
                errMsg.Detail = e.ErrorDetail;
                // The handler fills only these two members and leaves the rest of errMsg as its
                // constructor set them. NewSearchCatalog keeps whatever it held when the exception
                // arose, which is null only if the throw came before the web-service object was
                // assigned.
                errMsg.Message = e.ErrorMessage;
            }
            // This is true whenever the try block ran to completion, and false only after an
            // MxException.
            return success;
        }
        #endregion
    }
    #endregion
}
