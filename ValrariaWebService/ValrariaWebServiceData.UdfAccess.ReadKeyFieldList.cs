/*
 * Serves one web method that turns a key field list, read through the Valraria.Data library, into
 * this service's own mirror types so the result can be sent to a client. Control runs in a fixed
 * order: an AddressBookMaster is obtained, a UdfAccess is created from the logon string, label
 * population is switched off, the list is read by key, and then every entry is rebuilt by hand.
 * Each entry goes through two exact-type dispatches, first on the definition itself and then on
 * its typed Field value, and each branch copies members one at a time, nested Option arrays
 * included. The only state built up is the ReturnValue array, filled in place as the loop
 * advances.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads the key field list named by sKeyFieldListKey for the logon in
    /// sLoginString. It copies each definition from the Valraria.Data library types into this
    /// service's own transferable types of the same names. Returns true on success. It returns
    /// false with errMsg filled only when the library throws an MxException. Any other exception
    /// propagates to the ASMX runtime and is not caught here.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadKeyFieldList(string sLoginString, string sKeyFieldListKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless the catch below runs. No other path sets it to false.
        bool         result = true;
        // An out parameter must be assigned on every path. It is set to null here so a successful
        // call returns no error object.
        errMsg              = null;

        // Everything from obtaining the AddressBookMaster to the last member copy sits inside this
        // one try block. An MxException raised by any step ends the copy at that point and lands
        // in the same catch. That covers a library call above the loop and also a property read on
        // a library object inside the loop. There is no recovery per entry, so one failing entry
        // stops every later entry from being copied, and nothing after the throwing line runs for
        // the current entry either.
        try
        {	
            // The local a is used only to create the UdfAccess on the next line and is not
            // referenced again in this method. If this call or the next one throws an MxException,
            // ReturnValue has not been assigned yet. Because it is a ref parameter, it then keeps
            // whatever value it held on entry rather than becoming a new or empty array.
            AddressBookMaster a = GetAddressBookMaster();

            // The logon string is handed over unchanged. This method does no parsing or checking
            // of its own on sLoginString or sKeyFieldListKey, so empty or null values reach the
            // library as given, and any rejection comes back only as an exception from it. The
            // PopulateFieldLabels setting and the ReadKeyFieldList call that follow both go to
            // this one instance m.
            UdfAccess m = a.CreateUdfAccess(sLoginString);

            // Set on the UdfAccess before ReadKeyFieldList is called, so the setting is already in
            // place when the list is read. The FieldLabel values copied below reflect this
            // setting.
            m.PopulateFieldLabels = false;

	        // The returned list may contain null entries. They are kept as null at the same index,
	        // so the count and positions in the output match the list exactly.
	        UdfDefinitionList l = m.ReadKeyFieldList(sKeyFieldListKey);
	        // The output array is created before any element is copied. If an MxException is
	        // thrown while the loop is running, the caller still gets an array of full length with
	        // only some elements filled, alongside a false result. Element i always corresponds to
	        // l[i], so the order of the list is kept exactly.
	        ReturnValue = new UdfDefinition[l.Count];
	        {for(int i = 0; i < l.Count; i ++)
	        {if(l[i] == null)
	        {
	        	// A null entry stays null in the output array rather than being dropped. This
	        	// keeps indexes aligned with the source list.
	        	ReturnValue[i] = null;
	        }
	        else
	        {if(l[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
	        {
	        	// The test above compares exact runtime types with GetType(), not with "is". A
	        	// subclass of Valraria.Data.KeyFieldDefinition therefore falls through to the
	        	// plain UdfDefinition branch and loses its key field specific members,
	        	// KeyFieldSortValue among them. The branch creates the service's own
	        	// KeyFieldDefinition so the serializer emits the derived type.
	        	ReturnValue[i] = new KeyFieldDefinition();
	        	(ReturnValue[i] as KeyFieldDefinition).KeyFieldSortValue = (l[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
	        	(ReturnValue[i] as KeyFieldDefinition).CodeId = (l[i] as Valraria.Data.KeyFieldDefinition).CodeId;
	        	(ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (l[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
	        	(ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (l[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
	        	(ReturnValue[i] as KeyFieldDefinition).MaximumCharacters = (l[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
	        	(ReturnValue[i] as KeyFieldDefinition).Encrypted = (l[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
	        	(ReturnValue[i] as KeyFieldDefinition).AlternateSortValue = (l[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
	        	(ReturnValue[i] as KeyFieldDefinition).UserClass = (l[i] as Valraria.Data.KeyFieldDefinition).UserClass;
	        	(ReturnValue[i] as KeyFieldDefinition).UserInt = (l[i] as Valraria.Data.KeyFieldDefinition).UserInt;
	        	(ReturnValue[i] as KeyFieldDefinition).Items = new Option[(l[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
	        	{for(int j = 0; j < (l[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j ++)
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j] = new Option();
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].Tag = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].Tag;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].Default = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].Default;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].Inactive = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].AlternateSortValue = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].FieldValue = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].DisplayValue = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].InternalOptionListId = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].OptionListId = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].OwnerAddressBook = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].OwnerAddressBook;
	        		(ReturnValue[i] as KeyFieldDefinition).Items[j].Key = (l[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
	        	}}
	        	(ReturnValue[i] as KeyFieldDefinition).TypeId = (l[i] as Valraria.Data.KeyFieldDefinition).TypeId;
	        	(ReturnValue[i] as KeyFieldDefinition).DataType = (l[i] as Valraria.Data.KeyFieldDefinition).DataType;
	        	(ReturnValue[i] as KeyFieldDefinition).Owner = (l[i] as Valraria.Data.KeyFieldDefinition).Owner;
	        	(ReturnValue[i] as KeyFieldDefinition).Key = (l[i] as Valraria.Data.KeyFieldDefinition).Key;
	        	(ReturnValue[i] as KeyFieldDefinition).Folder = (l[i] as Valraria.Data.KeyFieldDefinition).Folder;
	        	(ReturnValue[i] as KeyFieldDefinition).FormulaStyle = (l[i] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
	        	(ReturnValue[i] as KeyFieldDefinition).YesNoStyle = (l[i] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
	        	(ReturnValue[i] as KeyFieldDefinition).SingleSelect = (l[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
	        	(ReturnValue[i] as KeyFieldDefinition).Inactive = (l[i] as Valraria.Data.KeyFieldDefinition).Inactive;
	        	(ReturnValue[i] as KeyFieldDefinition).InInactiveFolder = (l[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
	        	(ReturnValue[i] as KeyFieldDefinition).Mandatory = (l[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
	        	(ReturnValue[i] as KeyFieldDefinition).Modifiable = (l[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
	        	(ReturnValue[i] as KeyFieldDefinition).FieldName = (l[i] as Valraria.Data.KeyFieldDefinition).FieldName;
	        	(ReturnValue[i] as KeyFieldDefinition).Tag = (l[i] as Valraria.Data.KeyFieldDefinition).Tag;

	        	// Same exact-type dispatch on the typed value as in the UdfDefinition branch
	        	// further down. The two chains must be kept identical when a value type or member
	        	// is added, because each branch copies its members one by one.
	        	if((l[i] as Valraria.Data.KeyFieldDefinition).Field == null)
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = null;
	        	}
	        	else
	        	{if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).MaximumValue = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).MinimumValue = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxInteger)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxInteger)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserOrGroupKey;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).MustBeUserKey = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserKey;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).MaximumCharacters = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MaximumCharacters;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).MinimumCharacters = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MinimumCharacters;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxString)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxString)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxBoolean)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxBoolean)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).DecimalPlaces = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).DecimalPlaces;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).MaximumValue = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).MinimumValue = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxDouble)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxDouble)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).NullPossible = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).NullPossible;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).TimeValue = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).TimeValue;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).DateValue = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).DateValue;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxDateTime)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxDateTime)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).MaximumValue = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).MinimumValue = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).Value = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Value;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxLong)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxLong)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else if((l[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items = new Option[((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items.Count];
	        		{for(int j = 0; j < ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items.Count; j ++)
	        		{
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j] = new Option();
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].Tag = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].Tag;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].Default = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].Default;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].Inactive = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].Inactive;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].AlternateSortValue;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].FieldValue = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].FieldValue;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].DisplayValue = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].DisplayValue;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].InternalOptionListId;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].OptionListId = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].OptionListId;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].OwnerAddressBook;
	        			((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Items[j].Key = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Items[j].Key;
	        		}}
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Key = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Key;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListDefined = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListExclusive = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Mandatory = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).OptionListId = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).ResourceId = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Modifiable = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldLabel = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).FieldName = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
	        		((MxTable)((ReturnValue[i] as KeyFieldDefinition).Field)).Tag = ((Valraria.Data.MxTable)((l[i] as Valraria.Data.KeyFieldDefinition).Field)).Tag;
	        	}
	        	else
	        	{
	        		(ReturnValue[i] as KeyFieldDefinition).Field.Key = (l[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = (l[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = (l[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = (l[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = (l[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = (l[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = (l[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = (l[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.FieldName = (l[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
	        		(ReturnValue[i] as KeyFieldDefinition).Field.Tag = (l[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
	        	}}}
	        else
	        {
	        	// Any non-null entry that is not exactly Valraria.Data.KeyFieldDefinition is
	        	// copied as a base UdfDefinition. Only the members common to every definition are
	        	// carried over. The member list here must stay in step with the KeyFieldDefinition
	        	// branch above, minus KeyFieldSortValue, or the two shapes will drift apart.
	        	ReturnValue[i] = new UdfDefinition();
	        	// The scalar members of the definition follow, one assignment each, and every line
	        	// reads only from l[i], never from what an earlier line wrote into ReturnValue[i].
	        	// For a list holding a KeyFieldDefinition, then null, then a plain definition,
	        	// index 0 goes through the branch above, index 1 stays null and only index 2 runs
	        	// these lines. The members and their order match the KeyFieldDefinition branch, so
	        	// the two branches can be compared line by line when one of them changes.
	        	ReturnValue[i].CodeId = l[i].CodeId;
	        	// The two annual recurrence flags on this and the next line are copied separately,
	        	// exactly as read. This method neither checks that at most one of them is set nor
	        	// derives one from the other. A definition with the first true and the second
	        	// false arrives with true and false in the same two members, and any other
	        	// combination passes through the same way.
	        	ReturnValue[i].AnnuallyRecurringNoYear = l[i].AnnuallyRecurringNoYear;
	        	ReturnValue[i].AnnuallyRecurringWithYear = l[i].AnnuallyRecurringWithYear;
	        	// This is the definition's own MaximumCharacters. MxString carries a member of the
	        	// same name on its Field, copied in the MxString branch below. The two are never
	        	// compared or reconciled here, so a client may receive different limits at the two
	        	// levels and has to choose which one to apply.
	        	ReturnValue[i].MaximumCharacters = l[i].MaximumCharacters;
	        	// Encrypted is passed through as a plain member and the method does not act on it.
	        	// No value on this definition, its Items or its Field is transformed, whatever
	        	// this member holds.
	        	ReturnValue[i].Encrypted = l[i].Encrypted;
	        	// This is the definition-level AlternateSortValue. Each Option also has its own
	        	// AlternateSortValue, copied in the Items loop below. Neither value is used here
	        	// to reorder anything: definitions stay in list order and options stay in Items
	        	// order.
	        	ReturnValue[i].AlternateSortValue = l[i].AlternateSortValue;
	        	// UserClass and UserInt on the next line are carried over unchanged. This method
	        	// gives them no meaning, places no range limit on them and does not use them to
	        	// pick a branch.
	        	ReturnValue[i].UserClass = l[i].UserClass;
	        	ReturnValue[i].UserInt = l[i].UserInt;
	        	// The definition's own option list is copied element by element into new Option
	        	// objects. The result shares no references with the library objects. An empty
	        	// Items list gives a zero-length array.
	        	ReturnValue[i].Items = new Option[l[i].Items.Count];
	        	{for(int j = 0; j < l[i].Items.Count; j ++)
	        	{
	        		// Creating the array on the line above leaves every slot null, so each slot
	        		// needs its own new Option before any member can be set on it. Without this
	        		// line the first member assignment would hit a null element and throw. Each
	        		// Option is built from the source element at the same index j, so option order
	        		// is kept exactly: source options A, B and C become output options 0, 1 and 2
	        		// in that order.
	        		ReturnValue[i].Items[j] = new Option();
	        		// The ten option members copied here are the same ten, in the same order, as
	        		// in the Items loop of the KeyFieldDefinition branch and in both MxTable
	        		// loops. A member added to Option has to be added to all four loops, or it
	        		// will appear in some parts of a response and be missing from others.
	        		ReturnValue[i].Items[j].Tag = l[i].Items[j].Tag;
	        		// Default is copied per option without any check across the list. Zero, one or
	        		// several options marked as default all come through exactly as the library
	        		// reported them.
	        		ReturnValue[i].Items[j].Default = l[i].Items[j].Default;
	        		// Inactive options are not filtered out. Every source option gets an output
	        		// slot, so the output length always equals Items.Count, even when some or all
	        		// of the options are inactive.
	        		ReturnValue[i].Items[j].Inactive = l[i].Items[j].Inactive;
	        		// The option's own sort value is copied but not applied. The position j of the
	        		// option in the output comes from the source order alone.
	        		ReturnValue[i].Items[j].AlternateSortValue = l[i].Items[j].AlternateSortValue;
	        		// FieldValue and DisplayValue on the next line are copied independently.
	        		// Neither is derived from or checked against the other, so whatever each one
	        		// holds is sent as it is.
	        		ReturnValue[i].Items[j].FieldValue = l[i].Items[j].FieldValue;
	        		ReturnValue[i].Items[j].DisplayValue = l[i].Items[j].DisplayValue;
	        		// Both option list identifiers on this and the next line are kept as read.
	        		// They are not compared with each other, nor with the OptionListId on the
	        		// definition's Field.
	        		ReturnValue[i].Items[j].InternalOptionListId = l[i].Items[j].InternalOptionListId;
	        		ReturnValue[i].Items[j].OptionListId = l[i].Items[j].OptionListId;
	        		// OwnerAddressBook is copied per option. Nothing here groups options by owner
	        		// or checks that they share one.
	        		ReturnValue[i].Items[j].OwnerAddressBook = l[i].Items[j].OwnerAddressBook;
	        		// Key is the last option member copied. When the loop ends, every slot from 0
	        		// to Items.Count minus 1 holds a new Option, so Items never contains a null
	        		// element. This differs from the outer ReturnValue array, where null entries
	        		// are kept.
	        		ReturnValue[i].Items[j].Key = l[i].Items[j].Key;
	        	}}
	        	// TypeId and DataType on the next line are copied but play no part in choosing how
	        	// Field is rebuilt below. The Field branch is picked from the runtime type of the
	        	// Field object, never from these two members. A definition whose Field is a
	        	// Valraria.Data.MxString therefore always takes the MxString branch, whatever
	        	// DataType holds.
	        	ReturnValue[i].TypeId = l[i].TypeId;
	        	ReturnValue[i].DataType = l[i].DataType;
	        	// Owner, Key and Folder are copied as read. The method looks nothing up by them:
	        	// sKeyFieldListKey alone selected the list, and these keys only describe each
	        	// entry in it.
	        	ReturnValue[i].Owner = l[i].Owner;
	        	ReturnValue[i].Key = l[i].Key;
	        	ReturnValue[i].Folder = l[i].Folder;
	        	// FormulaStyle, YesNoStyle and SingleSelect are copied independently. The Field
	        	// branch chosen below does not depend on them, so a definition with YesNoStyle set
	        	// still gets whatever Field type the library attached.
	        	ReturnValue[i].FormulaStyle = l[i].FormulaStyle;
	        	ReturnValue[i].YesNoStyle = l[i].YesNoStyle;
	        	ReturnValue[i].SingleSelect = l[i].SingleSelect;
	        	// Inactive and InInactiveFolder are copied separately and not combined. A
	        	// definition that is active itself but sits in an inactive folder keeps both
	        	// values exactly as reported, and it is still included in the output at its index.
	        	ReturnValue[i].Inactive = l[i].Inactive;
	        	ReturnValue[i].InInactiveFolder = l[i].InInactiveFolder;
	        	// Mandatory and Modifiable on the next line exist at the definition level and also
	        	// on the typed Field, and each level is copied from its own source object. Nothing
	        	// here makes the two levels agree, so a client that needs one answer has to decide
	        	// which level to read.
	        	ReturnValue[i].Mandatory = l[i].Mandatory;
	        	ReturnValue[i].Modifiable = l[i].Modifiable;
	        	// FieldName also appears on the Field. The two copies come from different source
	        	// objects and are not checked against each other.
	        	ReturnValue[i].FieldName = l[i].FieldName;
	        	// Tag is the last definition-level member. Only Field remains to be copied after
	        	// it, and how it is copied depends on the runtime type of l[i].Field.
	        	ReturnValue[i].Tag = l[i].Tag;

	        	// A null Field is passed through as null rather than replaced with an empty
	        	// object, so callers must handle a definition without a typed value. The typed
	        	// branches below again match exact types only. A subclass of, for example,
	        	// Valraria.Data.MxInteger does not enter the MxInteger branch.
	        	if(l[i].Field == null)
	        	{
	        		// The null test has to come before any GetType call. Calling GetType on a null
	        		// Field would throw a NullReferenceException, and the catch below handles only
	        		// MxException.
	        		ReturnValue[i].Field = null;
	        	}
	        	else
	        	{if(l[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
	        	{
	        		// Integer field: the value and its minimum and maximum limits are copied along
	        		// with the members common to every field type.
	        		ReturnValue[i].Field = new MxInteger();
	        		((MxInteger)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxInteger)(l[i].Field)).Value;
	        		((MxInteger)((ReturnValue[i].Field))).MaximumValue = ((Valraria.Data.MxInteger)(l[i].Field)).MaximumValue;
	        		((MxInteger)((ReturnValue[i].Field))).MinimumValue = ((Valraria.Data.MxInteger)(l[i].Field)).MinimumValue;
	        		((MxInteger)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxInteger)(l[i].Field)).Key;
	        		((MxInteger)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxInteger)(l[i].Field)).OptionListDefined;
	        		((MxInteger)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxInteger)(l[i].Field)).OptionListExclusive;
	        		((MxInteger)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxInteger)(l[i].Field)).Mandatory;
	        		((MxInteger)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxInteger)(l[i].Field)).OptionListId;
	        		((MxInteger)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxInteger)(l[i].Field)).ResourceId;
	        		((MxInteger)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxInteger)(l[i].Field)).Modifiable;
	        		((MxInteger)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxInteger)(l[i].Field)).FieldLabel;
	        		((MxInteger)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxInteger)(l[i].Field)).FieldName;
	        		((MxInteger)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxInteger)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxString))
	        	{
	        		// String field: the character limits and the user or group key restrictions
	        		// are copied along with the common members.
	        		ReturnValue[i].Field = new MxString();
	        		((MxString)((ReturnValue[i].Field))).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(l[i].Field)).MustBeUserOrGroupKey;
	        		((MxString)((ReturnValue[i].Field))).MustBeUserKey = ((Valraria.Data.MxString)(l[i].Field)).MustBeUserKey;
	        		((MxString)((ReturnValue[i].Field))).MaximumCharacters = ((Valraria.Data.MxString)(l[i].Field)).MaximumCharacters;
	        		((MxString)((ReturnValue[i].Field))).MinimumCharacters = ((Valraria.Data.MxString)(l[i].Field)).MinimumCharacters;
	        		((MxString)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxString)(l[i].Field)).Value;
	        		((MxString)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxString)(l[i].Field)).Key;
	        		((MxString)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxString)(l[i].Field)).OptionListDefined;
	        		((MxString)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxString)(l[i].Field)).OptionListExclusive;
	        		((MxString)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxString)(l[i].Field)).Mandatory;
	        		((MxString)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxString)(l[i].Field)).OptionListId;
	        		((MxString)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxString)(l[i].Field)).ResourceId;
	        		((MxString)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxString)(l[i].Field)).Modifiable;
	        		((MxString)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxString)(l[i].Field)).FieldLabel;
	        		((MxString)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxString)(l[i].Field)).FieldName;
	        		((MxString)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxString)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
	        	{
	        		// Boolean field: only the value is type specific. The rest are the common
	        		// members.
	        		ReturnValue[i].Field = new MxBoolean();
	        		((MxBoolean)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxBoolean)(l[i].Field)).Value;
	        		((MxBoolean)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxBoolean)(l[i].Field)).Key;
	        		((MxBoolean)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxBoolean)(l[i].Field)).OptionListDefined;
	        		((MxBoolean)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxBoolean)(l[i].Field)).OptionListExclusive;
	        		((MxBoolean)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxBoolean)(l[i].Field)).Mandatory;
	        		((MxBoolean)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxBoolean)(l[i].Field)).OptionListId;
	        		((MxBoolean)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxBoolean)(l[i].Field)).ResourceId;
	        		((MxBoolean)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxBoolean)(l[i].Field)).Modifiable;
	        		((MxBoolean)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxBoolean)(l[i].Field)).FieldLabel;
	        		((MxBoolean)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxBoolean)(l[i].Field)).FieldName;
	        		((MxBoolean)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxBoolean)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
	        	{
	        		// Double field: the decimal places, the limits and the value are copied along
	        		// with the common members.
	        		ReturnValue[i].Field = new MxDouble();
	        		((MxDouble)((ReturnValue[i].Field))).DecimalPlaces = ((Valraria.Data.MxDouble)(l[i].Field)).DecimalPlaces;
	        		((MxDouble)((ReturnValue[i].Field))).MaximumValue = ((Valraria.Data.MxDouble)(l[i].Field)).MaximumValue;
	        		((MxDouble)((ReturnValue[i].Field))).MinimumValue = ((Valraria.Data.MxDouble)(l[i].Field)).MinimumValue;
	        		((MxDouble)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxDouble)(l[i].Field)).Value;
	        		((MxDouble)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxDouble)(l[i].Field)).Key;
	        		((MxDouble)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxDouble)(l[i].Field)).OptionListDefined;
	        		((MxDouble)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxDouble)(l[i].Field)).OptionListExclusive;
	        		((MxDouble)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxDouble)(l[i].Field)).Mandatory;
	        		((MxDouble)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxDouble)(l[i].Field)).OptionListId;
	        		((MxDouble)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxDouble)(l[i].Field)).ResourceId;
	        		((MxDouble)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxDouble)(l[i].Field)).Modifiable;
	        		((MxDouble)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxDouble)(l[i].Field)).FieldLabel;
	        		((MxDouble)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxDouble)(l[i].Field)).FieldName;
	        		((MxDouble)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxDouble)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
	        	{
	        		// The three pattern members are read from the static members of
	        		// Valraria.Data.MxDateTime, not from the source instance. Every date/time
	        		// field in a response therefore carries the same patterns, whatever field they
	        		// came from.
	        		ReturnValue[i].Field = new MxDateTime();
	        		((MxDateTime)((ReturnValue[i].Field))).NullPossible = ((Valraria.Data.MxDateTime)(l[i].Field)).NullPossible;
	        		((MxDateTime)((ReturnValue[i].Field))).TimeValue = ((Valraria.Data.MxDateTime)(l[i].Field)).TimeValue;
	        		((MxDateTime)((ReturnValue[i].Field))).DateValue = ((Valraria.Data.MxDateTime)(l[i].Field)).DateValue;
	        		((MxDateTime)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxDateTime)(l[i].Field)).Value;
	        		((MxDateTime)((ReturnValue[i].Field))).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
	        		((MxDateTime)((ReturnValue[i].Field))).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
	        		((MxDateTime)((ReturnValue[i].Field))).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
	        		((MxDateTime)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxDateTime)(l[i].Field)).Key;
	        		((MxDateTime)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxDateTime)(l[i].Field)).OptionListDefined;
	        		((MxDateTime)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxDateTime)(l[i].Field)).OptionListExclusive;
	        		((MxDateTime)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxDateTime)(l[i].Field)).Mandatory;
	        		((MxDateTime)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxDateTime)(l[i].Field)).OptionListId;
	        		((MxDateTime)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxDateTime)(l[i].Field)).ResourceId;
	        		((MxDateTime)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxDateTime)(l[i].Field)).Modifiable;
	        		((MxDateTime)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxDateTime)(l[i].Field)).FieldLabel;
	        		((MxDateTime)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxDateTime)(l[i].Field)).FieldName;
	        		((MxDateTime)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxDateTime)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxLong))
	        	{
	        		// Long field: the value and its minimum and maximum limits are copied along
	        		// with the common members.
	        		ReturnValue[i].Field = new MxLong();
	        		((MxLong)((ReturnValue[i].Field))).MaximumValue = ((Valraria.Data.MxLong)(l[i].Field)).MaximumValue;
	        		((MxLong)((ReturnValue[i].Field))).MinimumValue = ((Valraria.Data.MxLong)(l[i].Field)).MinimumValue;
	        		((MxLong)((ReturnValue[i].Field))).Value = ((Valraria.Data.MxLong)(l[i].Field)).Value;
	        		((MxLong)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxLong)(l[i].Field)).Key;
	        		((MxLong)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxLong)(l[i].Field)).OptionListDefined;
	        		((MxLong)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxLong)(l[i].Field)).OptionListExclusive;
	        		((MxLong)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxLong)(l[i].Field)).Mandatory;
	        		((MxLong)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxLong)(l[i].Field)).OptionListId;
	        		((MxLong)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxLong)(l[i].Field)).ResourceId;
	        		((MxLong)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxLong)(l[i].Field)).Modifiable;
	        		((MxLong)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxLong)(l[i].Field)).FieldLabel;
	        		((MxLong)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxLong)(l[i].Field)).FieldName;
	        		((MxLong)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxLong)(l[i].Field)).Tag;
	        	}
	        	else if(l[i].Field.GetType() == typeof(Valraria.Data.MxTable))
	        	{
	        		// Table options are copied into a new Option array sized from Items.Count. A
	        		// table with no options yields an empty array, not null. The per-option
	        		// members copied here match those copied for the definition's own Items list.
	        		ReturnValue[i].Field = new MxTable();
	        		((MxTable)((ReturnValue[i].Field))).Items = new Option[((Valraria.Data.MxTable)(l[i].Field)).Items.Count];
	        		{for(int j = 0; j < ((Valraria.Data.MxTable)(l[i].Field)).Items.Count; j ++)
	        		{
	        			((MxTable)((ReturnValue[i].Field))).Items[j] = new Option();
	        			((MxTable)((ReturnValue[i].Field))).Items[j].Tag = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].Tag;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].Default = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].Default;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].Inactive = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].Inactive;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].AlternateSortValue;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].FieldValue = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].FieldValue;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].DisplayValue = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].DisplayValue;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].InternalOptionListId;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].OptionListId = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].OptionListId;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].OwnerAddressBook;
	        			((MxTable)((ReturnValue[i].Field))).Items[j].Key = ((Valraria.Data.MxTable)(l[i].Field)).Items[j].Key;
	        		}}
	        		((MxTable)((ReturnValue[i].Field))).Key = ((Valraria.Data.MxTable)(l[i].Field)).Key;
	        		((MxTable)((ReturnValue[i].Field))).OptionListDefined = ((Valraria.Data.MxTable)(l[i].Field)).OptionListDefined;
	        		((MxTable)((ReturnValue[i].Field))).OptionListExclusive = ((Valraria.Data.MxTable)(l[i].Field)).OptionListExclusive;
	        		((MxTable)((ReturnValue[i].Field))).Mandatory = ((Valraria.Data.MxTable)(l[i].Field)).Mandatory;
	        		((MxTable)((ReturnValue[i].Field))).OptionListId = ((Valraria.Data.MxTable)(l[i].Field)).OptionListId;
	        		((MxTable)((ReturnValue[i].Field))).ResourceId = ((Valraria.Data.MxTable)(l[i].Field)).ResourceId;
	        		((MxTable)((ReturnValue[i].Field))).Modifiable = ((Valraria.Data.MxTable)(l[i].Field)).Modifiable;
	        		((MxTable)((ReturnValue[i].Field))).FieldLabel = ((Valraria.Data.MxTable)(l[i].Field)).FieldLabel;
	        		((MxTable)((ReturnValue[i].Field))).FieldName = ((Valraria.Data.MxTable)(l[i].Field)).FieldName;
	        		((MxTable)((ReturnValue[i].Field))).Tag = ((Valraria.Data.MxTable)(l[i].Field)).Tag;
	        	}
	        	else
	        	{
	        		// This branch is reached when Field is not null and its runtime type is none
	        		// of the seven types tested above. For example, a Field whose type derives
	        		// from Valraria.Data.MxInteger fails all seven equality tests and ends here,
	        		// so its Value, MinimumValue and MaximumValue are not carried over. Unlike
	        		// every other branch this one creates no new Field object. The ten common
	        		// members are written onto whatever Field the freshly created UdfDefinition
	        		// already holds.
	        		ReturnValue[i].Field.Key = l[i].Field.Key;
	        		// OptionListDefined and OptionListExclusive on the next line are copied as two
	        		// separate flags. There is no check that one implies the other.
	        		ReturnValue[i].Field.OptionListDefined = l[i].Field.OptionListDefined;
	        		ReturnValue[i].Field.OptionListExclusive = l[i].Field.OptionListExclusive;
	        		// This is the Field-level Mandatory. It is separate from the definition-level
	        		// Mandatory copied before the Field dispatch, and it is not compared with it.
	        		ReturnValue[i].Field.Mandatory = l[i].Field.Mandatory;
	        		// OptionListId and ResourceId on the next line are copied as read. No option
	        		// list or resource is looked up from them here.
	        		ReturnValue[i].Field.OptionListId = l[i].Field.OptionListId;
	        		ReturnValue[i].Field.ResourceId = l[i].Field.ResourceId;
	        		ReturnValue[i].Field.Modifiable = l[i].Field.Modifiable;
	        		ReturnValue[i].Field.FieldLabel = l[i].Field.FieldLabel;
	        		ReturnValue[i].Field.FieldName = l[i].Field.FieldName;
	        		// Tag ends the common member list, which is the same list in the same order at
	        		// the end of every Field branch. Adding a member common to all field types
	        		// means adding it to all sixteen Field branches in this method: the eight in
	        		// the KeyFieldDefinition branch, this one and its seven siblings.
	        		ReturnValue[i].Field.Tag = l[i].Field.Tag;
	        	}}}
	        }}}

	    }
	    catch(Valraria.Data.MxException mEx)
	    {
	        // A library error turns into a false result instead of a SOAP fault. The caller must
	        // check the return value and errMsg, not rely on an exception.
	        result = false;
	        // errMsg is created only here, so a non-null errMsg always goes together with a false
	        // result. The catch leaves ReturnValue as it stands and does not replace or clear it.
	        errMsg = new ErrorMessage();
	        // Both the detail and the message come straight from the MxException, so whatever text
	        // the library puts there is sent to the client.
	        errMsg.Detail = mEx.ErrorDetail;
	        // Message is set after Detail, but both are plain reads from the exception, so their
	        // order does not matter. Neither one is trimmed, translated or checked for null here,
	        // so a null on the exception becomes a null member on errMsg.
	        errMsg.Message = mEx.ErrorMessage;
	    }
	    
        // On success ReturnValue holds one element per list entry. On failure it holds whatever
        // had been built before the exception.
        return result;
    }
}
