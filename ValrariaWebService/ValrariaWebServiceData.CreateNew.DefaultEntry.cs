/*
 * Builds a fresh default entry for a web-service caller. A Valraria.Data.DefaultEntry is
 * constructed first, and then the settings of each listed field are copied, member by member, into
 * a new instance of the DefaultEntry type named in the method's signature. The caller receives
 * that instance through an out parameter. Control runs straight through one try block, and the
 * only branch is the catch for Valraria.Data.MxException, which turns such a failure into a false
 * return plus an ErrorMessage. The method reads and writes no field of the service class, and no
 * other call has to come before it.
 */
using System.Web.Services;
using System.Xml.Serialization;
using System.Timers;
using Valraria.Data;

	public partial class ValrariaWebServiceData : WebService {

		/// <summary>
		/// Exposes the method as a web-service operation, so both out parameters go back to the
		/// caller in the response next to the bool result. The caller should test the return value
		/// first. True means NewDefaultEntry holds the copied entry and errMsg is null. False means
		/// an MxException was caught and errMsg holds its text, while NewDefaultEntry is null or
		/// partly filled, depending on how far the copy had got. An exception of any other type is
		/// not caught here, so the method does not return normally at all.
		/// </summary>
		[WebMethod]
		public bool CreateNewDefaultEntry(out DefaultEntry NewDefaultEntry, out ErrorMessage errMsg) {
			// Starts as success. The catch block is the only place that sets it to false, so any
			// run that reaches the end of the copy without an MxException returns true.
			bool retVal = true;
			// Out parameters must be definitely assigned before the method can return, including
			// by way of the catch. Setting null here gives the failure case a defined value: if
			// the source constructor throws an MxException before the outgoing object exists, the
			// caller receives null rather than an entry.
			NewDefaultEntry = null;
			// Stays null on success. The catch block is the only code that creates an
			// ErrorMessage, so a non-null errMsg and a false result always come together.
			errMsg = null;
			// The whole job sits inside this block, from building the source to the last copied
			// member. An MxException from the constructor, or from any of the property reads and
			// writes below, therefore ends in the same error reply.
			try { 
				// Holds every value that reaches the caller; this method only carries those values
				// across and computes none of them. The variable is local, so each call works on
				// its own source object, and concurrent calls share nothing through it.
				Valraria.Data.DefaultEntry __ContractNewDefaultEntry = new Valraria.Data.DefaultEntry();
				// The outgoing object is created before any copy line runs. Every copy line below
				// goes through a nested member such as MrMs or CurrentAddress.City without a null
				// check on either side, so both constructors must already have created those
				// nested members. A null one raises NullReferenceException, which the catch below
				// does not handle. Once this line has run, an MxException thrown later leaves a
				// partly copied entry in the out parameter.
				NewDefaultEntry=new DefaultEntry();
				// MrMs opens the run of fields that share one fifteen-member shape:
				// MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters, MinimumCharacters,
				// Value, Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
				// ResourceId, Modifiable, FieldLabel, FieldName and Tag. Each member is copied one
				// to one from the same member of the source field. Every block of this shape
				// follows the same order, so comparing blocks line by line shows quickly when one
				// has been left out.
				NewDefaultEntry.MrMs.MustBeUserOrGroupKey=__ContractNewDefaultEntry.MrMs.MustBeUserOrGroupKey;
				// MustBeUserKey is copied on its own line, separately from MustBeUserOrGroupKey.
				// Neither value is derived from the other, so leaving out either line would leave
				// that member at whatever the outgoing constructor gave it.
				NewDefaultEntry.MrMs.MustBeUserKey=__ContractNewDefaultEntry.MrMs.MustBeUserKey;
				// MaximumCharacters and MinimumCharacters pass through unchanged, and no line
				// checks one against the other. A source reporting 40 and 0 yields 40 and 0 on the
				// outgoing MrMs, and a source reporting 0 and 40 reaches the caller just as it
				// stands.
				NewDefaultEntry.MrMs.MaximumCharacters=__ContractNewDefaultEntry.MrMs.MaximumCharacters;
				NewDefaultEntry.MrMs.MinimumCharacters=__ContractNewDefaultEntry.MrMs.MinimumCharacters;
				// Value is copied like the settings around it, so whatever starting value the
				// source constructor puts in MrMs is the starting value the caller sees.
				NewDefaultEntry.MrMs.Value=__ContractNewDefaultEntry.MrMs.Value;
				// Key is taken from the source field, not generated here. Two calls therefore
				// produce the same Key for MrMs whenever the source constructor produces the same
				// one.
				NewDefaultEntry.MrMs.Key=__ContractNewDefaultEntry.MrMs.Key;
				// OptionListDefined and OptionListExclusive are copied before OptionListId. Each
				// line reads only from the source and writes only to the outgoing object, so this
				// order carries no dependency. Reordering the lines within a block does not change
				// the result, provided the setters involved only store their value.
				NewDefaultEntry.MrMs.OptionListDefined=__ContractNewDefaultEntry.MrMs.OptionListDefined;
				NewDefaultEntry.MrMs.OptionListExclusive=__ContractNewDefaultEntry.MrMs.OptionListExclusive;
				// Mandatory is copied as a setting and is not acted on. This method fills no value
				// to satisfy it and rejects nothing because of it.
				NewDefaultEntry.MrMs.Mandatory=__ContractNewDefaultEntry.MrMs.Mandatory;
				// OptionListId is carried across as it stands. No option list is loaded or checked
				// here, whatever OptionListDefined says.
				NewDefaultEntry.MrMs.OptionListId=__ContractNewDefaultEntry.MrMs.OptionListId;
				// ResourceId is copied as it stands. The method resolves no resource, so the
				// caller receives the identifier itself.
				NewDefaultEntry.MrMs.ResourceId=__ContractNewDefaultEntry.MrMs.ResourceId;
				// Modifiable passes through unchanged. The method writes every member of the
				// outgoing object regardless of what the source reports here.
				NewDefaultEntry.MrMs.Modifiable=__ContractNewDefaultEntry.MrMs.Modifiable;
				// FieldLabel and FieldName are separate members that happen to sit next to each
				// other. Copying one does not fill the other.
				NewDefaultEntry.MrMs.FieldLabel=__ContractNewDefaultEntry.MrMs.FieldLabel;
				NewDefaultEntry.MrMs.FieldName=__ContractNewDefaultEntry.MrMs.FieldName;
				// Tag is the last member of the fifteen-member shape. Every block of that shape
				// ends with this member, and the next field's block starts on the following line.
				NewDefaultEntry.MrMs.Tag=__ContractNewDefaultEntry.MrMs.Tag;
				// FirstName follows MrMs with exactly the same fifteen members, so the outgoing
				// name fields mirror the source one for one.
				NewDefaultEntry.FirstName.MustBeUserOrGroupKey=__ContractNewDefaultEntry.FirstName.MustBeUserOrGroupKey;
				NewDefaultEntry.FirstName.MustBeUserKey=__ContractNewDefaultEntry.FirstName.MustBeUserKey;
				NewDefaultEntry.FirstName.MaximumCharacters=__ContractNewDefaultEntry.FirstName.MaximumCharacters;
				NewDefaultEntry.FirstName.MinimumCharacters=__ContractNewDefaultEntry.FirstName.MinimumCharacters;
				NewDefaultEntry.FirstName.Value=__ContractNewDefaultEntry.FirstName.Value;
				NewDefaultEntry.FirstName.Key=__ContractNewDefaultEntry.FirstName.Key;
				NewDefaultEntry.FirstName.OptionListDefined=__ContractNewDefaultEntry.FirstName.OptionListDefined;
				NewDefaultEntry.FirstName.OptionListExclusive=__ContractNewDefaultEntry.FirstName.OptionListExclusive;
				NewDefaultEntry.FirstName.Mandatory=__ContractNewDefaultEntry.FirstName.Mandatory;
				NewDefaultEntry.FirstName.OptionListId=__ContractNewDefaultEntry.FirstName.OptionListId;
				NewDefaultEntry.FirstName.ResourceId=__ContractNewDefaultEntry.FirstName.ResourceId;
				NewDefaultEntry.FirstName.Modifiable=__ContractNewDefaultEntry.FirstName.Modifiable;
				NewDefaultEntry.FirstName.FieldLabel=__ContractNewDefaultEntry.FirstName.FieldLabel;
				NewDefaultEntry.FirstName.FieldName=__ContractNewDefaultEntry.FirstName.FieldName;
				NewDefaultEntry.FirstName.Tag=__ContractNewDefaultEntry.FirstName.Tag;
				// Worked case: if an MxException were raised while MiddleName is being copied,
				// MrMs and FirstName would already be complete on the outgoing object. MiddleName
				// and every field after it would keep the values the outgoing constructor gave
				// them, and the caller would receive false together with that partial entry.
				NewDefaultEntry.MiddleName.MustBeUserOrGroupKey=__ContractNewDefaultEntry.MiddleName.MustBeUserOrGroupKey;
				NewDefaultEntry.MiddleName.MustBeUserKey=__ContractNewDefaultEntry.MiddleName.MustBeUserKey;
				NewDefaultEntry.MiddleName.MaximumCharacters=__ContractNewDefaultEntry.MiddleName.MaximumCharacters;
				NewDefaultEntry.MiddleName.MinimumCharacters=__ContractNewDefaultEntry.MiddleName.MinimumCharacters;
				NewDefaultEntry.MiddleName.Value=__ContractNewDefaultEntry.MiddleName.Value;
				NewDefaultEntry.MiddleName.Key=__ContractNewDefaultEntry.MiddleName.Key;
				NewDefaultEntry.MiddleName.OptionListDefined=__ContractNewDefaultEntry.MiddleName.OptionListDefined;
				NewDefaultEntry.MiddleName.OptionListExclusive=__ContractNewDefaultEntry.MiddleName.OptionListExclusive;
				NewDefaultEntry.MiddleName.Mandatory=__ContractNewDefaultEntry.MiddleName.Mandatory;
				NewDefaultEntry.MiddleName.OptionListId=__ContractNewDefaultEntry.MiddleName.OptionListId;
				NewDefaultEntry.MiddleName.ResourceId=__ContractNewDefaultEntry.MiddleName.ResourceId;
				NewDefaultEntry.MiddleName.Modifiable=__ContractNewDefaultEntry.MiddleName.Modifiable;
				NewDefaultEntry.MiddleName.FieldLabel=__ContractNewDefaultEntry.MiddleName.FieldLabel;
				NewDefaultEntry.MiddleName.FieldName=__ContractNewDefaultEntry.MiddleName.FieldName;
				NewDefaultEntry.MiddleName.Tag=__ContractNewDefaultEntry.MiddleName.Tag;
				// LastName completes the name fields. Nothing here copies members generically, so
				// adding a member to the fifteen-member shape means adding a matching line to this
				// block and to every other block of that shape.
				NewDefaultEntry.LastName.MustBeUserOrGroupKey=__ContractNewDefaultEntry.LastName.MustBeUserOrGroupKey;
				NewDefaultEntry.LastName.MustBeUserKey=__ContractNewDefaultEntry.LastName.MustBeUserKey;
				NewDefaultEntry.LastName.MaximumCharacters=__ContractNewDefaultEntry.LastName.MaximumCharacters;
				NewDefaultEntry.LastName.MinimumCharacters=__ContractNewDefaultEntry.LastName.MinimumCharacters;
				NewDefaultEntry.LastName.Value=__ContractNewDefaultEntry.LastName.Value;
				NewDefaultEntry.LastName.Key=__ContractNewDefaultEntry.LastName.Key;
				NewDefaultEntry.LastName.OptionListDefined=__ContractNewDefaultEntry.LastName.OptionListDefined;
				NewDefaultEntry.LastName.OptionListExclusive=__ContractNewDefaultEntry.LastName.OptionListExclusive;
				NewDefaultEntry.LastName.Mandatory=__ContractNewDefaultEntry.LastName.Mandatory;
				NewDefaultEntry.LastName.OptionListId=__ContractNewDefaultEntry.LastName.OptionListId;
				NewDefaultEntry.LastName.ResourceId=__ContractNewDefaultEntry.LastName.ResourceId;
				NewDefaultEntry.LastName.Modifiable=__ContractNewDefaultEntry.LastName.Modifiable;
				NewDefaultEntry.LastName.FieldLabel=__ContractNewDefaultEntry.LastName.FieldLabel;
				NewDefaultEntry.LastName.FieldName=__ContractNewDefaultEntry.LastName.FieldName;
				NewDefaultEntry.LastName.Tag=__ContractNewDefaultEntry.LastName.Tag;
				// Position repeats the fifteen-member copy. As with the fields before it, the
				// source object alone supplies the values, and this method neither computes nor
				// defaults any member.
				NewDefaultEntry.Position.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Position.MustBeUserOrGroupKey;
				NewDefaultEntry.Position.MustBeUserKey=__ContractNewDefaultEntry.Position.MustBeUserKey;
				NewDefaultEntry.Position.MaximumCharacters=__ContractNewDefaultEntry.Position.MaximumCharacters;
				NewDefaultEntry.Position.MinimumCharacters=__ContractNewDefaultEntry.Position.MinimumCharacters;
				NewDefaultEntry.Position.Value=__ContractNewDefaultEntry.Position.Value;
				NewDefaultEntry.Position.Key=__ContractNewDefaultEntry.Position.Key;
				NewDefaultEntry.Position.OptionListDefined=__ContractNewDefaultEntry.Position.OptionListDefined;
				NewDefaultEntry.Position.OptionListExclusive=__ContractNewDefaultEntry.Position.OptionListExclusive;
				NewDefaultEntry.Position.Mandatory=__ContractNewDefaultEntry.Position.Mandatory;
				NewDefaultEntry.Position.OptionListId=__ContractNewDefaultEntry.Position.OptionListId;
				NewDefaultEntry.Position.ResourceId=__ContractNewDefaultEntry.Position.ResourceId;
				NewDefaultEntry.Position.Modifiable=__ContractNewDefaultEntry.Position.Modifiable;
				NewDefaultEntry.Position.FieldLabel=__ContractNewDefaultEntry.Position.FieldLabel;
				NewDefaultEntry.Position.FieldName=__ContractNewDefaultEntry.Position.FieldName;
				NewDefaultEntry.Position.Tag=__ContractNewDefaultEntry.Position.Tag;
				// Salutation is copied in its own block and does not depend on MrMs. The two are
				// independent members of the entry, and each is read only from its counterpart on
				// the source.
				NewDefaultEntry.Salutation.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Salutation.MustBeUserOrGroupKey;
				NewDefaultEntry.Salutation.MustBeUserKey=__ContractNewDefaultEntry.Salutation.MustBeUserKey;
				NewDefaultEntry.Salutation.MaximumCharacters=__ContractNewDefaultEntry.Salutation.MaximumCharacters;
				NewDefaultEntry.Salutation.MinimumCharacters=__ContractNewDefaultEntry.Salutation.MinimumCharacters;
				NewDefaultEntry.Salutation.Value=__ContractNewDefaultEntry.Salutation.Value;
				NewDefaultEntry.Salutation.Key=__ContractNewDefaultEntry.Salutation.Key;
				NewDefaultEntry.Salutation.OptionListDefined=__ContractNewDefaultEntry.Salutation.OptionListDefined;
				NewDefaultEntry.Salutation.OptionListExclusive=__ContractNewDefaultEntry.Salutation.OptionListExclusive;
				NewDefaultEntry.Salutation.Mandatory=__ContractNewDefaultEntry.Salutation.Mandatory;
				NewDefaultEntry.Salutation.OptionListId=__ContractNewDefaultEntry.Salutation.OptionListId;
				NewDefaultEntry.Salutation.ResourceId=__ContractNewDefaultEntry.Salutation.ResourceId;
				NewDefaultEntry.Salutation.Modifiable=__ContractNewDefaultEntry.Salutation.Modifiable;
				NewDefaultEntry.Salutation.FieldLabel=__ContractNewDefaultEntry.Salutation.FieldLabel;
				NewDefaultEntry.Salutation.FieldName=__ContractNewDefaultEntry.Salutation.FieldName;
				NewDefaultEntry.Salutation.Tag=__ContractNewDefaultEntry.Salutation.Tag;
				// CompanyName uses the same fifteen members. Its character limits come from the
				// source's CompanyName and are not shared with any other field.
				NewDefaultEntry.CompanyName.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CompanyName.MustBeUserOrGroupKey;
				NewDefaultEntry.CompanyName.MustBeUserKey=__ContractNewDefaultEntry.CompanyName.MustBeUserKey;
				NewDefaultEntry.CompanyName.MaximumCharacters=__ContractNewDefaultEntry.CompanyName.MaximumCharacters;
				NewDefaultEntry.CompanyName.MinimumCharacters=__ContractNewDefaultEntry.CompanyName.MinimumCharacters;
				NewDefaultEntry.CompanyName.Value=__ContractNewDefaultEntry.CompanyName.Value;
				NewDefaultEntry.CompanyName.Key=__ContractNewDefaultEntry.CompanyName.Key;
				NewDefaultEntry.CompanyName.OptionListDefined=__ContractNewDefaultEntry.CompanyName.OptionListDefined;
				NewDefaultEntry.CompanyName.OptionListExclusive=__ContractNewDefaultEntry.CompanyName.OptionListExclusive;
				NewDefaultEntry.CompanyName.Mandatory=__ContractNewDefaultEntry.CompanyName.Mandatory;
				NewDefaultEntry.CompanyName.OptionListId=__ContractNewDefaultEntry.CompanyName.OptionListId;
				NewDefaultEntry.CompanyName.ResourceId=__ContractNewDefaultEntry.CompanyName.ResourceId;
				NewDefaultEntry.CompanyName.Modifiable=__ContractNewDefaultEntry.CompanyName.Modifiable;
				NewDefaultEntry.CompanyName.FieldLabel=__ContractNewDefaultEntry.CompanyName.FieldLabel;
				NewDefaultEntry.CompanyName.FieldName=__ContractNewDefaultEntry.CompanyName.FieldName;
				NewDefaultEntry.CompanyName.Tag=__ContractNewDefaultEntry.CompanyName.Tag;
				// Territory is copied as a fifteen-member field, while TerritoryStatus, the next
				// field, uses a different shape. The two are handled independently, and nothing in
				// this method ties their values together.
				NewDefaultEntry.Territory.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Territory.MustBeUserOrGroupKey;
				NewDefaultEntry.Territory.MustBeUserKey=__ContractNewDefaultEntry.Territory.MustBeUserKey;
				NewDefaultEntry.Territory.MaximumCharacters=__ContractNewDefaultEntry.Territory.MaximumCharacters;
				NewDefaultEntry.Territory.MinimumCharacters=__ContractNewDefaultEntry.Territory.MinimumCharacters;
				NewDefaultEntry.Territory.Value=__ContractNewDefaultEntry.Territory.Value;
				NewDefaultEntry.Territory.Key=__ContractNewDefaultEntry.Territory.Key;
				NewDefaultEntry.Territory.OptionListDefined=__ContractNewDefaultEntry.Territory.OptionListDefined;
				NewDefaultEntry.Territory.OptionListExclusive=__ContractNewDefaultEntry.Territory.OptionListExclusive;
				NewDefaultEntry.Territory.Mandatory=__ContractNewDefaultEntry.Territory.Mandatory;
				NewDefaultEntry.Territory.OptionListId=__ContractNewDefaultEntry.Territory.OptionListId;
				NewDefaultEntry.Territory.ResourceId=__ContractNewDefaultEntry.Territory.ResourceId;
				NewDefaultEntry.Territory.Modifiable=__ContractNewDefaultEntry.Territory.Modifiable;
				NewDefaultEntry.Territory.FieldLabel=__ContractNewDefaultEntry.Territory.FieldLabel;
				NewDefaultEntry.Territory.FieldName=__ContractNewDefaultEntry.Territory.FieldName;
				NewDefaultEntry.Territory.Tag=__ContractNewDefaultEntry.Territory.Tag;
				// TerritoryStatus has a thirteen-member shape. Value, MaximumValue and
				// MinimumValue take the place of the MustBeUserOrGroupKey, MustBeUserKey and
				// character-limit members, and the same ten members from Key to Tag follow.
				NewDefaultEntry.TerritoryStatus.Value=__ContractNewDefaultEntry.TerritoryStatus.Value;
				// MaximumValue and MinimumValue are copied after Value, and no line compares them
				// with it. For example, a source with Value 7, MinimumValue 0 and MaximumValue 5
				// reaches the caller as 7, 0 and 5, with the value outside its range.
				NewDefaultEntry.TerritoryStatus.MaximumValue=__ContractNewDefaultEntry.TerritoryStatus.MaximumValue;
				NewDefaultEntry.TerritoryStatus.MinimumValue=__ContractNewDefaultEntry.TerritoryStatus.MinimumValue;
				// From Key down to Tag, the thirteen-member shape lists the same ten members in
				// the same order as the tail of the fifteen-member shape.
				NewDefaultEntry.TerritoryStatus.Key=__ContractNewDefaultEntry.TerritoryStatus.Key;
				NewDefaultEntry.TerritoryStatus.OptionListDefined=__ContractNewDefaultEntry.TerritoryStatus.OptionListDefined;
				NewDefaultEntry.TerritoryStatus.OptionListExclusive=__ContractNewDefaultEntry.TerritoryStatus.OptionListExclusive;
				NewDefaultEntry.TerritoryStatus.Mandatory=__ContractNewDefaultEntry.TerritoryStatus.Mandatory;
				NewDefaultEntry.TerritoryStatus.OptionListId=__ContractNewDefaultEntry.TerritoryStatus.OptionListId;
				NewDefaultEntry.TerritoryStatus.ResourceId=__ContractNewDefaultEntry.TerritoryStatus.ResourceId;
				NewDefaultEntry.TerritoryStatus.Modifiable=__ContractNewDefaultEntry.TerritoryStatus.Modifiable;
				NewDefaultEntry.TerritoryStatus.FieldLabel=__ContractNewDefaultEntry.TerritoryStatus.FieldLabel;
				NewDefaultEntry.TerritoryStatus.FieldName=__ContractNewDefaultEntry.TerritoryStatus.FieldName;
				NewDefaultEntry.TerritoryStatus.Tag=__ContractNewDefaultEntry.TerritoryStatus.Tag;
				// FullName is copied as a field of its own, like the name parts above. Nothing in
				// this method builds it from FirstName, MiddleName or LastName, so its value comes
				// only from the source's FullName.
				NewDefaultEntry.FullName.MustBeUserOrGroupKey=__ContractNewDefaultEntry.FullName.MustBeUserOrGroupKey;
				NewDefaultEntry.FullName.MustBeUserKey=__ContractNewDefaultEntry.FullName.MustBeUserKey;
				NewDefaultEntry.FullName.MaximumCharacters=__ContractNewDefaultEntry.FullName.MaximumCharacters;
				NewDefaultEntry.FullName.MinimumCharacters=__ContractNewDefaultEntry.FullName.MinimumCharacters;
				NewDefaultEntry.FullName.Value=__ContractNewDefaultEntry.FullName.Value;
				NewDefaultEntry.FullName.Key=__ContractNewDefaultEntry.FullName.Key;
				NewDefaultEntry.FullName.OptionListDefined=__ContractNewDefaultEntry.FullName.OptionListDefined;
				NewDefaultEntry.FullName.OptionListExclusive=__ContractNewDefaultEntry.FullName.OptionListExclusive;
				NewDefaultEntry.FullName.Mandatory=__ContractNewDefaultEntry.FullName.Mandatory;
				NewDefaultEntry.FullName.OptionListId=__ContractNewDefaultEntry.FullName.OptionListId;
				NewDefaultEntry.FullName.ResourceId=__ContractNewDefaultEntry.FullName.ResourceId;
				NewDefaultEntry.FullName.Modifiable=__ContractNewDefaultEntry.FullName.Modifiable;
				NewDefaultEntry.FullName.FieldLabel=__ContractNewDefaultEntry.FullName.FieldLabel;
				NewDefaultEntry.FullName.FieldName=__ContractNewDefaultEntry.FullName.FieldName;
				NewDefaultEntry.FullName.Tag=__ContractNewDefaultEntry.FullName.Tag;
				// ClientId uses the fifteen-member shape rather than the thirteen-member one. It
				// therefore carries MaximumCharacters and MinimumCharacters, not MaximumValue and
				// MinimumValue.
				NewDefaultEntry.ClientId.MustBeUserOrGroupKey=__ContractNewDefaultEntry.ClientId.MustBeUserOrGroupKey;
				NewDefaultEntry.ClientId.MustBeUserKey=__ContractNewDefaultEntry.ClientId.MustBeUserKey;
				NewDefaultEntry.ClientId.MaximumCharacters=__ContractNewDefaultEntry.ClientId.MaximumCharacters;
				NewDefaultEntry.ClientId.MinimumCharacters=__ContractNewDefaultEntry.ClientId.MinimumCharacters;
				NewDefaultEntry.ClientId.Value=__ContractNewDefaultEntry.ClientId.Value;
				NewDefaultEntry.ClientId.Key=__ContractNewDefaultEntry.ClientId.Key;
				NewDefaultEntry.ClientId.OptionListDefined=__ContractNewDefaultEntry.ClientId.OptionListDefined;
				NewDefaultEntry.ClientId.OptionListExclusive=__ContractNewDefaultEntry.ClientId.OptionListExclusive;
				NewDefaultEntry.ClientId.Mandatory=__ContractNewDefaultEntry.ClientId.Mandatory;
				NewDefaultEntry.ClientId.OptionListId=__ContractNewDefaultEntry.ClientId.OptionListId;
				NewDefaultEntry.ClientId.ResourceId=__ContractNewDefaultEntry.ClientId.ResourceId;
				NewDefaultEntry.ClientId.Modifiable=__ContractNewDefaultEntry.ClientId.Modifiable;
				NewDefaultEntry.ClientId.FieldLabel=__ContractNewDefaultEntry.ClientId.FieldLabel;
				NewDefaultEntry.ClientId.FieldName=__ContractNewDefaultEntry.ClientId.FieldName;
				NewDefaultEntry.ClientId.Tag=__ContractNewDefaultEntry.ClientId.Tag;
				// ContactNumber is the second field with the thirteen-member shape. For a source
				// holding MinimumValue 1, MaximumValue 999 and Value 1, the caller receives 1, 999
				// and 1, copied in the order Value, MaximumValue, MinimumValue.
				NewDefaultEntry.ContactNumber.Value=__ContractNewDefaultEntry.ContactNumber.Value;
				NewDefaultEntry.ContactNumber.MaximumValue=__ContractNewDefaultEntry.ContactNumber.MaximumValue;
				NewDefaultEntry.ContactNumber.MinimumValue=__ContractNewDefaultEntry.ContactNumber.MinimumValue;
				NewDefaultEntry.ContactNumber.Key=__ContractNewDefaultEntry.ContactNumber.Key;
				NewDefaultEntry.ContactNumber.OptionListDefined=__ContractNewDefaultEntry.ContactNumber.OptionListDefined;
				NewDefaultEntry.ContactNumber.OptionListExclusive=__ContractNewDefaultEntry.ContactNumber.OptionListExclusive;
				NewDefaultEntry.ContactNumber.Mandatory=__ContractNewDefaultEntry.ContactNumber.Mandatory;
				NewDefaultEntry.ContactNumber.OptionListId=__ContractNewDefaultEntry.ContactNumber.OptionListId;
				NewDefaultEntry.ContactNumber.ResourceId=__ContractNewDefaultEntry.ContactNumber.ResourceId;
				NewDefaultEntry.ContactNumber.Modifiable=__ContractNewDefaultEntry.ContactNumber.Modifiable;
				NewDefaultEntry.ContactNumber.FieldLabel=__ContractNewDefaultEntry.ContactNumber.FieldLabel;
				NewDefaultEntry.ContactNumber.FieldName=__ContractNewDefaultEntry.ContactNumber.FieldName;
				NewDefaultEntry.ContactNumber.Tag=__ContractNewDefaultEntry.ContactNumber.Tag;
				// Phone1 to Phone4 come first, then their four Extension fields, then their four
				// Description fields, all in the fifteen-member shape. The numbered fields are
				// independent of one another: each is read only from the source field with the
				// same name.
				NewDefaultEntry.Phone1.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone1.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone1.MustBeUserKey=__ContractNewDefaultEntry.Phone1.MustBeUserKey;
				NewDefaultEntry.Phone1.MaximumCharacters=__ContractNewDefaultEntry.Phone1.MaximumCharacters;
				NewDefaultEntry.Phone1.MinimumCharacters=__ContractNewDefaultEntry.Phone1.MinimumCharacters;
				NewDefaultEntry.Phone1.Value=__ContractNewDefaultEntry.Phone1.Value;
				NewDefaultEntry.Phone1.Key=__ContractNewDefaultEntry.Phone1.Key;
				NewDefaultEntry.Phone1.OptionListDefined=__ContractNewDefaultEntry.Phone1.OptionListDefined;
				NewDefaultEntry.Phone1.OptionListExclusive=__ContractNewDefaultEntry.Phone1.OptionListExclusive;
				NewDefaultEntry.Phone1.Mandatory=__ContractNewDefaultEntry.Phone1.Mandatory;
				NewDefaultEntry.Phone1.OptionListId=__ContractNewDefaultEntry.Phone1.OptionListId;
				NewDefaultEntry.Phone1.ResourceId=__ContractNewDefaultEntry.Phone1.ResourceId;
				NewDefaultEntry.Phone1.Modifiable=__ContractNewDefaultEntry.Phone1.Modifiable;
				NewDefaultEntry.Phone1.FieldLabel=__ContractNewDefaultEntry.Phone1.FieldLabel;
				NewDefaultEntry.Phone1.FieldName=__ContractNewDefaultEntry.Phone1.FieldName;
				NewDefaultEntry.Phone1.Tag=__ContractNewDefaultEntry.Phone1.Tag;
				// Phone2 is copied in full from the source's Phone2. Its limits and flags are
				// separate values, so a Phone1 setting does not carry over to it.
				NewDefaultEntry.Phone2.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone2.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone2.MustBeUserKey=__ContractNewDefaultEntry.Phone2.MustBeUserKey;
				NewDefaultEntry.Phone2.MaximumCharacters=__ContractNewDefaultEntry.Phone2.MaximumCharacters;
				NewDefaultEntry.Phone2.MinimumCharacters=__ContractNewDefaultEntry.Phone2.MinimumCharacters;
				NewDefaultEntry.Phone2.Value=__ContractNewDefaultEntry.Phone2.Value;
				NewDefaultEntry.Phone2.Key=__ContractNewDefaultEntry.Phone2.Key;
				NewDefaultEntry.Phone2.OptionListDefined=__ContractNewDefaultEntry.Phone2.OptionListDefined;
				NewDefaultEntry.Phone2.OptionListExclusive=__ContractNewDefaultEntry.Phone2.OptionListExclusive;
				NewDefaultEntry.Phone2.Mandatory=__ContractNewDefaultEntry.Phone2.Mandatory;
				NewDefaultEntry.Phone2.OptionListId=__ContractNewDefaultEntry.Phone2.OptionListId;
				NewDefaultEntry.Phone2.ResourceId=__ContractNewDefaultEntry.Phone2.ResourceId;
				NewDefaultEntry.Phone2.Modifiable=__ContractNewDefaultEntry.Phone2.Modifiable;
				NewDefaultEntry.Phone2.FieldLabel=__ContractNewDefaultEntry.Phone2.FieldLabel;
				NewDefaultEntry.Phone2.FieldName=__ContractNewDefaultEntry.Phone2.FieldName;
				NewDefaultEntry.Phone2.Tag=__ContractNewDefaultEntry.Phone2.Tag;
				// Phone3 repeats the same fifteen lines. The numbered fields differ only in which
				// member of the entry they read and write.
				NewDefaultEntry.Phone3.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone3.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone3.MustBeUserKey=__ContractNewDefaultEntry.Phone3.MustBeUserKey;
				NewDefaultEntry.Phone3.MaximumCharacters=__ContractNewDefaultEntry.Phone3.MaximumCharacters;
				NewDefaultEntry.Phone3.MinimumCharacters=__ContractNewDefaultEntry.Phone3.MinimumCharacters;
				NewDefaultEntry.Phone3.Value=__ContractNewDefaultEntry.Phone3.Value;
				NewDefaultEntry.Phone3.Key=__ContractNewDefaultEntry.Phone3.Key;
				NewDefaultEntry.Phone3.OptionListDefined=__ContractNewDefaultEntry.Phone3.OptionListDefined;
				NewDefaultEntry.Phone3.OptionListExclusive=__ContractNewDefaultEntry.Phone3.OptionListExclusive;
				NewDefaultEntry.Phone3.Mandatory=__ContractNewDefaultEntry.Phone3.Mandatory;
				NewDefaultEntry.Phone3.OptionListId=__ContractNewDefaultEntry.Phone3.OptionListId;
				NewDefaultEntry.Phone3.ResourceId=__ContractNewDefaultEntry.Phone3.ResourceId;
				NewDefaultEntry.Phone3.Modifiable=__ContractNewDefaultEntry.Phone3.Modifiable;
				NewDefaultEntry.Phone3.FieldLabel=__ContractNewDefaultEntry.Phone3.FieldLabel;
				NewDefaultEntry.Phone3.FieldName=__ContractNewDefaultEntry.Phone3.FieldName;
				NewDefaultEntry.Phone3.Tag=__ContractNewDefaultEntry.Phone3.Tag;
				// Phone4 closes the numbered phone fields. Each field is named explicitly, so
				// another numbered phone field would need its own block here.
				NewDefaultEntry.Phone4.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone4.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone4.MustBeUserKey=__ContractNewDefaultEntry.Phone4.MustBeUserKey;
				NewDefaultEntry.Phone4.MaximumCharacters=__ContractNewDefaultEntry.Phone4.MaximumCharacters;
				NewDefaultEntry.Phone4.MinimumCharacters=__ContractNewDefaultEntry.Phone4.MinimumCharacters;
				NewDefaultEntry.Phone4.Value=__ContractNewDefaultEntry.Phone4.Value;
				NewDefaultEntry.Phone4.Key=__ContractNewDefaultEntry.Phone4.Key;
				NewDefaultEntry.Phone4.OptionListDefined=__ContractNewDefaultEntry.Phone4.OptionListDefined;
				NewDefaultEntry.Phone4.OptionListExclusive=__ContractNewDefaultEntry.Phone4.OptionListExclusive;
				NewDefaultEntry.Phone4.Mandatory=__ContractNewDefaultEntry.Phone4.Mandatory;
				NewDefaultEntry.Phone4.OptionListId=__ContractNewDefaultEntry.Phone4.OptionListId;
				NewDefaultEntry.Phone4.ResourceId=__ContractNewDefaultEntry.Phone4.ResourceId;
				NewDefaultEntry.Phone4.Modifiable=__ContractNewDefaultEntry.Phone4.Modifiable;
				NewDefaultEntry.Phone4.FieldLabel=__ContractNewDefaultEntry.Phone4.FieldLabel;
				NewDefaultEntry.Phone4.FieldName=__ContractNewDefaultEntry.Phone4.FieldName;
				NewDefaultEntry.Phone4.Tag=__ContractNewDefaultEntry.Phone4.Tag;
				// The Extension fields come after all four phone fields rather than next to their
				// phones. That order only affects how far the copy has got when an MxException
				// interrupts it; it does not change a completed result.
				NewDefaultEntry.Phone1Extension.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone1Extension.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone1Extension.MustBeUserKey=__ContractNewDefaultEntry.Phone1Extension.MustBeUserKey;
				NewDefaultEntry.Phone1Extension.MaximumCharacters=__ContractNewDefaultEntry.Phone1Extension.MaximumCharacters;
				NewDefaultEntry.Phone1Extension.MinimumCharacters=__ContractNewDefaultEntry.Phone1Extension.MinimumCharacters;
				NewDefaultEntry.Phone1Extension.Value=__ContractNewDefaultEntry.Phone1Extension.Value;
				NewDefaultEntry.Phone1Extension.Key=__ContractNewDefaultEntry.Phone1Extension.Key;
				NewDefaultEntry.Phone1Extension.OptionListDefined=__ContractNewDefaultEntry.Phone1Extension.OptionListDefined;
				NewDefaultEntry.Phone1Extension.OptionListExclusive=__ContractNewDefaultEntry.Phone1Extension.OptionListExclusive;
				NewDefaultEntry.Phone1Extension.Mandatory=__ContractNewDefaultEntry.Phone1Extension.Mandatory;
				NewDefaultEntry.Phone1Extension.OptionListId=__ContractNewDefaultEntry.Phone1Extension.OptionListId;
				NewDefaultEntry.Phone1Extension.ResourceId=__ContractNewDefaultEntry.Phone1Extension.ResourceId;
				NewDefaultEntry.Phone1Extension.Modifiable=__ContractNewDefaultEntry.Phone1Extension.Modifiable;
				NewDefaultEntry.Phone1Extension.FieldLabel=__ContractNewDefaultEntry.Phone1Extension.FieldLabel;
				NewDefaultEntry.Phone1Extension.FieldName=__ContractNewDefaultEntry.Phone1Extension.FieldName;
				NewDefaultEntry.Phone1Extension.Tag=__ContractNewDefaultEntry.Phone1Extension.Tag;
				// Phone2Extension takes every member from the source's Phone2Extension. None of
				// its settings depend on Phone2 itself.
				NewDefaultEntry.Phone2Extension.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone2Extension.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone2Extension.MustBeUserKey=__ContractNewDefaultEntry.Phone2Extension.MustBeUserKey;
				NewDefaultEntry.Phone2Extension.MaximumCharacters=__ContractNewDefaultEntry.Phone2Extension.MaximumCharacters;
				NewDefaultEntry.Phone2Extension.MinimumCharacters=__ContractNewDefaultEntry.Phone2Extension.MinimumCharacters;
				NewDefaultEntry.Phone2Extension.Value=__ContractNewDefaultEntry.Phone2Extension.Value;
				NewDefaultEntry.Phone2Extension.Key=__ContractNewDefaultEntry.Phone2Extension.Key;
				NewDefaultEntry.Phone2Extension.OptionListDefined=__ContractNewDefaultEntry.Phone2Extension.OptionListDefined;
				NewDefaultEntry.Phone2Extension.OptionListExclusive=__ContractNewDefaultEntry.Phone2Extension.OptionListExclusive;
				NewDefaultEntry.Phone2Extension.Mandatory=__ContractNewDefaultEntry.Phone2Extension.Mandatory;
				NewDefaultEntry.Phone2Extension.OptionListId=__ContractNewDefaultEntry.Phone2Extension.OptionListId;
				NewDefaultEntry.Phone2Extension.ResourceId=__ContractNewDefaultEntry.Phone2Extension.ResourceId;
				NewDefaultEntry.Phone2Extension.Modifiable=__ContractNewDefaultEntry.Phone2Extension.Modifiable;
				NewDefaultEntry.Phone2Extension.FieldLabel=__ContractNewDefaultEntry.Phone2Extension.FieldLabel;
				NewDefaultEntry.Phone2Extension.FieldName=__ContractNewDefaultEntry.Phone2Extension.FieldName;
				NewDefaultEntry.Phone2Extension.Tag=__ContractNewDefaultEntry.Phone2Extension.Tag;
				// Phone3Extension follows the same fifteen-member pattern and is copied as it
				// stands.
				NewDefaultEntry.Phone3Extension.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone3Extension.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone3Extension.MustBeUserKey=__ContractNewDefaultEntry.Phone3Extension.MustBeUserKey;
				NewDefaultEntry.Phone3Extension.MaximumCharacters=__ContractNewDefaultEntry.Phone3Extension.MaximumCharacters;
				NewDefaultEntry.Phone3Extension.MinimumCharacters=__ContractNewDefaultEntry.Phone3Extension.MinimumCharacters;
				NewDefaultEntry.Phone3Extension.Value=__ContractNewDefaultEntry.Phone3Extension.Value;
				NewDefaultEntry.Phone3Extension.Key=__ContractNewDefaultEntry.Phone3Extension.Key;
				NewDefaultEntry.Phone3Extension.OptionListDefined=__ContractNewDefaultEntry.Phone3Extension.OptionListDefined;
				NewDefaultEntry.Phone3Extension.OptionListExclusive=__ContractNewDefaultEntry.Phone3Extension.OptionListExclusive;
				NewDefaultEntry.Phone3Extension.Mandatory=__ContractNewDefaultEntry.Phone3Extension.Mandatory;
				NewDefaultEntry.Phone3Extension.OptionListId=__ContractNewDefaultEntry.Phone3Extension.OptionListId;
				NewDefaultEntry.Phone3Extension.ResourceId=__ContractNewDefaultEntry.Phone3Extension.ResourceId;
				NewDefaultEntry.Phone3Extension.Modifiable=__ContractNewDefaultEntry.Phone3Extension.Modifiable;
				NewDefaultEntry.Phone3Extension.FieldLabel=__ContractNewDefaultEntry.Phone3Extension.FieldLabel;
				NewDefaultEntry.Phone3Extension.FieldName=__ContractNewDefaultEntry.Phone3Extension.FieldName;
				NewDefaultEntry.Phone3Extension.Tag=__ContractNewDefaultEntry.Phone3Extension.Tag;
				// Phone4Extension is the last of the four Extension fields. The four Description
				// fields for the same numbered phones come next.
				NewDefaultEntry.Phone4Extension.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone4Extension.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone4Extension.MustBeUserKey=__ContractNewDefaultEntry.Phone4Extension.MustBeUserKey;
				NewDefaultEntry.Phone4Extension.MaximumCharacters=__ContractNewDefaultEntry.Phone4Extension.MaximumCharacters;
				NewDefaultEntry.Phone4Extension.MinimumCharacters=__ContractNewDefaultEntry.Phone4Extension.MinimumCharacters;
				NewDefaultEntry.Phone4Extension.Value=__ContractNewDefaultEntry.Phone4Extension.Value;
				NewDefaultEntry.Phone4Extension.Key=__ContractNewDefaultEntry.Phone4Extension.Key;
				NewDefaultEntry.Phone4Extension.OptionListDefined=__ContractNewDefaultEntry.Phone4Extension.OptionListDefined;
				NewDefaultEntry.Phone4Extension.OptionListExclusive=__ContractNewDefaultEntry.Phone4Extension.OptionListExclusive;
				NewDefaultEntry.Phone4Extension.Mandatory=__ContractNewDefaultEntry.Phone4Extension.Mandatory;
				NewDefaultEntry.Phone4Extension.OptionListId=__ContractNewDefaultEntry.Phone4Extension.OptionListId;
				NewDefaultEntry.Phone4Extension.ResourceId=__ContractNewDefaultEntry.Phone4Extension.ResourceId;
				NewDefaultEntry.Phone4Extension.Modifiable=__ContractNewDefaultEntry.Phone4Extension.Modifiable;
				NewDefaultEntry.Phone4Extension.FieldLabel=__ContractNewDefaultEntry.Phone4Extension.FieldLabel;
				NewDefaultEntry.Phone4Extension.FieldName=__ContractNewDefaultEntry.Phone4Extension.FieldName;
				NewDefaultEntry.Phone4Extension.Tag=__ContractNewDefaultEntry.Phone4Extension.Tag;
				// Phone1Description starts the four Description fields. Each takes its Value and
				// limits from its own counterpart on the source.
				NewDefaultEntry.Phone1Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone1Description.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone1Description.MustBeUserKey=__ContractNewDefaultEntry.Phone1Description.MustBeUserKey;
				NewDefaultEntry.Phone1Description.MaximumCharacters=__ContractNewDefaultEntry.Phone1Description.MaximumCharacters;
				NewDefaultEntry.Phone1Description.MinimumCharacters=__ContractNewDefaultEntry.Phone1Description.MinimumCharacters;
				NewDefaultEntry.Phone1Description.Value=__ContractNewDefaultEntry.Phone1Description.Value;
				NewDefaultEntry.Phone1Description.Key=__ContractNewDefaultEntry.Phone1Description.Key;
				NewDefaultEntry.Phone1Description.OptionListDefined=__ContractNewDefaultEntry.Phone1Description.OptionListDefined;
				NewDefaultEntry.Phone1Description.OptionListExclusive=__ContractNewDefaultEntry.Phone1Description.OptionListExclusive;
				NewDefaultEntry.Phone1Description.Mandatory=__ContractNewDefaultEntry.Phone1Description.Mandatory;
				NewDefaultEntry.Phone1Description.OptionListId=__ContractNewDefaultEntry.Phone1Description.OptionListId;
				NewDefaultEntry.Phone1Description.ResourceId=__ContractNewDefaultEntry.Phone1Description.ResourceId;
				NewDefaultEntry.Phone1Description.Modifiable=__ContractNewDefaultEntry.Phone1Description.Modifiable;
				NewDefaultEntry.Phone1Description.FieldLabel=__ContractNewDefaultEntry.Phone1Description.FieldLabel;
				NewDefaultEntry.Phone1Description.FieldName=__ContractNewDefaultEntry.Phone1Description.FieldName;
				NewDefaultEntry.Phone1Description.Tag=__ContractNewDefaultEntry.Phone1Description.Tag;
				// Phone2Description is copied in full, with its own limits. A change to one
				// Description block does not affect the others.
				NewDefaultEntry.Phone2Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone2Description.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone2Description.MustBeUserKey=__ContractNewDefaultEntry.Phone2Description.MustBeUserKey;
				NewDefaultEntry.Phone2Description.MaximumCharacters=__ContractNewDefaultEntry.Phone2Description.MaximumCharacters;
				NewDefaultEntry.Phone2Description.MinimumCharacters=__ContractNewDefaultEntry.Phone2Description.MinimumCharacters;
				NewDefaultEntry.Phone2Description.Value=__ContractNewDefaultEntry.Phone2Description.Value;
				NewDefaultEntry.Phone2Description.Key=__ContractNewDefaultEntry.Phone2Description.Key;
				NewDefaultEntry.Phone2Description.OptionListDefined=__ContractNewDefaultEntry.Phone2Description.OptionListDefined;
				NewDefaultEntry.Phone2Description.OptionListExclusive=__ContractNewDefaultEntry.Phone2Description.OptionListExclusive;
				NewDefaultEntry.Phone2Description.Mandatory=__ContractNewDefaultEntry.Phone2Description.Mandatory;
				NewDefaultEntry.Phone2Description.OptionListId=__ContractNewDefaultEntry.Phone2Description.OptionListId;
				NewDefaultEntry.Phone2Description.ResourceId=__ContractNewDefaultEntry.Phone2Description.ResourceId;
				NewDefaultEntry.Phone2Description.Modifiable=__ContractNewDefaultEntry.Phone2Description.Modifiable;
				NewDefaultEntry.Phone2Description.FieldLabel=__ContractNewDefaultEntry.Phone2Description.FieldLabel;
				NewDefaultEntry.Phone2Description.FieldName=__ContractNewDefaultEntry.Phone2Description.FieldName;
				NewDefaultEntry.Phone2Description.Tag=__ContractNewDefaultEntry.Phone2Description.Tag;
				// Phone3Description repeats the fifteen-member copy.
				NewDefaultEntry.Phone3Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone3Description.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone3Description.MustBeUserKey=__ContractNewDefaultEntry.Phone3Description.MustBeUserKey;
				NewDefaultEntry.Phone3Description.MaximumCharacters=__ContractNewDefaultEntry.Phone3Description.MaximumCharacters;
				NewDefaultEntry.Phone3Description.MinimumCharacters=__ContractNewDefaultEntry.Phone3Description.MinimumCharacters;
				NewDefaultEntry.Phone3Description.Value=__ContractNewDefaultEntry.Phone3Description.Value;
				NewDefaultEntry.Phone3Description.Key=__ContractNewDefaultEntry.Phone3Description.Key;
				NewDefaultEntry.Phone3Description.OptionListDefined=__ContractNewDefaultEntry.Phone3Description.OptionListDefined;
				NewDefaultEntry.Phone3Description.OptionListExclusive=__ContractNewDefaultEntry.Phone3Description.OptionListExclusive;
				NewDefaultEntry.Phone3Description.Mandatory=__ContractNewDefaultEntry.Phone3Description.Mandatory;
				NewDefaultEntry.Phone3Description.OptionListId=__ContractNewDefaultEntry.Phone3Description.OptionListId;
				NewDefaultEntry.Phone3Description.ResourceId=__ContractNewDefaultEntry.Phone3Description.ResourceId;
				NewDefaultEntry.Phone3Description.Modifiable=__ContractNewDefaultEntry.Phone3Description.Modifiable;
				NewDefaultEntry.Phone3Description.FieldLabel=__ContractNewDefaultEntry.Phone3Description.FieldLabel;
				NewDefaultEntry.Phone3Description.FieldName=__ContractNewDefaultEntry.Phone3Description.FieldName;
				NewDefaultEntry.Phone3Description.Tag=__ContractNewDefaultEntry.Phone3Description.Tag;
				// Phone4Description ends the phone-related fields. EmailAddress1 follows.
				NewDefaultEntry.Phone4Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Phone4Description.MustBeUserOrGroupKey;
				NewDefaultEntry.Phone4Description.MustBeUserKey=__ContractNewDefaultEntry.Phone4Description.MustBeUserKey;
				NewDefaultEntry.Phone4Description.MaximumCharacters=__ContractNewDefaultEntry.Phone4Description.MaximumCharacters;
				NewDefaultEntry.Phone4Description.MinimumCharacters=__ContractNewDefaultEntry.Phone4Description.MinimumCharacters;
				NewDefaultEntry.Phone4Description.Value=__ContractNewDefaultEntry.Phone4Description.Value;
				NewDefaultEntry.Phone4Description.Key=__ContractNewDefaultEntry.Phone4Description.Key;
				NewDefaultEntry.Phone4Description.OptionListDefined=__ContractNewDefaultEntry.Phone4Description.OptionListDefined;
				NewDefaultEntry.Phone4Description.OptionListExclusive=__ContractNewDefaultEntry.Phone4Description.OptionListExclusive;
				NewDefaultEntry.Phone4Description.Mandatory=__ContractNewDefaultEntry.Phone4Description.Mandatory;
				NewDefaultEntry.Phone4Description.OptionListId=__ContractNewDefaultEntry.Phone4Description.OptionListId;
				NewDefaultEntry.Phone4Description.ResourceId=__ContractNewDefaultEntry.Phone4Description.ResourceId;
				NewDefaultEntry.Phone4Description.Modifiable=__ContractNewDefaultEntry.Phone4Description.Modifiable;
				NewDefaultEntry.Phone4Description.FieldLabel=__ContractNewDefaultEntry.Phone4Description.FieldLabel;
				NewDefaultEntry.Phone4Description.FieldName=__ContractNewDefaultEntry.Phone4Description.FieldName;
				NewDefaultEntry.Phone4Description.Tag=__ContractNewDefaultEntry.Phone4Description.Tag;
				// EmailAddress1 is copied in the fifteen-member shape and is followed by
				// description fields numbered 1, 2 and 3, each with the same shape.
				NewDefaultEntry.EmailAddress1.MustBeUserOrGroupKey=__ContractNewDefaultEntry.EmailAddress1.MustBeUserOrGroupKey;
				NewDefaultEntry.EmailAddress1.MustBeUserKey=__ContractNewDefaultEntry.EmailAddress1.MustBeUserKey;
				NewDefaultEntry.EmailAddress1.MaximumCharacters=__ContractNewDefaultEntry.EmailAddress1.MaximumCharacters;
				NewDefaultEntry.EmailAddress1.MinimumCharacters=__ContractNewDefaultEntry.EmailAddress1.MinimumCharacters;
				NewDefaultEntry.EmailAddress1.Value=__ContractNewDefaultEntry.EmailAddress1.Value;
				NewDefaultEntry.EmailAddress1.Key=__ContractNewDefaultEntry.EmailAddress1.Key;
				NewDefaultEntry.EmailAddress1.OptionListDefined=__ContractNewDefaultEntry.EmailAddress1.OptionListDefined;
				NewDefaultEntry.EmailAddress1.OptionListExclusive=__ContractNewDefaultEntry.EmailAddress1.OptionListExclusive;
				NewDefaultEntry.EmailAddress1.Mandatory=__ContractNewDefaultEntry.EmailAddress1.Mandatory;
				NewDefaultEntry.EmailAddress1.OptionListId=__ContractNewDefaultEntry.EmailAddress1.OptionListId;
				NewDefaultEntry.EmailAddress1.ResourceId=__ContractNewDefaultEntry.EmailAddress1.ResourceId;
				NewDefaultEntry.EmailAddress1.Modifiable=__ContractNewDefaultEntry.EmailAddress1.Modifiable;
				NewDefaultEntry.EmailAddress1.FieldLabel=__ContractNewDefaultEntry.EmailAddress1.FieldLabel;
				NewDefaultEntry.EmailAddress1.FieldName=__ContractNewDefaultEntry.EmailAddress1.FieldName;
				NewDefaultEntry.EmailAddress1.Tag=__ContractNewDefaultEntry.EmailAddress1.Tag;
				// EmailAddress1Description takes its values from the source's
				// EmailAddress1Description and is copied separately from EmailAddress1.
				NewDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey;
				NewDefaultEntry.EmailAddress1Description.MustBeUserKey=__ContractNewDefaultEntry.EmailAddress1Description.MustBeUserKey;
				NewDefaultEntry.EmailAddress1Description.MaximumCharacters=__ContractNewDefaultEntry.EmailAddress1Description.MaximumCharacters;
				NewDefaultEntry.EmailAddress1Description.MinimumCharacters=__ContractNewDefaultEntry.EmailAddress1Description.MinimumCharacters;
				NewDefaultEntry.EmailAddress1Description.Value=__ContractNewDefaultEntry.EmailAddress1Description.Value;
				NewDefaultEntry.EmailAddress1Description.Key=__ContractNewDefaultEntry.EmailAddress1Description.Key;
				NewDefaultEntry.EmailAddress1Description.OptionListDefined=__ContractNewDefaultEntry.EmailAddress1Description.OptionListDefined;
				NewDefaultEntry.EmailAddress1Description.OptionListExclusive=__ContractNewDefaultEntry.EmailAddress1Description.OptionListExclusive;
				NewDefaultEntry.EmailAddress1Description.Mandatory=__ContractNewDefaultEntry.EmailAddress1Description.Mandatory;
				NewDefaultEntry.EmailAddress1Description.OptionListId=__ContractNewDefaultEntry.EmailAddress1Description.OptionListId;
				NewDefaultEntry.EmailAddress1Description.ResourceId=__ContractNewDefaultEntry.EmailAddress1Description.ResourceId;
				NewDefaultEntry.EmailAddress1Description.Modifiable=__ContractNewDefaultEntry.EmailAddress1Description.Modifiable;
				NewDefaultEntry.EmailAddress1Description.FieldLabel=__ContractNewDefaultEntry.EmailAddress1Description.FieldLabel;
				NewDefaultEntry.EmailAddress1Description.FieldName=__ContractNewDefaultEntry.EmailAddress1Description.FieldName;
				NewDefaultEntry.EmailAddress1Description.Tag=__ContractNewDefaultEntry.EmailAddress1Description.Tag;
				// EmailAddress2Description is copied from its own counterpart on the source, with
				// the same fifteen members.
				NewDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey;
				NewDefaultEntry.EmailAddress2Description.MustBeUserKey=__ContractNewDefaultEntry.EmailAddress2Description.MustBeUserKey;
				NewDefaultEntry.EmailAddress2Description.MaximumCharacters=__ContractNewDefaultEntry.EmailAddress2Description.MaximumCharacters;
				NewDefaultEntry.EmailAddress2Description.MinimumCharacters=__ContractNewDefaultEntry.EmailAddress2Description.MinimumCharacters;
				NewDefaultEntry.EmailAddress2Description.Value=__ContractNewDefaultEntry.EmailAddress2Description.Value;
				NewDefaultEntry.EmailAddress2Description.Key=__ContractNewDefaultEntry.EmailAddress2Description.Key;
				NewDefaultEntry.EmailAddress2Description.OptionListDefined=__ContractNewDefaultEntry.EmailAddress2Description.OptionListDefined;
				NewDefaultEntry.EmailAddress2Description.OptionListExclusive=__ContractNewDefaultEntry.EmailAddress2Description.OptionListExclusive;
				NewDefaultEntry.EmailAddress2Description.Mandatory=__ContractNewDefaultEntry.EmailAddress2Description.Mandatory;
				NewDefaultEntry.EmailAddress2Description.OptionListId=__ContractNewDefaultEntry.EmailAddress2Description.OptionListId;
				NewDefaultEntry.EmailAddress2Description.ResourceId=__ContractNewDefaultEntry.EmailAddress2Description.ResourceId;
				NewDefaultEntry.EmailAddress2Description.Modifiable=__ContractNewDefaultEntry.EmailAddress2Description.Modifiable;
				NewDefaultEntry.EmailAddress2Description.FieldLabel=__ContractNewDefaultEntry.EmailAddress2Description.FieldLabel;
				NewDefaultEntry.EmailAddress2Description.FieldName=__ContractNewDefaultEntry.EmailAddress2Description.FieldName;
				NewDefaultEntry.EmailAddress2Description.Tag=__ContractNewDefaultEntry.EmailAddress2Description.Tag;
				// EmailAddress3Description is the last fifteen-member field before the two date
				// fields.
				NewDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey;
				NewDefaultEntry.EmailAddress3Description.MustBeUserKey=__ContractNewDefaultEntry.EmailAddress3Description.MustBeUserKey;
				NewDefaultEntry.EmailAddress3Description.MaximumCharacters=__ContractNewDefaultEntry.EmailAddress3Description.MaximumCharacters;
				NewDefaultEntry.EmailAddress3Description.MinimumCharacters=__ContractNewDefaultEntry.EmailAddress3Description.MinimumCharacters;
				NewDefaultEntry.EmailAddress3Description.Value=__ContractNewDefaultEntry.EmailAddress3Description.Value;
				NewDefaultEntry.EmailAddress3Description.Key=__ContractNewDefaultEntry.EmailAddress3Description.Key;
				NewDefaultEntry.EmailAddress3Description.OptionListDefined=__ContractNewDefaultEntry.EmailAddress3Description.OptionListDefined;
				NewDefaultEntry.EmailAddress3Description.OptionListExclusive=__ContractNewDefaultEntry.EmailAddress3Description.OptionListExclusive;
				NewDefaultEntry.EmailAddress3Description.Mandatory=__ContractNewDefaultEntry.EmailAddress3Description.Mandatory;
				NewDefaultEntry.EmailAddress3Description.OptionListId=__ContractNewDefaultEntry.EmailAddress3Description.OptionListId;
				NewDefaultEntry.EmailAddress3Description.ResourceId=__ContractNewDefaultEntry.EmailAddress3Description.ResourceId;
				NewDefaultEntry.EmailAddress3Description.Modifiable=__ContractNewDefaultEntry.EmailAddress3Description.Modifiable;
				NewDefaultEntry.EmailAddress3Description.FieldLabel=__ContractNewDefaultEntry.EmailAddress3Description.FieldLabel;
				NewDefaultEntry.EmailAddress3Description.FieldName=__ContractNewDefaultEntry.EmailAddress3Description.FieldName;
				NewDefaultEntry.EmailAddress3Description.Tag=__ContractNewDefaultEntry.EmailAddress3Description.Tag;
				// LastModifyDate has a seventeen-member shape: NullPossible, TimeValue, DateValue
				// and Value, then three pattern members, then the usual ten members from Key to
				// Tag. NullPossible is copied like any other member and is not read anywhere in
				// this method.
				NewDefaultEntry.LastModifyDate.NullPossible=__ContractNewDefaultEntry.LastModifyDate.NullPossible;
				// TimeValue, DateValue and Value are copied as three separate members. This method
				// derives none of them from the others, so each reaches the caller exactly as the
				// source holds it.
				NewDefaultEntry.LastModifyDate.TimeValue=__ContractNewDefaultEntry.LastModifyDate.TimeValue;
				NewDefaultEntry.LastModifyDate.DateValue=__ContractNewDefaultEntry.LastModifyDate.DateValue;
				NewDefaultEntry.LastModifyDate.Value=__ContractNewDefaultEntry.LastModifyDate.Value;
				// The three pattern members are not read from the source field. They come from
				// static members of Valraria.Data.MxDateTime, so every date field in every
				// outgoing entry gets the same patterns, whatever the source's LastModifyDate
				// holds.
				NewDefaultEntry.LastModifyDate.MxTimePattern=Valraria.Data.MxDateTime.MxTimePattern;
				// Reading MxDatePattern through the type name means the value does not depend on
				// the source object or on the order of these lines. It only depends on what
				// MxDateTime holds when this line runs.
				NewDefaultEntry.LastModifyDate.MxDatePattern=Valraria.Data.MxDateTime.MxDatePattern;
				NewDefaultEntry.LastModifyDate.MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
				// After the patterns, the date shape goes back to the usual ten-member tail,
				// starting with Key.
				NewDefaultEntry.LastModifyDate.Key=__ContractNewDefaultEntry.LastModifyDate.Key;
				NewDefaultEntry.LastModifyDate.OptionListDefined=__ContractNewDefaultEntry.LastModifyDate.OptionListDefined;
				NewDefaultEntry.LastModifyDate.OptionListExclusive=__ContractNewDefaultEntry.LastModifyDate.OptionListExclusive;
				NewDefaultEntry.LastModifyDate.Mandatory=__ContractNewDefaultEntry.LastModifyDate.Mandatory;
				NewDefaultEntry.LastModifyDate.OptionListId=__ContractNewDefaultEntry.LastModifyDate.OptionListId;
				NewDefaultEntry.LastModifyDate.ResourceId=__ContractNewDefaultEntry.LastModifyDate.ResourceId;
				NewDefaultEntry.LastModifyDate.Modifiable=__ContractNewDefaultEntry.LastModifyDate.Modifiable;
				NewDefaultEntry.LastModifyDate.FieldLabel=__ContractNewDefaultEntry.LastModifyDate.FieldLabel;
				NewDefaultEntry.LastModifyDate.FieldName=__ContractNewDefaultEntry.LastModifyDate.FieldName;
				NewDefaultEntry.LastModifyDate.Tag=__ContractNewDefaultEntry.LastModifyDate.Tag;
				// CreationDate repeats the seventeen-member date copy. Its three patterns again
				// come from the static MxDateTime members, so they always match the patterns set
				// on LastModifyDate during the same call.
				NewDefaultEntry.CreationDate.NullPossible=__ContractNewDefaultEntry.CreationDate.NullPossible;
				NewDefaultEntry.CreationDate.TimeValue=__ContractNewDefaultEntry.CreationDate.TimeValue;
				NewDefaultEntry.CreationDate.DateValue=__ContractNewDefaultEntry.CreationDate.DateValue;
				NewDefaultEntry.CreationDate.Value=__ContractNewDefaultEntry.CreationDate.Value;
				NewDefaultEntry.CreationDate.MxTimePattern=Valraria.Data.MxDateTime.MxTimePattern;
				NewDefaultEntry.CreationDate.MxDatePattern=Valraria.Data.MxDateTime.MxDatePattern;
				NewDefaultEntry.CreationDate.MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
				NewDefaultEntry.CreationDate.Key=__ContractNewDefaultEntry.CreationDate.Key;
				NewDefaultEntry.CreationDate.OptionListDefined=__ContractNewDefaultEntry.CreationDate.OptionListDefined;
				NewDefaultEntry.CreationDate.OptionListExclusive=__ContractNewDefaultEntry.CreationDate.OptionListExclusive;
				NewDefaultEntry.CreationDate.Mandatory=__ContractNewDefaultEntry.CreationDate.Mandatory;
				NewDefaultEntry.CreationDate.OptionListId=__ContractNewDefaultEntry.CreationDate.OptionListId;
				NewDefaultEntry.CreationDate.ResourceId=__ContractNewDefaultEntry.CreationDate.ResourceId;
				NewDefaultEntry.CreationDate.Modifiable=__ContractNewDefaultEntry.CreationDate.Modifiable;
				NewDefaultEntry.CreationDate.FieldLabel=__ContractNewDefaultEntry.CreationDate.FieldLabel;
				NewDefaultEntry.CreationDate.FieldName=__ContractNewDefaultEntry.CreationDate.FieldName;
				NewDefaultEntry.CreationDate.Tag=__ContractNewDefaultEntry.CreationDate.Tag;
				// Creator uses the fifteen-member shape. Its value comes from the freshly
				// constructed source object, not from the caller of the web method, because this
				// method reads no information from the request.
				NewDefaultEntry.Creator.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Creator.MustBeUserOrGroupKey;
				NewDefaultEntry.Creator.MustBeUserKey=__ContractNewDefaultEntry.Creator.MustBeUserKey;
				NewDefaultEntry.Creator.MaximumCharacters=__ContractNewDefaultEntry.Creator.MaximumCharacters;
				NewDefaultEntry.Creator.MinimumCharacters=__ContractNewDefaultEntry.Creator.MinimumCharacters;
				NewDefaultEntry.Creator.Value=__ContractNewDefaultEntry.Creator.Value;
				NewDefaultEntry.Creator.Key=__ContractNewDefaultEntry.Creator.Key;
				NewDefaultEntry.Creator.OptionListDefined=__ContractNewDefaultEntry.Creator.OptionListDefined;
				NewDefaultEntry.Creator.OptionListExclusive=__ContractNewDefaultEntry.Creator.OptionListExclusive;
				NewDefaultEntry.Creator.Mandatory=__ContractNewDefaultEntry.Creator.Mandatory;
				NewDefaultEntry.Creator.OptionListId=__ContractNewDefaultEntry.Creator.OptionListId;
				NewDefaultEntry.Creator.ResourceId=__ContractNewDefaultEntry.Creator.ResourceId;
				NewDefaultEntry.Creator.Modifiable=__ContractNewDefaultEntry.Creator.Modifiable;
				NewDefaultEntry.Creator.FieldLabel=__ContractNewDefaultEntry.Creator.FieldLabel;
				NewDefaultEntry.Creator.FieldName=__ContractNewDefaultEntry.Creator.FieldName;
				NewDefaultEntry.Creator.Tag=__ContractNewDefaultEntry.Creator.Tag;
				// ModifiedBy is copied from the source in the same way as Creator. The method sets
				// neither of them from the current request.
				NewDefaultEntry.ModifiedBy.MustBeUserOrGroupKey=__ContractNewDefaultEntry.ModifiedBy.MustBeUserOrGroupKey;
				NewDefaultEntry.ModifiedBy.MustBeUserKey=__ContractNewDefaultEntry.ModifiedBy.MustBeUserKey;
				NewDefaultEntry.ModifiedBy.MaximumCharacters=__ContractNewDefaultEntry.ModifiedBy.MaximumCharacters;
				NewDefaultEntry.ModifiedBy.MinimumCharacters=__ContractNewDefaultEntry.ModifiedBy.MinimumCharacters;
				NewDefaultEntry.ModifiedBy.Value=__ContractNewDefaultEntry.ModifiedBy.Value;
				NewDefaultEntry.ModifiedBy.Key=__ContractNewDefaultEntry.ModifiedBy.Key;
				NewDefaultEntry.ModifiedBy.OptionListDefined=__ContractNewDefaultEntry.ModifiedBy.OptionListDefined;
				NewDefaultEntry.ModifiedBy.OptionListExclusive=__ContractNewDefaultEntry.ModifiedBy.OptionListExclusive;
				NewDefaultEntry.ModifiedBy.Mandatory=__ContractNewDefaultEntry.ModifiedBy.Mandatory;
				NewDefaultEntry.ModifiedBy.OptionListId=__ContractNewDefaultEntry.ModifiedBy.OptionListId;
				NewDefaultEntry.ModifiedBy.ResourceId=__ContractNewDefaultEntry.ModifiedBy.ResourceId;
				NewDefaultEntry.ModifiedBy.Modifiable=__ContractNewDefaultEntry.ModifiedBy.Modifiable;
				NewDefaultEntry.ModifiedBy.FieldLabel=__ContractNewDefaultEntry.ModifiedBy.FieldLabel;
				NewDefaultEntry.ModifiedBy.FieldName=__ContractNewDefaultEntry.ModifiedBy.FieldName;
				NewDefaultEntry.ModifiedBy.Tag=__ContractNewDefaultEntry.ModifiedBy.Tag;
				// Owner carries MustBeUserOrGroupKey and MustBeUserKey like every fifteen-member
				// field. This method copies those settings and enforces neither of them.
				NewDefaultEntry.Owner.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Owner.MustBeUserOrGroupKey;
				NewDefaultEntry.Owner.MustBeUserKey=__ContractNewDefaultEntry.Owner.MustBeUserKey;
				NewDefaultEntry.Owner.MaximumCharacters=__ContractNewDefaultEntry.Owner.MaximumCharacters;
				NewDefaultEntry.Owner.MinimumCharacters=__ContractNewDefaultEntry.Owner.MinimumCharacters;
				NewDefaultEntry.Owner.Value=__ContractNewDefaultEntry.Owner.Value;
				NewDefaultEntry.Owner.Key=__ContractNewDefaultEntry.Owner.Key;
				NewDefaultEntry.Owner.OptionListDefined=__ContractNewDefaultEntry.Owner.OptionListDefined;
				NewDefaultEntry.Owner.OptionListExclusive=__ContractNewDefaultEntry.Owner.OptionListExclusive;
				NewDefaultEntry.Owner.Mandatory=__ContractNewDefaultEntry.Owner.Mandatory;
				NewDefaultEntry.Owner.OptionListId=__ContractNewDefaultEntry.Owner.OptionListId;
				NewDefaultEntry.Owner.ResourceId=__ContractNewDefaultEntry.Owner.ResourceId;
				NewDefaultEntry.Owner.Modifiable=__ContractNewDefaultEntry.Owner.Modifiable;
				NewDefaultEntry.Owner.FieldLabel=__ContractNewDefaultEntry.Owner.FieldLabel;
				NewDefaultEntry.Owner.FieldName=__ContractNewDefaultEntry.Owner.FieldName;
				NewDefaultEntry.Owner.Tag=__ContractNewDefaultEntry.Owner.Tag;
				// ReadAccess is copied member for member. Nothing here applies its value to
				// restrict what the response contains.
				NewDefaultEntry.ReadAccess.MustBeUserOrGroupKey=__ContractNewDefaultEntry.ReadAccess.MustBeUserOrGroupKey;
				NewDefaultEntry.ReadAccess.MustBeUserKey=__ContractNewDefaultEntry.ReadAccess.MustBeUserKey;
				NewDefaultEntry.ReadAccess.MaximumCharacters=__ContractNewDefaultEntry.ReadAccess.MaximumCharacters;
				NewDefaultEntry.ReadAccess.MinimumCharacters=__ContractNewDefaultEntry.ReadAccess.MinimumCharacters;
				NewDefaultEntry.ReadAccess.Value=__ContractNewDefaultEntry.ReadAccess.Value;
				NewDefaultEntry.ReadAccess.Key=__ContractNewDefaultEntry.ReadAccess.Key;
				NewDefaultEntry.ReadAccess.OptionListDefined=__ContractNewDefaultEntry.ReadAccess.OptionListDefined;
				NewDefaultEntry.ReadAccess.OptionListExclusive=__ContractNewDefaultEntry.ReadAccess.OptionListExclusive;
				NewDefaultEntry.ReadAccess.Mandatory=__ContractNewDefaultEntry.ReadAccess.Mandatory;
				NewDefaultEntry.ReadAccess.OptionListId=__ContractNewDefaultEntry.ReadAccess.OptionListId;
				NewDefaultEntry.ReadAccess.ResourceId=__ContractNewDefaultEntry.ReadAccess.ResourceId;
				NewDefaultEntry.ReadAccess.Modifiable=__ContractNewDefaultEntry.ReadAccess.Modifiable;
				NewDefaultEntry.ReadAccess.FieldLabel=__ContractNewDefaultEntry.ReadAccess.FieldLabel;
				NewDefaultEntry.ReadAccess.FieldName=__ContractNewDefaultEntry.ReadAccess.FieldName;
				NewDefaultEntry.ReadAccess.Tag=__ContractNewDefaultEntry.ReadAccess.Tag;
				// PortalPin is copied as plainly as the other fields. Its Value is whatever the
				// source constructor gave it, and it goes back to the caller in the response.
				NewDefaultEntry.PortalPin.MustBeUserOrGroupKey=__ContractNewDefaultEntry.PortalPin.MustBeUserOrGroupKey;
				NewDefaultEntry.PortalPin.MustBeUserKey=__ContractNewDefaultEntry.PortalPin.MustBeUserKey;
				NewDefaultEntry.PortalPin.MaximumCharacters=__ContractNewDefaultEntry.PortalPin.MaximumCharacters;
				NewDefaultEntry.PortalPin.MinimumCharacters=__ContractNewDefaultEntry.PortalPin.MinimumCharacters;
				NewDefaultEntry.PortalPin.Value=__ContractNewDefaultEntry.PortalPin.Value;
				NewDefaultEntry.PortalPin.Key=__ContractNewDefaultEntry.PortalPin.Key;
				NewDefaultEntry.PortalPin.OptionListDefined=__ContractNewDefaultEntry.PortalPin.OptionListDefined;
				NewDefaultEntry.PortalPin.OptionListExclusive=__ContractNewDefaultEntry.PortalPin.OptionListExclusive;
				NewDefaultEntry.PortalPin.Mandatory=__ContractNewDefaultEntry.PortalPin.Mandatory;
				NewDefaultEntry.PortalPin.OptionListId=__ContractNewDefaultEntry.PortalPin.OptionListId;
				NewDefaultEntry.PortalPin.ResourceId=__ContractNewDefaultEntry.PortalPin.ResourceId;
				NewDefaultEntry.PortalPin.Modifiable=__ContractNewDefaultEntry.PortalPin.Modifiable;
				NewDefaultEntry.PortalPin.FieldLabel=__ContractNewDefaultEntry.PortalPin.FieldLabel;
				NewDefaultEntry.PortalPin.FieldName=__ContractNewDefaultEntry.PortalPin.FieldName;
				NewDefaultEntry.PortalPin.Tag=__ContractNewDefaultEntry.PortalPin.Tag;
				// AccountManager follows the fifteen-member shape, with its values taken only from
				// the source's AccountManager.
				NewDefaultEntry.AccountManager.MustBeUserOrGroupKey=__ContractNewDefaultEntry.AccountManager.MustBeUserOrGroupKey;
				NewDefaultEntry.AccountManager.MustBeUserKey=__ContractNewDefaultEntry.AccountManager.MustBeUserKey;
				NewDefaultEntry.AccountManager.MaximumCharacters=__ContractNewDefaultEntry.AccountManager.MaximumCharacters;
				NewDefaultEntry.AccountManager.MinimumCharacters=__ContractNewDefaultEntry.AccountManager.MinimumCharacters;
				NewDefaultEntry.AccountManager.Value=__ContractNewDefaultEntry.AccountManager.Value;
				NewDefaultEntry.AccountManager.Key=__ContractNewDefaultEntry.AccountManager.Key;
				NewDefaultEntry.AccountManager.OptionListDefined=__ContractNewDefaultEntry.AccountManager.OptionListDefined;
				NewDefaultEntry.AccountManager.OptionListExclusive=__ContractNewDefaultEntry.AccountManager.OptionListExclusive;
				NewDefaultEntry.AccountManager.Mandatory=__ContractNewDefaultEntry.AccountManager.Mandatory;
				NewDefaultEntry.AccountManager.OptionListId=__ContractNewDefaultEntry.AccountManager.OptionListId;
				NewDefaultEntry.AccountManager.ResourceId=__ContractNewDefaultEntry.AccountManager.ResourceId;
				NewDefaultEntry.AccountManager.Modifiable=__ContractNewDefaultEntry.AccountManager.Modifiable;
				NewDefaultEntry.AccountManager.FieldLabel=__ContractNewDefaultEntry.AccountManager.FieldLabel;
				NewDefaultEntry.AccountManager.FieldName=__ContractNewDefaultEntry.AccountManager.FieldName;
				NewDefaultEntry.AccountManager.Tag=__ContractNewDefaultEntry.AccountManager.Tag;
				// LeadStatus is the third and last field with the thirteen-member shape. For a
				// source holding MinimumValue 0, MaximumValue 3 and Value 0, the outgoing
				// LeadStatus carries 0, 3 and 0.
				NewDefaultEntry.LeadStatus.Value=__ContractNewDefaultEntry.LeadStatus.Value;
				NewDefaultEntry.LeadStatus.MaximumValue=__ContractNewDefaultEntry.LeadStatus.MaximumValue;
				NewDefaultEntry.LeadStatus.MinimumValue=__ContractNewDefaultEntry.LeadStatus.MinimumValue;
				NewDefaultEntry.LeadStatus.Key=__ContractNewDefaultEntry.LeadStatus.Key;
				NewDefaultEntry.LeadStatus.OptionListDefined=__ContractNewDefaultEntry.LeadStatus.OptionListDefined;
				NewDefaultEntry.LeadStatus.OptionListExclusive=__ContractNewDefaultEntry.LeadStatus.OptionListExclusive;
				NewDefaultEntry.LeadStatus.Mandatory=__ContractNewDefaultEntry.LeadStatus.Mandatory;
				NewDefaultEntry.LeadStatus.OptionListId=__ContractNewDefaultEntry.LeadStatus.OptionListId;
				NewDefaultEntry.LeadStatus.ResourceId=__ContractNewDefaultEntry.LeadStatus.ResourceId;
				NewDefaultEntry.LeadStatus.Modifiable=__ContractNewDefaultEntry.LeadStatus.Modifiable;
				NewDefaultEntry.LeadStatus.FieldLabel=__ContractNewDefaultEntry.LeadStatus.FieldLabel;
				NewDefaultEntry.LeadStatus.FieldName=__ContractNewDefaultEntry.LeadStatus.FieldName;
				NewDefaultEntry.LeadStatus.Tag=__ContractNewDefaultEntry.LeadStatus.Tag;
				// Department is copied in the fifteen-member shape, independently of CompanyName
				// and Division.
				NewDefaultEntry.Department.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Department.MustBeUserOrGroupKey;
				NewDefaultEntry.Department.MustBeUserKey=__ContractNewDefaultEntry.Department.MustBeUserKey;
				NewDefaultEntry.Department.MaximumCharacters=__ContractNewDefaultEntry.Department.MaximumCharacters;
				NewDefaultEntry.Department.MinimumCharacters=__ContractNewDefaultEntry.Department.MinimumCharacters;
				NewDefaultEntry.Department.Value=__ContractNewDefaultEntry.Department.Value;
				NewDefaultEntry.Department.Key=__ContractNewDefaultEntry.Department.Key;
				NewDefaultEntry.Department.OptionListDefined=__ContractNewDefaultEntry.Department.OptionListDefined;
				NewDefaultEntry.Department.OptionListExclusive=__ContractNewDefaultEntry.Department.OptionListExclusive;
				NewDefaultEntry.Department.Mandatory=__ContractNewDefaultEntry.Department.Mandatory;
				NewDefaultEntry.Department.OptionListId=__ContractNewDefaultEntry.Department.OptionListId;
				NewDefaultEntry.Department.ResourceId=__ContractNewDefaultEntry.Department.ResourceId;
				NewDefaultEntry.Department.Modifiable=__ContractNewDefaultEntry.Department.Modifiable;
				NewDefaultEntry.Department.FieldLabel=__ContractNewDefaultEntry.Department.FieldLabel;
				NewDefaultEntry.Department.FieldName=__ContractNewDefaultEntry.Department.FieldName;
				NewDefaultEntry.Department.Tag=__ContractNewDefaultEntry.Department.Tag;
				// Division is the last top-level field before the nested address. Its block is
				// followed by the two-level CurrentAddress copies.
				NewDefaultEntry.Division.MustBeUserOrGroupKey=__ContractNewDefaultEntry.Division.MustBeUserOrGroupKey;
				NewDefaultEntry.Division.MustBeUserKey=__ContractNewDefaultEntry.Division.MustBeUserKey;
				NewDefaultEntry.Division.MaximumCharacters=__ContractNewDefaultEntry.Division.MaximumCharacters;
				NewDefaultEntry.Division.MinimumCharacters=__ContractNewDefaultEntry.Division.MinimumCharacters;
				NewDefaultEntry.Division.Value=__ContractNewDefaultEntry.Division.Value;
				NewDefaultEntry.Division.Key=__ContractNewDefaultEntry.Division.Key;
				NewDefaultEntry.Division.OptionListDefined=__ContractNewDefaultEntry.Division.OptionListDefined;
				NewDefaultEntry.Division.OptionListExclusive=__ContractNewDefaultEntry.Division.OptionListExclusive;
				NewDefaultEntry.Division.Mandatory=__ContractNewDefaultEntry.Division.Mandatory;
				NewDefaultEntry.Division.OptionListId=__ContractNewDefaultEntry.Division.OptionListId;
				NewDefaultEntry.Division.ResourceId=__ContractNewDefaultEntry.Division.ResourceId;
				NewDefaultEntry.Division.Modifiable=__ContractNewDefaultEntry.Division.Modifiable;
				NewDefaultEntry.Division.FieldLabel=__ContractNewDefaultEntry.Division.FieldLabel;
				NewDefaultEntry.Division.FieldName=__ContractNewDefaultEntry.Division.FieldName;
				NewDefaultEntry.Division.Tag=__ContractNewDefaultEntry.Division.Tag;
				// CurrentAddress is a nested object. Each of its seven fields (Description,
				// AddressLine1, AddressLine2, City, StateProvince, ZipCode and Country) uses the
				// fifteen-member shape, and each line goes two levels deep. The CurrentAddress
				// object and all seven of its fields must already exist on both sides, because the
				// outgoing CurrentAddress is filled in place rather than replaced by the source's.
				NewDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.Description.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.Description.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.Description.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.Description.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.Description.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.Description.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.Description.Value=__ContractNewDefaultEntry.CurrentAddress.Description.Value;
				NewDefaultEntry.CurrentAddress.Description.Key=__ContractNewDefaultEntry.CurrentAddress.Description.Key;
				NewDefaultEntry.CurrentAddress.Description.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.Description.OptionListDefined;
				NewDefaultEntry.CurrentAddress.Description.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.Description.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.Description.Mandatory=__ContractNewDefaultEntry.CurrentAddress.Description.Mandatory;
				NewDefaultEntry.CurrentAddress.Description.OptionListId=__ContractNewDefaultEntry.CurrentAddress.Description.OptionListId;
				NewDefaultEntry.CurrentAddress.Description.ResourceId=__ContractNewDefaultEntry.CurrentAddress.Description.ResourceId;
				NewDefaultEntry.CurrentAddress.Description.Modifiable=__ContractNewDefaultEntry.CurrentAddress.Description.Modifiable;
				NewDefaultEntry.CurrentAddress.Description.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.Description.FieldLabel;
				NewDefaultEntry.CurrentAddress.Description.FieldName=__ContractNewDefaultEntry.CurrentAddress.Description.FieldName;
				NewDefaultEntry.CurrentAddress.Description.Tag=__ContractNewDefaultEntry.CurrentAddress.Description.Tag;
				// AddressLine1 is copied from the source address's AddressLine1. The address
				// fields are independent, and each reads only its own counterpart on the source.
				NewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.AddressLine1.Value=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.Value;
				NewDefaultEntry.CurrentAddress.AddressLine1.Key=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.Key;
				NewDefaultEntry.CurrentAddress.AddressLine1.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.OptionListDefined;
				NewDefaultEntry.CurrentAddress.AddressLine1.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.AddressLine1.Mandatory=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.Mandatory;
				NewDefaultEntry.CurrentAddress.AddressLine1.OptionListId=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.OptionListId;
				NewDefaultEntry.CurrentAddress.AddressLine1.ResourceId=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.ResourceId;
				NewDefaultEntry.CurrentAddress.AddressLine1.Modifiable=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.Modifiable;
				NewDefaultEntry.CurrentAddress.AddressLine1.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.FieldLabel;
				NewDefaultEntry.CurrentAddress.AddressLine1.FieldName=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.FieldName;
				NewDefaultEntry.CurrentAddress.AddressLine1.Tag=__ContractNewDefaultEntry.CurrentAddress.AddressLine1.Tag;
				// AddressLine2 repeats the fifteen members. Its limits are separate from those of
				// AddressLine1.
				NewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.AddressLine2.Value=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.Value;
				NewDefaultEntry.CurrentAddress.AddressLine2.Key=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.Key;
				NewDefaultEntry.CurrentAddress.AddressLine2.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.OptionListDefined;
				NewDefaultEntry.CurrentAddress.AddressLine2.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.AddressLine2.Mandatory=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.Mandatory;
				NewDefaultEntry.CurrentAddress.AddressLine2.OptionListId=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.OptionListId;
				NewDefaultEntry.CurrentAddress.AddressLine2.ResourceId=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.ResourceId;
				NewDefaultEntry.CurrentAddress.AddressLine2.Modifiable=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.Modifiable;
				NewDefaultEntry.CurrentAddress.AddressLine2.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.FieldLabel;
				NewDefaultEntry.CurrentAddress.AddressLine2.FieldName=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.FieldName;
				NewDefaultEntry.CurrentAddress.AddressLine2.Tag=__ContractNewDefaultEntry.CurrentAddress.AddressLine2.Tag;
				// City takes every member from the source address's City.
				NewDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.City.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.City.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.City.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.City.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.City.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.City.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.City.Value=__ContractNewDefaultEntry.CurrentAddress.City.Value;
				NewDefaultEntry.CurrentAddress.City.Key=__ContractNewDefaultEntry.CurrentAddress.City.Key;
				NewDefaultEntry.CurrentAddress.City.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.City.OptionListDefined;
				NewDefaultEntry.CurrentAddress.City.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.City.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.City.Mandatory=__ContractNewDefaultEntry.CurrentAddress.City.Mandatory;
				NewDefaultEntry.CurrentAddress.City.OptionListId=__ContractNewDefaultEntry.CurrentAddress.City.OptionListId;
				NewDefaultEntry.CurrentAddress.City.ResourceId=__ContractNewDefaultEntry.CurrentAddress.City.ResourceId;
				NewDefaultEntry.CurrentAddress.City.Modifiable=__ContractNewDefaultEntry.CurrentAddress.City.Modifiable;
				NewDefaultEntry.CurrentAddress.City.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.City.FieldLabel;
				NewDefaultEntry.CurrentAddress.City.FieldName=__ContractNewDefaultEntry.CurrentAddress.City.FieldName;
				NewDefaultEntry.CurrentAddress.City.Tag=__ContractNewDefaultEntry.CurrentAddress.City.Tag;
				// StateProvince is copied as it stands. No option list is applied or resolved
				// here, even if OptionListDefined is set.
				NewDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.StateProvince.Value=__ContractNewDefaultEntry.CurrentAddress.StateProvince.Value;
				NewDefaultEntry.CurrentAddress.StateProvince.Key=__ContractNewDefaultEntry.CurrentAddress.StateProvince.Key;
				NewDefaultEntry.CurrentAddress.StateProvince.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.StateProvince.OptionListDefined;
				NewDefaultEntry.CurrentAddress.StateProvince.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.StateProvince.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.StateProvince.Mandatory=__ContractNewDefaultEntry.CurrentAddress.StateProvince.Mandatory;
				NewDefaultEntry.CurrentAddress.StateProvince.OptionListId=__ContractNewDefaultEntry.CurrentAddress.StateProvince.OptionListId;
				NewDefaultEntry.CurrentAddress.StateProvince.ResourceId=__ContractNewDefaultEntry.CurrentAddress.StateProvince.ResourceId;
				NewDefaultEntry.CurrentAddress.StateProvince.Modifiable=__ContractNewDefaultEntry.CurrentAddress.StateProvince.Modifiable;
				NewDefaultEntry.CurrentAddress.StateProvince.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.StateProvince.FieldLabel;
				NewDefaultEntry.CurrentAddress.StateProvince.FieldName=__ContractNewDefaultEntry.CurrentAddress.StateProvince.FieldName;
				NewDefaultEntry.CurrentAddress.StateProvince.Tag=__ContractNewDefaultEntry.CurrentAddress.StateProvince.Tag;
				// ZipCode passes through with its own character limits. This method does no format
				// check on its Value.
				NewDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.ZipCode.Value=__ContractNewDefaultEntry.CurrentAddress.ZipCode.Value;
				NewDefaultEntry.CurrentAddress.ZipCode.Key=__ContractNewDefaultEntry.CurrentAddress.ZipCode.Key;
				NewDefaultEntry.CurrentAddress.ZipCode.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.ZipCode.OptionListDefined;
				NewDefaultEntry.CurrentAddress.ZipCode.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.ZipCode.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.ZipCode.Mandatory=__ContractNewDefaultEntry.CurrentAddress.ZipCode.Mandatory;
				NewDefaultEntry.CurrentAddress.ZipCode.OptionListId=__ContractNewDefaultEntry.CurrentAddress.ZipCode.OptionListId;
				NewDefaultEntry.CurrentAddress.ZipCode.ResourceId=__ContractNewDefaultEntry.CurrentAddress.ZipCode.ResourceId;
				NewDefaultEntry.CurrentAddress.ZipCode.Modifiable=__ContractNewDefaultEntry.CurrentAddress.ZipCode.Modifiable;
				NewDefaultEntry.CurrentAddress.ZipCode.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.ZipCode.FieldLabel;
				NewDefaultEntry.CurrentAddress.ZipCode.FieldName=__ContractNewDefaultEntry.CurrentAddress.ZipCode.FieldName;
				NewDefaultEntry.CurrentAddress.ZipCode.Tag=__ContractNewDefaultEntry.CurrentAddress.ZipCode.Tag;
				// Country is the last of the seven address fields. The address object's own two
				// members follow.
				NewDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey=__ContractNewDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey;
				NewDefaultEntry.CurrentAddress.Country.MustBeUserKey=__ContractNewDefaultEntry.CurrentAddress.Country.MustBeUserKey;
				NewDefaultEntry.CurrentAddress.Country.MaximumCharacters=__ContractNewDefaultEntry.CurrentAddress.Country.MaximumCharacters;
				NewDefaultEntry.CurrentAddress.Country.MinimumCharacters=__ContractNewDefaultEntry.CurrentAddress.Country.MinimumCharacters;
				NewDefaultEntry.CurrentAddress.Country.Value=__ContractNewDefaultEntry.CurrentAddress.Country.Value;
				NewDefaultEntry.CurrentAddress.Country.Key=__ContractNewDefaultEntry.CurrentAddress.Country.Key;
				NewDefaultEntry.CurrentAddress.Country.OptionListDefined=__ContractNewDefaultEntry.CurrentAddress.Country.OptionListDefined;
				NewDefaultEntry.CurrentAddress.Country.OptionListExclusive=__ContractNewDefaultEntry.CurrentAddress.Country.OptionListExclusive;
				NewDefaultEntry.CurrentAddress.Country.Mandatory=__ContractNewDefaultEntry.CurrentAddress.Country.Mandatory;
				NewDefaultEntry.CurrentAddress.Country.OptionListId=__ContractNewDefaultEntry.CurrentAddress.Country.OptionListId;
				NewDefaultEntry.CurrentAddress.Country.ResourceId=__ContractNewDefaultEntry.CurrentAddress.Country.ResourceId;
				NewDefaultEntry.CurrentAddress.Country.Modifiable=__ContractNewDefaultEntry.CurrentAddress.Country.Modifiable;
				NewDefaultEntry.CurrentAddress.Country.FieldLabel=__ContractNewDefaultEntry.CurrentAddress.Country.FieldLabel;
				NewDefaultEntry.CurrentAddress.Country.FieldName=__ContractNewDefaultEntry.CurrentAddress.Country.FieldName;
				NewDefaultEntry.CurrentAddress.Country.Tag=__ContractNewDefaultEntry.CurrentAddress.Country.Tag;
				// After its seven fields, CurrentAddress gets its own OwnerAddressBook and Key.
				// These are members of the address object itself, not of any of its fields.
				NewDefaultEntry.CurrentAddress.OwnerAddressBook=__ContractNewDefaultEntry.CurrentAddress.OwnerAddressBook;
				// The address Key is copied as a separate value from the entry's Key, which is set
				// on the last line of the try block.
				NewDefaultEntry.CurrentAddress.Key=__ContractNewDefaultEntry.CurrentAddress.Key;
				// The last three lines copy members of the entry itself rather than of one of its
				// fields. IsPartnerFieldMandatory is taken from the source like everything else,
				// and nothing in this method reads it.
				NewDefaultEntry.IsPartnerFieldMandatory=__ContractNewDefaultEntry.IsPartnerFieldMandatory;
				// The entry's OwnerAddressBook is copied separately from
				// CurrentAddress.OwnerAddressBook. This method does not make the two equal, so
				// each holds whatever the source holds for it.
				NewDefaultEntry.OwnerAddressBook=__ContractNewDefaultEntry.OwnerAddressBook;
				// This is the final assignment. If the copy gets past this line without an
				// MxException, the outgoing entry has every member listed above, and retVal keeps
				// its value of true.
				NewDefaultEntry.Key=__ContractNewDefaultEntry.Key;
			} catch (Valraria.Data.MxException mxe) {
				// Reached only for an MxException. Setting false here is the signal that errMsg
				// holds meaningful text.
				retVal=false;
				// A new ErrorMessage is created for each failure. Until this point errMsg is still
				// the null assigned at the top.
				errMsg=new ErrorMessage();
				// Detail and Message are both taken straight from the exception, so the caller
				// gets the pair of texts the MxException carries, with nothing added by this
				// method.
				errMsg.Detail=mxe.ErrorDetail;
				// Once the message is set, the catch ends without rethrowing. NewDefaultEntry
				// keeps whatever it held when the exception occurred: null if the source
				// constructor failed, or a partly copied entry otherwise.
				errMsg.Message=mxe.ErrorMessage;
			}
			// The single normal exit for both outcomes: true after a completed copy, false after a
			// caught MxException. An exception of any other type skips this return entirely.
			return (retVal);		}
	}
