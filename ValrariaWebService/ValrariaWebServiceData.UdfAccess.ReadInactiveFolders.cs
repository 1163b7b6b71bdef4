/*
 * Reads the user-defined field definitions that sit in inactive folders and hands them back
 * through a web method as the service's own types. The caller's login string goes to an
 * address-book master, which creates an access object. That object's read returns a library list,
 * and each entry is rebuilt property by property into a local UdfDefinition or KeyFieldDefinition,
 * together with its option list and its typed field object. The only state is the ref array being
 * filled and the error out parameter. An MxException becomes a false result with a message, and
 * every other exception leaves the method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;



/// <summary>
/// This is the Web Service that provides all the methods which will allow the developer 
/// to perform UDF operations in Valraria CRM XE 7.5.
/// </summary>

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Reads the user-defined field definitions held in inactive folders for the given login and
	/// copies each one into this service's own types so it can be returned to the caller. It
	/// returns true on success, with errMsg left null. If the library throws MxException, it
	/// returns false and fills errMsg. Any other exception is not caught here and escapes the web
	/// method. ReturnValue is a ref parameter, so after a failure part-way through the loop the
	/// caller still gets the array as far as it was filled, and any later slots are null.
	/// </summary>
	[WebMethod]
	public bool UdfAccessReadInactiveFolders(String sLoginString, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as true. Only the MxException handler sets it to false, so every path that
		// finishes the loop reports success.
		bool boolReturnValue = true;
		// An out parameter must be assigned on every path. Null here is what tells the caller
		// there was no error.
		errMsg = null;
		// Everything from getting the master to the last property copy runs inside this one block.
		// An MxException from the factory, from the read, or from any getter hit while copying
		// therefore ends in the same handler and gives the same false result.
		try
		{
			// The master reference is held only in this local and is used only to create the
			// access object on the next line. After that, the method talks only to the access
			// object and the list it returns.
			Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			// The login string goes to the library exactly as the caller sent it; nothing here
			// checks it for null or empty. If the library rejects it by throwing MxException,
			// ReturnValue has not been assigned yet, so the caller gets back the same array it
			// passed in, not a new one.
			Valraria.Data.UdfAccess oTmpUdfAccess = oAddressBookMaster.CreateUdfAccess(sLoginString);
			// This is set on the access object before ReadInactiveFolders so that the read runs
			// with it in effect. Moving it after the read would leave the read with the object's
			// prior setting.
			oTmpUdfAccess.PopulateFieldLabels = false;
			// Every definition returned below comes from this one list. Nothing else adds entries
			// to or drops entries from ReturnValue.
			Valraria.Data.UdfDefinitionList loUdfDefList = oTmpUdfAccess.ReadInactiveFolders();
			// The array always has the list's length. An empty list gives a zero-length array, not
			// null, and index i in the result always matches index i in the source list.
			ReturnValue = new UdfDefinition[loUdfDefList.Count];
			// Each entry is handled in exactly one branch: null, exact KeyFieldDefinition, or
			// anything else as a plain UdfDefinition.
			for (int i = 0; i < loUdfDefList.Count; i++)
			{
				// A null source entry stays null at the same index rather than being skipped, so
				// the positions in the result line up with the source list.
				if (loUdfDefList[i] == null)
				{
					// A new array starts with null in every slot, so this keeps the slot null. For
					// a source list of three where the middle entry is null, the result is a
					// definition at 0, null at 1 and a definition at 2, and the caller's count is
					// still three.
					ReturnValue[i] = null;
				}
				else if (loUdfDefList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// The test above compares exact runtime types with GetType(), not with "is". A
					// type derived from KeyFieldDefinition therefore falls to the plain
					// UdfDefinition branch, and its KeyFieldSortValue is not carried over. Each
					// property is copied one by one, so a property added to either side is only
					// sent if a line for it is added here and in the plain branch.
					ReturnValue[i] = new KeyFieldDefinition();

					((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).KeyFieldSortValue;
					((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).CodeId;					 
					((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).MaximumCharacters;
					((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Encrypted;
					((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).AlternateSortValue;
					((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).UserClass;
					((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).UserInt;

					((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items.Count];
					// The option list is copied element by element into new Option objects,
					// keeping the source order. A zero-count list gives an empty array. A null
					// Items collection would throw NullReferenceException, which the MxException
					// handler does not catch.
					for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items.Count; j++)
					{
						((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();

						((KeyFieldDefinition)ReturnValue[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].Tag;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].Default;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].Inactive;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].AlternateSortValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].FieldValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].DisplayValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].InternalOptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].OptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].OwnerAddressBook;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Items[j].Key;
					}
					
					((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).TypeId;					
					((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).DataType;
					((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Owner;					 
					((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Key;
					((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Folder;
					((KeyFieldDefinition)ReturnValue[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).FormulaStyle;
					((KeyFieldDefinition)ReturnValue[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).YesNoStyle;
					((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).SingleSelect;
					((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Inactive;
					((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).InInactiveFolder;
					((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Mandatory;
					((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Modifiable;
					((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).FieldName;
					((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Tag;

					// The field object is matched on its exact runtime type. Because equality is
					// used, the order of these tests does not change which branch runs, and a
					// subclass of any listed type matches none of them. Each matched branch
					// creates the local type of the same name, so the result carries that
					// subtype's own limits and value as well as the shared properties.
					if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field == null)
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = null;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();

						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).MaximumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MaximumValue;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).MinimumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MinimumValue;

						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxInteger)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxString))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();

						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MustBeUserOrGroupKey;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).MustBeUserKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MustBeUserKey;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).MaximumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MaximumCharacters;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).MinimumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MinimumCharacters;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;

						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxString)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();

						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;

						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxBoolean)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();

						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).DecimalPlaces;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).MaximumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MaximumValue;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).MinimumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MinimumValue;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;

						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxDouble)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();

						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).NullPossible = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).NullPossible;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).TimeValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).TimeValue;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).DateValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).DateValue;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxDateTime)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();

						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).MaximumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MaximumValue;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).MinimumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).MinimumValue;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).Value = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Value;

						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxLong)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();

						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items = new Option[((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items.Count];
						// Table options are copied the same way as the definition's own Items:
						// same order, same ten properties, and a zero count gives an empty array.
						for (int j = 0; j < ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items.Count; j++)
						{
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j] = new Option();

							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].Tag = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].Tag;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].Default = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].Default;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].Inactive = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].Inactive;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].AlternateSortValue;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].FieldValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].FieldValue;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].DisplayValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].DisplayValue;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].InternalOptionListId;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].OptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].OptionListId;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].OwnerAddressBook;
							((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Items[j].Key = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Items[j].Key;
						}
						
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Key = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Key;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListDefined = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListDefined;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListExclusive = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListExclusive;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Mandatory = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Mandatory;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).OptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).OptionListId;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).ResourceId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).ResourceId;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Modifiable = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Modifiable;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldLabel = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldLabel;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).FieldName = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).FieldName;
						((MxTable)(((KeyFieldDefinition)ReturnValue[i]).Field)).Tag = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field)).Tag;
					}
					else
					{
						((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.Key;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.OptionListDefined;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.OptionListExclusive;
						((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.Mandatory;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.OptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.ResourceId;
						((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.Modifiable;
						((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.FieldLabel;
						((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.FieldName;
						((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)loUdfDefList[i]).Field.Tag;
					}
				}
				else
				{
					// This is the shape for every non-null definition whose exact type is not
					// KeyFieldDefinition. It copies the same properties as the key branch except
					// KeyFieldSortValue.
					ReturnValue[i] = new UdfDefinition();

					// The scalar settings are copied one by one. A property of the library type
					// with no line here is not sent to the caller.
					ReturnValue[i].CodeId = loUdfDefList[i].CodeId;
					// The two annually-recurring flags are copied separately. Nothing here stops
					// both from being true or both false, so the caller gets whatever combination
					// the library holds.
					ReturnValue[i].AnnuallyRecurringNoYear = loUdfDefList[i].AnnuallyRecurringNoYear;
					ReturnValue[i].AnnuallyRecurringWithYear = loUdfDefList[i].AnnuallyRecurringWithYear;
					// This is the definition's own character limit. A string field object carries
					// its own MaximumCharacters and MinimumCharacters, copied further down, and
					// the method sends both without comparing them.
					ReturnValue[i].MaximumCharacters = loUdfDefList[i].MaximumCharacters;
					// Only the flag is copied here. No value is encrypted or decrypted, and a
					// definition marked Encrypted passes through the same steps as any other.
					ReturnValue[i].Encrypted = loUdfDefList[i].Encrypted;
					// This sort value belongs to the definition. Each option has its own
					// AlternateSortValue, copied in the loop below, and neither value is used to
					// reorder anything: the definitions stay in list order and the options in
					// source order.
					ReturnValue[i].AlternateSortValue = loUdfDefList[i].AlternateSortValue;
					// UserClass and UserInt are copied as read. Nothing else in this method reads
					// them, so any meaning they carry is left to the caller.
					ReturnValue[i].UserClass = loUdfDefList[i].UserClass;
					ReturnValue[i].UserInt = loUdfDefList[i].UserInt;

					// The array is sized to the source count, so every index j below is in range.
					// A null Items collection throws before any option is copied.
					ReturnValue[i].Items = new Option[loUdfDefList[i].Items.Count];
					// The bound re-reads the source count on every pass instead of using the new
					// array's length. The two are equal because the loop body only reads from the
					// source. With three options, j runs 0, 1, 2 and fills all three slots, so no
					// slot in the result stays null.
					for (int j = 0; j < loUdfDefList[i].Items.Count; j++)
					{
						// Each option gets a new Option object, so the result shares no objects
						// with the library list.
						ReturnValue[i].Items[j] = new Option();

						// Each option's properties are copied onto a freshly created Option.
						// Changing an option in the result therefore never reaches the library's
						// option objects, and the reverse holds too.
						ReturnValue[i].Items[j].Tag = loUdfDefList[i].Items[j].Tag;
						// Default is copied per option with no check across the list. Several
						// options, or none, can come back marked as default, exactly as the source
						// has them.
						ReturnValue[i].Items[j].Default = loUdfDefList[i].Items[j].Default;
						// An option's Inactive flag is independent of the definition's Inactive
						// flag copied later. An inactive definition can still return active
						// options, and the reverse.
						ReturnValue[i].Items[j].Inactive = loUdfDefList[i].Items[j].Inactive;
						// The option's sort value is passed along but not applied. The array keeps
						// the source order, so a caller that wants the alternate order has to sort
						// by this value itself.
						ReturnValue[i].Items[j].AlternateSortValue = loUdfDefList[i].Items[j].AlternateSortValue;
						// FieldValue and DisplayValue are copied as two separate properties.
						// Neither is derived from the other here, so a caller that needs both has
						// to read each one.
						ReturnValue[i].Items[j].FieldValue = loUdfDefList[i].Items[j].FieldValue;
						ReturnValue[i].Items[j].DisplayValue = loUdfDefList[i].Items[j].DisplayValue;
						// InternalOptionListId and OptionListId are both copied as they are.
						// Neither is checked against the field object's OptionListId, which is
						// copied on its own further down.
						ReturnValue[i].Items[j].InternalOptionListId = loUdfDefList[i].Items[j].InternalOptionListId;
						ReturnValue[i].Items[j].OptionListId = loUdfDefList[i].Items[j].OptionListId;
						// OwnerAddressBook is copied per option. Options in one list can therefore
						// report different owners if the source holds them that way.
						ReturnValue[i].Items[j].OwnerAddressBook = loUdfDefList[i].Items[j].OwnerAddressBook;
						// The option's Key is passed on unchanged. The method does not check keys
						// for uniqueness within the list, so duplicate keys in the source come
						// back as duplicates.
						ReturnValue[i].Items[j].Key = loUdfDefList[i].Items[j].Key;
					}
					
					// These shared definition properties are copied after the option list. No
					// value here depends on the options, so the order between the two blocks does
					// not matter.
					ReturnValue[i].TypeId = loUdfDefList[i].TypeId;					
					// DataType is copied as a plain property and plays no part in choosing the
					// Field branch below. That choice rests only on the runtime type of the field
					// object, so a DataType that does not match the field object's type passes
					// through with no error here.
					ReturnValue[i].DataType = loUdfDefList[i].DataType;
					// Owner is the definition-level owner. The options carry their own
					// OwnerAddressBook, and the two are copied without being compared.
					ReturnValue[i].Owner = loUdfDefList[i].Owner;					
					// The definition's Key is separate from the Key on its field object and the
					// keys on its options. Each is copied from its own source property, so a
					// change to one copy line does not affect the others.
					ReturnValue[i].Key = loUdfDefList[i].Key;
					// Folder is copied as read. The method does not group or filter by folder, so
					// definitions from several inactive folders arrive in one flat array in list
					// order.
					ReturnValue[i].Folder = loUdfDefList[i].Folder;
					// FormulaStyle and YesNoStyle are copied as flags only. Neither one changes
					// which field branch runs below or how the value is copied.
					ReturnValue[i].FormulaStyle = loUdfDefList[i].FormulaStyle;
					ReturnValue[i].YesNoStyle = loUdfDefList[i].YesNoStyle;
					// SingleSelect is copied but not compared with the number of options or with
					// the Default marks on them. A single-select definition can still come back
					// with several defaults.
					ReturnValue[i].SingleSelect = loUdfDefList[i].SingleSelect;
					// This is the definition's own inactive state, separate from the folder-level
					// flag copied next. Both are sent, and a definition can have any combination
					// of the two.
					ReturnValue[i].Inactive = loUdfDefList[i].Inactive;
					// InInactiveFolder is copied as read, not forced to true. The flag comes from
					// the source, even though the list came from ReadInactiveFolders.
					ReturnValue[i].InInactiveFolder = loUdfDefList[i].InInactiveFolder;
					// Mandatory and Modifiable exist both on the definition and on the field
					// object below, and each is copied from its own source. A caller reading only
					// one level can miss a setting that is held only at the other level.
					ReturnValue[i].Mandatory = loUdfDefList[i].Mandatory;
					ReturnValue[i].Modifiable = loUdfDefList[i].Modifiable;
					// The definition's FieldName and the field object's FieldName are copied
					// separately. If they differ in the source, the result keeps them different.
					ReturnValue[i].FieldName = loUdfDefList[i].FieldName;
					// Tag is the last definition-level property. From here on, the lines deal only
					// with the Field object.
					ReturnValue[i].Tag = loUdfDefList[i].Tag;

					// A definition without a field object keeps a null Field, so callers must
					// check Field before using it.
					if (loUdfDefList[i].Field == null)
					{
						// All definition settings above are already copied by the time this runs.
						// A definition with no field object still comes back complete, with Field
						// as its only null property.
						ReturnValue[i].Field = null;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						// Integer fields carry their value together with their minimum and maximum
						// bounds. The bounds are copied as-is, with no check that Value lies
						// between them.
						ReturnValue[i].Field = new MxInteger();

						((MxInteger)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).Value;
						((MxInteger)(ReturnValue[i].Field)).MaximumValue = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).MaximumValue;
						((MxInteger)(ReturnValue[i].Field)).MinimumValue = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).MinimumValue;

						((MxInteger)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).Key;
						((MxInteger)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).OptionListDefined;
						((MxInteger)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxInteger)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).Mandatory;
						((MxInteger)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).OptionListId;
						((MxInteger)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).ResourceId;
						((MxInteger)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).Modifiable;
						((MxInteger)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).FieldLabel;
						((MxInteger)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).FieldName;
						((MxInteger)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxInteger)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxString))
					{
						// String fields also carry their character-count limits and the
						// key-restriction flags MustBeUserKey and MustBeUserOrGroupKey. None of
						// these are checked here.
						ReturnValue[i].Field = new MxString();

						((MxString)(ReturnValue[i].Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).MustBeUserOrGroupKey;
						((MxString)(ReturnValue[i].Field)).MustBeUserKey = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).MustBeUserKey;
						((MxString)(ReturnValue[i].Field)).MaximumCharacters = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).MaximumCharacters;
						((MxString)(ReturnValue[i].Field)).MinimumCharacters = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).MinimumCharacters;
						((MxString)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).Value;

						((MxString)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).Key;
						((MxString)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).OptionListDefined;
						((MxString)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxString)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).Mandatory;
						((MxString)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).OptionListId;
						((MxString)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).ResourceId;
						((MxString)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).Modifiable;
						((MxString)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).FieldLabel;
						((MxString)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).FieldName;
						((MxString)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxString)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						// A boolean field has no type-specific settings beyond Value. The
						// remaining lines are the properties shared by every field type.
						ReturnValue[i].Field = new MxBoolean();

						((MxBoolean)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).Value;

						((MxBoolean)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).Key;
						((MxBoolean)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).OptionListDefined;
						((MxBoolean)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxBoolean)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).Mandatory;
						((MxBoolean)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).OptionListId;
						((MxBoolean)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).ResourceId;
						((MxBoolean)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).Modifiable;
						((MxBoolean)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).FieldLabel;
						((MxBoolean)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).FieldName;
						((MxBoolean)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxBoolean)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						// DecimalPlaces is copied alongside the value and bounds. Value is passed
						// through unchanged, not rounded to that many places.
						ReturnValue[i].Field = new MxDouble();

						((MxDouble)(ReturnValue[i].Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).DecimalPlaces;
						((MxDouble)(ReturnValue[i].Field)).MaximumValue = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).MaximumValue;
						((MxDouble)(ReturnValue[i].Field)).MinimumValue = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).MinimumValue;
						((MxDouble)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).Value;

						((MxDouble)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).Key;
						((MxDouble)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).OptionListDefined;
						((MxDouble)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxDouble)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).Mandatory;
						((MxDouble)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).OptionListId;
						((MxDouble)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).ResourceId;
						((MxDouble)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).Modifiable;
						((MxDouble)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).FieldLabel;
						((MxDouble)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).FieldName;
						((MxDouble)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxDouble)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{
						// The three pattern properties are read from static members of the
						// library's MxDateTime, not from the source instance. Every date/time
						// field in the result therefore gets the same patterns. They are copied
						// per field so a caller can format or parse the value without any other
						// call.
						ReturnValue[i].Field = new MxDateTime();

						((MxDateTime)(ReturnValue[i].Field)).NullPossible = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).NullPossible;
						((MxDateTime)(ReturnValue[i].Field)).TimeValue = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).TimeValue;
						((MxDateTime)(ReturnValue[i].Field)).DateValue = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).DateValue;
						((MxDateTime)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).Value;
						((MxDateTime)(ReturnValue[i].Field)).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)(ReturnValue[i].Field)).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)(ReturnValue[i].Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

						((MxDateTime)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).Key;
						((MxDateTime)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).OptionListDefined;
						((MxDateTime)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxDateTime)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).Mandatory;
						((MxDateTime)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).OptionListId;
						((MxDateTime)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).ResourceId;
						((MxDateTime)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).Modifiable;
						((MxDateTime)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).FieldLabel;
						((MxDateTime)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).FieldName;
						((MxDateTime)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxDateTime)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						// Long fields copy the same bounds-and-value set as integer fields, in
						// their own type.
						ReturnValue[i].Field = new MxLong();

						((MxLong)(ReturnValue[i].Field)).MaximumValue = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).MaximumValue;
						((MxLong)(ReturnValue[i].Field)).MinimumValue = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).MinimumValue;
						((MxLong)(ReturnValue[i].Field)).Value = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).Value;

						((MxLong)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).Key;
						((MxLong)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).OptionListDefined;
						((MxLong)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxLong)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).Mandatory;
						((MxLong)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).OptionListId;
						((MxLong)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).ResourceId;
						((MxLong)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).Modifiable;
						((MxLong)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).FieldLabel;
						((MxLong)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).FieldName;
						((MxLong)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxLong)(loUdfDefList[i].Field)).Tag;
					}
					else if (loUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						// A table field's allowed values are in its own Items list, copied below.
						// This list is separate from the option list on the definition.
						ReturnValue[i].Field = new MxTable();

						((MxTable)(ReturnValue[i].Field)).Items = new Option[((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items.Count];
						// Each table option becomes a new Option with the same ten properties, in
						// the source order.
						for (int j = 0; j < ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items.Count; j++)
						{
							((MxTable)(ReturnValue[i].Field)).Items[j] = new Option();

							((MxTable)(ReturnValue[i].Field)).Items[j].Tag = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].Tag;
							((MxTable)(ReturnValue[i].Field)).Items[j].Default = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].Default;
							((MxTable)(ReturnValue[i].Field)).Items[j].Inactive = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].Inactive;
							((MxTable)(ReturnValue[i].Field)).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].AlternateSortValue;
							((MxTable)(ReturnValue[i].Field)).Items[j].FieldValue = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].FieldValue;
							((MxTable)(ReturnValue[i].Field)).Items[j].DisplayValue = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].DisplayValue;
							((MxTable)(ReturnValue[i].Field)).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].InternalOptionListId;
							((MxTable)(ReturnValue[i].Field)).Items[j].OptionListId = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].OptionListId;
							((MxTable)(ReturnValue[i].Field)).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].OwnerAddressBook;
							((MxTable)(ReturnValue[i].Field)).Items[j].Key = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Items[j].Key;
						}
						
						((MxTable)(ReturnValue[i].Field)).Key = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Key;
						((MxTable)(ReturnValue[i].Field)).OptionListDefined = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).OptionListDefined;
						((MxTable)(ReturnValue[i].Field)).OptionListExclusive = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).OptionListExclusive;
						((MxTable)(ReturnValue[i].Field)).Mandatory = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Mandatory;
						((MxTable)(ReturnValue[i].Field)).OptionListId = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).OptionListId;
						((MxTable)(ReturnValue[i].Field)).ResourceId = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).ResourceId;
						((MxTable)(ReturnValue[i].Field)).Modifiable = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Modifiable;
						((MxTable)(ReturnValue[i].Field)).FieldLabel = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).FieldLabel;
						((MxTable)(ReturnValue[i].Field)).FieldName = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).FieldName;
						((MxTable)(ReturnValue[i].Field)).Tag = ((Valraria.Data.MxTable)(loUdfDefList[i].Field)).Tag;
					}
					else
					{
						((UdfDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.Key;
						((UdfDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.OptionListDefined;
						((UdfDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.OptionListExclusive;
						((UdfDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.Mandatory;
						((UdfDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.OptionListId;
						((UdfDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.ResourceId;
						((UdfDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.Modifiable;
						((UdfDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.FieldLabel;
						((UdfDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.FieldName;
						((UdfDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.UdfDefinition)loUdfDefList[i]).Field.Tag;
					}
				}
			}
		}
		catch (Valraria.Data.MxException err)
		{
			// Only MxException from the library is turned into a false result. Anything copied
			// before the throw remains in ReturnValue.
			boolReturnValue = false;

			// The library's detail and message text are passed through unchanged to the caller.
			errMsg = new ErrorMessage();
			// The exception's ErrorDetail goes into Detail and its ErrorMessage into Message. The
			// two types use different names for these, so swapping these two lines would put each
			// text in the other slot without any compile error.
			errMsg.Detail = err.ErrorDetail;
			// After this, errMsg is the only value that tells a caller why the call failed.
			// ReturnValue may still hold a partly filled array, so a caller should check the
			// boolean before using the array.
			errMsg.Message = err.ErrorMessage;
		}
		// This is true unless the MxException handler ran.
		return boolReturnValue;
	}

}
