/*
 * Passes a library copy of the caller's user-defined field definition to
 * Valraria.Data.AbEntryAccess.UdfDefinitionAppliesToContact, returns that call's boolean through
 * ReturnValue, and rewrites the caller's definition with the library's view of it. The single
 * method runs in three phases. It builds a Valraria.Data definition, key-field or plain, from the
 * wire object, and for a modifiable field it also sends the field's value and Tag. It then calls
 * the library and copies every property the library object exposes back into udfDef, building new
 * Items arrays and a new wire field. Field types are matched by exact runtime type in both
 * directions. An MxException anywhere in these phases becomes a false result with an ErrorMessage
 * instead of leaving the method.
 */
using System.Web.Services;
using System.Data;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// The method reports through three channels. Its return value is true unless an MxException
	/// was caught. ReturnValue carries the library's answer. udfDef is changed in place to reflect
	/// the library object, and errMsg stays null on success. A caller must look at the return value
	/// before trusting ReturnValue, because ReturnValue is not assigned when the library call
	/// throws.
	/// </summary>
	[WebMethod()]
		public bool AbEntryAccessUdfDefinitionAppliesToContact(ref UdfDefinition udfDef, ref bool ReturnValue, out ErrorMessage errMsg )
		{
			// bRC starts as true and is cleared only by the catch block, so it records whether the
			// whole build, call and copy-back sequence finished without an MxException. It does
			// not record what the library decided about the definition.
			bool bRC=true; 
			// As an out parameter, errMsg must be assigned on every path before the method
			// returns. Setting it to null first means a successful call sends no error object, and
			// only the catch block replaces it.
			errMsg = null;
			// The try block covers building the library object, the library call and the
			// copy-back. An MxException raised part way through the copy-back therefore still
			// reaches the catch block, but by then udfDef may already hold some properties from
			// the library object and keep its old values for the rest. Exceptions of any other
			// type are not caught here.
			try 
			{
				// nativeObject is typed as the library base definition but holds either a library
				// KeyFieldDefinition or a plain library UdfDefinition. The runtime type chosen
				// below is the only thing the copy-back test looks at. The variable is passed to
				// the library by value, so the call cannot swap in an object of another type, and
				// the two branch pairs always match up.
				Valraria.Data.UdfDefinition nativeObject;
				// The test is an exact type comparison, not an is-check. A wire KeyFieldDefinition
				// takes the key-field path. Any other runtime type, including the base
				// UdfDefinition and any other subclass, is converted as a plain definition and
				// later copied back as one.
				if ((udfDef).GetType() == typeof(KeyFieldDefinition))
				{
					// Only seven definition properties are sent in: UserClass, UserInt, Inactive,
					// InInactiveFolder, Mandatory, Tag and Key. Properties such as CodeId, TypeId,
					// DataType, Owner, Folder and Items are not set here, so their values after
					// the call come only from the library object, whatever the caller supplied.
					nativeObject = new Valraria.Data.KeyFieldDefinition { 

												  UserClass = ((KeyFieldDefinition)udfDef).UserClass,
												  UserInt = ((KeyFieldDefinition)udfDef).UserInt,
												  Inactive = ((KeyFieldDefinition)udfDef).Inactive,
												  InInactiveFolder = ((KeyFieldDefinition)udfDef).InInactiveFolder,
												  Mandatory = ((KeyFieldDefinition)udfDef).Mandatory,
												  Tag = ((KeyFieldDefinition)udfDef).Tag,
												  Key = ((KeyFieldDefinition)udfDef).Key
					}; 
					// The sort value is copied only when it is non-null, so a null from the caller
					// leaves whatever the library object holds after construction. The copy-back
					// later overwrites the caller's KeyFieldSortValue with the library's value in
					// either case.
					if (((KeyFieldDefinition)udfDef).KeyFieldSortValue != null)
					{
						((Valraria.Data.KeyFieldDefinition)nativeObject).KeyFieldSortValue = ((KeyFieldDefinition)udfDef).KeyFieldSortValue;
					}
					// The Modifiable flag is read from the caller's field. When the caller marks the
					// field read-only, its field value is ignored entirely and only the library's
					// value is later returned.
					if (((KeyFieldDefinition)udfDef).Field.Modifiable)
					{
						 // Dispatch is on the exact wire type of the caller's field. Each branch
						 // first gives the library object a Field of the matching library type.
						 if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxInteger))
						 {
									// The library field object is created before its value is set,
									// and nativeObject.Field is replaced outright rather than
									// updated. The integer Value is copied without a null test,
									// unlike the string and date-time branches, so the wire value
									// is passed as it stands.
									nativeObject.Field = new Valraria.Data.MxInteger();
									((Valraria.Data.MxInteger)nativeObject.Field).Value = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Value;
									// Only Value and Tag go in for an integer field. MinimumValue,
									// MaximumValue, Key, ResourceId and the option-list flags are
									// not sent, and the wire field gets them back from the library
									// field during the copy-back.
									nativeObject.Field.Tag = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxString))
						 {
							 // The library MxString is created before the null test below. A
							 // modifiable string field with a null Value therefore still gives the
							 // library object a string field, with its value left as constructed.
							 nativeObject.Field = new Valraria.Data.MxString();
							 // A wire string of null is not passed to the library setter. An empty
							 // string is not null and is copied as it is.
							 if (((MxString)((KeyFieldDefinition)udfDef).Field).Value != null)
							 { 
									((Valraria.Data.MxString)nativeObject.Field).Value = ((MxString)((KeyFieldDefinition)udfDef).Field).Value;
							 } 
										//  ResourceId setting is ignored because it is treated as Read-Only
										nativeObject.Field.Tag = ((MxString)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxBoolean))
						 {
									// A boolean field sends only its Value and Tag. Because the
									// match is on the exact wire type, a subclass of the wire
									// MxBoolean would not enter this branch.
									nativeObject.Field = new Valraria.Data.MxBoolean();
									((Valraria.Data.MxBoolean)nativeObject.Field).Value = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Value;
									// The Tag goes onto the new library field object, not onto the
									// definition. The definition's own Tag was set separately in
									// the initializer.
									nativeObject.Field.Tag = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDouble))
						 {
									// For a double field only Value and Tag are sent.
									// DecimalPlaces and the minimum and maximum limits come back
									// from the library field in the copy-back, so the caller
									// cannot set them through this method.
									nativeObject.Field = new Valraria.Data.MxDouble();
									((Valraria.Data.MxDouble)nativeObject.Field).Value = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Value;
									// Tag is set after Value here too, and on the field object.
									nativeObject.Field.Tag = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDateTime))
						 {
							 // The date-time field carries three separately nullable parts. Each
							 // is forwarded only when present, so a caller can send, for example,
							 // just a DateValue and leave TimeValue and Value at the library
							 // object's defaults.
							 nativeObject.Field = new Valraria.Data.MxDateTime();
							 // When TimeValue is null, the library field keeps the time it was
							 // constructed with.
							 if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue;
							 } 
							 // DateValue is assigned after TimeValue. Each part is a separate
							 // assignment on the library object, and a null here leaves the
							 // constructed date in place.
							 if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).DateValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue;
							 } 
							 // The combined Value is assigned last of the three parts. If a caller
							 // sends all three, the library receives time, date and then the full
							 // value, in that order.
							 if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).Value = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value;
							 } 
										//  ResourceId setting is ignored because it is treated as Read-Only
										nativeObject.Field.Tag = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxLong))
						 {
									// A long field follows the integer pattern: a fresh library
									// MxLong, with its Value copied without a null test.
									nativeObject.Field = new Valraria.Data.MxLong();
									((Valraria.Data.MxLong)nativeObject.Field).Value = ((MxLong)((KeyFieldDefinition)udfDef).Field).Value;
									// The long field's MinimumValue and MaximumValue are not sent.
									// The wire field gets them from the library during the
									// copy-back.
									nativeObject.Field.Tag = ((MxLong)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxTable))
						 {
						// For a table field, only the Tag is carried over here. The table's
						// options travel back from the library in the copy-back step below.
						// Tag is carried over for table fields, as for every other field type.
						nativeObject.Field = new Valraria.Data.MxTable();
						// The new library MxTable starts with its own Items. No wire options are
						// sent, so the table's option list seen by the caller after the call is
						// whatever the library field holds.
						nativeObject.Field.Tag = ((MxTable)((KeyFieldDefinition)udfDef).Field).Tag;
						 }
						 else
						 {
								// It cannot be changed, so don't duplicate it.
								nativeObject.Field.Tag = ((KeyFieldDefinition)udfDef).Field.Tag;
						 }
					}
				}
				else
				{
					// The plain path builds a library UdfDefinition with the same seven properties
					// as the key-field path. There is no sort value here, because the base
					// definition has none on either side of the conversion.
					nativeObject = new Valraria.Data.UdfDefinition { 

												  UserClass = udfDef.UserClass,
												  UserInt = udfDef.UserInt,
												  Inactive = udfDef.Inactive,
												  InInactiveFolder = udfDef.InInactiveFolder,
												  Mandatory = udfDef.Mandatory,
												  Tag = udfDef.Tag,
												  Key = udfDef.Key
					}; 
					// Same rule as the key-field path: a field the caller reports as read-only
					// ignores whatever value the caller sent.
					if (udfDef.Field.Modifiable)
					{
						 // The plain path dispatches on the exact runtime type of udfDef.Field, in
						 // the same order as the key-field path. The first matching type wins, and
						 // an unmatched type falls to the final else branch.
						 if (udfDef.Field.GetType() == typeof(MxInteger))
						 {
									// nativeObject.Field is replaced with a new library MxInteger.
									// The library never receives the caller's wire field object
									// itself, only a library object of the same name with the
									// copied values.
									nativeObject.Field = new Valraria.Data.MxInteger();
									((Valraria.Data.MxInteger)nativeObject.Field).Value = ((MxInteger)udfDef.Field).Value;
									// Tag goes onto the field. Integer limits and option-list
									// settings stay as the library constructs them until the
									// copy-back reads them out.
									nativeObject.Field.Tag = ((MxInteger)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxString))
						 {
							 // Worked case: a modifiable wire MxString with Value "abc" and Tag t
							 // gives a library MxString with Value "abc" and Tag t. After the
							 // call, the copy-back builds a new wire MxString from that library
							 // field, so the caller gets "abc" back together with the library's
							 // limits and flags.
							 nativeObject.Field = new Valraria.Data.MxString();
							 // With a null Value the library string stays at its constructed
							 // value. The copy-back then returns that library value, which may
							 // differ from the null the caller sent.
							 if (((MxString)udfDef.Field).Value != null)
							 { 
									((Valraria.Data.MxString)nativeObject.Field).Value = ((MxString)udfDef.Field).Value;
							 } 
										//  ResourceId setting is ignored because it is treated as Read-Only
										nativeObject.Field.Tag = ((MxString)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxBoolean))
						 {
									// A boolean field sends Value and Tag only, and the wire
									// boolean is replaced by a new one during the copy-back.
									nativeObject.Field = new Valraria.Data.MxBoolean();
									((Valraria.Data.MxBoolean)nativeObject.Field).Value = ((MxBoolean)udfDef.Field).Value;
									// The field-level Tag is kept apart from the definition-level
									// Tag that the initializer copied.
									nativeObject.Field.Tag = ((MxBoolean)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxDouble))
						 {
									// A double field sends Value and Tag. DecimalPlaces and its
									// limits come back only from the library.
									nativeObject.Field = new Valraria.Data.MxDouble();
									((Valraria.Data.MxDouble)nativeObject.Field).Value = ((MxDouble)udfDef.Field).Value;
									// Tag is the last property sent for a double field. Nothing
									// else of the wire field is forwarded.
									nativeObject.Field.Tag = ((MxDouble)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxDateTime))
						 {
							 // The plain path handles the three date-time parts like the key-field
							 // path: each is sent only when non-null.
							 nativeObject.Field = new Valraria.Data.MxDateTime();
							 // When the time part is null, the library's constructed time is kept.
							 if (((MxDateTime)udfDef.Field).TimeValue != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
							 } 
							 // The date part is assigned after the time part, and a null leaves
							 // the library default.
							 if (((MxDateTime)udfDef.Field).DateValue != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
							 } 
							 // The full value is assigned last, after both parts, when the caller
							 // supplies it.
							 if (((MxDateTime)udfDef.Field).Value != null)
							 { 
									((Valraria.Data.MxDateTime)nativeObject.Field).Value = ((MxDateTime)udfDef.Field).Value;
							 } 
										//  ResourceId setting is ignored because it is treated as Read-Only
										nativeObject.Field.Tag = ((MxDateTime)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxLong))
						 {
									// A long field sends only Value and Tag, and Value is copied
									// without a null test.
									nativeObject.Field = new Valraria.Data.MxLong();
									((Valraria.Data.MxLong)nativeObject.Field).Value = ((MxLong)udfDef.Field).Value;
									// Long limits are not forwarded and return from the library in
									// the copy-back.
									nativeObject.Field.Tag = ((MxLong)udfDef.Field).Tag;
						 }
						 else if (udfDef.Field.GetType() == typeof(MxTable))
						 {
						// As on the key-field path, table options are not sent in. Only the Tag
						// is.
						// The Tag is carried over for table fields.
						nativeObject.Field = new Valraria.Data.MxTable();
						// Only the table Tag is sent, so a caller cannot pass table options into
						// the library through this method.
						nativeObject.Field.Tag = ((MxTable)udfDef.Field).Tag;
						 }
						 else
						 {
								// It cannot be changed, so don't duplicate it.
								nativeObject.Field.Tag = udfDef.Field.Tag;
						 }
					}
				}
				// ReturnValue is assigned only after the library call returns. If the call throws,
				// the ref parameter keeps the value the caller sent in, which is why the method's
				// own return value has to be checked first.
				ReturnValue=Valraria.Data.AbEntryAccess.UdfDefinitionAppliesToContact(nativeObject);
				// The runtime type is compared exactly with the library KeyFieldDefinition. Since
				// nativeObject was built as exactly one of the two library types, a key-field
				// input is copied back as a key field and a plain input as a plain definition.
				if (((object)nativeObject).GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
				   ((KeyFieldDefinition)udfDef).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)nativeObject).KeyFieldSortValue;
				   ((KeyFieldDefinition)udfDef).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).CodeId;
				   ((KeyFieldDefinition)udfDef).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).AnnuallyRecurringNoYear;
				   ((KeyFieldDefinition)udfDef).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).AnnuallyRecurringWithYear;
				   ((KeyFieldDefinition)udfDef).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).MaximumCharacters;
				   ((KeyFieldDefinition)udfDef).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Encrypted;
				   ((KeyFieldDefinition)udfDef).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).AlternateSortValue;
				   ((KeyFieldDefinition)udfDef).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).UserClass;
				   ((KeyFieldDefinition)udfDef).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).UserInt;
						((KeyFieldDefinition)udfDef).Items = new Option[((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items.Count];
				   // The caller's Items array is replaced by a new array sized from the library's
				   // Items.Count, and each element is built as a new Option. With three library
				   // items, udfDef.Items becomes a three-element array filled at indices 0 to 2.
				   // With zero items it becomes an empty array, not null. Any options the caller
				   // sent are discarded.
				   for (int i=0; i<((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items.Count; i++)
						{
							  ((KeyFieldDefinition)udfDef).Items[i] = new Option();
				   ((KeyFieldDefinition)udfDef).Items[i].Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].Tag;
				   ((KeyFieldDefinition)udfDef).Items[i].Default = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].Default;
				   ((KeyFieldDefinition)udfDef).Items[i].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].Inactive;
				   ((KeyFieldDefinition)udfDef).Items[i].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].AlternateSortValue;
				   ((KeyFieldDefinition)udfDef).Items[i].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].FieldValue;
				   ((KeyFieldDefinition)udfDef).Items[i].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].DisplayValue;
				   ((KeyFieldDefinition)udfDef).Items[i].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].InternalOptionListId;
				   ((KeyFieldDefinition)udfDef).Items[i].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i].OptionListId;
				   ((KeyFieldDefinition)udfDef).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i]).OwnerAddressBook;
				   ((KeyFieldDefinition)udfDef).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Items[i]).Key;
						}
				   ((KeyFieldDefinition)udfDef).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).TypeId;
				   ((KeyFieldDefinition)udfDef).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).DataType;
				   ((KeyFieldDefinition)udfDef).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Owner;
				   ((KeyFieldDefinition)udfDef).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Key;
				   ((KeyFieldDefinition)udfDef).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Folder;
				   ((KeyFieldDefinition)udfDef).FormulaStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).FormulaStyle;
				   ((KeyFieldDefinition)udfDef).YesNoStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).YesNoStyle;
				   ((KeyFieldDefinition)udfDef).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).SingleSelect;
				   ((KeyFieldDefinition)udfDef).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Inactive;
				   ((KeyFieldDefinition)udfDef).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).InInactiveFolder;
				   ((KeyFieldDefinition)udfDef).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Mandatory;
				   ((KeyFieldDefinition)udfDef).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Modifiable;
				   ((KeyFieldDefinition)udfDef).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).FieldName;
				   ((KeyFieldDefinition)udfDef).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Tag;
				   // A null library field sets the wire field to null. Otherwise the wire field is
				   // rebuilt according to the exact library field type, so the caller's old field
				   // object is replaced. The one exception is the final else branch, which updates
				   // the existing wire field in place.
				   if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)nativeObject)).Field == null)
				   {
					 ((KeyFieldDefinition)udfDef).Field = null;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxInteger))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxInteger();
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MaximumValue;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MinimumValue;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxInteger)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxString))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxString();
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MustBeUserOrGroupKey;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MustBeUserKey;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MaximumCharacters;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MinimumCharacters;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxString)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxBoolean))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxBoolean();
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxBoolean)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxDouble))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxDouble();
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).DecimalPlaces;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MaximumValue;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MinimumValue;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxDouble)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxDateTime))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxDateTime();
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).NullPossible;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).TimeValue;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).DateValue;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxDateTime)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxLong))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxLong();
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MaximumValue;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).MinimumValue;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Value;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxLong)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else if (((Valraria.Data.KeyFieldDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxTable))
				   {
				((KeyFieldDefinition)udfDef).Field = new MxTable();
							((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items.Count];
				   // Table options are copied like the definition's Items. The wire table gets a
				   // new Option array of exactly the library table's Items.Count, with a new
				   // Option filled for each index, so an empty library table gives an empty wire
				   // array.
				   for (int i=0; i<((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items.Count; i++)
							{
								  ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i] = new Option();
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].Tag;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].Default;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].Inactive;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].AlternateSortValue;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].FieldValue;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].DisplayValue;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].InternalOptionListId;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i].OptionListId;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i]).OwnerAddressBook;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Items[i]).Key;
							}
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Key;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListDefined;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListExclusive;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Mandatory;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).OptionListId;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).ResourceId;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Modifiable;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldLabel;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).FieldName;
				   ((MxTable)(((KeyFieldDefinition)udfDef).Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)nativeObject).Field)).Tag;
				   }
				   else
				   {
						// It cannot be changed, so don't duplicate it.
						((KeyFieldDefinition)udfDef).Field.Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Key;
						((KeyFieldDefinition)udfDef).Field.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).OptionListDefined;
						((KeyFieldDefinition)udfDef).Field.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).OptionListExclusive;
						((KeyFieldDefinition)udfDef).Field.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Mandatory;
						((KeyFieldDefinition)udfDef).Field.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).OptionListId;
						((KeyFieldDefinition)udfDef).Field.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).ResourceId;
						((KeyFieldDefinition)udfDef).Field.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Modifiable;
						((KeyFieldDefinition)udfDef).Field.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).FieldLabel;
						((KeyFieldDefinition)udfDef).Field.FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).FieldName;
						((KeyFieldDefinition)udfDef).Field.Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)nativeObject).Field).Tag;
				   }
				}
				else
				{
				   // The plain copy-back starts with the properties that were not sent in. CodeId
				   // and the following values reach the caller only through this step, so their
				   // incoming values on udfDef are overwritten regardless of what the caller sent.
				   udfDef.CodeId = ((Valraria.Data.UdfDefinition)nativeObject).CodeId;
				   // The recurrence flag without a year is read from the library object and
				   // replaces the caller's value.
				   udfDef.AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)nativeObject).AnnuallyRecurringNoYear;
				   // The recurrence flag with a year is copied separately from the one without a
				   // year. The two are independent assignments, and neither is derived from the
				   // other here.
				   udfDef.AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)nativeObject).AnnuallyRecurringWithYear;
				   // The definition-level MaximumCharacters is separate from the MaximumCharacters
				   // of a string field, which is copied later inside the MxString branch.
				   udfDef.MaximumCharacters = ((Valraria.Data.UdfDefinition)nativeObject).MaximumCharacters;
				   // Encrypted is reported back from the library object and was not part of the
				   // input.
				   udfDef.Encrypted = ((Valraria.Data.UdfDefinition)nativeObject).Encrypted;
				   // AlternateSortValue at definition level is distinct from each option's
				   // AlternateSortValue copied in the loop below.
				   udfDef.AlternateSortValue = ((Valraria.Data.UdfDefinition)nativeObject).AlternateSortValue;
				   // UserClass was sent in and is now read back, so the caller ends up with the
				   // library's value, which need not equal what it sent.
				   udfDef.UserClass = ((Valraria.Data.UdfDefinition)nativeObject).UserClass;
				   // UserInt makes the same round trip: it was sent in and is read back from the
				   // library object.
				   udfDef.UserInt = ((Valraria.Data.UdfDefinition)nativeObject).UserInt;
						// new Option[n] starts with n null elements. The loop below must create
						// each Option before setting its properties, or the first assignment would
						// fail on a null element.
						udfDef.Items = new Option[((Valraria.Data.UdfDefinition)(nativeObject)).Items.Count];
				   // The bound is re-read from the library Items.Count on every pass, so the loop
				   // and the array size above agree only while the library list stays the same
				   // length during the copy.
				   for (int i=0; i<((Valraria.Data.UdfDefinition)(nativeObject)).Items.Count; i++)
						{
							  // A fresh Option is created for each index, so the caller never
							  // shares an object with the library list.
							  udfDef.Items[i] = new Option();
				   // Tag is copied first for each option, followed by the option's flags and
				   // values.
				   udfDef.Items[i].Tag = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].Tag;
				   // Default marks the library's default option. It is copied per item, so more
				   // than one item can carry it if the library reports that.
				   udfDef.Items[i].Default = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].Default;
				   // The per-option Inactive flag is independent of the definition's own Inactive
				   // flag copied further down.
				   udfDef.Items[i].Inactive = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].Inactive;
				   // The per-option sort value is copied as the library holds it.
				   udfDef.Items[i].AlternateSortValue = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].AlternateSortValue;
				   // FieldValue and DisplayValue are copied as two separate properties. The stored
				   // value and the shown text are not derived from each other here.
				   udfDef.Items[i].FieldValue = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].FieldValue;
				   // DisplayValue comes straight from the library item.
				   udfDef.Items[i].DisplayValue = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].DisplayValue;
				   // InternalOptionListId and OptionListId are two distinct identifiers, and both
				   // are copied.
				   udfDef.Items[i].InternalOptionListId = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].InternalOptionListId;
				   // OptionListId of the item, copied beside the internal one.
				   udfDef.Items[i].OptionListId = ((Valraria.Data.UdfDefinition)(nativeObject)).Items[i].OptionListId;
				   // The cast to MxAbObject only selects the member as declared on that type. It
				   // does not change the object, and OwnerAddressBook is read from the same
				   // library item.
				   udfDef.Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)(nativeObject)).Items[i]).OwnerAddressBook;
				   // Key is read through the MxObject view of the same item, so each wire option
				   // carries the library item's key.
				   udfDef.Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)(nativeObject)).Items[i]).Key;
						}
				   // TypeId is not set when the library object is built, so the caller receives
				   // whatever the library object holds for it.
				   udfDef.TypeId = ((Valraria.Data.UdfDefinition)(nativeObject)).TypeId;
				   // DataType is not sent in either. Its value comes only from the library.
				   udfDef.DataType = ((Valraria.Data.UdfDefinition)(nativeObject)).DataType;
				   // Ownership and identity come from the library.
				   udfDef.Owner = ((Valraria.Data.UdfDefinition)(nativeObject)).Owner;
				   // The key as the library holds it, which is the one the caller sent.
				   udfDef.Key = ((Valraria.Data.UdfDefinition)(nativeObject)).Key;
				   // Folder is read from the library object and replaces whatever the caller held.
				   udfDef.Folder = ((Valraria.Data.UdfDefinition)(nativeObject)).Folder;
				   // FormulaStyle is reported from the library object.
				   udfDef.FormulaStyle = ((Valraria.Data.UdfDefinition)(nativeObject)).FormulaStyle;
				   // YesNoStyle is reported from the library object.
				   udfDef.YesNoStyle = ((Valraria.Data.UdfDefinition)(nativeObject)).YesNoStyle;
				   // SingleSelect is reported from the library object.
				   udfDef.SingleSelect = ((Valraria.Data.UdfDefinition)(nativeObject)).SingleSelect;
				   // Inactive was sent in through the initializer. The value read back here
				   // replaces it, so the caller sees the library's flag.
				   udfDef.Inactive = ((Valraria.Data.UdfDefinition)(nativeObject)).Inactive;
				   // InInactiveFolder also makes a round trip and is replaced by the library's
				   // value.
				   udfDef.InInactiveFolder = ((Valraria.Data.UdfDefinition)(nativeObject)).InInactiveFolder;
				   // The definition-level Mandatory flag is separate from the field-level
				   // Mandatory set in the field branches below.
				   udfDef.Mandatory = ((Valraria.Data.UdfDefinition)(nativeObject)).Mandatory;
				   // Modifiable at definition level comes only from the library. The wire field's
				   // own Modifiable, which decided whether values were sent in, is set separately
				   // in the field branches.
				   udfDef.Modifiable = ((Valraria.Data.UdfDefinition)(nativeObject)).Modifiable;
				   // FieldName at definition level comes from the library object.
				   udfDef.FieldName = ((Valraria.Data.UdfDefinition)(nativeObject)).FieldName;
				   // The definition Tag was sent in and is read back, so a caller can follow its
				   // own marker through the call.
				   udfDef.Tag = ((Valraria.Data.UdfDefinition)(nativeObject)).Tag;
				   // Field dispatch on the library side uses exact library types, in the same
				   // order as the input side: integer, string, boolean, double, date-time, long,
				   // then table.
				   if (((Valraria.Data.UdfDefinition)(nativeObject)).Field == null)
				   {
					 // When the library object has no field, the caller's field is cleared,
					 // whatever it sent.
					 udfDef.Field = null;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxInteger))
				   {
				// The wire integer is rebuilt from scratch and gets MinimumValue and MaximumValue,
				// which were never sent to the library.
				udfDef.Field = new MxInteger();
				   ((MxInteger)(udfDef.Field)).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxInteger)(udfDef.Field)).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MaximumValue;
				   ((MxInteger)(udfDef.Field)).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MinimumValue;
				   ((MxInteger)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxInteger)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxInteger)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxInteger)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxInteger)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxInteger)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxInteger)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxInteger)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxInteger)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxInteger)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxString))
				   {
				// The wire string receives MinimumCharacters, MaximumCharacters and the user or
				// group key flags from the library. None of these were part of the input.
				udfDef.Field = new MxString();
				   ((MxString)(udfDef.Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MustBeUserOrGroupKey;
				   ((MxString)(udfDef.Field)).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MustBeUserKey;
				   ((MxString)(udfDef.Field)).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MaximumCharacters;
				   ((MxString)(udfDef.Field)).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MinimumCharacters;
				   ((MxString)(udfDef.Field)).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxString)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxString)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxString)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxString)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxString)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxString)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxString)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxString)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxString)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxString)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxBoolean))
				   {
				// The wire boolean is replaced by a new object holding the library's value and
				// field metadata.
				udfDef.Field = new MxBoolean();
				   ((MxBoolean)(udfDef.Field)).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxBoolean)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxBoolean)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxBoolean)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxBoolean)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxBoolean)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxBoolean)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxBoolean)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxBoolean)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxBoolean)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxBoolean)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxDouble))
				   {
				// DecimalPlaces and the limits reach the caller only through this copy.
				udfDef.Field = new MxDouble();
				   ((MxDouble)(udfDef.Field)).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field).DecimalPlaces;
				   ((MxDouble)(udfDef.Field)).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MaximumValue;
				   ((MxDouble)(udfDef.Field)).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MinimumValue;
				   ((MxDouble)(udfDef.Field)).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxDouble)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxDouble)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxDouble)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxDouble)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxDouble)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxDouble)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxDouble)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxDouble)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxDouble)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxDouble)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxDateTime))
				   {
				// The three pattern properties are read from static members of the library
				// MxDateTime type, not from the instance. Every returned date-time field therefore
				// carries the same patterns, whatever field the library returned.
				udfDef.Field = new MxDateTime();
				   ((MxDateTime)(udfDef.Field)).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field).NullPossible;
				   ((MxDateTime)(udfDef.Field)).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field).TimeValue;
				   ((MxDateTime)(udfDef.Field)).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field).DateValue;
				   ((MxDateTime)(udfDef.Field)).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxDateTime)(udfDef.Field)).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				   ((MxDateTime)(udfDef.Field)).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				   ((MxDateTime)(udfDef.Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				   ((MxDateTime)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxDateTime)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxDateTime)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxDateTime)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxDateTime)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxDateTime)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxDateTime)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxDateTime)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxDateTime)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxDateTime)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxLong))
				   {
				// The wire long gets its limits and value from the library field.
				udfDef.Field = new MxLong();
				   ((MxLong)(udfDef.Field)).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MaximumValue;
				   ((MxLong)(udfDef.Field)).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field).MinimumValue;
				   ((MxLong)(udfDef.Field)).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Value;
				   ((MxLong)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxLong)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxLong)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxLong)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxLong)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxLong)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxLong)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxLong)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxLong)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxLong)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else if (((Valraria.Data.UdfDefinition)(nativeObject)).Field.GetType() == typeof(Valraria.Data.MxTable))
				   {
				// The returned wire table is new. Its options come only from the library table and
				// not from anything the caller sent.
				udfDef.Field = new MxTable();
							((MxTable)(udfDef.Field)).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items.Count];
				   // Loop bound and array size both come from the library table's Items.Count.
				   // Each index gets a new Option before any of its properties are assigned.
				   for (int i=0; i<((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items.Count; i++)
							{
								  ((MxTable)(udfDef.Field)).Items[i] = new Option();
				   ((MxTable)(udfDef.Field)).Items[i].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].Tag;
				   ((MxTable)(udfDef.Field)).Items[i].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].Default;
				   ((MxTable)(udfDef.Field)).Items[i].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].Inactive;
				   ((MxTable)(udfDef.Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].AlternateSortValue;
				   ((MxTable)(udfDef.Field)).Items[i].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].FieldValue;
				   ((MxTable)(udfDef.Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].DisplayValue;
				   ((MxTable)(udfDef.Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].InternalOptionListId;
				   ((MxTable)(udfDef.Field)).Items[i].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i].OptionListId;
				   ((MxTable)(udfDef.Field)).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i]).OwnerAddressBook;
				   ((MxTable)(udfDef.Field)).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Items[i]).Key;
							}
				   ((MxTable)(udfDef.Field)).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Key;
				   ((MxTable)(udfDef.Field)).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListDefined;
				   ((MxTable)(udfDef.Field)).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListExclusive;
				   ((MxTable)(udfDef.Field)).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Mandatory;
				   ((MxTable)(udfDef.Field)).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).OptionListId;
				   ((MxTable)(udfDef.Field)).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).ResourceId;
				   ((MxTable)(udfDef.Field)).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Modifiable;
				   ((MxTable)(udfDef.Field)).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldLabel;
				   ((MxTable)(udfDef.Field)).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).FieldName;
				   ((MxTable)(udfDef.Field)).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(nativeObject)).Field)).Tag;
				   }
				   else
				   {
						// It cannot be changed, so don't duplicate it.
						udfDef.Field.Key = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Key;
						// In this branch the caller's existing field object is kept and only its
						// base properties are overwritten. Type-specific values such as Value are
						// left as the caller sent them.
						udfDef.Field.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).OptionListDefined;
						// OptionListExclusive is copied from the library field's base view.
						udfDef.Field.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).OptionListExclusive;
						// The field-level Mandatory flag is taken from the library field.
						udfDef.Field.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Mandatory;
						// OptionListId is taken from the library field.
						udfDef.Field.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).OptionListId;
						// The input side does not send ResourceId. Here the library's ResourceId
						// overwrites the caller's.
						udfDef.Field.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).ResourceId;
						// The Modifiable flag returned here is the one a caller would send on its
						// next request, and it decides whether the field's value is forwarded to
						// the library then.
						udfDef.Field.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Modifiable;
						// FieldLabel is taken from the library field.
						udfDef.Field.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).FieldLabel;
						// FieldName is taken from the library field.
						udfDef.Field.FieldName = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).FieldName;
						// Tag is copied last, as in every other field branch.
						udfDef.Field.Tag = ((Valraria.Data.MxField)((Valraria.Data.UdfDefinition)(nativeObject)).Field).Tag;
				   }
				}
			}
			catch(Valraria.Data.MxException e) 
			{
				// Only MxException is handled. Setting bRC to false tells the caller that
				// ReturnValue was not produced by a completed call and that udfDef may be only
				// partly updated.
				bRC=false; 
				// The error sent to the caller carries the exception's ErrorDetail and
				// ErrorMessage as two separate properties.
				errMsg = new ErrorMessage { Detail = e.ErrorDetail, Message = e.ErrorMessage };
			}
			// On success this returns true with errMsg null. After a caught MxException it returns
			// false with errMsg set.
			return (bRC); 
		}
}
