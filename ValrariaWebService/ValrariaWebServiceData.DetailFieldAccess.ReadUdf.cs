/*
 * Reads one user-defined field value through the Valraria data library and returns it in the web
 * service's own types. First the caller's definition is translated into a fresh Valraria.Data
 * definition. Its field value is copied in only when that field reports itself modifiable.
 * DetailFieldAccess.ReadUdf then returns the field value for the parent record, and the library
 * definition's data is copied back into the caller's ref definition, using CopyToWebField for its
 * field. Both directions pick the target class by exact runtime type, so each field class has its
 * own copy branch, and a library MxException becomes a false result plus an ErrorMessage.
 */
using System.Web;
using System.Data;
using System.Web.Services;
using System.Security.Principal;
using OleDB=System.Data.OleDb;
using SqlClient=System.Data.SqlClient;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{    
	/// <summary>
	/// Reads the UDF described by pUdfDefinition for the record identified by sParentKey. On
	/// success it returns true, leaves errMsg null, updates pUdfDefinition in place and replaces
	/// ReturnValue with a newly built web field. ReadUdf runs before either write-back, so an
	/// MxException raised by the read leaves both ref arguments exactly as the caller sent them.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessReadUdf(string sLoginString, ref UdfDefinition pUdfDefinition, string sParentKey, 
		ref MxField ReturnValue, out ErrorMessage errMsg)
	{  
		// Starts true, and only the MxException handler sets it to false, so any path that reaches
		// the return without that exception reports success.
		bool retVal = true;
		// The out parameter must be assigned on every path; it stays null on success and is
		// replaced only inside the handler.
		errMsg = null;
		// pUdfDefinition and its Field are both dereferenced before the read, so both must be
		// non-null. Only MxException is caught below, so any other exception, including a null
		// dereference, leaves this method and reaches the caller unhandled.
		try
		{
			// Use the same login string as the ASP.Net BSOs.
			AddressBookMaster oABM = GetAddressBookMaster();
			// The access object is obtained for this call from the caller's own login string.
			// Turning off PopulateFieldLabels is set on this instance just before the read.
			DetailFieldAccess oDfa = oABM.CreateDetailFieldAccess(sLoginString);
			// Takes up time and not used in Valraria web BSOs.
			oDfa.PopulateFieldLabels = false;

			// UDF to look at.
			Valraria.Data.UdfDefinition oUdfDefinition;

			// Work out the instance of the UdfDefinition and copy over from the original one.
			// Must use the objects manually as we cannot cast the inherited objects to their
			// base objects as the compiler complains.
			if (pUdfDefinition.GetType() == typeof(KeyFieldDefinition))
			{
				// First create a UdfDefinition object and cast it as
				// a KeyFieldDefinition object.
				oUdfDefinition = new Valraria.Data.KeyFieldDefinition();

				// The GetType test above is an exact match, so a class derived from
				// KeyFieldDefinition takes the plain UdfDefinition branch and its key-field data
				// is not sent. A null sort value is skipped, so the library definition keeps its
				// own default instead of being assigned null. Every other identifying property
				// below is copied unconditionally.
				if (((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue != null)
					((Valraria.Data.KeyFieldDefinition)oUdfDefinition).KeyFieldSortValue = ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).UserClass = ((KeyFieldDefinition)pUdfDefinition).UserClass;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).UserInt = ((KeyFieldDefinition)pUdfDefinition).UserInt;

				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Inactive = ((KeyFieldDefinition)pUdfDefinition).Inactive;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).InInactiveFolder = ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Mandatory = ((KeyFieldDefinition)pUdfDefinition).Mandatory;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Tag = ((KeyFieldDefinition)pUdfDefinition).Tag;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Key = ((KeyFieldDefinition)pUdfDefinition).Key;
				((Valraria.Data.KeyFieldDefinition)oUdfDefinition).DataType = ((KeyFieldDefinition)pUdfDefinition).DataType;

				// The field value is copied only when the caller's field reports itself as
				// modifiable.
				if (((KeyFieldDefinition)pUdfDefinition).Field.Modifiable)
				{
					// When the caller's field is not modifiable none of these branches run, and
					// the library definition's Field stays as its constructor left it. Otherwise
					// each branch builds a new library field of the same class and copies only
					// Value and Tag. For example, a caller MxInteger holding 7 becomes a new
					// Valraria.Data.MxInteger with Value 7 and the caller's Tag. Matching is by
					// exact type, so a derived field class falls through to the final else.
					if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxInteger();
						((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxString();
						// A null string Value is skipped, so the new library field keeps the value
						// its constructor set rather than being assigned null.
						if (((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value != null)
							((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxBoolean();
						((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxDouble();
						((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxDateTime();
						// The time part, the date part and the combined Value are copied
						// separately, each only when it is not null. A part the caller left null
						// stays at whatever the new library field's constructor gave it.
						if ( ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue != null )
							((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue;

						if ( ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue != null )
							((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).DateValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue;

						if ( ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value != null )
							((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value;

						((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxLong();
						((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field).Value = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field = new Valraria.Data.MxTable();
			
						((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field)).Tag = ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
					}
					else
					{
						((Valraria.Data.KeyFieldDefinition)oUdfDefinition).Field.Tag = ((KeyFieldDefinition)pUdfDefinition).Field.Tag;
					}
				}
			}
			else
			{
				// We are only accessing contact, organization and opportunity UDF information.
				oUdfDefinition = new Valraria.Data.UdfDefinition();
			
				// UserClass, UserInt and the Key the value is looked up by are the only identifying
				// fields carried into the library definition before the read. All other definition
				// data comes back from the library afterwards.
				oUdfDefinition.UserClass = pUdfDefinition.UserClass;
				oUdfDefinition.UserInt = pUdfDefinition.UserInt;

				// Besides UserClass, UserInt and Key, the Inactive and folder flags, Mandatory,
				// Tag and DataType are also carried into the library definition before the read,
				// exactly as in the key-field branch.
				oUdfDefinition.Inactive = pUdfDefinition.Inactive;
				oUdfDefinition.InInactiveFolder = pUdfDefinition.InInactiveFolder;
				oUdfDefinition.Mandatory = pUdfDefinition.Mandatory;
				oUdfDefinition.Tag = pUdfDefinition.Tag;
				oUdfDefinition.Key = pUdfDefinition.Key;
				oUdfDefinition.DataType = pUdfDefinition.DataType;

				// The field value is copied only when the caller's field reports itself as
				// modifiable.
				if (pUdfDefinition.Field.Modifiable)
				{
					// This branch uses the same exact-type dispatch as the key-field branch,
					// building a new library field and copying only its value and Tag. Range,
					// option and label settings of the caller's field are not sent. The
					// definition's field is rebuilt afterwards from the library field by
					// CopyToWebField.
					if (pUdfDefinition.Field.GetType() == typeof(MxInteger))
					{
						oUdfDefinition.Field = new Valraria.Data.MxInteger();
						((Valraria.Data.MxInteger)oUdfDefinition.Field).Value = ((MxInteger)pUdfDefinition.Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinition.Field)).Tag = ((MxInteger)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxString))
					{
						oUdfDefinition.Field = new Valraria.Data.MxString();
						// As in the key-field branch, a null string is not copied, leaving the
						// library field's own default in place.
						if (((MxString)pUdfDefinition.Field).Value != null)
							((Valraria.Data.MxString)oUdfDefinition.Field).Value = ((MxString)pUdfDefinition.Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinition.Field)).Tag = ((MxString)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxBoolean))
					{
						oUdfDefinition.Field = new Valraria.Data.MxBoolean();
						((Valraria.Data.MxBoolean)oUdfDefinition.Field).Value = ((MxBoolean)pUdfDefinition.Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinition.Field)).Tag = ((MxBoolean)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxDouble))
					{
						oUdfDefinition.Field = new Valraria.Data.MxDouble();
						((Valraria.Data.MxDouble)oUdfDefinition.Field).Value = ((MxDouble)pUdfDefinition.Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinition.Field)).Tag = ((MxDouble)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxDateTime))
					{
						oUdfDefinition.Field = new Valraria.Data.MxDateTime();
						// Each date part is copied only when not null, mirroring the key-field
						// branch, so a missing date or time leaves the library field's constructor
						// value.
						if ( ((MxDateTime)pUdfDefinition.Field).TimeValue != null )
							((Valraria.Data.MxDateTime)oUdfDefinition.Field).TimeValue = ((MxDateTime)pUdfDefinition.Field).TimeValue;

						if ( ((MxDateTime)pUdfDefinition.Field).DateValue != null )
							((Valraria.Data.MxDateTime)oUdfDefinition.Field).DateValue = ((MxDateTime)pUdfDefinition.Field).DateValue;

						if ( ((MxDateTime)pUdfDefinition.Field).Value != null )
							((Valraria.Data.MxDateTime)oUdfDefinition.Field).Value = ((MxDateTime)pUdfDefinition.Field).Value;

						((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinition.Field)).Tag = ((MxDateTime)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxLong))
					{
						oUdfDefinition.Field = new Valraria.Data.MxLong();
						((Valraria.Data.MxLong)oUdfDefinition.Field).Value = ((MxLong)pUdfDefinition.Field).Value;
						((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinition.Field)).Tag = ((MxLong)pUdfDefinition.Field).Tag;
					}
					else if (pUdfDefinition.Field.GetType() == typeof(MxTable))
					{
						// For a table field only the Tag is sent. Its option items are not copied
						// into the library field, and the items the caller sees afterwards come
						// entirely from the library.
						oUdfDefinition.Field = new Valraria.Data.MxTable();
			
						((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinition.Field)).Tag = ((MxTable)pUdfDefinition.Field).Tag;
					}
					else
					{
						// For any other field class no new field is created. Only the caller's Tag
						// is written onto the Field the new library definition already holds.
						oUdfDefinition.Field.Tag = pUdfDefinition.Field.Tag;
					}
				}
			}
			
			// Read from the UDF Access at the Valraria component layer.
			Valraria.Data.MxField thisField = oDfa.ReadUdf(oUdfDefinition, sParentKey);

			// Copy the populated definition back to the caller.
			if (oUdfDefinition.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
			{
				// The library definition is a KeyFieldDefinition only when the caller's was, so
				// this cast matches. oKeyFieldDefinition is the caller's own object, and every
				// assignment below reaches the caller through the ref parameter rather than
				// through a new instance.
				KeyFieldDefinition oKeyFieldDefinition = (KeyFieldDefinition)pUdfDefinition;

				// The sort value is copied back unconditionally, so a null from the library
				// replaces whatever the caller had, unlike the null check on the way in.
				oKeyFieldDefinition.KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)oUdfDefinition).KeyFieldSortValue;
				// CodeId, the two recurrence flags, MaximumCharacters, Encrypted and
				// AlternateSortValue travel only in this direction; none of them were sent to the
				// library before the read.
				oKeyFieldDefinition.CodeId = oUdfDefinition.CodeId;
				oKeyFieldDefinition.AnnuallyRecurringNoYear = oUdfDefinition.AnnuallyRecurringNoYear;
				oKeyFieldDefinition.AnnuallyRecurringWithYear = oUdfDefinition.AnnuallyRecurringWithYear;
				oKeyFieldDefinition.MaximumCharacters = oUdfDefinition.MaximumCharacters;
				oKeyFieldDefinition.Encrypted = oUdfDefinition.Encrypted;
				oKeyFieldDefinition.AlternateSortValue = oUdfDefinition.AlternateSortValue;
				// UserClass and UserInt were sent in and are written back here, so any value the
				// library holds for them after the read replaces what the caller sent.
				oKeyFieldDefinition.UserClass = oUdfDefinition.UserClass;
				oKeyFieldDefinition.UserInt = oUdfDefinition.UserInt;

				// The option list is rebuilt as a fresh array sized to the library count, and the
				// caller's previous Items array is dropped. With 3 library items the array gets
				// indexes 0 to 2, each a new Option. With none it becomes an empty array, not
				// null.
				oKeyFieldDefinition.Items = new Option[oUdfDefinition.Items.Count];
				for( int j = 0; j < oUdfDefinition.Items.Count; j++ )
				{
					// Each new Option is stored into the array before its properties are set;
					// because it is a reference, the later assignments still reach the stored
					// element.
					Option oOption = new Option();
					oKeyFieldDefinition.Items[j] = oOption;
					oOption.Tag = oUdfDefinition.Items[j].Tag;
					oOption.Default = oUdfDefinition.Items[j].Default;
					oOption.Inactive = oUdfDefinition.Items[j].Inactive;
					oOption.AlternateSortValue = oUdfDefinition.Items[j].AlternateSortValue;
					oOption.FieldValue = oUdfDefinition.Items[j].FieldValue;
					oOption.DisplayValue = oUdfDefinition.Items[j].DisplayValue;
					oOption.InternalOptionListId = oUdfDefinition.Items[j].InternalOptionListId;
					oOption.OptionListId = oUdfDefinition.Items[j].OptionListId;
					oOption.OwnerAddressBook = oUdfDefinition.Items[j].OwnerAddressBook;
					oOption.Key = oUdfDefinition.Items[j].Key;
				}

				// TypeId, DataType, Owner and Key are taken from the library definition, so the
				// Key and DataType the caller sent are overwritten by the values present after the
				// read.
				oKeyFieldDefinition.TypeId = oUdfDefinition.TypeId;
				oKeyFieldDefinition.DataType = oUdfDefinition.DataType;
				oKeyFieldDefinition.Owner = oUdfDefinition.Owner;
				oKeyFieldDefinition.Key = oUdfDefinition.Key;
				oKeyFieldDefinition.Folder = oUdfDefinition.Folder;
				oKeyFieldDefinition.FormulaStyle = oUdfDefinition.FormulaStyle;
				oKeyFieldDefinition.YesNoStyle = oUdfDefinition.YesNoStyle;
				oKeyFieldDefinition.SingleSelect = oUdfDefinition.SingleSelect;
				// Inactive, InInactiveFolder, Mandatory and Tag went in before the read and are
				// copied back here, so the caller ends up with the library's values for them.
				oKeyFieldDefinition.Inactive = oUdfDefinition.Inactive;
				oKeyFieldDefinition.InInactiveFolder = oUdfDefinition.InInactiveFolder;
				oKeyFieldDefinition.Mandatory = oUdfDefinition.Mandatory;
				// This is the definition's own Modifiable flag. It is separate from the Modifiable
				// of its Field, which decided whether a value was sent to the library at all.
				oKeyFieldDefinition.Modifiable = oUdfDefinition.Modifiable;
				oKeyFieldDefinition.FieldName = oUdfDefinition.FieldName;
				oKeyFieldDefinition.Tag = oUdfDefinition.Tag;
				// CopyToWebField returns a new web field for the six known field classes,
				// replacing the caller's old Field object. For any other class it updates and
				// returns the caller's existing Field, and a null library field leaves Field null.
				oKeyFieldDefinition.Field = CopyToWebField(oUdfDefinition.Field, oKeyFieldDefinition.Field);
			}
			else
			{
				// This is the same copy-back as the key-field branch, minus KeyFieldSortValue,
				// written straight onto the caller's ref definition.
				pUdfDefinition.CodeId = oUdfDefinition.CodeId;
				pUdfDefinition.AnnuallyRecurringNoYear = oUdfDefinition.AnnuallyRecurringNoYear;
				pUdfDefinition.AnnuallyRecurringWithYear = oUdfDefinition.AnnuallyRecurringWithYear;
				pUdfDefinition.MaximumCharacters = oUdfDefinition.MaximumCharacters;
				pUdfDefinition.Encrypted = oUdfDefinition.Encrypted;
				pUdfDefinition.AlternateSortValue = oUdfDefinition.AlternateSortValue;
				pUdfDefinition.UserClass = oUdfDefinition.UserClass;
				pUdfDefinition.UserInt = oUdfDefinition.UserInt;

				// As above, Items is replaced by a new array of the library's length, empty rather
				// than null when the library has no options.
				pUdfDefinition.Items = new Option[oUdfDefinition.Items.Count];
				for( int j = 0; j < oUdfDefinition.Items.Count; j++ )
				{
					Option oOption = new Option();
					pUdfDefinition.Items[j] = oOption;
					oOption.Tag = oUdfDefinition.Items[j].Tag;
					oOption.Default = oUdfDefinition.Items[j].Default;
					oOption.Inactive = oUdfDefinition.Items[j].Inactive;
					oOption.AlternateSortValue = oUdfDefinition.Items[j].AlternateSortValue;
					oOption.FieldValue = oUdfDefinition.Items[j].FieldValue;
					oOption.DisplayValue = oUdfDefinition.Items[j].DisplayValue;
					oOption.InternalOptionListId = oUdfDefinition.Items[j].InternalOptionListId;
					oOption.OptionListId = oUdfDefinition.Items[j].OptionListId;
					oOption.OwnerAddressBook = oUdfDefinition.Items[j].OwnerAddressBook;
					oOption.Key = oUdfDefinition.Items[j].Key;
				}

				pUdfDefinition.TypeId = oUdfDefinition.TypeId;
				pUdfDefinition.DataType = oUdfDefinition.DataType;
				pUdfDefinition.Owner = oUdfDefinition.Owner;
				pUdfDefinition.Key = oUdfDefinition.Key;
				pUdfDefinition.Folder = oUdfDefinition.Folder;
				pUdfDefinition.FormulaStyle = oUdfDefinition.FormulaStyle;
				pUdfDefinition.YesNoStyle = oUdfDefinition.YesNoStyle;
				pUdfDefinition.SingleSelect = oUdfDefinition.SingleSelect;
				pUdfDefinition.Inactive = oUdfDefinition.Inactive;
				pUdfDefinition.InInactiveFolder = oUdfDefinition.InInactiveFolder;
				pUdfDefinition.Mandatory = oUdfDefinition.Mandatory;
				pUdfDefinition.Modifiable = oUdfDefinition.Modifiable;
				pUdfDefinition.FieldName = oUdfDefinition.FieldName;
				pUdfDefinition.Tag = oUdfDefinition.Tag;
				// As in the key-field branch, a null library field results in a null Field on the
				// caller's definition.
				pUdfDefinition.Field = CopyToWebField(oUdfDefinition.Field, pUdfDefinition.Field);
			}
	
			// Now create a new instance of the MxField object and populate it
			// from the result of the UDF Access layer.

			// Work out the instance of the MxField and copy over from the original one.
			// Must use the objects manually as we cannot cast the inherited objects to their
			// base objects as the compiler complains.
			if (thisField.GetType() == typeof(Valraria.Data.MxInteger))
			{
				// The returned field is rebuilt by the same exact-type dispatch CopyToWebField
				// uses, and assigned to the ref parameter. The caller's original ReturnValue
				// object is therefore replaced, not modified. GetType is called on thisField
				// without a check, so this relies on ReadUdf returning a field.
				ReturnValue = new MxInteger();
				((MxInteger)ReturnValue).Value = ((Valraria.Data.MxInteger)thisField).Value;
				((MxInteger)ReturnValue).MaximumValue = ((Valraria.Data.MxInteger)thisField).MaximumValue;
				((MxInteger)ReturnValue).MinimumValue = ((Valraria.Data.MxInteger)thisField).MinimumValue;
				((MxInteger)ReturnValue).Key = ((Valraria.Data.MxInteger)thisField).Key;
				((MxInteger)ReturnValue).OptionListDefined = ((Valraria.Data.MxInteger)thisField).OptionListDefined;
				((MxInteger)ReturnValue).OptionListExclusive = ((Valraria.Data.MxInteger)thisField).OptionListExclusive;
				((MxInteger)ReturnValue).Mandatory = ((Valraria.Data.MxInteger)thisField).Mandatory;
				((MxInteger)ReturnValue).OptionListId = ((Valraria.Data.MxInteger)thisField).OptionListId;
				((MxInteger)ReturnValue).ResourceId = ((Valraria.Data.MxInteger)thisField).ResourceId;
				((MxInteger)ReturnValue).Modifiable = ((Valraria.Data.MxInteger)thisField).Modifiable;
				((MxInteger)ReturnValue).FieldLabel = ((Valraria.Data.MxInteger)thisField).FieldLabel;
				((MxInteger)ReturnValue).FieldName = ((Valraria.Data.MxInteger)thisField).FieldName;
				((MxInteger)ReturnValue).Tag = ((Valraria.Data.MxInteger)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxString))
			{
				// String results also carry the two user-key constraints and the minimum and
				// maximum character counts along with the shared properties.
				ReturnValue = new MxString();
				((MxString)ReturnValue).MustBeUserOrGroupKey = ((Valraria.Data.MxString)thisField).MustBeUserOrGroupKey;
				((MxString)ReturnValue).MustBeUserKey = ((Valraria.Data.MxString)thisField).MustBeUserKey;
				((MxString)ReturnValue).MaximumCharacters = ((Valraria.Data.MxString)thisField).MaximumCharacters;			
				((MxString)ReturnValue).MinimumCharacters = ((Valraria.Data.MxString)thisField).MinimumCharacters;			
				((MxString)ReturnValue).Value = ((Valraria.Data.MxString)thisField).Value;			
				((MxString)ReturnValue).Key = ((Valraria.Data.MxString)thisField).Key;
				((MxString)ReturnValue).OptionListDefined = ((Valraria.Data.MxString)thisField).OptionListDefined;
				((MxString)ReturnValue).OptionListExclusive = ((Valraria.Data.MxString)thisField).OptionListExclusive;
				((MxString)ReturnValue).Mandatory = ((Valraria.Data.MxString)thisField).Mandatory;
				((MxString)ReturnValue).OptionListId = ((Valraria.Data.MxString)thisField).OptionListId;
				((MxString)ReturnValue).ResourceId = ((Valraria.Data.MxString)thisField).ResourceId;
				((MxString)ReturnValue).Modifiable = ((Valraria.Data.MxString)thisField).Modifiable;
				((MxString)ReturnValue).FieldLabel = ((Valraria.Data.MxString)thisField).FieldLabel;
				((MxString)ReturnValue).FieldName = ((Valraria.Data.MxString)thisField).FieldName;
				((MxString)ReturnValue).Tag = ((Valraria.Data.MxString)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxBoolean))
			{
				// Boolean results carry only Value beyond the shared properties that every field
				// class copies.
				ReturnValue = new MxBoolean();
				((MxBoolean)ReturnValue).Value = ((Valraria.Data.MxBoolean)thisField).Value;			
				((MxBoolean)ReturnValue).Key = ((Valraria.Data.MxBoolean)thisField).Key;
				((MxBoolean)ReturnValue).OptionListDefined = ((Valraria.Data.MxBoolean)thisField).OptionListDefined;
				((MxBoolean)ReturnValue).OptionListExclusive = ((Valraria.Data.MxBoolean)thisField).OptionListExclusive;
				((MxBoolean)ReturnValue).Mandatory = ((Valraria.Data.MxBoolean)thisField).Mandatory;
				((MxBoolean)ReturnValue).OptionListId = ((Valraria.Data.MxBoolean)thisField).OptionListId;
				((MxBoolean)ReturnValue).ResourceId = ((Valraria.Data.MxBoolean)thisField).ResourceId;
				((MxBoolean)ReturnValue).Modifiable = ((Valraria.Data.MxBoolean)thisField).Modifiable;
				((MxBoolean)ReturnValue).FieldLabel = ((Valraria.Data.MxBoolean)thisField).FieldLabel;
				((MxBoolean)ReturnValue).FieldName = ((Valraria.Data.MxBoolean)thisField).FieldName;
				((MxBoolean)ReturnValue).Tag = ((Valraria.Data.MxBoolean)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxDouble))
			{
				// Double results also carry DecimalPlaces and the minimum and maximum values.
				ReturnValue = new MxDouble();
				((MxDouble)ReturnValue).DecimalPlaces = ((Valraria.Data.MxDouble)thisField).DecimalPlaces;			
				((MxDouble)ReturnValue).MaximumValue = ((Valraria.Data.MxDouble)thisField).MaximumValue;			
				((MxDouble)ReturnValue).MinimumValue = ((Valraria.Data.MxDouble)thisField).MinimumValue;			
				((MxDouble)ReturnValue).Value = ((Valraria.Data.MxDouble)thisField).Value;			
				((MxDouble)ReturnValue).Key = ((Valraria.Data.MxDouble)thisField).Key;
				((MxDouble)ReturnValue).OptionListDefined = ((Valraria.Data.MxDouble)thisField).OptionListDefined;
				((MxDouble)ReturnValue).OptionListExclusive = ((Valraria.Data.MxDouble)thisField).OptionListExclusive;
				((MxDouble)ReturnValue).Mandatory = ((Valraria.Data.MxDouble)thisField).Mandatory;
				((MxDouble)ReturnValue).OptionListId = ((Valraria.Data.MxDouble)thisField).OptionListId;
				((MxDouble)ReturnValue).ResourceId = ((Valraria.Data.MxDouble)thisField).ResourceId;
				((MxDouble)ReturnValue).Modifiable = ((Valraria.Data.MxDouble)thisField).Modifiable;
				((MxDouble)ReturnValue).FieldLabel = ((Valraria.Data.MxDouble)thisField).FieldLabel;
				((MxDouble)ReturnValue).FieldName = ((Valraria.Data.MxDouble)thisField).FieldName;
				((MxDouble)ReturnValue).Tag = ((Valraria.Data.MxDouble)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxDateTime))
			{
				// The three pattern strings are read from static members of the library MxDateTime
				// class, not from thisField. Every returned date field therefore carries the same
				// patterns, whatever field was read.
				ReturnValue = new MxDateTime();
				((MxDateTime)ReturnValue).NullPossible = ((Valraria.Data.MxDateTime)thisField).NullPossible;			
				((MxDateTime)ReturnValue).TimeValue = ((Valraria.Data.MxDateTime)thisField).TimeValue;			
				((MxDateTime)ReturnValue).DateValue = ((Valraria.Data.MxDateTime)thisField).DateValue;			
				((MxDateTime)ReturnValue).Value = ((Valraria.Data.MxDateTime)thisField).Value;			
				((MxDateTime)ReturnValue).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;			
				((MxDateTime)ReturnValue).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;			
				((MxDateTime)ReturnValue).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;			
				((MxDateTime)ReturnValue).Key = ((Valraria.Data.MxDateTime)thisField).Key;
				((MxDateTime)ReturnValue).OptionListDefined = ((Valraria.Data.MxDateTime)thisField).OptionListDefined;
				((MxDateTime)ReturnValue).OptionListExclusive = ((Valraria.Data.MxDateTime)thisField).OptionListExclusive;
				((MxDateTime)ReturnValue).Mandatory = ((Valraria.Data.MxDateTime)thisField).Mandatory;
				((MxDateTime)ReturnValue).OptionListId = ((Valraria.Data.MxDateTime)thisField).OptionListId;
				((MxDateTime)ReturnValue).ResourceId = ((Valraria.Data.MxDateTime)thisField).ResourceId;
				((MxDateTime)ReturnValue).Modifiable = ((Valraria.Data.MxDateTime)thisField).Modifiable;
				((MxDateTime)ReturnValue).FieldLabel = ((Valraria.Data.MxDateTime)thisField).FieldLabel;
				((MxDateTime)ReturnValue).FieldName = ((Valraria.Data.MxDateTime)thisField).FieldName;
				((MxDateTime)ReturnValue).Tag = ((Valraria.Data.MxDateTime)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxLong))
			{
				// Long results carry the same range properties as integers and, like them, no
				// decimal places.
				ReturnValue = new MxLong();
				((MxLong)ReturnValue).MaximumValue = ((Valraria.Data.MxLong)thisField).MaximumValue;			
				((MxLong)ReturnValue).MinimumValue = ((Valraria.Data.MxLong)thisField).MinimumValue;			
				((MxLong)ReturnValue).Value = ((Valraria.Data.MxLong)thisField).Value;			
				((MxLong)ReturnValue).Key = ((Valraria.Data.MxLong)thisField).Key;
				((MxLong)ReturnValue).OptionListDefined = ((Valraria.Data.MxLong)thisField).OptionListDefined;
				((MxLong)ReturnValue).OptionListExclusive = ((Valraria.Data.MxLong)thisField).OptionListExclusive;
				((MxLong)ReturnValue).Mandatory = ((Valraria.Data.MxLong)thisField).Mandatory;
				((MxLong)ReturnValue).OptionListId = ((Valraria.Data.MxLong)thisField).OptionListId;
				((MxLong)ReturnValue).ResourceId = ((Valraria.Data.MxLong)thisField).ResourceId;
				((MxLong)ReturnValue).Modifiable = ((Valraria.Data.MxLong)thisField).Modifiable;
				((MxLong)ReturnValue).FieldLabel = ((Valraria.Data.MxLong)thisField).FieldLabel;
				((MxLong)ReturnValue).FieldName = ((Valraria.Data.MxLong)thisField).FieldName;
				((MxLong)ReturnValue).Tag = ((Valraria.Data.MxLong)thisField).Tag;
			}
			else if (thisField.GetType() == typeof(Valraria.Data.MxTable))
			{
				// The table's options are copied element by element into a new Option array. With
				// 2 library items the loop fills Items[0] and Items[1] with new Option objects; an
				// empty table yields an empty array.
				ReturnValue = new MxTable();
				
				// We need to copy over the list of Options in the items[] array from thisField.
				((MxTable)ReturnValue).Items = new Option[((Valraria.Data.MxTable)thisField).Items.Count];

				for( int i = 0; i < ((Valraria.Data.MxTable)thisField).Items.Count; i++ )
				{
					((MxTable)ReturnValue).Items[i] = new Option();
					((MxTable)ReturnValue).Items[i].Tag = ((Valraria.Data.MxTable)thisField).Items[i].Tag;
					((MxTable)ReturnValue).Items[i].Default = ((Valraria.Data.MxTable)thisField).Items[i].Default;
					((MxTable)ReturnValue).Items[i].Inactive = ((Valraria.Data.MxTable)thisField).Items[i].Inactive;
					((MxTable)ReturnValue).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)thisField).Items[i].AlternateSortValue;
					((MxTable)ReturnValue).Items[i].FieldValue = ((Valraria.Data.MxTable)thisField).Items[i].FieldValue;
					((MxTable)ReturnValue).Items[i].DisplayValue = ((Valraria.Data.MxTable)thisField).Items[i].DisplayValue;
					((MxTable)ReturnValue).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)thisField).Items[i].InternalOptionListId;
					((MxTable)ReturnValue).Items[i].OptionListId = ((Valraria.Data.MxTable)thisField).Items[i].OptionListId;
					((MxTable)ReturnValue).Items[i].OwnerAddressBook = ((Valraria.Data.MxTable)thisField).Items[i].OwnerAddressBook;
					((MxTable)ReturnValue).Items[i].Key = ((Valraria.Data.MxTable)thisField).Items[i].Key;
				}
			
				((MxTable)ReturnValue).Key = ((Valraria.Data.MxTable)thisField).Key;
				((MxTable)ReturnValue).OptionListDefined = ((Valraria.Data.MxTable)thisField).OptionListDefined;
				((MxTable)ReturnValue).OptionListExclusive = ((Valraria.Data.MxTable)thisField).OptionListExclusive;
				((MxTable)ReturnValue).Mandatory = ((Valraria.Data.MxTable)thisField).Mandatory;
				((MxTable)ReturnValue).OptionListId = ((Valraria.Data.MxTable)thisField).OptionListId;
				((MxTable)ReturnValue).ResourceId = ((Valraria.Data.MxTable)thisField).ResourceId;
				((MxTable)ReturnValue).Modifiable = ((Valraria.Data.MxTable)thisField).Modifiable;
				((MxTable)ReturnValue).FieldLabel = ((Valraria.Data.MxTable)thisField).FieldLabel;
				((MxTable)ReturnValue).FieldName = ((Valraria.Data.MxTable)thisField).FieldName;
				((MxTable)ReturnValue).Tag = ((Valraria.Data.MxTable)thisField).Tag;
			}
			else
			{
				// Any other library field class is returned as a plain base MxField with only the
				// shared properties. Unlike the fallback in CopyToWebField, a new object is
				// created here instead of updating an existing one.
				ReturnValue = new MxField();
				ReturnValue.Key = thisField.Key;
				ReturnValue.OptionListDefined = thisField.OptionListDefined;
				ReturnValue.OptionListExclusive = thisField.OptionListExclusive;
				ReturnValue.Mandatory = thisField.Mandatory;
				ReturnValue.OptionListId = thisField.OptionListId;
				ReturnValue.ResourceId = thisField.ResourceId;
				ReturnValue.Modifiable = thisField.Modifiable;
				ReturnValue.FieldLabel = thisField.FieldLabel;
				ReturnValue.FieldName = thisField.FieldName;
				ReturnValue.Tag = thisField.Tag;
			}

		}
		catch (MxException valrariaException)
		{
			// Only a library MxException is translated. Its ErrorDetail and ErrorMessage become
			// the Detail and Message of the returned error, and the method returns normally with
			// false.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = valrariaException.ErrorDetail;
			errMsg.Message = valrariaException.ErrorMessage;
		}
			
		// Callers should check this before using the ref arguments; after a failed read,
		// ReturnValue and pUdfDefinition still hold what the caller passed in.
		return retVal;
	}

	// Builds the web service copy of a Valraria field for a UDF definition.
	// Fields of any other type are copied onto the existing web service field.
	private static MxField CopyToWebField(Valraria.Data.MxField oSource, MxField oExisting)
	{
		// A null source yields null, and the caller assigns the result straight to the
		// definition's Field, so it becomes null too.
		if (oSource == null)
			return null;

		// Matching uses exact runtime types, so a subclass of any of these library classes falls
		// to the final branch. It is then copied only through the shared base properties.
		if (oSource.GetType() == typeof(Valraria.Data.MxInteger))
		{
			Valraria.Data.MxInteger oFrom = (Valraria.Data.MxInteger)oSource;
			MxInteger oField = new MxInteger();
			oField.Value = oFrom.Value;
			oField.MaximumValue = oFrom.MaximumValue;
			oField.MinimumValue = oFrom.MinimumValue;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxString))
		{
			Valraria.Data.MxString oFrom = (Valraria.Data.MxString)oSource;
			MxString oField = new MxString();
			oField.MustBeUserOrGroupKey = oFrom.MustBeUserOrGroupKey;
			oField.MustBeUserKey = oFrom.MustBeUserKey;
			oField.MaximumCharacters = oFrom.MaximumCharacters;
			oField.MinimumCharacters = oFrom.MinimumCharacters;
			oField.Value = oFrom.Value;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxBoolean))
		{
			Valraria.Data.MxBoolean oFrom = (Valraria.Data.MxBoolean)oSource;
			MxBoolean oField = new MxBoolean();
			oField.Value = oFrom.Value;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxDouble))
		{
			Valraria.Data.MxDouble oFrom = (Valraria.Data.MxDouble)oSource;
			MxDouble oField = new MxDouble();
			oField.DecimalPlaces = oFrom.DecimalPlaces;
			oField.MaximumValue = oFrom.MaximumValue;
			oField.MinimumValue = oFrom.MinimumValue;
			oField.Value = oFrom.Value;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxDateTime))
		{
			Valraria.Data.MxDateTime oFrom = (Valraria.Data.MxDateTime)oSource;
			MxDateTime oField = new MxDateTime();
			// NullPossible and the separate date and time values are copied as they stand, with no
			// null checks in this direction.
			oField.NullPossible = oFrom.NullPossible;
			oField.TimeValue = oFrom.TimeValue;
			oField.DateValue = oFrom.DateValue;
			oField.Value = oFrom.Value;
			// As in the web method, the patterns come from the library class's static members, so
			// they are the same for every date field returned.
			oField.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			oField.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			oField.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxLong))
		{
			Valraria.Data.MxLong oFrom = (Valraria.Data.MxLong)oSource;
			MxLong oField = new MxLong();
			oField.MaximumValue = oFrom.MaximumValue;
			oField.MinimumValue = oFrom.MinimumValue;
			oField.Value = oFrom.Value;
			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else if (oSource.GetType() == typeof(Valraria.Data.MxTable))
		{
			// Table options become a new array of new Option objects, one per library item, and an
			// empty array when the library has none.
			Valraria.Data.MxTable oFrom = (Valraria.Data.MxTable)oSource;
			MxTable oField = new MxTable();

			// Copy over the list of Options in the items[] array.
			oField.Items = new Option[oFrom.Items.Count];
			for( int i = 0; i < oFrom.Items.Count; i++ )
			{
				Option oOption = new Option();
				oField.Items[i] = oOption;
				oOption.Tag = oFrom.Items[i].Tag;
				oOption.Default = oFrom.Items[i].Default;
				oOption.Inactive = oFrom.Items[i].Inactive;
				oOption.AlternateSortValue = oFrom.Items[i].AlternateSortValue;
				oOption.FieldValue = oFrom.Items[i].FieldValue;
				oOption.DisplayValue = oFrom.Items[i].DisplayValue;
				oOption.InternalOptionListId = oFrom.Items[i].InternalOptionListId;
				oOption.OptionListId = oFrom.Items[i].OptionListId;
				oOption.OwnerAddressBook = oFrom.Items[i].OwnerAddressBook;
				oOption.Key = oFrom.Items[i].Key;
			}

			oField.Key = oFrom.Key;
			oField.OptionListDefined = oFrom.OptionListDefined;
			oField.OptionListExclusive = oFrom.OptionListExclusive;
			oField.Mandatory = oFrom.Mandatory;
			oField.OptionListId = oFrom.OptionListId;
			oField.ResourceId = oFrom.ResourceId;
			oField.Modifiable = oFrom.Modifiable;
			oField.FieldLabel = oFrom.FieldLabel;
			oField.FieldName = oFrom.FieldName;
			oField.Tag = oFrom.Tag;
			return oField;
		}
		else
		{
			// In this branch oExisting is written to directly, so it must be non-null. The object
			// returned is the caller's own field updated in place, not a new one, and any
			// subclass-specific data it holds is left as it was.
			oExisting.Key = oSource.Key;
			oExisting.OptionListDefined = oSource.OptionListDefined;
			oExisting.OptionListExclusive = oSource.OptionListExclusive;
			oExisting.Mandatory = oSource.Mandatory;
			oExisting.OptionListId = oSource.OptionListId;
			oExisting.ResourceId = oSource.ResourceId;
			oExisting.Modifiable = oSource.Modifiable;
			oExisting.FieldLabel = oSource.FieldLabel;
			oExisting.FieldName = oSource.FieldName;
			oExisting.Tag = oSource.Tag;
			return oExisting;
		}
	}
		
}
