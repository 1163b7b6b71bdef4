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
			for (int oComlpexReturnValue=0;
				 oComlpexReturnValue < oUdfDefinitionList.Count;
				 oComlpexReturnValue++)
			{
				// Reproduces a Object Copy (copies public read/write properties only)
				if (oUdfDefinitionList[oComlpexReturnValue] == null)
				{
					// A null entry is kept as null and not skipped, so the output indices stay
					// aligned with the source list.
					ReturnValue[oComlpexReturnValue] = null;
				}
				else if (oUdfDefinitionList[oComlpexReturnValue].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// The test uses GetType() equality, not "is", so it matches only exactly
					// Valraria.Data.KeyFieldDefinition. A subclass of it goes to the plain
					// UdfDefinition branch and loses the KeyFieldSortValue copy. The web-side
					// KeyFieldDefinition is built fresh and filled property by property, so
					// nothing from the data-layer object is referenced by the response.
					ReturnValue[oComlpexReturnValue] = new KeyFieldDefinition();
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).KeyFieldSortValue = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).CodeId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).CodeId;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).AnnuallyRecurringNoYear = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).AnnuallyRecurringWithYear = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).MaximumCharacters = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Encrypted = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Encrypted;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).AlternateSortValue = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).UserClass = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).UserClass;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).UserInt = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).UserInt;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items = new Option[(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items.Count];	
					// The option list is rebuilt element by element into web-side Option objects,
					// because the data-layer option type is not what the service serializes. The
					// array length is taken from the source Items.Count, so an empty list gives an
					// empty array.
					for (int oComlpexReturnValue1= 0;
						oComlpexReturnValue1 < (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items.Count;
						oComlpexReturnValue1++)
					{
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1] = new Option();
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].Tag = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].Tag;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].Default = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].Default;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].Inactive = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].Inactive;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].AlternateSortValue = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].AlternateSortValue;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].FieldValue = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].FieldValue;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].DisplayValue = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].DisplayValue;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].InternalOptionListId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].InternalOptionListId;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].OptionListId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].OptionListId;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].OwnerAddressBook = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].OwnerAddressBook;
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Items[oComlpexReturnValue1].Key = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Items[oComlpexReturnValue1].Key;
					}

					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).TypeId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).TypeId;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).DataType = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).DataType;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Owner = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Owner;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Key = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Key;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Folder = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Folder;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).FormulaStyle = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).YesNoStyle = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).SingleSelect = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).SingleSelect;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Inactive = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Inactive;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).InInactiveFolder = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Mandatory = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Mandatory;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Modifiable = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Modifiable;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).FieldName = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).FieldName;
					(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Tag = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Tag;
					// The value object is dispatched on its exact runtime type, for the same
					// reason as the definition itself. Each known Mx type gets a matching web-side
					// instance with its own properties copied first and then the shared base
					// properties. A type not listed here falls through to the last branch.
					if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field == null)
					{
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = null;
					} 
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxInteger();
						((MxInteger)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						((MxInteger)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxInteger)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxString();
						((MxString)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey;	
						((MxString)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey;	
						((MxString)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters;	
						((MxString)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters;	
						((MxString)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxBoolean();
						((MxBoolean)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxDouble();
						((MxDouble)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces;	
						((MxDouble)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxDouble)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						((MxDouble)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxDateTime();
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).NullPossible;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).TimeValue;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).DateValue;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;	
						((MxDateTime)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxLong();
						((MxLong)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;	
						((MxLong)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;	
						((MxLong)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Value;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else if ((oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field = new MxTable();
						((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items.Count];		
						// Table options are copied the same way as the definition's own Items, one
						// new Option per source entry, keeping order and count.
						for (int oComlpexReturnValue1= 0;
							oComlpexReturnValue1 < ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items.Count;
							oComlpexReturnValue1++)
						{
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1] = new Option();
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Tag;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Default = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Default;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Inactive = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Inactive;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].AlternateSortValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].AlternateSortValue;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].FieldValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].FieldValue;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].DisplayValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].DisplayValue;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].InternalOptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].InternalOptionListId;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].OptionListId;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].OwnerAddressBook = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].OwnerAddressBook;
							((MxTable)(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Items[oComlpexReturnValue1].Key;
						}

						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field).Tag;	
					}
					else
					{ 
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Key = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.Key;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListDefined = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListExclusive = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Mandatory = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.OptionListId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.ResourceId = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Modifiable = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldLabel = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.FieldName = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.FieldName;	
						(ReturnValue[oComlpexReturnValue] as KeyFieldDefinition).Field.Tag = (oUdfDefinitionList[oComlpexReturnValue] as Valraria.Data.KeyFieldDefinition).Field.Tag;	
					}
				}
				else
				{
					// This is the path for every definition whose exact type is not
					// KeyFieldDefinition, including subclasses of it. Only the UdfDefinition-level
					// properties are copied, so any extra subtype data is not carried into the
					// response.
					ReturnValue[oComlpexReturnValue] = new UdfDefinition();
					// The properties below mirror the KeyFieldDefinition branch minus
					// KeyFieldSortValue. A property added to one branch needs adding to the other
					// to keep the two outputs consistent.
					ReturnValue[oComlpexReturnValue].CodeId = oUdfDefinitionList[oComlpexReturnValue].CodeId;
					ReturnValue[oComlpexReturnValue].AnnuallyRecurringNoYear = oUdfDefinitionList[oComlpexReturnValue].AnnuallyRecurringNoYear;
					ReturnValue[oComlpexReturnValue].AnnuallyRecurringWithYear = oUdfDefinitionList[oComlpexReturnValue].AnnuallyRecurringWithYear;
					ReturnValue[oComlpexReturnValue].MaximumCharacters = oUdfDefinitionList[oComlpexReturnValue].MaximumCharacters;
					ReturnValue[oComlpexReturnValue].Encrypted = oUdfDefinitionList[oComlpexReturnValue].Encrypted;
					ReturnValue[oComlpexReturnValue].AlternateSortValue = oUdfDefinitionList[oComlpexReturnValue].AlternateSortValue;
					ReturnValue[oComlpexReturnValue].UserClass = oUdfDefinitionList[oComlpexReturnValue].UserClass;
					ReturnValue[oComlpexReturnValue].UserInt = oUdfDefinitionList[oComlpexReturnValue].UserInt;
					// The array is sized from the source count before the loop fills it, so each
					// slot is assigned exactly once. Zero options gives a zero-length array.
					ReturnValue[oComlpexReturnValue].Items = new Option[oUdfDefinitionList[oComlpexReturnValue].Items.Count];	
					for (int oComlpexReturnValue1= 0;
						oComlpexReturnValue1 < oUdfDefinitionList[oComlpexReturnValue].Items.Count;
						oComlpexReturnValue1++)
					{
						// A new web-side Option is created for each entry. The response never
						// holds a data-layer option object.
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1] = new Option();
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].Tag = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].Tag;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].Default = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].Default;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].Inactive = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].Inactive;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].AlternateSortValue = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].AlternateSortValue;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].FieldValue = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].FieldValue;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].DisplayValue = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].DisplayValue;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].InternalOptionListId = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].InternalOptionListId;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].OptionListId = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].OptionListId;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].OwnerAddressBook = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].OwnerAddressBook;
						ReturnValue[oComlpexReturnValue].Items[oComlpexReturnValue1].Key = oUdfDefinitionList[oComlpexReturnValue].Items[oComlpexReturnValue1].Key;
					}

					// The definition-level properties are copied after the Items so the order
					// matches the KeyFieldDefinition branch. They do not depend on the Items.
					ReturnValue[oComlpexReturnValue].TypeId = oUdfDefinitionList[oComlpexReturnValue].TypeId;
					ReturnValue[oComlpexReturnValue].DataType = oUdfDefinitionList[oComlpexReturnValue].DataType;
					ReturnValue[oComlpexReturnValue].Owner = oUdfDefinitionList[oComlpexReturnValue].Owner;
					ReturnValue[oComlpexReturnValue].Key = oUdfDefinitionList[oComlpexReturnValue].Key;
					ReturnValue[oComlpexReturnValue].Folder = oUdfDefinitionList[oComlpexReturnValue].Folder;
					ReturnValue[oComlpexReturnValue].FormulaStyle = oUdfDefinitionList[oComlpexReturnValue].FormulaStyle;
					ReturnValue[oComlpexReturnValue].YesNoStyle = oUdfDefinitionList[oComlpexReturnValue].YesNoStyle;
					ReturnValue[oComlpexReturnValue].SingleSelect = oUdfDefinitionList[oComlpexReturnValue].SingleSelect;
					ReturnValue[oComlpexReturnValue].Inactive = oUdfDefinitionList[oComlpexReturnValue].Inactive;
					ReturnValue[oComlpexReturnValue].InInactiveFolder = oUdfDefinitionList[oComlpexReturnValue].InInactiveFolder;
					ReturnValue[oComlpexReturnValue].Mandatory = oUdfDefinitionList[oComlpexReturnValue].Mandatory;
					ReturnValue[oComlpexReturnValue].Modifiable = oUdfDefinitionList[oComlpexReturnValue].Modifiable;
					ReturnValue[oComlpexReturnValue].FieldName = oUdfDefinitionList[oComlpexReturnValue].FieldName;
					ReturnValue[oComlpexReturnValue].Tag = oUdfDefinitionList[oComlpexReturnValue].Tag;
					// A definition with no value object keeps Field as null, and the caller sees
					// it as an absent value rather than an empty one.
					if (oUdfDefinitionList[oComlpexReturnValue].Field == null)
					{
						ReturnValue[oComlpexReturnValue].Field = null;
					} 
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{ 
						// An integer value: Value, MaximumValue and MinimumValue are copied
						// together so the caller can check the value against the same range the
						// data layer holds.
						ReturnValue[oComlpexReturnValue].Field = new MxInteger();
						((MxInteger)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						((MxInteger)ReturnValue[oComlpexReturnValue].Field).MaximumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).MaximumValue;	
						((MxInteger)ReturnValue[oComlpexReturnValue].Field).MinimumValue = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).MinimumValue;	
						// Base field properties shared by every Mx value type. The same ten
						// assignments repeat in each typed branch, so a new base property has to
						// be added to every branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxInteger)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxString))
					{ 
						// A text value keeps its user/group-key constraints and character limits
						// along with the text itself.
						ReturnValue[oComlpexReturnValue].Field = new MxString();
						((MxString)ReturnValue[oComlpexReturnValue].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).MustBeUserOrGroupKey;	
						((MxString)ReturnValue[oComlpexReturnValue].Field).MustBeUserKey = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).MustBeUserKey;	
						((MxString)ReturnValue[oComlpexReturnValue].Field).MaximumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).MaximumCharacters;	
						((MxString)ReturnValue[oComlpexReturnValue].Field).MinimumCharacters = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).MinimumCharacters;	
						((MxString)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxString)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{ 
						// A yes/no value carries only Value beyond the shared base properties.
						ReturnValue[oComlpexReturnValue].Field = new MxBoolean();
						((MxBoolean)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxBoolean)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{ 
						// A number with decimals: DecimalPlaces and the range travel with Value so
						// the caller can format and validate the value the same way.
						ReturnValue[oComlpexReturnValue].Field = new MxDouble();
						((MxDouble)ReturnValue[oComlpexReturnValue].Field).DecimalPlaces = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).DecimalPlaces;	
						((MxDouble)ReturnValue[oComlpexReturnValue].Field).MaximumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).MaximumValue;	
						((MxDouble)ReturnValue[oComlpexReturnValue].Field).MinimumValue = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).MinimumValue;	
						((MxDouble)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxDouble)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{ 
						// A date value. The three pattern properties are read from static members
						// of Valraria.Data.MxDateTime, not from the instance, so every date field
						// in one response carries the same patterns.
						ReturnValue[oComlpexReturnValue].Field = new MxDateTime();
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).NullPossible = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).NullPossible;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).TimeValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).TimeValue;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).DateValue = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).DateValue;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;	
						((MxDateTime)ReturnValue[oComlpexReturnValue].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;	
						// Shared base properties, as in the integer branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxDateTime)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxLong))
					{ 
						// A long integer value, copied with its minimum and maximum, like the
						// integer branch but on the long-typed web class.
						ReturnValue[oComlpexReturnValue].Field = new MxLong();
						((MxLong)ReturnValue[oComlpexReturnValue].Field).MaximumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).MaximumValue;	
						((MxLong)ReturnValue[oComlpexReturnValue].Field).MinimumValue = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).MinimumValue;	
						((MxLong)ReturnValue[oComlpexReturnValue].Field).Value = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).Value;	
						// Shared base properties, as in the integer branch.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxLong)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else if (oUdfDefinitionList[oComlpexReturnValue].Field.GetType() == typeof(Valraria.Data.MxTable))
					{ 
						// A table value: its option list is rebuilt as web-side Option objects,
						// one per source entry, and then the shared base properties are set.
						ReturnValue[oComlpexReturnValue].Field = new MxTable();
						((MxTable)ReturnValue[oComlpexReturnValue].Field).Items = new Option[((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items.Count];		
						for (int oComlpexReturnValue1= 0;
							oComlpexReturnValue1 < ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items.Count;
							oComlpexReturnValue1++)
						{
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1] = new Option();
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].Tag;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].Default = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].Default;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].Inactive = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].Inactive;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].AlternateSortValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].AlternateSortValue;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].FieldValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].FieldValue;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].DisplayValue = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].DisplayValue;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].InternalOptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].InternalOptionListId;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].OptionListId;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].OwnerAddressBook = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].OwnerAddressBook;
							((MxTable)ReturnValue[oComlpexReturnValue].Field).Items[oComlpexReturnValue1].Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Items[oComlpexReturnValue1].Key;
						}

						// Shared base properties. They are set after the options, but neither step
						// depends on the other.
						ReturnValue[oComlpexReturnValue].Field.Key = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = ((Valraria.Data.MxTable)(oUdfDefinitionList[oComlpexReturnValue].Field)).Tag;	
					}
					else
					{ 
						// Reached only for a value type not matched above. Only base properties
						// are assigned here, and no web-side value object is created first in this
						// branch.
						ReturnValue[oComlpexReturnValue].Field.Key = oUdfDefinitionList[oComlpexReturnValue].Field.Key;	
						ReturnValue[oComlpexReturnValue].Field.OptionListDefined = oUdfDefinitionList[oComlpexReturnValue].Field.OptionListDefined;	
						ReturnValue[oComlpexReturnValue].Field.OptionListExclusive = oUdfDefinitionList[oComlpexReturnValue].Field.OptionListExclusive;	
						ReturnValue[oComlpexReturnValue].Field.Mandatory = oUdfDefinitionList[oComlpexReturnValue].Field.Mandatory;	
						ReturnValue[oComlpexReturnValue].Field.OptionListId = oUdfDefinitionList[oComlpexReturnValue].Field.OptionListId;	
						ReturnValue[oComlpexReturnValue].Field.ResourceId = oUdfDefinitionList[oComlpexReturnValue].Field.ResourceId;	
						ReturnValue[oComlpexReturnValue].Field.Modifiable = oUdfDefinitionList[oComlpexReturnValue].Field.Modifiable;	
						ReturnValue[oComlpexReturnValue].Field.FieldLabel = oUdfDefinitionList[oComlpexReturnValue].Field.FieldLabel;	
						ReturnValue[oComlpexReturnValue].Field.FieldName = oUdfDefinitionList[oComlpexReturnValue].Field.FieldName;	
						ReturnValue[oComlpexReturnValue].Field.Tag = oUdfDefinitionList[oComlpexReturnValue].Field.Tag;	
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
			errMsg.Message = ex.ErrorMessage;
		}

		// True means the full copy loop finished. False means the MxException path ran, and
		// ReturnValue may be untouched or only partly filled, depending on where the failure
		// happened.
		return success;
		}
		#endregion 
	
}
