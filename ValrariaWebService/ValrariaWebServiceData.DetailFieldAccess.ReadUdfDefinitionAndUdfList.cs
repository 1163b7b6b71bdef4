/*
 * Serves one SOAP operation that reads the user-defined field definitions under a parent key from
 * the Valraria.Data layer and returns them as web-side copies. Control passes from
 * GetAddressBookMaster to a DetailFieldAccess built from the caller's login string, and its
 * ReadUdfDefinitionAndUdfList call yields a UdfDefinitionList. A loop then rebuilds every entry as
 * a new web-side object. The target class is chosen by exact runtime type twice: once for the
 * definition and once for the Mx value held in its Field. Each option list is rebuilt entry by
 * entry. Results go back through the ref array, and an MxException becomes a false return plus an
 * ErrorMessage.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// This namespace is part of the published contract. Clients generated against it match elements by
/// it, so changing it breaks existing callers.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region Valraria.Data.DetailFieldAccess.ReadUdfDefinitionAndUdfList 
	/// <summary>
	/// Exposed as a SOAP operation. ReturnValue is a ref parameter, so it travels in both the
	/// request and the response. errMsg is an out parameter that comes back only in the response.
	/// The bool result tells the caller whether errMsg holds anything.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessReadUdfDefinitionAndUdfList(string	sLoginString, string	sParentKey, bool	bEvenEmpty, ref UdfDefinition[]	ReturnValue, out ErrorMessage errMsg)
	{
		// Stays true unless a Valraria.Data.MxException is caught. Other exception types are not
		// caught here; they leave the method and reach the caller as a SOAP fault, not as an
		// errMsg.
		bool success = true;
		// On success errMsg is always null. Callers can rely on a non-null errMsg only when the
		// method returns false.
		errMsg = null;
		
		// Everything, including getting the address book and creating the access object, runs
		// inside the try. A login failure reported as MxException therefore comes back as an
		// errMsg and not as a fault.
		try
		{
			// Get the AddBookMaster (Valraria.Data.AddressBookMaster) Object 
			Valraria.Data.AddressBookMaster oABMaster = GetAddressBookMaster(); 
			// Setup the DetailFieldAccess object
			Valraria.Data.DetailFieldAccess oDetailFieldAccess = oABMaster.CreateDetailFieldAccess(sLoginString); 
            // Field labels are not requested from the data layer. The FieldLabel values copied
            // below are whatever the data layer leaves in them under this setting.
            oDetailFieldAccess.PopulateFieldLabels = false;
			
			//Call the DetailFieldAccess method.
			Valraria.Data.UdfDefinitionList oUdfDefinitionList = oDetailFieldAccess.ReadUdfDefinitionAndUdfList(sParentKey,	bEvenEmpty);

			// Copy the resulting Object Contents into the Output Object
			ReturnValue = new UdfDefinition[oUdfDefinitionList.Count];
			// Each output slot matches the source entry at the same index, so positions line up
			// one to one with the data layer's list. An empty list yields a zero-length array, not
			// null. If an MxException is thrown partway through the copy, ReturnValue is left
			// partly filled and is still sent back to the caller.
			for (int definitionIndex=0;
				 definitionIndex < oUdfDefinitionList.Count;
				 definitionIndex++)
			{
				// Reproduces a Object Copy (copies public read/write properties only)
				if (oUdfDefinitionList[definitionIndex] == null)
				{
					// A null entry is kept as null and not skipped, so the output indices stay
					// aligned with the source list.
					ReturnValue[definitionIndex] = null;
				}
				else if (oUdfDefinitionList[definitionIndex].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// The test uses GetType() equality, not "is", so it matches only exactly
					// Valraria.Data.KeyFieldDefinition. A subclass of it goes to the plain
					// UdfDefinition branch and loses the KeyFieldSortValue copy. The web-side
					// KeyFieldDefinition is built fresh and filled property by property, so
					// nothing from the data-layer object is referenced by the response.
					ReturnValue[definitionIndex] = new KeyFieldDefinition();
					(ReturnValue[definitionIndex] as KeyFieldDefinition).KeyFieldSortValue = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).CodeId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).CodeId;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).AnnuallyRecurringNoYear = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).AnnuallyRecurringWithYear = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).MaximumCharacters = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Encrypted = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Encrypted;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).AlternateSortValue = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).UserClass = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).UserClass;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).UserInt = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).UserInt;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Items = new Option[(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items.Count];	
					// The option list is rebuilt element by element into web-side Option objects,
					// because the data-layer option type is not what the service serializes. The
					// array length is taken from the source Items.Count, so an empty list gives an
					// empty array.
					for (int optionIndex= 0;
						optionIndex < (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items.Count;
						optionIndex++)
					{
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex] = new Option();
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].Tag = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].Tag;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].Default = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].Default;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].Inactive = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].Inactive;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].AlternateSortValue = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].AlternateSortValue;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].FieldValue = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].FieldValue;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].DisplayValue = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].DisplayValue;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].InternalOptionListId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].InternalOptionListId;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].OptionListId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].OptionListId;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].OwnerAddressBook = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].OwnerAddressBook;
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Items[optionIndex].Key = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Items[optionIndex].Key;
					}

					(ReturnValue[definitionIndex] as KeyFieldDefinition).TypeId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).TypeId;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).DataType = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).DataType;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Owner = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Owner;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Key = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Key;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Folder = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Folder;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).FormulaStyle = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).YesNoStyle = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).SingleSelect = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).SingleSelect;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Inactive = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Inactive;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).InInactiveFolder = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Mandatory = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Mandatory;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Modifiable = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Modifiable;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).FieldName = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).FieldName;
					(ReturnValue[definitionIndex] as KeyFieldDefinition).Tag = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Tag;
					// The value object is dispatched on its exact runtime type, for the same
					// reason as the definition itself. Each known Mx type gets a matching web-side
					// instance with its own properties copied first and then the shared base
					// properties. A type not listed here falls through to the last branch.
					if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field == null)
					{
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = null;
					} 
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxInteger();
						((MxInteger)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						((MxInteger)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxInteger)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxString();
						((MxString)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey;	
						((MxString)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey;	
						((MxString)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters;	
						((MxString)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters;	
						((MxString)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxBoolean();
						((MxBoolean)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxDouble();
						((MxDouble)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces;	
						((MxDouble)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxDouble)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						((MxDouble)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxDateTime();
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).NullPossible;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).TimeValue;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).DateValue;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;	
						((MxDateTime)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxLong();
						((MxLong)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxLong)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						((MxLong)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field = new MxTable();
						((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items.Count];		
						// Table options are copied the same way as the definition's own Items, one
						// new Option per source entry, keeping order and count.
						for (int optionIndex= 0;
							optionIndex < ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items.Count;
							optionIndex++)
						{
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex] = new Option();
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].Tag;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].Default = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].Default;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].Inactive = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].Inactive;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].AlternateSortValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].AlternateSortValue;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].FieldValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].FieldValue;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].DisplayValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].DisplayValue;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].InternalOptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].InternalOptionListId;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].OptionListId;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].OwnerAddressBook = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].OwnerAddressBook;
							((MxTable)(ReturnValue[definitionIndex] as KeyFieldDefinition).Field).Items[optionIndex].Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Items[optionIndex].Key;
						}

						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else
					{ 
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Key = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.Key;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListDefined = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListExclusive = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Mandatory = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.OptionListId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.ResourceId = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Modifiable = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldLabel = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.FieldName = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.FieldName;	
						(ReturnValue[definitionIndex] as KeyFieldDefinition).Field.Tag = (oUdfDefinitionList[definitionIndex] as Valraria.Data.KeyFieldDefinition).Field.Tag;	
					}
				}
				else
				{
					// This is the path for every definition whose exact type is not
					// KeyFieldDefinition, including subclasses of it. Only the UdfDefinition-level
					// properties are copied, so any extra subtype data is not carried into the
					// response.
					ReturnValue[definitionIndex] = new UdfDefinition();
					// The properties below mirror the KeyFieldDefinition branch minus
					// KeyFieldSortValue. A property added to one branch needs adding to the other
					// to keep the two outputs consistent.
					ReturnValue[definitionIndex].CodeId = oUdfDefinitionList[definitionIndex].CodeId;
					// The two annual-recurrence flags are copied one after the other and
					// independently. Neither is derived from the other or from DataType in this
					// method, so a definition reaches the caller with both, one or neither set,
					// exactly as the data layer holds them.
					ReturnValue[definitionIndex].AnnuallyRecurringNoYear = oUdfDefinitionList[definitionIndex].AnnuallyRecurringNoYear;
					// The KeyFieldDefinition branch copies this same pair of flags, so a caller
					// sees the same recurrence flags whichever branch built the entry.
					ReturnValue[definitionIndex].AnnuallyRecurringWithYear = oUdfDefinitionList[definitionIndex].AnnuallyRecurringWithYear;
					// This is the definition-level character limit. A string value object carries
					// its own MaximumCharacters and MinimumCharacters, copied further down from
					// Field. The two limits come from different source objects and are not
					// compared or reconciled here, so a caller that reads both gets whatever each
					// source held.
					ReturnValue[definitionIndex].MaximumCharacters = oUdfDefinitionList[definitionIndex].MaximumCharacters;
					// Only the Encrypted flag is copied. This method does not transform the value
					// in Field based on it, so the value object reaches the caller in the form the
					// data layer returned it, whatever this flag says.
					ReturnValue[definitionIndex].Encrypted = oUdfDefinitionList[definitionIndex].Encrypted;
					// The definition's AlternateSortValue and each option's AlternateSortValue are
					// copied as plain values. The Items array below keeps the source list order
					// and is not re-sorted by either value, so any ordering by them is left to the
					// caller.
					ReturnValue[definitionIndex].AlternateSortValue = oUdfDefinitionList[definitionIndex].AlternateSortValue;
					// UserClass and the following UserInt are passed on without being read,
					// checked or used in any decision in this method.
					ReturnValue[definitionIndex].UserClass = oUdfDefinitionList[definitionIndex].UserClass;
					// UserInt is the last definition property copied before Items. Its position
					// has no effect, since no property copied here depends on another.
					ReturnValue[definitionIndex].UserInt = oUdfDefinitionList[definitionIndex].UserInt;
					// The array is sized from the source count before the loop fills it, so each
					// slot is assigned exactly once. Zero options gives a zero-length array.
					ReturnValue[definitionIndex].Items = new Option[oUdfDefinitionList[definitionIndex].Items.Count];	
					// The loop bound reads Items.Count again on each pass, and the array above was
					// sized from that same Count, so the two agree as long as the source list does
					// not change during the copy. Items must be non-null: its Count is read when
					// sizing, and the NullReferenceException a null list raises is not an
					// MxException, so it would leave the method as a SOAP fault. Example: three
					// source options give an Items array of length 3, with slots 0, 1 and 2 filled
					// in source order.
					for (int optionIndex= 0;
						optionIndex < oUdfDefinitionList[definitionIndex].Items.Count;
						optionIndex++)
					{
						// A new web-side Option is created for each entry. The response never
						// holds a data-layer option object.
						ReturnValue[definitionIndex].Items[optionIndex] = new Option();
						// The ten Option properties are assigned in the same order in all four
						// option loops in this method. An Option property added to the web type
						// needs a matching assignment in each loop; otherwise callers receive that
						// property's default value on every option.
						ReturnValue[definitionIndex].Items[optionIndex].Tag = oUdfDefinitionList[definitionIndex].Items[optionIndex].Tag;
						// Default is copied per option without any count check. Zero, one or
						// several options in a list can therefore reach the caller marked as
						// default, because this method does not enforce a single default.
						ReturnValue[definitionIndex].Items[optionIndex].Default = oUdfDefinitionList[definitionIndex].Items[optionIndex].Default;
						// Inactive options are copied like active ones and are not filtered out.
						// The array holds every option the data layer returned, and any filtering
						// by this flag is left to the caller.
						ReturnValue[definitionIndex].Items[optionIndex].Inactive = oUdfDefinitionList[definitionIndex].Items[optionIndex].Inactive;
						ReturnValue[definitionIndex].Items[optionIndex].AlternateSortValue = oUdfDefinitionList[definitionIndex].Items[optionIndex].AlternateSortValue;
						// FieldValue and DisplayValue are copied side by side from the same source
						// option. The stored value and the text shown for it therefore stay paired
						// at the same index in the output.
						ReturnValue[definitionIndex].Items[optionIndex].FieldValue = oUdfDefinitionList[definitionIndex].Items[optionIndex].FieldValue;
						ReturnValue[definitionIndex].Items[optionIndex].DisplayValue = oUdfDefinitionList[definitionIndex].Items[optionIndex].DisplayValue;
						// InternalOptionListId and OptionListId are two separate ids, and both are
						// copied. Neither is compared with the value object's own OptionListId set
						// further down, so any difference between them passes through unchanged.
						ReturnValue[definitionIndex].Items[optionIndex].InternalOptionListId = oUdfDefinitionList[definitionIndex].Items[optionIndex].InternalOptionListId;
						ReturnValue[definitionIndex].Items[optionIndex].OptionListId = oUdfDefinitionList[definitionIndex].Items[optionIndex].OptionListId;
						// OwnerAddressBook is copied as given. The AddressBookMaster obtained at
						// the top of the method is not consulted to check or resolve it.
						ReturnValue[definitionIndex].Items[optionIndex].OwnerAddressBook = oUdfDefinitionList[definitionIndex].Items[optionIndex].OwnerAddressBook;
						// Key is the last of the ten assignments for an option. Each slot is
						// finished before the loop moves to the next index, so at any moment every
						// slot below optionIndex is complete and every slot above it is still
						// null.
						ReturnValue[definitionIndex].Items[optionIndex].Key = oUdfDefinitionList[definitionIndex].Items[optionIndex].Key;
					}

					// The definition-level properties are copied after the Items so the order
					// matches the KeyFieldDefinition branch. They do not depend on the Items.
					ReturnValue[definitionIndex].TypeId = oUdfDefinitionList[definitionIndex].TypeId;
					// DataType is copied as data only. The branch for Field below is chosen from
					// Field's runtime type, not from this property. Example: a definition whose
					// Field is a Valraria.Data.MxDouble fails the null, MxInteger, MxString and
					// MxBoolean tests and lands in the fourth typed branch, whatever DataType
					// says.
					ReturnValue[definitionIndex].DataType = oUdfDefinitionList[definitionIndex].DataType;
					// Owner is copied as given. It is not checked against the login string or the
					// address book used to fetch the list.
					ReturnValue[definitionIndex].Owner = oUdfDefinitionList[definitionIndex].Owner;
					// The definition's Key, the value object's Field.Key and each option's Key are
					// three separate values, each copied from its own source object. None is
					// derived from or checked against another here.
					ReturnValue[definitionIndex].Key = oUdfDefinitionList[definitionIndex].Key;
					// Folder is copied as is. It is not linked to InInactiveFolder in this method;
					// both are read separately from the source definition.
					ReturnValue[definitionIndex].Folder = oUdfDefinitionList[definitionIndex].Folder;
					// FormulaStyle and the following YesNoStyle and SingleSelect are style flags
					// copied as they are. None of them is used to choose the value branch below,
					// which depends on Field's runtime type alone.
					ReturnValue[definitionIndex].FormulaStyle = oUdfDefinitionList[definitionIndex].FormulaStyle;
					ReturnValue[definitionIndex].YesNoStyle = oUdfDefinitionList[definitionIndex].YesNoStyle;
					ReturnValue[definitionIndex].SingleSelect = oUdfDefinitionList[definitionIndex].SingleSelect;
					// Inactive definitions are kept in the output, not skipped, so the array
					// length stays equal to the source Count whatever this flag holds.
					ReturnValue[definitionIndex].Inactive = oUdfDefinitionList[definitionIndex].Inactive;
					// InInactiveFolder is a separate flag from Inactive, and the two are not
					// combined. A definition can therefore come back with Inactive false while
					// InInactiveFolder is true.
					ReturnValue[definitionIndex].InInactiveFolder = oUdfDefinitionList[definitionIndex].InInactiveFolder;
					// The definition's Mandatory is set here, and the value object's
					// Field.Mandatory is set separately in whichever typed branch runs below. Both
					// reach the caller as the data layer set them, and this method does not try to
					// make them agree.
					ReturnValue[definitionIndex].Mandatory = oUdfDefinitionList[definitionIndex].Mandatory;
					// Modifiable follows the same pattern as Mandatory: a definition-level flag
					// here and a separate Field.Modifiable below, copied independently.
					ReturnValue[definitionIndex].Modifiable = oUdfDefinitionList[definitionIndex].Modifiable;
					// The definition's FieldName is copied from the definition. The value object's
					// FieldName is copied later from Field, and the two are not compared.
					ReturnValue[definitionIndex].FieldName = oUdfDefinitionList[definitionIndex].FieldName;
					// Tag is the last definition-level property. From here on, the only remaining
					// work for this entry is the value object in Field.
					ReturnValue[definitionIndex].Tag = oUdfDefinitionList[definitionIndex].Tag;
					// A definition with no value object keeps Field as null, and the caller sees
					// it as an absent value rather than an empty one.
					if (oUdfDefinitionList[definitionIndex].Field == null)
					{
						// The null test has to come first because every later test calls GetType()
						// on Field, which throws NullReferenceException on a null reference. That
						// exception is not an MxException and would leave the method as a SOAP
						// fault.
						ReturnValue[definitionIndex].Field = null;
					} 
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{ 
						// An integer value: Value, MaximumValue and MinimumValue are copied
						// together so the caller can check the value against the same range the
						// data layer holds.
						ReturnValue[definitionIndex].Field = new MxInteger();
						((MxInteger)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						((MxInteger)ReturnValue[definitionIndex].Field).MaximumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).MaximumValue;	
						((MxInteger)ReturnValue[definitionIndex].Field).MinimumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).MinimumValue;	
						// Base field properties shared by every Mx value type. The same ten
						// assignments repeat in each typed branch, so a new base property has to
						// be added to every branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// Each base property is read through a cast to Valraria.Data.MxInteger.
						// The exact-type test above guarantees the cast succeeds, so these lines
						// cannot throw InvalidCastException.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						// OptionListDefined and OptionListExclusive are copied as two independent
						// flags, and the method does not check one against the other.
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						// Field.Mandatory is the value object's own flag, separate from the
						// definition's Mandatory copied earlier.
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						// Field.OptionListId is the value object's own list id. It is set from the
						// value object, not from the definition's Items or their OptionListId
						// values.
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						// ResourceId is copied as a plain value, and nothing in this method
						// resolves or looks it up.
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						// Value, MinimumValue and MaximumValue were copied above as three separate
						// numbers. The range is not applied to Value here, so a Value outside the
						// range passes through unchanged.
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						// No FieldLabel is assigned at the definition level anywhere in this
						// method, so this value-object property is the only label the caller
						// receives for the entry.
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						// FieldName here comes from the value object. It may differ from the
						// definition's FieldName copied earlier, since the two are not compared.
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the last assignment of the integer branch. The web-side
						// MxInteger now holds three typed values plus the ten base properties,
						// thirteen assignments in all.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxInteger)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxString))
					{ 
						// A text value keeps its user/group-key constraints and character limits
						// along with the text itself.
						ReturnValue[definitionIndex].Field = new MxString();
						((MxString)ReturnValue[definitionIndex].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).MustBeUserOrGroupKey;	
						((MxString)ReturnValue[definitionIndex].Field).MustBeUserKey = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).MustBeUserKey;	
						((MxString)ReturnValue[definitionIndex].Field).MaximumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).MaximumCharacters;	
						((MxString)ReturnValue[definitionIndex].Field).MinimumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).MinimumCharacters;	
						((MxString)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// As in the integer branch, the casts below match the exact-type test for
						// Valraria.Data.MxString, so they cannot fail with InvalidCastException.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the last assignment of the string branch: five typed values (the
						// two key constraints, both character limits and Value) plus the ten base
						// properties.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxString)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{ 
						// A yes/no value carries only Value beyond the shared base properties.
						ReturnValue[definitionIndex].Field = new MxBoolean();
						((MxBoolean)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// This branch set only Value above, so it makes eleven property
						// assignments in all, the fewest of the typed branches.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the final assignment of the boolean branch. Control then skips
						// the remaining else-if tests and the loop moves on to the next
						// definition.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{ 
						// A number with decimals: DecimalPlaces and the range travel with Value so
						// the caller can format and validate the value the same way.
						ReturnValue[definitionIndex].Field = new MxDouble();
						((MxDouble)ReturnValue[definitionIndex].Field).DecimalPlaces = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).DecimalPlaces;	
						((MxDouble)ReturnValue[definitionIndex].Field).MaximumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).MaximumValue;	
						((MxDouble)ReturnValue[definitionIndex].Field).MinimumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).MinimumValue;	
						((MxDouble)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// The casts target Valraria.Data.MxDouble, matching the exact-type test
						// above, so they cannot throw InvalidCastException.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// The double branch ends with four typed values plus the ten base
						// properties. DecimalPlaces is copied as a number only; Value is not
						// rounded to it here.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxDouble)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{ 
						// A date value. The three pattern properties are read from static members
						// of Valraria.Data.MxDateTime, not from the instance, so every date field
						// in one response carries the same patterns.
						ReturnValue[definitionIndex].Field = new MxDateTime();
						((MxDateTime)ReturnValue[definitionIndex].Field).NullPossible = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).NullPossible;	
						((MxDateTime)ReturnValue[definitionIndex].Field).TimeValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).TimeValue;	
						((MxDateTime)ReturnValue[definitionIndex].Field).DateValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).DateValue;	
						((MxDateTime)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						((MxDateTime)ReturnValue[definitionIndex].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;	
						((MxDateTime)ReturnValue[definitionIndex].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;	
						((MxDateTime)ReturnValue[definitionIndex].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;	
						// Shared base properties, as in the integer branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// These ten base values are read from the instance, unlike the three
						// patterns above. NullPossible, TimeValue, DateValue and Value were also
						// copied one by one, none derived from another, so the date and time parts
						// reach the caller exactly as the data layer holds them.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the last assignment of the date branch: four instance values,
						// three static patterns and ten base properties, seventeen assignments in
						// all.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxLong))
					{ 
						// A long integer value, copied with its minimum and maximum, like the
						// integer branch but on the long-typed web class.
						ReturnValue[definitionIndex].Field = new MxLong();
						((MxLong)ReturnValue[definitionIndex].Field).MaximumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).MaximumValue;	
						((MxLong)ReturnValue[definitionIndex].Field).MinimumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).MinimumValue;	
						((MxLong)ReturnValue[definitionIndex].Field).Value = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// The casts below target Valraria.Data.MxLong, matching the exact-type
						// test. An exact Valraria.Data.MxInteger was taken by the integer branch
						// earlier and could not match here anyway, since the tests compare exact
						// types.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the last assignment of the long branch: three typed values plus
						// the ten base properties, thirteen assignments, the same count as the
						// integer branch.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxLong)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else if (oUdfDefinitionList[definitionIndex].Field.GetType() == typeof(Valraria.Data.MxTable))
					{ 
						// A table value: its option list is rebuilt as web-side Option objects,
						// one per source entry, and then the shared base properties are set.
						ReturnValue[definitionIndex].Field = new MxTable();
						((MxTable)ReturnValue[definitionIndex].Field).Items = new Option[((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items.Count];		
						// The bound re-reads the table's Items.Count on each pass, and the
						// destination was sized from the same Count one line above. The table's
						// Items must be non-null, as with the definition's Items. Example: a table
						// with 2 options gives Items[0] and Items[1], each a new Option holding
						// ten copied properties.
						for (int optionIndex= 0;
							optionIndex < ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items.Count;
							optionIndex++)
						{
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex] = new Option();
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].Tag;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].Default = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].Default;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].Inactive = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].Inactive;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].AlternateSortValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].AlternateSortValue;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].FieldValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].FieldValue;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].DisplayValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].DisplayValue;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].InternalOptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].InternalOptionListId;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].OptionListId;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].OwnerAddressBook = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].OwnerAddressBook;
							((MxTable)ReturnValue[definitionIndex].Field).Items[optionIndex].Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Items[optionIndex].Key;
						}

						// Shared base properties. They are set after the options, but neither step
						// depends on the other.
						ReturnValue[definitionIndex].Field.Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Key;	
						// The casts match the exact-type test for Valraria.Data.MxTable. The
						// options array was fully built above, so at this point the web-side table
						// already holds every option.
						ReturnValue[definitionIndex].Field.OptionListDefined = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).FieldName;	
						// This is the last assignment of the table branch. MxTable is the only
						// value type handled here whose typed content is a list rather than scalar
						// values.
						ReturnValue[definitionIndex].Field.Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[definitionIndex].Field)).Tag;	
					}
					else
					{ 
						// Reached only for a value type not matched above. Only base properties
						// are assigned here, and no web-side value object is created first in this
						// branch.
						ReturnValue[definitionIndex].Field.Key = oUdfDefinitionList[definitionIndex].Field.Key;	
						ReturnValue[definitionIndex].Field.OptionListDefined = oUdfDefinitionList[definitionIndex].Field.OptionListDefined;	
						ReturnValue[definitionIndex].Field.OptionListExclusive = oUdfDefinitionList[definitionIndex].Field.OptionListExclusive;	
						ReturnValue[definitionIndex].Field.Mandatory = oUdfDefinitionList[definitionIndex].Field.Mandatory;	
						ReturnValue[definitionIndex].Field.OptionListId = oUdfDefinitionList[definitionIndex].Field.OptionListId;	
						ReturnValue[definitionIndex].Field.ResourceId = oUdfDefinitionList[definitionIndex].Field.ResourceId;	
						ReturnValue[definitionIndex].Field.Modifiable = oUdfDefinitionList[definitionIndex].Field.Modifiable;	
						ReturnValue[definitionIndex].Field.FieldLabel = oUdfDefinitionList[definitionIndex].Field.FieldLabel;	
						ReturnValue[definitionIndex].Field.FieldName = oUdfDefinitionList[definitionIndex].Field.FieldName;	
						ReturnValue[definitionIndex].Field.Tag = oUdfDefinitionList[definitionIndex].Field.Tag;	
					}
				}

			}
		}
		catch (Valraria.Data.MxException ex) 
		{
			// An MxException turns into a false return with its message and detail passed to the
			// caller, so that failure does not surface as a SOAP fault.
			success = false;
			// A new ErrorMessage is built only here, which is why errMsg is non-null exactly when
			// success is false.
			errMsg = new ErrorMessage();
			// ErrorDetail and ErrorMessage are copied as text from the exception; the exception
			// object itself is not serialized.
			errMsg.Detail = ex.ErrorDetail;
			// The message comes from the exception's ErrorMessage property, not from
			// Exception.Message. Once both strings are set, the catch ends and control falls
			// through to the return below with success false.
			errMsg.Message = ex.ErrorMessage;
		}

		// True means the full copy loop finished. False means the MxException path ran, and
		// ReturnValue may be untouched or only partly filled, depending on where the failure
		// happened.
		return success;
		}
		#endregion 
	
}
