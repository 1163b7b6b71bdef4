/*
 * Produces a blank MECISyncSchedule record for web callers. It constructs a
 * Valraria.Data.MECISyncSchedule, copies the value and descriptive metadata of each listed field
 * into the service's own serializable MECISyncSchedule one property at a time, and hands that
 * record back through an out parameter. The Boolean result says whether the copy ran to the end. A
 * Valraria.Data.MxException raised during construction or copying becomes an ErrorMessage in the
 * second out parameter. The method shares no state with other methods and calls no save or update,
 * so the caller receives only an in-memory record.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

namespace Valraria.WebService.Data {
	public partial class ValrariaWebServiceData : System.Web.Services.WebService {


		//*** --- Webbys_MECISyncSchedule_CreateNew --- ***

		/// <summary>
		/// Creates a new object of type 'MECISyncSchedule'.
		///</summary>
		///<returns>
		/// A new object of type 'MECISyncSchedule'.
		///</returns>
		[WebMethod]
		public bool CreateNewMECISyncSchedule(out MECISyncSchedule NewMECISyncSchedule, out ErrorMessage errMsg) {

			// Starts true and is set false only in the MxException handler, so the method returns
			// false exactly when that handler ran.
			bool success = true;
			// C# requires both out parameters to be assigned on every path. Clearing
			// NewMECISyncSchedule first means that if the library constructor throws an
			// MxException, the caller gets null rather than a record.
			NewMECISyncSchedule = null;
			// Stays null on success, so errMsg is non-null only when an MxException was caught.
			errMsg = null;

			// The try covers the library constructor and every copy statement. An MxException from
			// any of them stops the copy at that point and is reported through errMsg instead of
			// reaching the web caller.
			try {
				// Serves only as the source of values for the copy below. It is neither returned
				// nor kept and becomes unreachable when the method ends, so whatever its
				// constructor puts in each field is exactly what the caller sees.
				Valraria.Data.MECISyncSchedule maxMECISyncSchedule = new Valraria.Data.MECISyncSchedule();
				// This is the service's own MECISyncSchedule, not the Valraria.Data one. The web
				// method returns this type, so each value is copied across one property at a time.
				// A property left out of the copy keeps whatever this type's constructor gave it,
				// not the library default. Once this line runs, the out parameter is already
				// non-null. A later MxException can therefore leave it partly filled, so callers
				// must check the return value before using it.
				NewMECISyncSchedule = new MECISyncSchedule();
				// RecordId, Personal, Enabled, RecurType and RecurDataInt share one shape, and
				// each is copied as thirteen properties: the value, its maximum and minimum
				// bounds, then ten metadata properties from Key through Tag. All five blocks use
				// the same order, so adding a property to this shape means adding one line to each
				// of the five blocks.
				NewMECISyncSchedule.RecordId.Value = maxMECISyncSchedule.RecordId.Value;
				// The bounds are copied as stored and are not compared with Value here, so a value
				// outside them passes through unchanged.
				NewMECISyncSchedule.RecordId.MaximumValue = maxMECISyncSchedule.RecordId.MaximumValue;
				NewMECISyncSchedule.RecordId.MinimumValue = maxMECISyncSchedule.RecordId.MinimumValue;
				// Each field carries its own Key, separate from the record-level Key copied at the
				// end. Both are taken straight from the library record.
				NewMECISyncSchedule.RecordId.Key = maxMECISyncSchedule.RecordId.Key;
				// The two option-list flags and OptionListId are copied separately, and this
				// method does not derive one from another.
				NewMECISyncSchedule.RecordId.OptionListDefined = maxMECISyncSchedule.RecordId.OptionListDefined;
				NewMECISyncSchedule.RecordId.OptionListExclusive = maxMECISyncSchedule.RecordId.OptionListExclusive;
				// Mandatory and Modifiable are copied as flags only, and this method does not
				// enforce either on the returned record.
				NewMECISyncSchedule.RecordId.Mandatory = maxMECISyncSchedule.RecordId.Mandatory;
				NewMECISyncSchedule.RecordId.OptionListId = maxMECISyncSchedule.RecordId.OptionListId;
				NewMECISyncSchedule.RecordId.ResourceId = maxMECISyncSchedule.RecordId.ResourceId;
				NewMECISyncSchedule.RecordId.Modifiable = maxMECISyncSchedule.RecordId.Modifiable;
				NewMECISyncSchedule.RecordId.FieldLabel = maxMECISyncSchedule.RecordId.FieldLabel;
				NewMECISyncSchedule.RecordId.FieldName = maxMECISyncSchedule.RecordId.FieldName;
				NewMECISyncSchedule.RecordId.Tag = maxMECISyncSchedule.RecordId.Tag;
				// Second of the five range-shaped blocks, with the same property list and order as
				// RecordId.
				NewMECISyncSchedule.Personal.Value = maxMECISyncSchedule.Personal.Value;
				NewMECISyncSchedule.Personal.MaximumValue = maxMECISyncSchedule.Personal.MaximumValue;
				NewMECISyncSchedule.Personal.MinimumValue = maxMECISyncSchedule.Personal.MinimumValue;
				NewMECISyncSchedule.Personal.Key = maxMECISyncSchedule.Personal.Key;
				NewMECISyncSchedule.Personal.OptionListDefined = maxMECISyncSchedule.Personal.OptionListDefined;
				NewMECISyncSchedule.Personal.OptionListExclusive = maxMECISyncSchedule.Personal.OptionListExclusive;
				NewMECISyncSchedule.Personal.Mandatory = maxMECISyncSchedule.Personal.Mandatory;
				NewMECISyncSchedule.Personal.OptionListId = maxMECISyncSchedule.Personal.OptionListId;
				NewMECISyncSchedule.Personal.ResourceId = maxMECISyncSchedule.Personal.ResourceId;
				NewMECISyncSchedule.Personal.Modifiable = maxMECISyncSchedule.Personal.Modifiable;
				NewMECISyncSchedule.Personal.FieldLabel = maxMECISyncSchedule.Personal.FieldLabel;
				NewMECISyncSchedule.Personal.FieldName = maxMECISyncSchedule.Personal.FieldName;
				NewMECISyncSchedule.Personal.Tag = maxMECISyncSchedule.Personal.Tag;
				// Third range-shaped block, with the same thirteen properties as RecordId.
				NewMECISyncSchedule.Enabled.Value = maxMECISyncSchedule.Enabled.Value;
				NewMECISyncSchedule.Enabled.MaximumValue = maxMECISyncSchedule.Enabled.MaximumValue;
				NewMECISyncSchedule.Enabled.MinimumValue = maxMECISyncSchedule.Enabled.MinimumValue;
				NewMECISyncSchedule.Enabled.Key = maxMECISyncSchedule.Enabled.Key;
				NewMECISyncSchedule.Enabled.OptionListDefined = maxMECISyncSchedule.Enabled.OptionListDefined;
				NewMECISyncSchedule.Enabled.OptionListExclusive = maxMECISyncSchedule.Enabled.OptionListExclusive;
				NewMECISyncSchedule.Enabled.Mandatory = maxMECISyncSchedule.Enabled.Mandatory;
				NewMECISyncSchedule.Enabled.OptionListId = maxMECISyncSchedule.Enabled.OptionListId;
				NewMECISyncSchedule.Enabled.ResourceId = maxMECISyncSchedule.Enabled.ResourceId;
				NewMECISyncSchedule.Enabled.Modifiable = maxMECISyncSchedule.Enabled.Modifiable;
				NewMECISyncSchedule.Enabled.FieldLabel = maxMECISyncSchedule.Enabled.FieldLabel;
				NewMECISyncSchedule.Enabled.FieldName = maxMECISyncSchedule.Enabled.FieldName;
				NewMECISyncSchedule.Enabled.Tag = maxMECISyncSchedule.Enabled.Tag;
				// Fourth range-shaped block. RecurType's Value and bounds are passed on exactly as
				// the library record holds them, with no check that Value falls between them.
				NewMECISyncSchedule.RecurType.Value = maxMECISyncSchedule.RecurType.Value;
				NewMECISyncSchedule.RecurType.MaximumValue = maxMECISyncSchedule.RecurType.MaximumValue;
				NewMECISyncSchedule.RecurType.MinimumValue = maxMECISyncSchedule.RecurType.MinimumValue;
				NewMECISyncSchedule.RecurType.Key = maxMECISyncSchedule.RecurType.Key;
				NewMECISyncSchedule.RecurType.OptionListDefined = maxMECISyncSchedule.RecurType.OptionListDefined;
				NewMECISyncSchedule.RecurType.OptionListExclusive = maxMECISyncSchedule.RecurType.OptionListExclusive;
				NewMECISyncSchedule.RecurType.Mandatory = maxMECISyncSchedule.RecurType.Mandatory;
				NewMECISyncSchedule.RecurType.OptionListId = maxMECISyncSchedule.RecurType.OptionListId;
				NewMECISyncSchedule.RecurType.ResourceId = maxMECISyncSchedule.RecurType.ResourceId;
				NewMECISyncSchedule.RecurType.Modifiable = maxMECISyncSchedule.RecurType.Modifiable;
				NewMECISyncSchedule.RecurType.FieldLabel = maxMECISyncSchedule.RecurType.FieldLabel;
				NewMECISyncSchedule.RecurType.FieldName = maxMECISyncSchedule.RecurType.FieldName;
				NewMECISyncSchedule.RecurType.Tag = maxMECISyncSchedule.RecurType.Tag;
				// Last of the five range-shaped blocks. After it, RecurDataDate switches to a date
				// shape that has no minimum or maximum bounds.
				NewMECISyncSchedule.RecurDataInt.Value = maxMECISyncSchedule.RecurDataInt.Value;
				NewMECISyncSchedule.RecurDataInt.MaximumValue = maxMECISyncSchedule.RecurDataInt.MaximumValue;
				NewMECISyncSchedule.RecurDataInt.MinimumValue = maxMECISyncSchedule.RecurDataInt.MinimumValue;
				NewMECISyncSchedule.RecurDataInt.Key = maxMECISyncSchedule.RecurDataInt.Key;
				NewMECISyncSchedule.RecurDataInt.OptionListDefined = maxMECISyncSchedule.RecurDataInt.OptionListDefined;
				NewMECISyncSchedule.RecurDataInt.OptionListExclusive = maxMECISyncSchedule.RecurDataInt.OptionListExclusive;
				NewMECISyncSchedule.RecurDataInt.Mandatory = maxMECISyncSchedule.RecurDataInt.Mandatory;
				NewMECISyncSchedule.RecurDataInt.OptionListId = maxMECISyncSchedule.RecurDataInt.OptionListId;
				NewMECISyncSchedule.RecurDataInt.ResourceId = maxMECISyncSchedule.RecurDataInt.ResourceId;
				NewMECISyncSchedule.RecurDataInt.Modifiable = maxMECISyncSchedule.RecurDataInt.Modifiable;
				NewMECISyncSchedule.RecurDataInt.FieldLabel = maxMECISyncSchedule.RecurDataInt.FieldLabel;
				NewMECISyncSchedule.RecurDataInt.FieldName = maxMECISyncSchedule.RecurDataInt.FieldName;
				NewMECISyncSchedule.RecurDataInt.Tag = maxMECISyncSchedule.RecurDataInt.Tag;
				// RecurDataDate is copied as seventeen properties: NullPossible, three value forms
				// (TimeValue, DateValue, Value), three display patterns and the ten metadata
				// properties. Because it has no MaximumValue or MinimumValue, no range travels
				// with it.
				NewMECISyncSchedule.RecurDataDate.NullPossible = maxMECISyncSchedule.RecurDataDate.NullPossible;
				// TimeValue, DateValue and Value are each copied directly rather than rebuilt from
				// one another here, so the service record holds all three as the library record
				// does.
				NewMECISyncSchedule.RecurDataDate.TimeValue = maxMECISyncSchedule.RecurDataDate.TimeValue;
				NewMECISyncSchedule.RecurDataDate.DateValue = maxMECISyncSchedule.RecurDataDate.DateValue;
				NewMECISyncSchedule.RecurDataDate.Value = maxMECISyncSchedule.RecurDataDate.Value;
				// The three pattern properties are read from static members of
				// Valraria.Data.MxDateTime, not from the library record. They are therefore the
				// same for every record this method returns, whatever the record's own date field
				// holds.
				NewMECISyncSchedule.RecurDataDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				NewMECISyncSchedule.RecurDataDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				NewMECISyncSchedule.RecurDataDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				// From here RecurDataDate takes the same ten metadata properties, in the same
				// order, as every other field block in this method.
				NewMECISyncSchedule.RecurDataDate.Key = maxMECISyncSchedule.RecurDataDate.Key;
				NewMECISyncSchedule.RecurDataDate.OptionListDefined = maxMECISyncSchedule.RecurDataDate.OptionListDefined;
				NewMECISyncSchedule.RecurDataDate.OptionListExclusive = maxMECISyncSchedule.RecurDataDate.OptionListExclusive;
				NewMECISyncSchedule.RecurDataDate.Mandatory = maxMECISyncSchedule.RecurDataDate.Mandatory;
				NewMECISyncSchedule.RecurDataDate.OptionListId = maxMECISyncSchedule.RecurDataDate.OptionListId;
				NewMECISyncSchedule.RecurDataDate.ResourceId = maxMECISyncSchedule.RecurDataDate.ResourceId;
				NewMECISyncSchedule.RecurDataDate.Modifiable = maxMECISyncSchedule.RecurDataDate.Modifiable;
				NewMECISyncSchedule.RecurDataDate.FieldLabel = maxMECISyncSchedule.RecurDataDate.FieldLabel;
				NewMECISyncSchedule.RecurDataDate.FieldName = maxMECISyncSchedule.RecurDataDate.FieldName;
				NewMECISyncSchedule.RecurDataDate.Tag = maxMECISyncSchedule.RecurDataDate.Tag;
				// MaxExtraInfo opens the ten text-shaped blocks, which run through MaxUserId. Each
				// is copied as fifteen properties: the two key-restriction flags, the maximum and
				// minimum character counts, the value, then the ten metadata properties.
				NewMECISyncSchedule.MaxExtraInfo.MustBeUserOrGroupKey = maxMECISyncSchedule.MaxExtraInfo.MustBeUserOrGroupKey;
				// MustBeUserKey is copied as a flag independent of MustBeUserOrGroupKey, and
				// neither is evaluated against Value here.
				NewMECISyncSchedule.MaxExtraInfo.MustBeUserKey = maxMECISyncSchedule.MaxExtraInfo.MustBeUserKey;
				// The character limits are copied before Value and are not checked against its
				// length here. For example, a five-character Value with a MaximumCharacters of 3
				// would still be copied unchanged.
				NewMECISyncSchedule.MaxExtraInfo.MaximumCharacters = maxMECISyncSchedule.MaxExtraInfo.MaximumCharacters;
				NewMECISyncSchedule.MaxExtraInfo.MinimumCharacters = maxMECISyncSchedule.MaxExtraInfo.MinimumCharacters;
				NewMECISyncSchedule.MaxExtraInfo.Value = maxMECISyncSchedule.MaxExtraInfo.Value;
				NewMECISyncSchedule.MaxExtraInfo.Key = maxMECISyncSchedule.MaxExtraInfo.Key;
				NewMECISyncSchedule.MaxExtraInfo.OptionListDefined = maxMECISyncSchedule.MaxExtraInfo.OptionListDefined;
				NewMECISyncSchedule.MaxExtraInfo.OptionListExclusive = maxMECISyncSchedule.MaxExtraInfo.OptionListExclusive;
				NewMECISyncSchedule.MaxExtraInfo.Mandatory = maxMECISyncSchedule.MaxExtraInfo.Mandatory;
				NewMECISyncSchedule.MaxExtraInfo.OptionListId = maxMECISyncSchedule.MaxExtraInfo.OptionListId;
				NewMECISyncSchedule.MaxExtraInfo.ResourceId = maxMECISyncSchedule.MaxExtraInfo.ResourceId;
				NewMECISyncSchedule.MaxExtraInfo.Modifiable = maxMECISyncSchedule.MaxExtraInfo.Modifiable;
				NewMECISyncSchedule.MaxExtraInfo.FieldLabel = maxMECISyncSchedule.MaxExtraInfo.FieldLabel;
				NewMECISyncSchedule.MaxExtraInfo.FieldName = maxMECISyncSchedule.MaxExtraInfo.FieldName;
				NewMECISyncSchedule.MaxExtraInfo.Tag = maxMECISyncSchedule.MaxExtraInfo.Tag;
				// Second text-shaped block, with the same fifteen properties in the same order as
				// MaxExtraInfo.
				NewMECISyncSchedule.ExtType.MustBeUserOrGroupKey = maxMECISyncSchedule.ExtType.MustBeUserOrGroupKey;
				NewMECISyncSchedule.ExtType.MustBeUserKey = maxMECISyncSchedule.ExtType.MustBeUserKey;
				NewMECISyncSchedule.ExtType.MaximumCharacters = maxMECISyncSchedule.ExtType.MaximumCharacters;
				NewMECISyncSchedule.ExtType.MinimumCharacters = maxMECISyncSchedule.ExtType.MinimumCharacters;
				// Value is taken after the four restriction properties and is copied as it is,
				// whatever those restrictions say.
				NewMECISyncSchedule.ExtType.Value = maxMECISyncSchedule.ExtType.Value;
				NewMECISyncSchedule.ExtType.Key = maxMECISyncSchedule.ExtType.Key;
				NewMECISyncSchedule.ExtType.OptionListDefined = maxMECISyncSchedule.ExtType.OptionListDefined;
				NewMECISyncSchedule.ExtType.OptionListExclusive = maxMECISyncSchedule.ExtType.OptionListExclusive;
				NewMECISyncSchedule.ExtType.Mandatory = maxMECISyncSchedule.ExtType.Mandatory;
				NewMECISyncSchedule.ExtType.OptionListId = maxMECISyncSchedule.ExtType.OptionListId;
				NewMECISyncSchedule.ExtType.ResourceId = maxMECISyncSchedule.ExtType.ResourceId;
				NewMECISyncSchedule.ExtType.Modifiable = maxMECISyncSchedule.ExtType.Modifiable;
				NewMECISyncSchedule.ExtType.FieldLabel = maxMECISyncSchedule.ExtType.FieldLabel;
				NewMECISyncSchedule.ExtType.FieldName = maxMECISyncSchedule.ExtType.FieldName;
				NewMECISyncSchedule.ExtType.Tag = maxMECISyncSchedule.ExtType.Tag;
				// Third text-shaped block. ExtDbName copies like the other text blocks, and
				// nothing is validated or transformed on the way across.
				NewMECISyncSchedule.ExtDbName.MustBeUserOrGroupKey = maxMECISyncSchedule.ExtDbName.MustBeUserOrGroupKey;
				NewMECISyncSchedule.ExtDbName.MustBeUserKey = maxMECISyncSchedule.ExtDbName.MustBeUserKey;
				NewMECISyncSchedule.ExtDbName.MaximumCharacters = maxMECISyncSchedule.ExtDbName.MaximumCharacters;
				NewMECISyncSchedule.ExtDbName.MinimumCharacters = maxMECISyncSchedule.ExtDbName.MinimumCharacters;
				NewMECISyncSchedule.ExtDbName.Value = maxMECISyncSchedule.ExtDbName.Value;
				NewMECISyncSchedule.ExtDbName.Key = maxMECISyncSchedule.ExtDbName.Key;
				NewMECISyncSchedule.ExtDbName.OptionListDefined = maxMECISyncSchedule.ExtDbName.OptionListDefined;
				NewMECISyncSchedule.ExtDbName.OptionListExclusive = maxMECISyncSchedule.ExtDbName.OptionListExclusive;
				NewMECISyncSchedule.ExtDbName.Mandatory = maxMECISyncSchedule.ExtDbName.Mandatory;
				NewMECISyncSchedule.ExtDbName.OptionListId = maxMECISyncSchedule.ExtDbName.OptionListId;
				NewMECISyncSchedule.ExtDbName.ResourceId = maxMECISyncSchedule.ExtDbName.ResourceId;
				NewMECISyncSchedule.ExtDbName.Modifiable = maxMECISyncSchedule.ExtDbName.Modifiable;
				NewMECISyncSchedule.ExtDbName.FieldLabel = maxMECISyncSchedule.ExtDbName.FieldLabel;
				NewMECISyncSchedule.ExtDbName.FieldName = maxMECISyncSchedule.ExtDbName.FieldName;
				NewMECISyncSchedule.ExtDbName.Tag = maxMECISyncSchedule.ExtDbName.Tag;
				// Fourth text-shaped block, with the same property list as MaxExtraInfo.
				NewMECISyncSchedule.ExtExtraInfo.MustBeUserOrGroupKey = maxMECISyncSchedule.ExtExtraInfo.MustBeUserOrGroupKey;
				NewMECISyncSchedule.ExtExtraInfo.MustBeUserKey = maxMECISyncSchedule.ExtExtraInfo.MustBeUserKey;
				NewMECISyncSchedule.ExtExtraInfo.MaximumCharacters = maxMECISyncSchedule.ExtExtraInfo.MaximumCharacters;
				NewMECISyncSchedule.ExtExtraInfo.MinimumCharacters = maxMECISyncSchedule.ExtExtraInfo.MinimumCharacters;
				NewMECISyncSchedule.ExtExtraInfo.Value = maxMECISyncSchedule.ExtExtraInfo.Value;
				NewMECISyncSchedule.ExtExtraInfo.Key = maxMECISyncSchedule.ExtExtraInfo.Key;
				NewMECISyncSchedule.ExtExtraInfo.OptionListDefined = maxMECISyncSchedule.ExtExtraInfo.OptionListDefined;
				NewMECISyncSchedule.ExtExtraInfo.OptionListExclusive = maxMECISyncSchedule.ExtExtraInfo.OptionListExclusive;
				NewMECISyncSchedule.ExtExtraInfo.Mandatory = maxMECISyncSchedule.ExtExtraInfo.Mandatory;
				NewMECISyncSchedule.ExtExtraInfo.OptionListId = maxMECISyncSchedule.ExtExtraInfo.OptionListId;
				NewMECISyncSchedule.ExtExtraInfo.ResourceId = maxMECISyncSchedule.ExtExtraInfo.ResourceId;
				NewMECISyncSchedule.ExtExtraInfo.Modifiable = maxMECISyncSchedule.ExtExtraInfo.Modifiable;
				NewMECISyncSchedule.ExtExtraInfo.FieldLabel = maxMECISyncSchedule.ExtExtraInfo.FieldLabel;
				NewMECISyncSchedule.ExtExtraInfo.FieldName = maxMECISyncSchedule.ExtExtraInfo.FieldName;
				NewMECISyncSchedule.ExtExtraInfo.Tag = maxMECISyncSchedule.ExtExtraInfo.Tag;
				// Fifth text-shaped block. Its two key-restriction flags are copied as plain
				// values, and this method does not act on them.
				NewMECISyncSchedule.ExtDbUserId.MustBeUserOrGroupKey = maxMECISyncSchedule.ExtDbUserId.MustBeUserOrGroupKey;
				NewMECISyncSchedule.ExtDbUserId.MustBeUserKey = maxMECISyncSchedule.ExtDbUserId.MustBeUserKey;
				NewMECISyncSchedule.ExtDbUserId.MaximumCharacters = maxMECISyncSchedule.ExtDbUserId.MaximumCharacters;
				NewMECISyncSchedule.ExtDbUserId.MinimumCharacters = maxMECISyncSchedule.ExtDbUserId.MinimumCharacters;
				NewMECISyncSchedule.ExtDbUserId.Value = maxMECISyncSchedule.ExtDbUserId.Value;
				NewMECISyncSchedule.ExtDbUserId.Key = maxMECISyncSchedule.ExtDbUserId.Key;
				NewMECISyncSchedule.ExtDbUserId.OptionListDefined = maxMECISyncSchedule.ExtDbUserId.OptionListDefined;
				NewMECISyncSchedule.ExtDbUserId.OptionListExclusive = maxMECISyncSchedule.ExtDbUserId.OptionListExclusive;
				NewMECISyncSchedule.ExtDbUserId.Mandatory = maxMECISyncSchedule.ExtDbUserId.Mandatory;
				NewMECISyncSchedule.ExtDbUserId.OptionListId = maxMECISyncSchedule.ExtDbUserId.OptionListId;
				NewMECISyncSchedule.ExtDbUserId.ResourceId = maxMECISyncSchedule.ExtDbUserId.ResourceId;
				NewMECISyncSchedule.ExtDbUserId.Modifiable = maxMECISyncSchedule.ExtDbUserId.Modifiable;
				NewMECISyncSchedule.ExtDbUserId.FieldLabel = maxMECISyncSchedule.ExtDbUserId.FieldLabel;
				NewMECISyncSchedule.ExtDbUserId.FieldName = maxMECISyncSchedule.ExtDbUserId.FieldName;
				NewMECISyncSchedule.ExtDbUserId.Tag = maxMECISyncSchedule.ExtDbUserId.Tag;
				// Sixth text-shaped block, copied with the same fifteen properties as the others.
				NewMECISyncSchedule.ExtDbPassword.MustBeUserOrGroupKey = maxMECISyncSchedule.ExtDbPassword.MustBeUserOrGroupKey;
				NewMECISyncSchedule.ExtDbPassword.MustBeUserKey = maxMECISyncSchedule.ExtDbPassword.MustBeUserKey;
				NewMECISyncSchedule.ExtDbPassword.MaximumCharacters = maxMECISyncSchedule.ExtDbPassword.MaximumCharacters;
				NewMECISyncSchedule.ExtDbPassword.MinimumCharacters = maxMECISyncSchedule.ExtDbPassword.MinimumCharacters;
				NewMECISyncSchedule.ExtDbPassword.Value = maxMECISyncSchedule.ExtDbPassword.Value;
				NewMECISyncSchedule.ExtDbPassword.Key = maxMECISyncSchedule.ExtDbPassword.Key;
				NewMECISyncSchedule.ExtDbPassword.OptionListDefined = maxMECISyncSchedule.ExtDbPassword.OptionListDefined;
				NewMECISyncSchedule.ExtDbPassword.OptionListExclusive = maxMECISyncSchedule.ExtDbPassword.OptionListExclusive;
				NewMECISyncSchedule.ExtDbPassword.Mandatory = maxMECISyncSchedule.ExtDbPassword.Mandatory;
				NewMECISyncSchedule.ExtDbPassword.OptionListId = maxMECISyncSchedule.ExtDbPassword.OptionListId;
				NewMECISyncSchedule.ExtDbPassword.ResourceId = maxMECISyncSchedule.ExtDbPassword.ResourceId;
				NewMECISyncSchedule.ExtDbPassword.Modifiable = maxMECISyncSchedule.ExtDbPassword.Modifiable;
				NewMECISyncSchedule.ExtDbPassword.FieldLabel = maxMECISyncSchedule.ExtDbPassword.FieldLabel;
				NewMECISyncSchedule.ExtDbPassword.FieldName = maxMECISyncSchedule.ExtDbPassword.FieldName;
				NewMECISyncSchedule.ExtDbPassword.Tag = maxMECISyncSchedule.ExtDbPassword.Tag;
				// Seventh text-shaped block. It and the two Sync blocks after it are independent
				// copies, each read only from its own library field.
				NewMECISyncSchedule.SyncTable.MustBeUserOrGroupKey = maxMECISyncSchedule.SyncTable.MustBeUserOrGroupKey;
				NewMECISyncSchedule.SyncTable.MustBeUserKey = maxMECISyncSchedule.SyncTable.MustBeUserKey;
				NewMECISyncSchedule.SyncTable.MaximumCharacters = maxMECISyncSchedule.SyncTable.MaximumCharacters;
				NewMECISyncSchedule.SyncTable.MinimumCharacters = maxMECISyncSchedule.SyncTable.MinimumCharacters;
				// SyncTable's Value is carried across with its character bounds and is not trimmed
				// or checked against them.
				NewMECISyncSchedule.SyncTable.Value = maxMECISyncSchedule.SyncTable.Value;
				NewMECISyncSchedule.SyncTable.Key = maxMECISyncSchedule.SyncTable.Key;
				NewMECISyncSchedule.SyncTable.OptionListDefined = maxMECISyncSchedule.SyncTable.OptionListDefined;
				NewMECISyncSchedule.SyncTable.OptionListExclusive = maxMECISyncSchedule.SyncTable.OptionListExclusive;
				NewMECISyncSchedule.SyncTable.Mandatory = maxMECISyncSchedule.SyncTable.Mandatory;
				NewMECISyncSchedule.SyncTable.OptionListId = maxMECISyncSchedule.SyncTable.OptionListId;
				NewMECISyncSchedule.SyncTable.ResourceId = maxMECISyncSchedule.SyncTable.ResourceId;
				NewMECISyncSchedule.SyncTable.Modifiable = maxMECISyncSchedule.SyncTable.Modifiable;
				NewMECISyncSchedule.SyncTable.FieldLabel = maxMECISyncSchedule.SyncTable.FieldLabel;
				NewMECISyncSchedule.SyncTable.FieldName = maxMECISyncSchedule.SyncTable.FieldName;
				NewMECISyncSchedule.SyncTable.Tag = maxMECISyncSchedule.SyncTable.Tag;
				// Eighth text-shaped block, with the same fifteen properties.
				NewMECISyncSchedule.SyncCriteria.MustBeUserOrGroupKey = maxMECISyncSchedule.SyncCriteria.MustBeUserOrGroupKey;
				NewMECISyncSchedule.SyncCriteria.MustBeUserKey = maxMECISyncSchedule.SyncCriteria.MustBeUserKey;
				NewMECISyncSchedule.SyncCriteria.MaximumCharacters = maxMECISyncSchedule.SyncCriteria.MaximumCharacters;
				NewMECISyncSchedule.SyncCriteria.MinimumCharacters = maxMECISyncSchedule.SyncCriteria.MinimumCharacters;
				NewMECISyncSchedule.SyncCriteria.Value = maxMECISyncSchedule.SyncCriteria.Value;
				NewMECISyncSchedule.SyncCriteria.Key = maxMECISyncSchedule.SyncCriteria.Key;
				NewMECISyncSchedule.SyncCriteria.OptionListDefined = maxMECISyncSchedule.SyncCriteria.OptionListDefined;
				NewMECISyncSchedule.SyncCriteria.OptionListExclusive = maxMECISyncSchedule.SyncCriteria.OptionListExclusive;
				NewMECISyncSchedule.SyncCriteria.Mandatory = maxMECISyncSchedule.SyncCriteria.Mandatory;
				NewMECISyncSchedule.SyncCriteria.OptionListId = maxMECISyncSchedule.SyncCriteria.OptionListId;
				NewMECISyncSchedule.SyncCriteria.ResourceId = maxMECISyncSchedule.SyncCriteria.ResourceId;
				NewMECISyncSchedule.SyncCriteria.Modifiable = maxMECISyncSchedule.SyncCriteria.Modifiable;
				NewMECISyncSchedule.SyncCriteria.FieldLabel = maxMECISyncSchedule.SyncCriteria.FieldLabel;
				NewMECISyncSchedule.SyncCriteria.FieldName = maxMECISyncSchedule.SyncCriteria.FieldName;
				NewMECISyncSchedule.SyncCriteria.Tag = maxMECISyncSchedule.SyncCriteria.Tag;
				// Ninth text-shaped block. Its values come only from the library record's
				// SyncCriteriaExt, not from SyncCriteria.
				NewMECISyncSchedule.SyncCriteriaExt.MustBeUserOrGroupKey = maxMECISyncSchedule.SyncCriteriaExt.MustBeUserOrGroupKey;
				NewMECISyncSchedule.SyncCriteriaExt.MustBeUserKey = maxMECISyncSchedule.SyncCriteriaExt.MustBeUserKey;
				NewMECISyncSchedule.SyncCriteriaExt.MaximumCharacters = maxMECISyncSchedule.SyncCriteriaExt.MaximumCharacters;
				NewMECISyncSchedule.SyncCriteriaExt.MinimumCharacters = maxMECISyncSchedule.SyncCriteriaExt.MinimumCharacters;
				NewMECISyncSchedule.SyncCriteriaExt.Value = maxMECISyncSchedule.SyncCriteriaExt.Value;
				NewMECISyncSchedule.SyncCriteriaExt.Key = maxMECISyncSchedule.SyncCriteriaExt.Key;
				NewMECISyncSchedule.SyncCriteriaExt.OptionListDefined = maxMECISyncSchedule.SyncCriteriaExt.OptionListDefined;
				NewMECISyncSchedule.SyncCriteriaExt.OptionListExclusive = maxMECISyncSchedule.SyncCriteriaExt.OptionListExclusive;
				NewMECISyncSchedule.SyncCriteriaExt.Mandatory = maxMECISyncSchedule.SyncCriteriaExt.Mandatory;
				NewMECISyncSchedule.SyncCriteriaExt.OptionListId = maxMECISyncSchedule.SyncCriteriaExt.OptionListId;
				NewMECISyncSchedule.SyncCriteriaExt.ResourceId = maxMECISyncSchedule.SyncCriteriaExt.ResourceId;
				NewMECISyncSchedule.SyncCriteriaExt.Modifiable = maxMECISyncSchedule.SyncCriteriaExt.Modifiable;
				NewMECISyncSchedule.SyncCriteriaExt.FieldLabel = maxMECISyncSchedule.SyncCriteriaExt.FieldLabel;
				NewMECISyncSchedule.SyncCriteriaExt.FieldName = maxMECISyncSchedule.SyncCriteriaExt.FieldName;
				NewMECISyncSchedule.SyncCriteriaExt.Tag = maxMECISyncSchedule.SyncCriteriaExt.Tag;
				// Tenth and last text-shaped block. After it only the two record-level properties
				// remain.
				NewMECISyncSchedule.MaxUserId.MustBeUserOrGroupKey = maxMECISyncSchedule.MaxUserId.MustBeUserOrGroupKey;
				NewMECISyncSchedule.MaxUserId.MustBeUserKey = maxMECISyncSchedule.MaxUserId.MustBeUserKey;
				NewMECISyncSchedule.MaxUserId.MaximumCharacters = maxMECISyncSchedule.MaxUserId.MaximumCharacters;
				NewMECISyncSchedule.MaxUserId.MinimumCharacters = maxMECISyncSchedule.MaxUserId.MinimumCharacters;
				NewMECISyncSchedule.MaxUserId.Value = maxMECISyncSchedule.MaxUserId.Value;
				NewMECISyncSchedule.MaxUserId.Key = maxMECISyncSchedule.MaxUserId.Key;
				NewMECISyncSchedule.MaxUserId.OptionListDefined = maxMECISyncSchedule.MaxUserId.OptionListDefined;
				NewMECISyncSchedule.MaxUserId.OptionListExclusive = maxMECISyncSchedule.MaxUserId.OptionListExclusive;
				NewMECISyncSchedule.MaxUserId.Mandatory = maxMECISyncSchedule.MaxUserId.Mandatory;
				NewMECISyncSchedule.MaxUserId.OptionListId = maxMECISyncSchedule.MaxUserId.OptionListId;
				NewMECISyncSchedule.MaxUserId.ResourceId = maxMECISyncSchedule.MaxUserId.ResourceId;
				NewMECISyncSchedule.MaxUserId.Modifiable = maxMECISyncSchedule.MaxUserId.Modifiable;
				NewMECISyncSchedule.MaxUserId.FieldLabel = maxMECISyncSchedule.MaxUserId.FieldLabel;
				NewMECISyncSchedule.MaxUserId.FieldName = maxMECISyncSchedule.MaxUserId.FieldName;
				NewMECISyncSchedule.MaxUserId.Tag = maxMECISyncSchedule.MaxUserId.Tag;
				// OwnerAddressBook is assigned as a whole in one statement, not property by
				// property like the field blocks above.
				NewMECISyncSchedule.OwnerAddressBook = maxMECISyncSchedule.OwnerAddressBook;
				// The record-level Key is distinct from the per-field Key properties copied above.
				// Because it is assigned last, an MxException earlier in the copy leaves it at
				// whatever the service type's constructor set.
				NewMECISyncSchedule.Key = maxMECISyncSchedule.Key;
			} catch (Valraria.Data.MxException mxEx) {
				// Only Valraria.Data.MxException is caught here. Any other exception type is not
				// handled and leaves the method without a return value or errMsg.
				success = false;
				// The ErrorMessage is built only here, right after success is cleared, which keeps
				// errMsg non-null exactly when the method returns false.
				errMsg = new ErrorMessage();
				// Detail takes the exception's ErrorDetail and Message takes its ErrorMessage. The
				// exception object itself is not passed back, so only these two values reach the
				// caller.
				errMsg.Detail = mxEx.ErrorDetail;
				// After this assignment control leaves the catch and reaches the shared return, so
				// the failure path has no early return of its own.
				errMsg.Message = mxEx.ErrorMessage;
			}

			// There are three outcomes. With no exception the result is true, NewMECISyncSchedule
			// is filled and errMsg is null. An MxException from the library constructor gives
			// false with NewMECISyncSchedule still null. One raised during copying gives false
			// with the non-null record already assigned.
			return success;

		}



	}
}
