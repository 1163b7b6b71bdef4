/*
 * Hands a SOAP caller the blank template for a company record, with the default and the entry
 * rules of every field. A new Valraria.Data.Company is built first, then the outgoing Company, and
 * every field's properties are assigned from the library object to the outgoing one in one
 * straight run. Fields come in three shapes (text, numeric and date), and each shape has its own
 * fixed list of properties. The nested CurrentAddress follows, and the record's own owner and key
 * come last. An MxException becomes a false return with an ErrorMessage, and any other exception
 * leaves the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;



/// <summary>
/// The binding claims WS-I Basic Profile 1.1 conformance. ASP.NET checks this when it generates the
/// service description, so new web methods must keep to that profile.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// ASP.NET sends the bool return value and both out parameters back as elements of the SOAP
    /// response. Renaming a parameter changes the contract that callers see.
    /// </summary>
    [WebMethod]
    public bool CreateNewCompany(out Company NewCompany, out ErrorMessage errMsg) {
        // Starts as true, and only the MxException handler clears it.
        bool result = true;
        // Both out values must be assigned before any path can leave the method. Setting them here
        // meets that rule even if the constructor below throws.
        NewCompany = null;
        // Stays null on success, so callers can test errMsg for null instead of reading the return
        // value.
        errMsg = null;
        // Everything up to the record key runs inside this single try. An MxException from the
        // library constructor or from any later property access stops the assignments at that
        // point. If the constructor throws, the outgoing Company has not been created yet, so
        // NewCompany is still null. If a later access throws, NewCompany already refers to the
        // partly filled object.
        try {
            
            // A freshly constructed library company is the source of every default value, limit,
            // label and key copied below. Nothing is loaded or saved here, so each call returns
            // the rules of a new record.
            Valraria.Data.Company mxobj_NewCompany = new Valraria.Data.Company();

            //  NewCompany Data Collection ELEMENT
            Company t_NewCompany = NewCompany = new Company();
            // Each sub-object on the wrapper, such as CompanyName here, must already exist when
            // Company is constructed. A null sub-object would throw a NullReferenceException,
            // which the MxException handler does not catch. The same fifteen properties are copied
            // for every text field that follows.
            t_NewCompany.CompanyName.MustBeUserOrGroupKey = mxobj_NewCompany.CompanyName.MustBeUserOrGroupKey;
            // The two key flags are assigned one after the other, each on its own. The caller
            // therefore gets exactly the combination the library set, including both true or both
            // false, and nothing here checks them against each other.
            t_NewCompany.CompanyName.MustBeUserKey = mxobj_NewCompany.CompanyName.MustBeUserKey;
            // The character limits are what callers use to validate input before submitting it.
            // Dropping either line would leave the form without its length rule.
            t_NewCompany.CompanyName.MaximumCharacters = mxobj_NewCompany.CompanyName.MaximumCharacters;
            // Nothing compares the two limits. If the library reported, say, a minimum of 2 and a
            // maximum of 40, the caller would get 2 and 40. A minimum above the maximum would go
            // out just the same.
            t_NewCompany.CompanyName.MinimumCharacters = mxobj_NewCompany.CompanyName.MinimumCharacters;
            // Value is the default the library gives this field on a new record. It goes out with
            // no trimming or conversion, and it is not checked against the limits or the option
            // list assigned around it.
            t_NewCompany.CompanyName.Value = mxobj_NewCompany.CompanyName.Value;
            // Each field has its own Key. It is separate from the record-level Key assigned at the
            // very end, and the method never compares or combines the two.
            t_NewCompany.CompanyName.Key = mxobj_NewCompany.CompanyName.Key;
            // OptionListDefined, OptionListExclusive and OptionListId travel together. A caller
            // needs all three to tell a free-text field from a pick list and to know whether
            // values outside the list are allowed.
            t_NewCompany.CompanyName.OptionListDefined = mxobj_NewCompany.CompanyName.OptionListDefined;
            // The exclusive flag is assigned even when no option list is defined. No branch in the
            // method depends on either flag, so the caller always receives the raw pair.
            t_NewCompany.CompanyName.OptionListExclusive = mxobj_NewCompany.CompanyName.OptionListExclusive;
            // Mandatory is what marks a field as required on the caller's form.
            t_NewCompany.CompanyName.Mandatory = mxobj_NewCompany.CompanyName.Mandatory;
            // OptionListId comes after Mandatory instead of next to the other option-list flags.
            // Every field uses this same sequence, so blocks can be compared line by line to spot
            // an edit that went astray.
            t_NewCompany.CompanyName.OptionListId = mxobj_NewCompany.CompanyName.OptionListId;
            // ResourceId is passed on as the library holds it. Nothing in this method looks it up
            // or resolves it into text.
            t_NewCompany.CompanyName.ResourceId = mxobj_NewCompany.CompanyName.ResourceId;
            // Modifiable tells the caller whether the field may be edited at all.
            t_NewCompany.CompanyName.Modifiable = mxobj_NewCompany.CompanyName.Modifiable;
            // The label and the internal name are both sent. The label is for display, and the
            // name identifies the field to the caller.
            t_NewCompany.CompanyName.FieldLabel = mxobj_NewCompany.CompanyName.FieldLabel;
            // FieldName is read from the library object. If the library's name for a field
            // changes, callers see the new name with no change to this method.
            t_NewCompany.CompanyName.FieldName = mxobj_NewCompany.CompanyName.FieldName;
            // Tag is the fifteenth and last text-field property. Every text block ends with Tag,
            // so a block that does not end with it has fewer than the full set of assignments.
            t_NewCompany.CompanyName.Tag = mxobj_NewCompany.CompanyName.Tag;

            
            // Territory gets the same fifteen assignments in the same order as CompanyName. The
            // method finds no fields by itself: a field reaches callers only when a block like
            // this is written for it.
            t_NewCompany.Territory.MustBeUserOrGroupKey = mxobj_NewCompany.Territory.MustBeUserOrGroupKey;
            t_NewCompany.Territory.MustBeUserKey = mxobj_NewCompany.Territory.MustBeUserKey;
            // Territory's character limits come only from Territory on both sides. Every text
            // field shares one shape, so a path that named Territory on one side and another text
            // field on the other would still compile and would quietly mix two fields' rules.
            t_NewCompany.Territory.MaximumCharacters = mxobj_NewCompany.Territory.MaximumCharacters;
            t_NewCompany.Territory.MinimumCharacters = mxobj_NewCompany.Territory.MinimumCharacters;
            // Territory's default is whatever the fresh library object holds. The numeric
            // TerritoryStatus below is a separate field, and this method does not derive one from
            // the other.
            t_NewCompany.Territory.Value = mxobj_NewCompany.Territory.Value;
            t_NewCompany.Territory.Key = mxobj_NewCompany.Territory.Key;
            t_NewCompany.Territory.OptionListDefined = mxobj_NewCompany.Territory.OptionListDefined;
            t_NewCompany.Territory.OptionListExclusive = mxobj_NewCompany.Territory.OptionListExclusive;
            // Territory's required flag is the library's. This method never makes any field
            // required or optional by itself.
            t_NewCompany.Territory.Mandatory = mxobj_NewCompany.Territory.Mandatory;
            t_NewCompany.Territory.OptionListId = mxobj_NewCompany.Territory.OptionListId;
            t_NewCompany.Territory.ResourceId = mxobj_NewCompany.Territory.ResourceId;
            t_NewCompany.Territory.Modifiable = mxobj_NewCompany.Territory.Modifiable;
            t_NewCompany.Territory.FieldLabel = mxobj_NewCompany.Territory.FieldLabel;
            t_NewCompany.Territory.FieldName = mxobj_NewCompany.Territory.FieldName;
            t_NewCompany.Territory.Tag = mxobj_NewCompany.Territory.Tag;

            
            // TerritoryStatus is a numeric field. It carries MaximumValue and MinimumValue instead
            // of MustBe*Key flags and character counts, so copying it as a text field would not
            // compile against these types.
            t_NewCompany.TerritoryStatus.Value = mxobj_NewCompany.TerritoryStatus.Value;
            // This range is the validation rule for the number, in the same way the character
            // limits are for text fields.
            t_NewCompany.TerritoryStatus.MaximumValue = mxobj_NewCompany.TerritoryStatus.MaximumValue;
            // In numeric blocks the bounds come after Value, whereas text blocks put the limits
            // before Value. For a library range of 0 to 10 with a default of 0, the caller gets
            // Value 0, MaximumValue 10 and MinimumValue 0. Nothing checks that the default lies
            // inside the range.
            t_NewCompany.TerritoryStatus.MinimumValue = mxobj_NewCompany.TerritoryStatus.MinimumValue;
            // From Key onward, the numeric block repeats the tail shared by all three shapes: Key,
            // the option-list properties, Mandatory, ResourceId, Modifiable, the label, the name
            // and Tag.
            t_NewCompany.TerritoryStatus.Key = mxobj_NewCompany.TerritoryStatus.Key;
            // A numeric field can also be tied to an option list. The same option-list properties
            // are passed on for it as for a text field.
            t_NewCompany.TerritoryStatus.OptionListDefined = mxobj_NewCompany.TerritoryStatus.OptionListDefined;
            t_NewCompany.TerritoryStatus.OptionListExclusive = mxobj_NewCompany.TerritoryStatus.OptionListExclusive;
            t_NewCompany.TerritoryStatus.Mandatory = mxobj_NewCompany.TerritoryStatus.Mandatory;
            t_NewCompany.TerritoryStatus.OptionListId = mxobj_NewCompany.TerritoryStatus.OptionListId;
            t_NewCompany.TerritoryStatus.ResourceId = mxobj_NewCompany.TerritoryStatus.ResourceId;
            t_NewCompany.TerritoryStatus.Modifiable = mxobj_NewCompany.TerritoryStatus.Modifiable;
            // The label of a numeric field is taken from the library in the same way as a text
            // field's. A field's shape changes only its value rules, never how its label or name
            // is handled.
            t_NewCompany.TerritoryStatus.FieldLabel = mxobj_NewCompany.TerritoryStatus.FieldLabel;
            t_NewCompany.TerritoryStatus.FieldName = mxobj_NewCompany.TerritoryStatus.FieldName;
            // Tag closes the numeric block at thirteen assignments. That is two fewer than a text
            // block: its four text-only properties are replaced by the two range bounds.
            t_NewCompany.TerritoryStatus.Tag = mxobj_NewCompany.TerritoryStatus.Tag;

            
            // FullName is its own text field, separate from CompanyName. Each one is filled from
            // its own library property, and neither is built from the other.
            t_NewCompany.FullName.MustBeUserOrGroupKey = mxobj_NewCompany.FullName.MustBeUserOrGroupKey;
            t_NewCompany.FullName.MustBeUserKey = mxobj_NewCompany.FullName.MustBeUserKey;
            t_NewCompany.FullName.MaximumCharacters = mxobj_NewCompany.FullName.MaximumCharacters;
            t_NewCompany.FullName.MinimumCharacters = mxobj_NewCompany.FullName.MinimumCharacters;
            // FullName's default comes from its own library property. The CompanyName default
            // assigned earlier is not reused or combined here.
            t_NewCompany.FullName.Value = mxobj_NewCompany.FullName.Value;
            t_NewCompany.FullName.Key = mxobj_NewCompany.FullName.Key;
            t_NewCompany.FullName.OptionListDefined = mxobj_NewCompany.FullName.OptionListDefined;
            t_NewCompany.FullName.OptionListExclusive = mxobj_NewCompany.FullName.OptionListExclusive;
            t_NewCompany.FullName.Mandatory = mxobj_NewCompany.FullName.Mandatory;
            t_NewCompany.FullName.OptionListId = mxobj_NewCompany.FullName.OptionListId;
            t_NewCompany.FullName.ResourceId = mxobj_NewCompany.FullName.ResourceId;
            t_NewCompany.FullName.Modifiable = mxobj_NewCompany.FullName.Modifiable;
            t_NewCompany.FullName.FieldLabel = mxobj_NewCompany.FullName.FieldLabel;
            t_NewCompany.FullName.FieldName = mxobj_NewCompany.FullName.FieldName;
            t_NewCompany.FullName.Tag = mxobj_NewCompany.FullName.Tag;

            
            // ClientId takes the text shape, with character limits and key flags. The property
            // types on both objects decide which shape a field takes, and a block written in the
            // wrong shape fails to compile.
            t_NewCompany.ClientId.MustBeUserOrGroupKey = mxobj_NewCompany.ClientId.MustBeUserOrGroupKey;
            t_NewCompany.ClientId.MustBeUserKey = mxobj_NewCompany.ClientId.MustBeUserKey;
            t_NewCompany.ClientId.MaximumCharacters = mxobj_NewCompany.ClientId.MaximumCharacters;
            t_NewCompany.ClientId.MinimumCharacters = mxobj_NewCompany.ClientId.MinimumCharacters;
            // ClientId's default is passed on exactly as the library created it. The method
            // generates no value of its own for this field.
            t_NewCompany.ClientId.Value = mxobj_NewCompany.ClientId.Value;
            t_NewCompany.ClientId.Key = mxobj_NewCompany.ClientId.Key;
            t_NewCompany.ClientId.OptionListDefined = mxobj_NewCompany.ClientId.OptionListDefined;
            t_NewCompany.ClientId.OptionListExclusive = mxobj_NewCompany.ClientId.OptionListExclusive;
            t_NewCompany.ClientId.Mandatory = mxobj_NewCompany.ClientId.Mandatory;
            t_NewCompany.ClientId.OptionListId = mxobj_NewCompany.ClientId.OptionListId;
            t_NewCompany.ClientId.ResourceId = mxobj_NewCompany.ClientId.ResourceId;
            t_NewCompany.ClientId.Modifiable = mxobj_NewCompany.ClientId.Modifiable;
            t_NewCompany.ClientId.FieldLabel = mxobj_NewCompany.ClientId.FieldLabel;
            t_NewCompany.ClientId.FieldName = mxobj_NewCompany.ClientId.FieldName;
            t_NewCompany.ClientId.Tag = mxobj_NewCompany.ClientId.Tag;

            
            // ContactNumber has the numeric shape, with a value range instead of character limits.
            t_NewCompany.ContactNumber.Value = mxobj_NewCompany.ContactNumber.Value;
            // Because ContactNumber uses MaximumValue and MinimumValue, a caller validating it
            // must compare numbers instead of counting characters. The method leaves that
            // comparison entirely to the caller.
            t_NewCompany.ContactNumber.MaximumValue = mxobj_NewCompany.ContactNumber.MaximumValue;
            t_NewCompany.ContactNumber.MinimumValue = mxobj_NewCompany.ContactNumber.MinimumValue;
            t_NewCompany.ContactNumber.Key = mxobj_NewCompany.ContactNumber.Key;
            t_NewCompany.ContactNumber.OptionListDefined = mxobj_NewCompany.ContactNumber.OptionListDefined;
            t_NewCompany.ContactNumber.OptionListExclusive = mxobj_NewCompany.ContactNumber.OptionListExclusive;
            t_NewCompany.ContactNumber.Mandatory = mxobj_NewCompany.ContactNumber.Mandatory;
            t_NewCompany.ContactNumber.OptionListId = mxobj_NewCompany.ContactNumber.OptionListId;
            t_NewCompany.ContactNumber.ResourceId = mxobj_NewCompany.ContactNumber.ResourceId;
            t_NewCompany.ContactNumber.Modifiable = mxobj_NewCompany.ContactNumber.Modifiable;
            t_NewCompany.ContactNumber.FieldLabel = mxobj_NewCompany.ContactNumber.FieldLabel;
            t_NewCompany.ContactNumber.FieldName = mxobj_NewCompany.ContactNumber.FieldName;
            // ContactNumber closes the second of the three numeric blocks. The third, LeadStatus,
            // comes later among the text fields.
            t_NewCompany.ContactNumber.Tag = mxobj_NewCompany.ContactNumber.Tag;

            
            // Phone1 through Phone4 are four independent text blocks with identical structure in
            // which only the property path changes. A change of approach for one phone field is
            // therefore usually needed in all four.
            t_NewCompany.Phone1.MustBeUserOrGroupKey = mxobj_NewCompany.Phone1.MustBeUserOrGroupKey;
            t_NewCompany.Phone1.MustBeUserKey = mxobj_NewCompany.Phone1.MustBeUserKey;
            t_NewCompany.Phone1.MaximumCharacters = mxobj_NewCompany.Phone1.MaximumCharacters;
            t_NewCompany.Phone1.MinimumCharacters = mxobj_NewCompany.Phone1.MinimumCharacters;
            t_NewCompany.Phone1.Value = mxobj_NewCompany.Phone1.Value;
            t_NewCompany.Phone1.Key = mxobj_NewCompany.Phone1.Key;
            t_NewCompany.Phone1.OptionListDefined = mxobj_NewCompany.Phone1.OptionListDefined;
            t_NewCompany.Phone1.OptionListExclusive = mxobj_NewCompany.Phone1.OptionListExclusive;
            t_NewCompany.Phone1.Mandatory = mxobj_NewCompany.Phone1.Mandatory;
            t_NewCompany.Phone1.OptionListId = mxobj_NewCompany.Phone1.OptionListId;
            t_NewCompany.Phone1.ResourceId = mxobj_NewCompany.Phone1.ResourceId;
            t_NewCompany.Phone1.Modifiable = mxobj_NewCompany.Phone1.Modifiable;
            t_NewCompany.Phone1.FieldLabel = mxobj_NewCompany.Phone1.FieldLabel;
            t_NewCompany.Phone1.FieldName = mxobj_NewCompany.Phone1.FieldName;
            t_NewCompany.Phone1.Tag = mxobj_NewCompany.Phone1.Tag;

            
            // Phone2's block reads only Phone2 on both sides. A line that paired Phone2 with
            // another phone would still compile, because all four share the text shape.
            t_NewCompany.Phone2.MustBeUserOrGroupKey = mxobj_NewCompany.Phone2.MustBeUserOrGroupKey;
            t_NewCompany.Phone2.MustBeUserKey = mxobj_NewCompany.Phone2.MustBeUserKey;
            t_NewCompany.Phone2.MaximumCharacters = mxobj_NewCompany.Phone2.MaximumCharacters;
            t_NewCompany.Phone2.MinimumCharacters = mxobj_NewCompany.Phone2.MinimumCharacters;
            t_NewCompany.Phone2.Value = mxobj_NewCompany.Phone2.Value;
            t_NewCompany.Phone2.Key = mxobj_NewCompany.Phone2.Key;
            t_NewCompany.Phone2.OptionListDefined = mxobj_NewCompany.Phone2.OptionListDefined;
            t_NewCompany.Phone2.OptionListExclusive = mxobj_NewCompany.Phone2.OptionListExclusive;
            t_NewCompany.Phone2.Mandatory = mxobj_NewCompany.Phone2.Mandatory;
            t_NewCompany.Phone2.OptionListId = mxobj_NewCompany.Phone2.OptionListId;
            t_NewCompany.Phone2.ResourceId = mxobj_NewCompany.Phone2.ResourceId;
            t_NewCompany.Phone2.Modifiable = mxobj_NewCompany.Phone2.Modifiable;
            t_NewCompany.Phone2.FieldLabel = mxobj_NewCompany.Phone2.FieldLabel;
            t_NewCompany.Phone2.FieldName = mxobj_NewCompany.Phone2.FieldName;
            t_NewCompany.Phone2.Tag = mxobj_NewCompany.Phone2.Tag;

            
            // Phone3's limits and default are read from its own library property, so the four
            // phone fields may carry different rules from one another.
            t_NewCompany.Phone3.MustBeUserOrGroupKey = mxobj_NewCompany.Phone3.MustBeUserOrGroupKey;
            t_NewCompany.Phone3.MustBeUserKey = mxobj_NewCompany.Phone3.MustBeUserKey;
            t_NewCompany.Phone3.MaximumCharacters = mxobj_NewCompany.Phone3.MaximumCharacters;
            t_NewCompany.Phone3.MinimumCharacters = mxobj_NewCompany.Phone3.MinimumCharacters;
            t_NewCompany.Phone3.Value = mxobj_NewCompany.Phone3.Value;
            t_NewCompany.Phone3.Key = mxobj_NewCompany.Phone3.Key;
            t_NewCompany.Phone3.OptionListDefined = mxobj_NewCompany.Phone3.OptionListDefined;
            t_NewCompany.Phone3.OptionListExclusive = mxobj_NewCompany.Phone3.OptionListExclusive;
            t_NewCompany.Phone3.Mandatory = mxobj_NewCompany.Phone3.Mandatory;
            t_NewCompany.Phone3.OptionListId = mxobj_NewCompany.Phone3.OptionListId;
            t_NewCompany.Phone3.ResourceId = mxobj_NewCompany.Phone3.ResourceId;
            t_NewCompany.Phone3.Modifiable = mxobj_NewCompany.Phone3.Modifiable;
            t_NewCompany.Phone3.FieldLabel = mxobj_NewCompany.Phone3.FieldLabel;
            t_NewCompany.Phone3.FieldName = mxobj_NewCompany.Phone3.FieldName;
            t_NewCompany.Phone3.Tag = mxobj_NewCompany.Phone3.Tag;

            
            // Phone4 completes the phone group. The four extension fields follow in the same
            // one-to-four order.
            t_NewCompany.Phone4.MustBeUserOrGroupKey = mxobj_NewCompany.Phone4.MustBeUserOrGroupKey;
            t_NewCompany.Phone4.MustBeUserKey = mxobj_NewCompany.Phone4.MustBeUserKey;
            t_NewCompany.Phone4.MaximumCharacters = mxobj_NewCompany.Phone4.MaximumCharacters;
            t_NewCompany.Phone4.MinimumCharacters = mxobj_NewCompany.Phone4.MinimumCharacters;
            t_NewCompany.Phone4.Value = mxobj_NewCompany.Phone4.Value;
            t_NewCompany.Phone4.Key = mxobj_NewCompany.Phone4.Key;
            t_NewCompany.Phone4.OptionListDefined = mxobj_NewCompany.Phone4.OptionListDefined;
            t_NewCompany.Phone4.OptionListExclusive = mxobj_NewCompany.Phone4.OptionListExclusive;
            t_NewCompany.Phone4.Mandatory = mxobj_NewCompany.Phone4.Mandatory;
            t_NewCompany.Phone4.OptionListId = mxobj_NewCompany.Phone4.OptionListId;
            t_NewCompany.Phone4.ResourceId = mxobj_NewCompany.Phone4.ResourceId;
            t_NewCompany.Phone4.Modifiable = mxobj_NewCompany.Phone4.Modifiable;
            t_NewCompany.Phone4.FieldLabel = mxobj_NewCompany.Phone4.FieldLabel;
            t_NewCompany.Phone4.FieldName = mxobj_NewCompany.Phone4.FieldName;
            t_NewCompany.Phone4.Tag = mxobj_NewCompany.Phone4.Tag;

            
            // Phone1Extension is assigned as a standalone text field. Nothing in this method links
            // it to Phone1: its limits, default and flags come only from the library's
            // Phone1Extension.
            t_NewCompany.Phone1Extension.MustBeUserOrGroupKey = mxobj_NewCompany.Phone1Extension.MustBeUserOrGroupKey;
            t_NewCompany.Phone1Extension.MustBeUserKey = mxobj_NewCompany.Phone1Extension.MustBeUserKey;
            t_NewCompany.Phone1Extension.MaximumCharacters = mxobj_NewCompany.Phone1Extension.MaximumCharacters;
            t_NewCompany.Phone1Extension.MinimumCharacters = mxobj_NewCompany.Phone1Extension.MinimumCharacters;
            t_NewCompany.Phone1Extension.Value = mxobj_NewCompany.Phone1Extension.Value;
            t_NewCompany.Phone1Extension.Key = mxobj_NewCompany.Phone1Extension.Key;
            t_NewCompany.Phone1Extension.OptionListDefined = mxobj_NewCompany.Phone1Extension.OptionListDefined;
            t_NewCompany.Phone1Extension.OptionListExclusive = mxobj_NewCompany.Phone1Extension.OptionListExclusive;
            // Whether an extension is required depends only on its own library flag. The method
            // does not make it depend on whether the matching phone has a value.
            t_NewCompany.Phone1Extension.Mandatory = mxobj_NewCompany.Phone1Extension.Mandatory;
            t_NewCompany.Phone1Extension.OptionListId = mxobj_NewCompany.Phone1Extension.OptionListId;
            t_NewCompany.Phone1Extension.ResourceId = mxobj_NewCompany.Phone1Extension.ResourceId;
            t_NewCompany.Phone1Extension.Modifiable = mxobj_NewCompany.Phone1Extension.Modifiable;
            t_NewCompany.Phone1Extension.FieldLabel = mxobj_NewCompany.Phone1Extension.FieldLabel;
            t_NewCompany.Phone1Extension.FieldName = mxobj_NewCompany.Phone1Extension.FieldName;
            t_NewCompany.Phone1Extension.Tag = mxobj_NewCompany.Phone1Extension.Tag;

            
            // The extension blocks keep the same one-to-four order as the phone blocks. Keeping
            // that order lets the groups line up when they are read side by side.
            t_NewCompany.Phone2Extension.MustBeUserOrGroupKey = mxobj_NewCompany.Phone2Extension.MustBeUserOrGroupKey;
            t_NewCompany.Phone2Extension.MustBeUserKey = mxobj_NewCompany.Phone2Extension.MustBeUserKey;
            t_NewCompany.Phone2Extension.MaximumCharacters = mxobj_NewCompany.Phone2Extension.MaximumCharacters;
            t_NewCompany.Phone2Extension.MinimumCharacters = mxobj_NewCompany.Phone2Extension.MinimumCharacters;
            t_NewCompany.Phone2Extension.Value = mxobj_NewCompany.Phone2Extension.Value;
            t_NewCompany.Phone2Extension.Key = mxobj_NewCompany.Phone2Extension.Key;
            t_NewCompany.Phone2Extension.OptionListDefined = mxobj_NewCompany.Phone2Extension.OptionListDefined;
            t_NewCompany.Phone2Extension.OptionListExclusive = mxobj_NewCompany.Phone2Extension.OptionListExclusive;
            t_NewCompany.Phone2Extension.Mandatory = mxobj_NewCompany.Phone2Extension.Mandatory;
            t_NewCompany.Phone2Extension.OptionListId = mxobj_NewCompany.Phone2Extension.OptionListId;
            t_NewCompany.Phone2Extension.ResourceId = mxobj_NewCompany.Phone2Extension.ResourceId;
            t_NewCompany.Phone2Extension.Modifiable = mxobj_NewCompany.Phone2Extension.Modifiable;
            t_NewCompany.Phone2Extension.FieldLabel = mxobj_NewCompany.Phone2Extension.FieldLabel;
            t_NewCompany.Phone2Extension.FieldName = mxobj_NewCompany.Phone2Extension.FieldName;
            t_NewCompany.Phone2Extension.Tag = mxobj_NewCompany.Phone2Extension.Tag;

            
            // Phone3Extension, like the other extensions, carries the two key flags of the text
            // shape even though the method never reads them. They are simply passed on to the
            // caller.
            t_NewCompany.Phone3Extension.MustBeUserOrGroupKey = mxobj_NewCompany.Phone3Extension.MustBeUserOrGroupKey;
            t_NewCompany.Phone3Extension.MustBeUserKey = mxobj_NewCompany.Phone3Extension.MustBeUserKey;
            t_NewCompany.Phone3Extension.MaximumCharacters = mxobj_NewCompany.Phone3Extension.MaximumCharacters;
            t_NewCompany.Phone3Extension.MinimumCharacters = mxobj_NewCompany.Phone3Extension.MinimumCharacters;
            t_NewCompany.Phone3Extension.Value = mxobj_NewCompany.Phone3Extension.Value;
            t_NewCompany.Phone3Extension.Key = mxobj_NewCompany.Phone3Extension.Key;
            t_NewCompany.Phone3Extension.OptionListDefined = mxobj_NewCompany.Phone3Extension.OptionListDefined;
            t_NewCompany.Phone3Extension.OptionListExclusive = mxobj_NewCompany.Phone3Extension.OptionListExclusive;
            t_NewCompany.Phone3Extension.Mandatory = mxobj_NewCompany.Phone3Extension.Mandatory;
            t_NewCompany.Phone3Extension.OptionListId = mxobj_NewCompany.Phone3Extension.OptionListId;
            t_NewCompany.Phone3Extension.ResourceId = mxobj_NewCompany.Phone3Extension.ResourceId;
            t_NewCompany.Phone3Extension.Modifiable = mxobj_NewCompany.Phone3Extension.Modifiable;
            t_NewCompany.Phone3Extension.FieldLabel = mxobj_NewCompany.Phone3Extension.FieldLabel;
            t_NewCompany.Phone3Extension.FieldName = mxobj_NewCompany.Phone3Extension.FieldName;
            t_NewCompany.Phone3Extension.Tag = mxobj_NewCompany.Phone3Extension.Tag;

            
            // Phone4Extension is the last extension. With it, eight of the twelve phone-related
            // text blocks are done, and the four descriptions follow.
            t_NewCompany.Phone4Extension.MustBeUserOrGroupKey = mxobj_NewCompany.Phone4Extension.MustBeUserOrGroupKey;
            t_NewCompany.Phone4Extension.MustBeUserKey = mxobj_NewCompany.Phone4Extension.MustBeUserKey;
            t_NewCompany.Phone4Extension.MaximumCharacters = mxobj_NewCompany.Phone4Extension.MaximumCharacters;
            t_NewCompany.Phone4Extension.MinimumCharacters = mxobj_NewCompany.Phone4Extension.MinimumCharacters;
            t_NewCompany.Phone4Extension.Value = mxobj_NewCompany.Phone4Extension.Value;
            t_NewCompany.Phone4Extension.Key = mxobj_NewCompany.Phone4Extension.Key;
            t_NewCompany.Phone4Extension.OptionListDefined = mxobj_NewCompany.Phone4Extension.OptionListDefined;
            t_NewCompany.Phone4Extension.OptionListExclusive = mxobj_NewCompany.Phone4Extension.OptionListExclusive;
            t_NewCompany.Phone4Extension.Mandatory = mxobj_NewCompany.Phone4Extension.Mandatory;
            t_NewCompany.Phone4Extension.OptionListId = mxobj_NewCompany.Phone4Extension.OptionListId;
            t_NewCompany.Phone4Extension.ResourceId = mxobj_NewCompany.Phone4Extension.ResourceId;
            t_NewCompany.Phone4Extension.Modifiable = mxobj_NewCompany.Phone4Extension.Modifiable;
            t_NewCompany.Phone4Extension.FieldLabel = mxobj_NewCompany.Phone4Extension.FieldLabel;
            t_NewCompany.Phone4Extension.FieldName = mxobj_NewCompany.Phone4Extension.FieldName;
            t_NewCompany.Phone4Extension.Tag = mxobj_NewCompany.Phone4Extension.Tag;

            
            // Phone1Description is another independent text field. Its default and limits come
            // from the library and are not tied to Phone1's.
            t_NewCompany.Phone1Description.MustBeUserOrGroupKey = mxobj_NewCompany.Phone1Description.MustBeUserOrGroupKey;
            t_NewCompany.Phone1Description.MustBeUserKey = mxobj_NewCompany.Phone1Description.MustBeUserKey;
            t_NewCompany.Phone1Description.MaximumCharacters = mxobj_NewCompany.Phone1Description.MaximumCharacters;
            t_NewCompany.Phone1Description.MinimumCharacters = mxobj_NewCompany.Phone1Description.MinimumCharacters;
            t_NewCompany.Phone1Description.Value = mxobj_NewCompany.Phone1Description.Value;
            t_NewCompany.Phone1Description.Key = mxobj_NewCompany.Phone1Description.Key;
            t_NewCompany.Phone1Description.OptionListDefined = mxobj_NewCompany.Phone1Description.OptionListDefined;
            t_NewCompany.Phone1Description.OptionListExclusive = mxobj_NewCompany.Phone1Description.OptionListExclusive;
            t_NewCompany.Phone1Description.Mandatory = mxobj_NewCompany.Phone1Description.Mandatory;
            t_NewCompany.Phone1Description.OptionListId = mxobj_NewCompany.Phone1Description.OptionListId;
            t_NewCompany.Phone1Description.ResourceId = mxobj_NewCompany.Phone1Description.ResourceId;
            t_NewCompany.Phone1Description.Modifiable = mxobj_NewCompany.Phone1Description.Modifiable;
            t_NewCompany.Phone1Description.FieldLabel = mxobj_NewCompany.Phone1Description.FieldLabel;
            t_NewCompany.Phone1Description.FieldName = mxobj_NewCompany.Phone1Description.FieldName;
            t_NewCompany.Phone1Description.Tag = mxobj_NewCompany.Phone1Description.Tag;

            
            // Phone2Description is read from its own library property on both sides, like the
            // other description fields, so each description can have its own length range.
            t_NewCompany.Phone2Description.MustBeUserOrGroupKey = mxobj_NewCompany.Phone2Description.MustBeUserOrGroupKey;
            t_NewCompany.Phone2Description.MustBeUserKey = mxobj_NewCompany.Phone2Description.MustBeUserKey;
            t_NewCompany.Phone2Description.MaximumCharacters = mxobj_NewCompany.Phone2Description.MaximumCharacters;
            t_NewCompany.Phone2Description.MinimumCharacters = mxobj_NewCompany.Phone2Description.MinimumCharacters;
            t_NewCompany.Phone2Description.Value = mxobj_NewCompany.Phone2Description.Value;
            t_NewCompany.Phone2Description.Key = mxobj_NewCompany.Phone2Description.Key;
            t_NewCompany.Phone2Description.OptionListDefined = mxobj_NewCompany.Phone2Description.OptionListDefined;
            t_NewCompany.Phone2Description.OptionListExclusive = mxobj_NewCompany.Phone2Description.OptionListExclusive;
            t_NewCompany.Phone2Description.Mandatory = mxobj_NewCompany.Phone2Description.Mandatory;
            t_NewCompany.Phone2Description.OptionListId = mxobj_NewCompany.Phone2Description.OptionListId;
            t_NewCompany.Phone2Description.ResourceId = mxobj_NewCompany.Phone2Description.ResourceId;
            t_NewCompany.Phone2Description.Modifiable = mxobj_NewCompany.Phone2Description.Modifiable;
            t_NewCompany.Phone2Description.FieldLabel = mxobj_NewCompany.Phone2Description.FieldLabel;
            t_NewCompany.Phone2Description.FieldName = mxobj_NewCompany.Phone2Description.FieldName;
            t_NewCompany.Phone2Description.Tag = mxobj_NewCompany.Phone2Description.Tag;

            
            // Phone3Description uses the same fifteen assignments. As with every block, the Value
            // sent is the library's default for a new record.
            t_NewCompany.Phone3Description.MustBeUserOrGroupKey = mxobj_NewCompany.Phone3Description.MustBeUserOrGroupKey;
            t_NewCompany.Phone3Description.MustBeUserKey = mxobj_NewCompany.Phone3Description.MustBeUserKey;
            t_NewCompany.Phone3Description.MaximumCharacters = mxobj_NewCompany.Phone3Description.MaximumCharacters;
            t_NewCompany.Phone3Description.MinimumCharacters = mxobj_NewCompany.Phone3Description.MinimumCharacters;
            t_NewCompany.Phone3Description.Value = mxobj_NewCompany.Phone3Description.Value;
            t_NewCompany.Phone3Description.Key = mxobj_NewCompany.Phone3Description.Key;
            t_NewCompany.Phone3Description.OptionListDefined = mxobj_NewCompany.Phone3Description.OptionListDefined;
            t_NewCompany.Phone3Description.OptionListExclusive = mxobj_NewCompany.Phone3Description.OptionListExclusive;
            t_NewCompany.Phone3Description.Mandatory = mxobj_NewCompany.Phone3Description.Mandatory;
            t_NewCompany.Phone3Description.OptionListId = mxobj_NewCompany.Phone3Description.OptionListId;
            t_NewCompany.Phone3Description.ResourceId = mxobj_NewCompany.Phone3Description.ResourceId;
            t_NewCompany.Phone3Description.Modifiable = mxobj_NewCompany.Phone3Description.Modifiable;
            t_NewCompany.Phone3Description.FieldLabel = mxobj_NewCompany.Phone3Description.FieldLabel;
            t_NewCompany.Phone3Description.FieldName = mxobj_NewCompany.Phone3Description.FieldName;
            t_NewCompany.Phone3Description.Tag = mxobj_NewCompany.Phone3Description.Tag;

            
            // Phone4Description is the twelfth and last phone-related block. The email-related
            // text fields follow.
            t_NewCompany.Phone4Description.MustBeUserOrGroupKey = mxobj_NewCompany.Phone4Description.MustBeUserOrGroupKey;
            t_NewCompany.Phone4Description.MustBeUserKey = mxobj_NewCompany.Phone4Description.MustBeUserKey;
            t_NewCompany.Phone4Description.MaximumCharacters = mxobj_NewCompany.Phone4Description.MaximumCharacters;
            t_NewCompany.Phone4Description.MinimumCharacters = mxobj_NewCompany.Phone4Description.MinimumCharacters;
            t_NewCompany.Phone4Description.Value = mxobj_NewCompany.Phone4Description.Value;
            t_NewCompany.Phone4Description.Key = mxobj_NewCompany.Phone4Description.Key;
            t_NewCompany.Phone4Description.OptionListDefined = mxobj_NewCompany.Phone4Description.OptionListDefined;
            t_NewCompany.Phone4Description.OptionListExclusive = mxobj_NewCompany.Phone4Description.OptionListExclusive;
            t_NewCompany.Phone4Description.Mandatory = mxobj_NewCompany.Phone4Description.Mandatory;
            t_NewCompany.Phone4Description.OptionListId = mxobj_NewCompany.Phone4Description.OptionListId;
            t_NewCompany.Phone4Description.ResourceId = mxobj_NewCompany.Phone4Description.ResourceId;
            t_NewCompany.Phone4Description.Modifiable = mxobj_NewCompany.Phone4Description.Modifiable;
            t_NewCompany.Phone4Description.FieldLabel = mxobj_NewCompany.Phone4Description.FieldLabel;
            t_NewCompany.Phone4Description.FieldName = mxobj_NewCompany.Phone4Description.FieldName;
            t_NewCompany.Phone4Description.Tag = mxobj_NewCompany.Phone4Description.Tag;

            
            // EmailAddress1 takes the ordinary text shape. No format check is applied here, so the
            // only content rules the caller gets are the copied limits, flags and option-list
            // settings.
            t_NewCompany.EmailAddress1.MustBeUserOrGroupKey = mxobj_NewCompany.EmailAddress1.MustBeUserOrGroupKey;
            t_NewCompany.EmailAddress1.MustBeUserKey = mxobj_NewCompany.EmailAddress1.MustBeUserKey;
            t_NewCompany.EmailAddress1.MaximumCharacters = mxobj_NewCompany.EmailAddress1.MaximumCharacters;
            t_NewCompany.EmailAddress1.MinimumCharacters = mxobj_NewCompany.EmailAddress1.MinimumCharacters;
            t_NewCompany.EmailAddress1.Value = mxobj_NewCompany.EmailAddress1.Value;
            t_NewCompany.EmailAddress1.Key = mxobj_NewCompany.EmailAddress1.Key;
            t_NewCompany.EmailAddress1.OptionListDefined = mxobj_NewCompany.EmailAddress1.OptionListDefined;
            t_NewCompany.EmailAddress1.OptionListExclusive = mxobj_NewCompany.EmailAddress1.OptionListExclusive;
            t_NewCompany.EmailAddress1.Mandatory = mxobj_NewCompany.EmailAddress1.Mandatory;
            t_NewCompany.EmailAddress1.OptionListId = mxobj_NewCompany.EmailAddress1.OptionListId;
            t_NewCompany.EmailAddress1.ResourceId = mxobj_NewCompany.EmailAddress1.ResourceId;
            t_NewCompany.EmailAddress1.Modifiable = mxobj_NewCompany.EmailAddress1.Modifiable;
            t_NewCompany.EmailAddress1.FieldLabel = mxobj_NewCompany.EmailAddress1.FieldLabel;
            t_NewCompany.EmailAddress1.FieldName = mxobj_NewCompany.EmailAddress1.FieldName;
            t_NewCompany.EmailAddress1.Tag = mxobj_NewCompany.EmailAddress1.Tag;

            
            // EmailAddress1Description is handled as its own text field, separate from
            // EmailAddress1, with its own limits and default.
            t_NewCompany.EmailAddress1Description.MustBeUserOrGroupKey = mxobj_NewCompany.EmailAddress1Description.MustBeUserOrGroupKey;
            t_NewCompany.EmailAddress1Description.MustBeUserKey = mxobj_NewCompany.EmailAddress1Description.MustBeUserKey;
            t_NewCompany.EmailAddress1Description.MaximumCharacters = mxobj_NewCompany.EmailAddress1Description.MaximumCharacters;
            t_NewCompany.EmailAddress1Description.MinimumCharacters = mxobj_NewCompany.EmailAddress1Description.MinimumCharacters;
            t_NewCompany.EmailAddress1Description.Value = mxobj_NewCompany.EmailAddress1Description.Value;
            t_NewCompany.EmailAddress1Description.Key = mxobj_NewCompany.EmailAddress1Description.Key;
            t_NewCompany.EmailAddress1Description.OptionListDefined = mxobj_NewCompany.EmailAddress1Description.OptionListDefined;
            t_NewCompany.EmailAddress1Description.OptionListExclusive = mxobj_NewCompany.EmailAddress1Description.OptionListExclusive;
            t_NewCompany.EmailAddress1Description.Mandatory = mxobj_NewCompany.EmailAddress1Description.Mandatory;
            t_NewCompany.EmailAddress1Description.OptionListId = mxobj_NewCompany.EmailAddress1Description.OptionListId;
            t_NewCompany.EmailAddress1Description.ResourceId = mxobj_NewCompany.EmailAddress1Description.ResourceId;
            t_NewCompany.EmailAddress1Description.Modifiable = mxobj_NewCompany.EmailAddress1Description.Modifiable;
            t_NewCompany.EmailAddress1Description.FieldLabel = mxobj_NewCompany.EmailAddress1Description.FieldLabel;
            t_NewCompany.EmailAddress1Description.FieldName = mxobj_NewCompany.EmailAddress1Description.FieldName;
            t_NewCompany.EmailAddress1Description.Tag = mxobj_NewCompany.EmailAddress1Description.Tag;

            
            // EmailAddress2Description is read from the library's property of the same name, with
            // its own fifteen assignments.
            t_NewCompany.EmailAddress2Description.MustBeUserOrGroupKey = mxobj_NewCompany.EmailAddress2Description.MustBeUserOrGroupKey;
            t_NewCompany.EmailAddress2Description.MustBeUserKey = mxobj_NewCompany.EmailAddress2Description.MustBeUserKey;
            t_NewCompany.EmailAddress2Description.MaximumCharacters = mxobj_NewCompany.EmailAddress2Description.MaximumCharacters;
            t_NewCompany.EmailAddress2Description.MinimumCharacters = mxobj_NewCompany.EmailAddress2Description.MinimumCharacters;
            t_NewCompany.EmailAddress2Description.Value = mxobj_NewCompany.EmailAddress2Description.Value;
            t_NewCompany.EmailAddress2Description.Key = mxobj_NewCompany.EmailAddress2Description.Key;
            t_NewCompany.EmailAddress2Description.OptionListDefined = mxobj_NewCompany.EmailAddress2Description.OptionListDefined;
            t_NewCompany.EmailAddress2Description.OptionListExclusive = mxobj_NewCompany.EmailAddress2Description.OptionListExclusive;
            t_NewCompany.EmailAddress2Description.Mandatory = mxobj_NewCompany.EmailAddress2Description.Mandatory;
            t_NewCompany.EmailAddress2Description.OptionListId = mxobj_NewCompany.EmailAddress2Description.OptionListId;
            t_NewCompany.EmailAddress2Description.ResourceId = mxobj_NewCompany.EmailAddress2Description.ResourceId;
            t_NewCompany.EmailAddress2Description.Modifiable = mxobj_NewCompany.EmailAddress2Description.Modifiable;
            t_NewCompany.EmailAddress2Description.FieldLabel = mxobj_NewCompany.EmailAddress2Description.FieldLabel;
            t_NewCompany.EmailAddress2Description.FieldName = mxobj_NewCompany.EmailAddress2Description.FieldName;
            t_NewCompany.EmailAddress2Description.Tag = mxobj_NewCompany.EmailAddress2Description.Tag;

            
            // EmailAddress3Description follows the same text pattern and reads only its own
            // library property.
            t_NewCompany.EmailAddress3Description.MustBeUserOrGroupKey = mxobj_NewCompany.EmailAddress3Description.MustBeUserOrGroupKey;
            t_NewCompany.EmailAddress3Description.MustBeUserKey = mxobj_NewCompany.EmailAddress3Description.MustBeUserKey;
            t_NewCompany.EmailAddress3Description.MaximumCharacters = mxobj_NewCompany.EmailAddress3Description.MaximumCharacters;
            t_NewCompany.EmailAddress3Description.MinimumCharacters = mxobj_NewCompany.EmailAddress3Description.MinimumCharacters;
            t_NewCompany.EmailAddress3Description.Value = mxobj_NewCompany.EmailAddress3Description.Value;
            t_NewCompany.EmailAddress3Description.Key = mxobj_NewCompany.EmailAddress3Description.Key;
            t_NewCompany.EmailAddress3Description.OptionListDefined = mxobj_NewCompany.EmailAddress3Description.OptionListDefined;
            t_NewCompany.EmailAddress3Description.OptionListExclusive = mxobj_NewCompany.EmailAddress3Description.OptionListExclusive;
            t_NewCompany.EmailAddress3Description.Mandatory = mxobj_NewCompany.EmailAddress3Description.Mandatory;
            t_NewCompany.EmailAddress3Description.OptionListId = mxobj_NewCompany.EmailAddress3Description.OptionListId;
            t_NewCompany.EmailAddress3Description.ResourceId = mxobj_NewCompany.EmailAddress3Description.ResourceId;
            t_NewCompany.EmailAddress3Description.Modifiable = mxobj_NewCompany.EmailAddress3Description.Modifiable;
            t_NewCompany.EmailAddress3Description.FieldLabel = mxobj_NewCompany.EmailAddress3Description.FieldLabel;
            t_NewCompany.EmailAddress3Description.FieldName = mxobj_NewCompany.EmailAddress3Description.FieldName;
            // EmailAddress3Description's Tag ends the run of text fields before the two date
            // fields, which use a different property set.
            t_NewCompany.EmailAddress3Description.Tag = mxobj_NewCompany.EmailAddress3Description.Tag;

            
            // Date fields have a third shape: NullPossible, separate date and time parts, and
            // format patterns, with no length or key-type rules.
            t_NewCompany.LastModifyDate.NullPossible = mxobj_NewCompany.LastModifyDate.NullPossible;
            // TimeValue, DateValue and Value are all copied, so the caller gets both the split and
            // the combined form of the default.
            t_NewCompany.LastModifyDate.TimeValue = mxobj_NewCompany.LastModifyDate.TimeValue;
            // DateValue is assigned between TimeValue and Value. All three come from the same
            // library field, and the method does not recompute any of them from the others.
            t_NewCompany.LastModifyDate.DateValue = mxobj_NewCompany.LastModifyDate.DateValue;
            t_NewCompany.LastModifyDate.Value = mxobj_NewCompany.LastModifyDate.Value;
            // The three patterns are read from static members of Valraria.Data.MxDateTime, not
            // from this record. They are the same for every date field and every call.
            t_NewCompany.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // The date pattern is read from the class, not from mxobj_NewCompany. A change to that
            // static value therefore reaches every date field in the response at once.
            t_NewCompany.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            // Each date field carries its own copy of the same three static patterns, so callers
            // get them per field and not once per record.
            t_NewCompany.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward the date block uses the shared tail, bringing it to sixteen
            // assignments, the most of any shape.
            t_NewCompany.LastModifyDate.Key = mxobj_NewCompany.LastModifyDate.Key;
            t_NewCompany.LastModifyDate.OptionListDefined = mxobj_NewCompany.LastModifyDate.OptionListDefined;
            t_NewCompany.LastModifyDate.OptionListExclusive = mxobj_NewCompany.LastModifyDate.OptionListExclusive;
            t_NewCompany.LastModifyDate.Mandatory = mxobj_NewCompany.LastModifyDate.Mandatory;
            t_NewCompany.LastModifyDate.OptionListId = mxobj_NewCompany.LastModifyDate.OptionListId;
            t_NewCompany.LastModifyDate.ResourceId = mxobj_NewCompany.LastModifyDate.ResourceId;
            // Modifiable for LastModifyDate comes from the library. This method does not make date
            // fields read-only by itself.
            t_NewCompany.LastModifyDate.Modifiable = mxobj_NewCompany.LastModifyDate.Modifiable;
            t_NewCompany.LastModifyDate.FieldLabel = mxobj_NewCompany.LastModifyDate.FieldLabel;
            t_NewCompany.LastModifyDate.FieldName = mxobj_NewCompany.LastModifyDate.FieldName;
            t_NewCompany.LastModifyDate.Tag = mxobj_NewCompany.LastModifyDate.Tag;

            
            // CreationDate follows the same date shape as LastModifyDate, including the static
            // patterns.
            t_NewCompany.CreationDate.NullPossible = mxobj_NewCompany.CreationDate.NullPossible;
            // CreationDate's parts come from its own library field, independent of
            // LastModifyDate's. On neither field does the service put a time of its own.
            t_NewCompany.CreationDate.TimeValue = mxobj_NewCompany.CreationDate.TimeValue;
            t_NewCompany.CreationDate.DateValue = mxobj_NewCompany.CreationDate.DateValue;
            t_NewCompany.CreationDate.Value = mxobj_NewCompany.CreationDate.Value;
            // These are the same static patterns as the ones set for LastModifyDate.
            t_NewCompany.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            t_NewCompany.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            t_NewCompany.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            t_NewCompany.CreationDate.Key = mxobj_NewCompany.CreationDate.Key;
            t_NewCompany.CreationDate.OptionListDefined = mxobj_NewCompany.CreationDate.OptionListDefined;
            t_NewCompany.CreationDate.OptionListExclusive = mxobj_NewCompany.CreationDate.OptionListExclusive;
            t_NewCompany.CreationDate.Mandatory = mxobj_NewCompany.CreationDate.Mandatory;
            t_NewCompany.CreationDate.OptionListId = mxobj_NewCompany.CreationDate.OptionListId;
            t_NewCompany.CreationDate.ResourceId = mxobj_NewCompany.CreationDate.ResourceId;
            t_NewCompany.CreationDate.Modifiable = mxobj_NewCompany.CreationDate.Modifiable;
            t_NewCompany.CreationDate.FieldLabel = mxobj_NewCompany.CreationDate.FieldLabel;
            t_NewCompany.CreationDate.FieldName = mxobj_NewCompany.CreationDate.FieldName;
            // CreationDate's Tag closes the second and last date block. The remaining fields
            // before the address are text fields.
            t_NewCompany.CreationDate.Tag = mxobj_NewCompany.CreationDate.Tag;

            
            // Creator carries the same two key flags as ReadAccess. The method passes on whatever
            // combination the library set and adds no rule of its own.
            t_NewCompany.Creator.MustBeUserOrGroupKey = mxobj_NewCompany.Creator.MustBeUserOrGroupKey;
            t_NewCompany.Creator.MustBeUserKey = mxobj_NewCompany.Creator.MustBeUserKey;
            t_NewCompany.Creator.MaximumCharacters = mxobj_NewCompany.Creator.MaximumCharacters;
            t_NewCompany.Creator.MinimumCharacters = mxobj_NewCompany.Creator.MinimumCharacters;
            // Creator's default Value is the library's. This method does not fill in any user for
            // the caller.
            t_NewCompany.Creator.Value = mxobj_NewCompany.Creator.Value;
            t_NewCompany.Creator.Key = mxobj_NewCompany.Creator.Key;
            t_NewCompany.Creator.OptionListDefined = mxobj_NewCompany.Creator.OptionListDefined;
            t_NewCompany.Creator.OptionListExclusive = mxobj_NewCompany.Creator.OptionListExclusive;
            t_NewCompany.Creator.Mandatory = mxobj_NewCompany.Creator.Mandatory;
            t_NewCompany.Creator.OptionListId = mxobj_NewCompany.Creator.OptionListId;
            t_NewCompany.Creator.ResourceId = mxobj_NewCompany.Creator.ResourceId;
            t_NewCompany.Creator.Modifiable = mxobj_NewCompany.Creator.Modifiable;
            t_NewCompany.Creator.FieldLabel = mxobj_NewCompany.Creator.FieldLabel;
            t_NewCompany.Creator.FieldName = mxobj_NewCompany.Creator.FieldName;
            t_NewCompany.Creator.Tag = mxobj_NewCompany.Creator.Tag;

            
            // ModifiedBy is assigned the same way as Creator. Neither field is given a value by
            // the service itself.
            t_NewCompany.ModifiedBy.MustBeUserOrGroupKey = mxobj_NewCompany.ModifiedBy.MustBeUserOrGroupKey;
            t_NewCompany.ModifiedBy.MustBeUserKey = mxobj_NewCompany.ModifiedBy.MustBeUserKey;
            t_NewCompany.ModifiedBy.MaximumCharacters = mxobj_NewCompany.ModifiedBy.MaximumCharacters;
            t_NewCompany.ModifiedBy.MinimumCharacters = mxobj_NewCompany.ModifiedBy.MinimumCharacters;
            t_NewCompany.ModifiedBy.Value = mxobj_NewCompany.ModifiedBy.Value;
            t_NewCompany.ModifiedBy.Key = mxobj_NewCompany.ModifiedBy.Key;
            t_NewCompany.ModifiedBy.OptionListDefined = mxobj_NewCompany.ModifiedBy.OptionListDefined;
            t_NewCompany.ModifiedBy.OptionListExclusive = mxobj_NewCompany.ModifiedBy.OptionListExclusive;
            t_NewCompany.ModifiedBy.Mandatory = mxobj_NewCompany.ModifiedBy.Mandatory;
            t_NewCompany.ModifiedBy.OptionListId = mxobj_NewCompany.ModifiedBy.OptionListId;
            t_NewCompany.ModifiedBy.ResourceId = mxobj_NewCompany.ModifiedBy.ResourceId;
            // Whether ModifiedBy may be edited is decided by the library's Modifiable flag, which
            // is sent as it is.
            t_NewCompany.ModifiedBy.Modifiable = mxobj_NewCompany.ModifiedBy.Modifiable;
            t_NewCompany.ModifiedBy.FieldLabel = mxobj_NewCompany.ModifiedBy.FieldLabel;
            t_NewCompany.ModifiedBy.FieldName = mxobj_NewCompany.ModifiedBy.FieldName;
            t_NewCompany.ModifiedBy.Tag = mxobj_NewCompany.ModifiedBy.Tag;

            
            // Owner here is a text field on the record. It is distinct from the record-level
            // OwnerAddressBook assigned at the end of the try.
            t_NewCompany.Owner.MustBeUserOrGroupKey = mxobj_NewCompany.Owner.MustBeUserOrGroupKey;
            t_NewCompany.Owner.MustBeUserKey = mxobj_NewCompany.Owner.MustBeUserKey;
            t_NewCompany.Owner.MaximumCharacters = mxobj_NewCompany.Owner.MaximumCharacters;
            t_NewCompany.Owner.MinimumCharacters = mxobj_NewCompany.Owner.MinimumCharacters;
            t_NewCompany.Owner.Value = mxobj_NewCompany.Owner.Value;
            t_NewCompany.Owner.Key = mxobj_NewCompany.Owner.Key;
            t_NewCompany.Owner.OptionListDefined = mxobj_NewCompany.Owner.OptionListDefined;
            t_NewCompany.Owner.OptionListExclusive = mxobj_NewCompany.Owner.OptionListExclusive;
            t_NewCompany.Owner.Mandatory = mxobj_NewCompany.Owner.Mandatory;
            t_NewCompany.Owner.OptionListId = mxobj_NewCompany.Owner.OptionListId;
            t_NewCompany.Owner.ResourceId = mxobj_NewCompany.Owner.ResourceId;
            t_NewCompany.Owner.Modifiable = mxobj_NewCompany.Owner.Modifiable;
            t_NewCompany.Owner.FieldLabel = mxobj_NewCompany.Owner.FieldLabel;
            t_NewCompany.Owner.FieldName = mxobj_NewCompany.Owner.FieldName;
            t_NewCompany.Owner.Tag = mxobj_NewCompany.Owner.Tag;

            
            // ReadAccess is copied as a text field with the user- and group-key flags. Those flags
            // tell the caller whether the value must be a user key or a group key, and not free
            // text.
            t_NewCompany.ReadAccess.MustBeUserOrGroupKey = mxobj_NewCompany.ReadAccess.MustBeUserOrGroupKey;
            t_NewCompany.ReadAccess.MustBeUserKey = mxobj_NewCompany.ReadAccess.MustBeUserKey;
            t_NewCompany.ReadAccess.MaximumCharacters = mxobj_NewCompany.ReadAccess.MaximumCharacters;
            t_NewCompany.ReadAccess.MinimumCharacters = mxobj_NewCompany.ReadAccess.MinimumCharacters;
            t_NewCompany.ReadAccess.Value = mxobj_NewCompany.ReadAccess.Value;
            t_NewCompany.ReadAccess.Key = mxobj_NewCompany.ReadAccess.Key;
            t_NewCompany.ReadAccess.OptionListDefined = mxobj_NewCompany.ReadAccess.OptionListDefined;
            t_NewCompany.ReadAccess.OptionListExclusive = mxobj_NewCompany.ReadAccess.OptionListExclusive;
            t_NewCompany.ReadAccess.Mandatory = mxobj_NewCompany.ReadAccess.Mandatory;
            t_NewCompany.ReadAccess.OptionListId = mxobj_NewCompany.ReadAccess.OptionListId;
            t_NewCompany.ReadAccess.ResourceId = mxobj_NewCompany.ReadAccess.ResourceId;
            t_NewCompany.ReadAccess.Modifiable = mxobj_NewCompany.ReadAccess.Modifiable;
            t_NewCompany.ReadAccess.FieldLabel = mxobj_NewCompany.ReadAccess.FieldLabel;
            t_NewCompany.ReadAccess.FieldName = mxobj_NewCompany.ReadAccess.FieldName;
            t_NewCompany.ReadAccess.Tag = mxobj_NewCompany.ReadAccess.Tag;

            
            // PortalPin goes through the ordinary text shape. Its Value is not handled differently
            // from any other field's.
            t_NewCompany.PortalPin.MustBeUserOrGroupKey = mxobj_NewCompany.PortalPin.MustBeUserOrGroupKey;
            t_NewCompany.PortalPin.MustBeUserKey = mxobj_NewCompany.PortalPin.MustBeUserKey;
            t_NewCompany.PortalPin.MaximumCharacters = mxobj_NewCompany.PortalPin.MaximumCharacters;
            t_NewCompany.PortalPin.MinimumCharacters = mxobj_NewCompany.PortalPin.MinimumCharacters;
            t_NewCompany.PortalPin.Value = mxobj_NewCompany.PortalPin.Value;
            t_NewCompany.PortalPin.Key = mxobj_NewCompany.PortalPin.Key;
            t_NewCompany.PortalPin.OptionListDefined = mxobj_NewCompany.PortalPin.OptionListDefined;
            t_NewCompany.PortalPin.OptionListExclusive = mxobj_NewCompany.PortalPin.OptionListExclusive;
            t_NewCompany.PortalPin.Mandatory = mxobj_NewCompany.PortalPin.Mandatory;
            t_NewCompany.PortalPin.OptionListId = mxobj_NewCompany.PortalPin.OptionListId;
            t_NewCompany.PortalPin.ResourceId = mxobj_NewCompany.PortalPin.ResourceId;
            t_NewCompany.PortalPin.Modifiable = mxobj_NewCompany.PortalPin.Modifiable;
            t_NewCompany.PortalPin.FieldLabel = mxobj_NewCompany.PortalPin.FieldLabel;
            t_NewCompany.PortalPin.FieldName = mxobj_NewCompany.PortalPin.FieldName;
            t_NewCompany.PortalPin.Tag = mxobj_NewCompany.PortalPin.Tag;

            
            // AccountManager is another text field with the two key flags, and its default and
            // rules come only from the library object.
            t_NewCompany.AccountManager.MustBeUserOrGroupKey = mxobj_NewCompany.AccountManager.MustBeUserOrGroupKey;
            t_NewCompany.AccountManager.MustBeUserKey = mxobj_NewCompany.AccountManager.MustBeUserKey;
            t_NewCompany.AccountManager.MaximumCharacters = mxobj_NewCompany.AccountManager.MaximumCharacters;
            t_NewCompany.AccountManager.MinimumCharacters = mxobj_NewCompany.AccountManager.MinimumCharacters;
            t_NewCompany.AccountManager.Value = mxobj_NewCompany.AccountManager.Value;
            t_NewCompany.AccountManager.Key = mxobj_NewCompany.AccountManager.Key;
            t_NewCompany.AccountManager.OptionListDefined = mxobj_NewCompany.AccountManager.OptionListDefined;
            t_NewCompany.AccountManager.OptionListExclusive = mxobj_NewCompany.AccountManager.OptionListExclusive;
            t_NewCompany.AccountManager.Mandatory = mxobj_NewCompany.AccountManager.Mandatory;
            t_NewCompany.AccountManager.OptionListId = mxobj_NewCompany.AccountManager.OptionListId;
            t_NewCompany.AccountManager.ResourceId = mxobj_NewCompany.AccountManager.ResourceId;
            t_NewCompany.AccountManager.Modifiable = mxobj_NewCompany.AccountManager.Modifiable;
            t_NewCompany.AccountManager.FieldLabel = mxobj_NewCompany.AccountManager.FieldLabel;
            t_NewCompany.AccountManager.FieldName = mxobj_NewCompany.AccountManager.FieldName;
            t_NewCompany.AccountManager.Tag = mxobj_NewCompany.AccountManager.Tag;

            
            // LeadStatus is numeric, like TerritoryStatus, so a range is copied instead of
            // character limits.
            t_NewCompany.LeadStatus.Value = mxobj_NewCompany.LeadStatus.Value;
            // LeadStatus puts its bounds after its Value, in the same numeric order as
            // TerritoryStatus and ContactNumber.
            t_NewCompany.LeadStatus.MaximumValue = mxobj_NewCompany.LeadStatus.MaximumValue;
            t_NewCompany.LeadStatus.MinimumValue = mxobj_NewCompany.LeadStatus.MinimumValue;
            t_NewCompany.LeadStatus.Key = mxobj_NewCompany.LeadStatus.Key;
            t_NewCompany.LeadStatus.OptionListDefined = mxobj_NewCompany.LeadStatus.OptionListDefined;
            t_NewCompany.LeadStatus.OptionListExclusive = mxobj_NewCompany.LeadStatus.OptionListExclusive;
            t_NewCompany.LeadStatus.Mandatory = mxobj_NewCompany.LeadStatus.Mandatory;
            t_NewCompany.LeadStatus.OptionListId = mxobj_NewCompany.LeadStatus.OptionListId;
            t_NewCompany.LeadStatus.ResourceId = mxobj_NewCompany.LeadStatus.ResourceId;
            t_NewCompany.LeadStatus.Modifiable = mxobj_NewCompany.LeadStatus.Modifiable;
            t_NewCompany.LeadStatus.FieldLabel = mxobj_NewCompany.LeadStatus.FieldLabel;
            t_NewCompany.LeadStatus.FieldName = mxobj_NewCompany.LeadStatus.FieldName;
            // LeadStatus is the third and last numeric block. The fields that follow use the text
            // shape or sit inside the address.
            t_NewCompany.LeadStatus.Tag = mxobj_NewCompany.LeadStatus.Tag;

            
            // Department and Division are two separate text blocks. The method ties neither one to
            // the other or to the address below.
            t_NewCompany.Department.MustBeUserOrGroupKey = mxobj_NewCompany.Department.MustBeUserOrGroupKey;
            t_NewCompany.Department.MustBeUserKey = mxobj_NewCompany.Department.MustBeUserKey;
            t_NewCompany.Department.MaximumCharacters = mxobj_NewCompany.Department.MaximumCharacters;
            t_NewCompany.Department.MinimumCharacters = mxobj_NewCompany.Department.MinimumCharacters;
            t_NewCompany.Department.Value = mxobj_NewCompany.Department.Value;
            t_NewCompany.Department.Key = mxobj_NewCompany.Department.Key;
            t_NewCompany.Department.OptionListDefined = mxobj_NewCompany.Department.OptionListDefined;
            t_NewCompany.Department.OptionListExclusive = mxobj_NewCompany.Department.OptionListExclusive;
            t_NewCompany.Department.Mandatory = mxobj_NewCompany.Department.Mandatory;
            t_NewCompany.Department.OptionListId = mxobj_NewCompany.Department.OptionListId;
            t_NewCompany.Department.ResourceId = mxobj_NewCompany.Department.ResourceId;
            t_NewCompany.Department.Modifiable = mxobj_NewCompany.Department.Modifiable;
            t_NewCompany.Department.FieldLabel = mxobj_NewCompany.Department.FieldLabel;
            t_NewCompany.Department.FieldName = mxobj_NewCompany.Department.FieldName;
            t_NewCompany.Department.Tag = mxobj_NewCompany.Department.Tag;

            
            t_NewCompany.Division.MustBeUserOrGroupKey = mxobj_NewCompany.Division.MustBeUserOrGroupKey;
            t_NewCompany.Division.MustBeUserKey = mxobj_NewCompany.Division.MustBeUserKey;
            t_NewCompany.Division.MaximumCharacters = mxobj_NewCompany.Division.MaximumCharacters;
            t_NewCompany.Division.MinimumCharacters = mxobj_NewCompany.Division.MinimumCharacters;
            t_NewCompany.Division.Value = mxobj_NewCompany.Division.Value;
            t_NewCompany.Division.Key = mxobj_NewCompany.Division.Key;
            t_NewCompany.Division.OptionListDefined = mxobj_NewCompany.Division.OptionListDefined;
            t_NewCompany.Division.OptionListExclusive = mxobj_NewCompany.Division.OptionListExclusive;
            t_NewCompany.Division.Mandatory = mxobj_NewCompany.Division.Mandatory;
            t_NewCompany.Division.OptionListId = mxobj_NewCompany.Division.OptionListId;
            t_NewCompany.Division.ResourceId = mxobj_NewCompany.Division.ResourceId;
            t_NewCompany.Division.Modifiable = mxobj_NewCompany.Division.Modifiable;
            t_NewCompany.Division.FieldLabel = mxobj_NewCompany.Division.FieldLabel;
            t_NewCompany.Division.FieldName = mxobj_NewCompany.Division.FieldName;
            // Division is the last text field read directly from the record. Everything after this
            // goes one level deeper, through CurrentAddress.
            t_NewCompany.Division.Tag = mxobj_NewCompany.Division.Tag;

            
            // CurrentAddress is a nested object on the wrapper. It must already exist, along with
            // each of its text fields, before these assignments run.
            t_NewCompany.CurrentAddress.Description.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.Description.MustBeUserOrGroupKey;
            // Each address assignment goes through two property reads on each side, CurrentAddress
            // and then the field. The library's CurrentAddress must also exist: a null on either
            // side throws an exception that the handler does not catch.
            t_NewCompany.CurrentAddress.Description.MustBeUserKey = mxobj_NewCompany.CurrentAddress.Description.MustBeUserKey;
            t_NewCompany.CurrentAddress.Description.MaximumCharacters = mxobj_NewCompany.CurrentAddress.Description.MaximumCharacters;
            t_NewCompany.CurrentAddress.Description.MinimumCharacters = mxobj_NewCompany.CurrentAddress.Description.MinimumCharacters;
            t_NewCompany.CurrentAddress.Description.Value = mxobj_NewCompany.CurrentAddress.Description.Value;
            t_NewCompany.CurrentAddress.Description.Key = mxobj_NewCompany.CurrentAddress.Description.Key;
            t_NewCompany.CurrentAddress.Description.OptionListDefined = mxobj_NewCompany.CurrentAddress.Description.OptionListDefined;
            t_NewCompany.CurrentAddress.Description.OptionListExclusive = mxobj_NewCompany.CurrentAddress.Description.OptionListExclusive;
            t_NewCompany.CurrentAddress.Description.Mandatory = mxobj_NewCompany.CurrentAddress.Description.Mandatory;
            t_NewCompany.CurrentAddress.Description.OptionListId = mxobj_NewCompany.CurrentAddress.Description.OptionListId;
            t_NewCompany.CurrentAddress.Description.ResourceId = mxobj_NewCompany.CurrentAddress.Description.ResourceId;
            t_NewCompany.CurrentAddress.Description.Modifiable = mxobj_NewCompany.CurrentAddress.Description.Modifiable;
            t_NewCompany.CurrentAddress.Description.FieldLabel = mxobj_NewCompany.CurrentAddress.Description.FieldLabel;
            t_NewCompany.CurrentAddress.Description.FieldName = mxobj_NewCompany.CurrentAddress.Description.FieldName;
            t_NewCompany.CurrentAddress.Description.Tag = mxobj_NewCompany.CurrentAddress.Description.Tag;

            
            // AddressLine1 and AddressLine2 are separate fields with their own limits. The method
            // neither splits nor joins address text.
            t_NewCompany.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.AddressLine1.MustBeUserKey = mxobj_NewCompany.CurrentAddress.AddressLine1.MustBeUserKey;
            t_NewCompany.CurrentAddress.AddressLine1.MaximumCharacters = mxobj_NewCompany.CurrentAddress.AddressLine1.MaximumCharacters;
            t_NewCompany.CurrentAddress.AddressLine1.MinimumCharacters = mxobj_NewCompany.CurrentAddress.AddressLine1.MinimumCharacters;
            t_NewCompany.CurrentAddress.AddressLine1.Value = mxobj_NewCompany.CurrentAddress.AddressLine1.Value;
            t_NewCompany.CurrentAddress.AddressLine1.Key = mxobj_NewCompany.CurrentAddress.AddressLine1.Key;
            t_NewCompany.CurrentAddress.AddressLine1.OptionListDefined = mxobj_NewCompany.CurrentAddress.AddressLine1.OptionListDefined;
            t_NewCompany.CurrentAddress.AddressLine1.OptionListExclusive = mxobj_NewCompany.CurrentAddress.AddressLine1.OptionListExclusive;
            t_NewCompany.CurrentAddress.AddressLine1.Mandatory = mxobj_NewCompany.CurrentAddress.AddressLine1.Mandatory;
            t_NewCompany.CurrentAddress.AddressLine1.OptionListId = mxobj_NewCompany.CurrentAddress.AddressLine1.OptionListId;
            t_NewCompany.CurrentAddress.AddressLine1.ResourceId = mxobj_NewCompany.CurrentAddress.AddressLine1.ResourceId;
            t_NewCompany.CurrentAddress.AddressLine1.Modifiable = mxobj_NewCompany.CurrentAddress.AddressLine1.Modifiable;
            t_NewCompany.CurrentAddress.AddressLine1.FieldLabel = mxobj_NewCompany.CurrentAddress.AddressLine1.FieldLabel;
            t_NewCompany.CurrentAddress.AddressLine1.FieldName = mxobj_NewCompany.CurrentAddress.AddressLine1.FieldName;
            t_NewCompany.CurrentAddress.AddressLine1.Tag = mxobj_NewCompany.CurrentAddress.AddressLine1.Tag;

            
            // AddressLine2 reads only its own property under CurrentAddress on both sides, like
            // every other address field.
            t_NewCompany.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.AddressLine2.MustBeUserKey = mxobj_NewCompany.CurrentAddress.AddressLine2.MustBeUserKey;
            t_NewCompany.CurrentAddress.AddressLine2.MaximumCharacters = mxobj_NewCompany.CurrentAddress.AddressLine2.MaximumCharacters;
            t_NewCompany.CurrentAddress.AddressLine2.MinimumCharacters = mxobj_NewCompany.CurrentAddress.AddressLine2.MinimumCharacters;
            t_NewCompany.CurrentAddress.AddressLine2.Value = mxobj_NewCompany.CurrentAddress.AddressLine2.Value;
            t_NewCompany.CurrentAddress.AddressLine2.Key = mxobj_NewCompany.CurrentAddress.AddressLine2.Key;
            t_NewCompany.CurrentAddress.AddressLine2.OptionListDefined = mxobj_NewCompany.CurrentAddress.AddressLine2.OptionListDefined;
            t_NewCompany.CurrentAddress.AddressLine2.OptionListExclusive = mxobj_NewCompany.CurrentAddress.AddressLine2.OptionListExclusive;
            t_NewCompany.CurrentAddress.AddressLine2.Mandatory = mxobj_NewCompany.CurrentAddress.AddressLine2.Mandatory;
            t_NewCompany.CurrentAddress.AddressLine2.OptionListId = mxobj_NewCompany.CurrentAddress.AddressLine2.OptionListId;
            t_NewCompany.CurrentAddress.AddressLine2.ResourceId = mxobj_NewCompany.CurrentAddress.AddressLine2.ResourceId;
            t_NewCompany.CurrentAddress.AddressLine2.Modifiable = mxobj_NewCompany.CurrentAddress.AddressLine2.Modifiable;
            t_NewCompany.CurrentAddress.AddressLine2.FieldLabel = mxobj_NewCompany.CurrentAddress.AddressLine2.FieldLabel;
            t_NewCompany.CurrentAddress.AddressLine2.FieldName = mxobj_NewCompany.CurrentAddress.AddressLine2.FieldName;
            t_NewCompany.CurrentAddress.AddressLine2.Tag = mxobj_NewCompany.CurrentAddress.AddressLine2.Tag;

            
            // City, StateProvince, ZipCode and Country each get the full fifteen-assignment text
            // block. With Description and the two address lines, the address object holds seven
            // text fields in all.
            t_NewCompany.CurrentAddress.City.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.City.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.City.MustBeUserKey = mxobj_NewCompany.CurrentAddress.City.MustBeUserKey;
            t_NewCompany.CurrentAddress.City.MaximumCharacters = mxobj_NewCompany.CurrentAddress.City.MaximumCharacters;
            t_NewCompany.CurrentAddress.City.MinimumCharacters = mxobj_NewCompany.CurrentAddress.City.MinimumCharacters;
            t_NewCompany.CurrentAddress.City.Value = mxobj_NewCompany.CurrentAddress.City.Value;
            t_NewCompany.CurrentAddress.City.Key = mxobj_NewCompany.CurrentAddress.City.Key;
            t_NewCompany.CurrentAddress.City.OptionListDefined = mxobj_NewCompany.CurrentAddress.City.OptionListDefined;
            t_NewCompany.CurrentAddress.City.OptionListExclusive = mxobj_NewCompany.CurrentAddress.City.OptionListExclusive;
            t_NewCompany.CurrentAddress.City.Mandatory = mxobj_NewCompany.CurrentAddress.City.Mandatory;
            t_NewCompany.CurrentAddress.City.OptionListId = mxobj_NewCompany.CurrentAddress.City.OptionListId;
            t_NewCompany.CurrentAddress.City.ResourceId = mxobj_NewCompany.CurrentAddress.City.ResourceId;
            t_NewCompany.CurrentAddress.City.Modifiable = mxobj_NewCompany.CurrentAddress.City.Modifiable;
            t_NewCompany.CurrentAddress.City.FieldLabel = mxobj_NewCompany.CurrentAddress.City.FieldLabel;
            t_NewCompany.CurrentAddress.City.FieldName = mxobj_NewCompany.CurrentAddress.City.FieldName;
            t_NewCompany.CurrentAddress.City.Tag = mxobj_NewCompany.CurrentAddress.City.Tag;

            
            // StateProvince's option-list id and flags go out here like any other field's, so a
            // caller can offer a pick list if the library defines one.
            t_NewCompany.CurrentAddress.StateProvince.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.StateProvince.MustBeUserKey = mxobj_NewCompany.CurrentAddress.StateProvince.MustBeUserKey;
            t_NewCompany.CurrentAddress.StateProvince.MaximumCharacters = mxobj_NewCompany.CurrentAddress.StateProvince.MaximumCharacters;
            t_NewCompany.CurrentAddress.StateProvince.MinimumCharacters = mxobj_NewCompany.CurrentAddress.StateProvince.MinimumCharacters;
            t_NewCompany.CurrentAddress.StateProvince.Value = mxobj_NewCompany.CurrentAddress.StateProvince.Value;
            t_NewCompany.CurrentAddress.StateProvince.Key = mxobj_NewCompany.CurrentAddress.StateProvince.Key;
            t_NewCompany.CurrentAddress.StateProvince.OptionListDefined = mxobj_NewCompany.CurrentAddress.StateProvince.OptionListDefined;
            t_NewCompany.CurrentAddress.StateProvince.OptionListExclusive = mxobj_NewCompany.CurrentAddress.StateProvince.OptionListExclusive;
            t_NewCompany.CurrentAddress.StateProvince.Mandatory = mxobj_NewCompany.CurrentAddress.StateProvince.Mandatory;
            t_NewCompany.CurrentAddress.StateProvince.OptionListId = mxobj_NewCompany.CurrentAddress.StateProvince.OptionListId;
            t_NewCompany.CurrentAddress.StateProvince.ResourceId = mxobj_NewCompany.CurrentAddress.StateProvince.ResourceId;
            t_NewCompany.CurrentAddress.StateProvince.Modifiable = mxobj_NewCompany.CurrentAddress.StateProvince.Modifiable;
            t_NewCompany.CurrentAddress.StateProvince.FieldLabel = mxobj_NewCompany.CurrentAddress.StateProvince.FieldLabel;
            t_NewCompany.CurrentAddress.StateProvince.FieldName = mxobj_NewCompany.CurrentAddress.StateProvince.FieldName;
            t_NewCompany.CurrentAddress.StateProvince.Tag = mxobj_NewCompany.CurrentAddress.StateProvince.Tag;

            
            // ZipCode uses the text shape, so its rule is a range of character lengths and not the
            // numeric range used for the status fields.
            t_NewCompany.CurrentAddress.ZipCode.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.ZipCode.MustBeUserKey = mxobj_NewCompany.CurrentAddress.ZipCode.MustBeUserKey;
            t_NewCompany.CurrentAddress.ZipCode.MaximumCharacters = mxobj_NewCompany.CurrentAddress.ZipCode.MaximumCharacters;
            t_NewCompany.CurrentAddress.ZipCode.MinimumCharacters = mxobj_NewCompany.CurrentAddress.ZipCode.MinimumCharacters;
            t_NewCompany.CurrentAddress.ZipCode.Value = mxobj_NewCompany.CurrentAddress.ZipCode.Value;
            t_NewCompany.CurrentAddress.ZipCode.Key = mxobj_NewCompany.CurrentAddress.ZipCode.Key;
            t_NewCompany.CurrentAddress.ZipCode.OptionListDefined = mxobj_NewCompany.CurrentAddress.ZipCode.OptionListDefined;
            t_NewCompany.CurrentAddress.ZipCode.OptionListExclusive = mxobj_NewCompany.CurrentAddress.ZipCode.OptionListExclusive;
            t_NewCompany.CurrentAddress.ZipCode.Mandatory = mxobj_NewCompany.CurrentAddress.ZipCode.Mandatory;
            t_NewCompany.CurrentAddress.ZipCode.OptionListId = mxobj_NewCompany.CurrentAddress.ZipCode.OptionListId;
            t_NewCompany.CurrentAddress.ZipCode.ResourceId = mxobj_NewCompany.CurrentAddress.ZipCode.ResourceId;
            t_NewCompany.CurrentAddress.ZipCode.Modifiable = mxobj_NewCompany.CurrentAddress.ZipCode.Modifiable;
            t_NewCompany.CurrentAddress.ZipCode.FieldLabel = mxobj_NewCompany.CurrentAddress.ZipCode.FieldLabel;
            t_NewCompany.CurrentAddress.ZipCode.FieldName = mxobj_NewCompany.CurrentAddress.ZipCode.FieldName;
            t_NewCompany.CurrentAddress.ZipCode.Tag = mxobj_NewCompany.CurrentAddress.ZipCode.Tag;

            
            // Country is the last of the seven address fields. Its option-list properties, if any,
            // reach the caller in the same way as StateProvince's.
            t_NewCompany.CurrentAddress.Country.MustBeUserOrGroupKey = mxobj_NewCompany.CurrentAddress.Country.MustBeUserOrGroupKey;
            t_NewCompany.CurrentAddress.Country.MustBeUserKey = mxobj_NewCompany.CurrentAddress.Country.MustBeUserKey;
            t_NewCompany.CurrentAddress.Country.MaximumCharacters = mxobj_NewCompany.CurrentAddress.Country.MaximumCharacters;
            t_NewCompany.CurrentAddress.Country.MinimumCharacters = mxobj_NewCompany.CurrentAddress.Country.MinimumCharacters;
            t_NewCompany.CurrentAddress.Country.Value = mxobj_NewCompany.CurrentAddress.Country.Value;
            t_NewCompany.CurrentAddress.Country.Key = mxobj_NewCompany.CurrentAddress.Country.Key;
            t_NewCompany.CurrentAddress.Country.OptionListDefined = mxobj_NewCompany.CurrentAddress.Country.OptionListDefined;
            t_NewCompany.CurrentAddress.Country.OptionListExclusive = mxobj_NewCompany.CurrentAddress.Country.OptionListExclusive;
            t_NewCompany.CurrentAddress.Country.Mandatory = mxobj_NewCompany.CurrentAddress.Country.Mandatory;
            t_NewCompany.CurrentAddress.Country.OptionListId = mxobj_NewCompany.CurrentAddress.Country.OptionListId;
            t_NewCompany.CurrentAddress.Country.ResourceId = mxobj_NewCompany.CurrentAddress.Country.ResourceId;
            t_NewCompany.CurrentAddress.Country.Modifiable = mxobj_NewCompany.CurrentAddress.Country.Modifiable;
            t_NewCompany.CurrentAddress.Country.FieldLabel = mxobj_NewCompany.CurrentAddress.Country.FieldLabel;
            t_NewCompany.CurrentAddress.Country.FieldName = mxobj_NewCompany.CurrentAddress.Country.FieldName;
            t_NewCompany.CurrentAddress.Country.Tag = mxobj_NewCompany.CurrentAddress.Country.Tag;

            
            // Once the address's text fields are copied, its own address-book owner and key are
            // copied as well.
            t_NewCompany.CurrentAddress.OwnerAddressBook = mxobj_NewCompany.CurrentAddress.OwnerAddressBook;
            // The address Key belongs to the address object itself. It is separate from the
            // per-field keys inside the address and from the record Key assigned below.
            t_NewCompany.CurrentAddress.Key = mxobj_NewCompany.CurrentAddress.Key;
            // This copies the record-level partner flag.
            t_NewCompany.IsPartnerFieldMandatory = mxobj_NewCompany.IsPartnerFieldMandatory;
            // The record-level owner and key are copied last. No field copy above depends on them.
            t_NewCompany.OwnerAddressBook = mxobj_NewCompany.OwnerAddressBook;
            // At this point the method has made 601 assignments: 35 text fields at fifteen each
            // (525), three numeric at thirteen (39), two date at sixteen (32), and five
            // object-level values. The record Key comes last, so an exception at any earlier point
            // leaves it unassigned by this method.
            t_NewCompany.Key = mxobj_NewCompany.Key;
        } catch (Valraria.Data.MxException e) {
            // Only this handler sets result to false. It runs for Valraria.Data.MxException alone,
            // so any other exception skips both this flag and the error message.
            result = false;
            //Construct error
            errMsg = new ErrorMessage();
            // Detail and Message are passed through as the library supplied them, with no text of
            // this service's own.
            errMsg.Detail = e.ErrorDetail;
            // Even when the exception carries no useful text, the ErrorMessage object is non-null
            // and result is false. A caller can therefore detect failure without reading either
            // string.
            errMsg.Message = e.ErrorMessage;
        }
        // On the error path, result is false while NewCompany may still hold whatever was copied
        // before the exception.
        return result;
    }
}
