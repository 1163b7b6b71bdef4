/*
 * Takes an array of UdfDefinition objects from the caller and copies a few properties of each into
 * a Valraria.Data.UdfDefinitionList. It passes that list to UdfAccess.PropagateInactiveFolders,
 * then rebuilds every array slot from what the list holds after the call. Data moves in two copy
 * passes around that one engine call. Inbound, it sends a small subset of definition properties
 * plus the Value and Tag of a modifiable Field; outbound, it returns the full set of definition,
 * option and field properties. The two passes are tied together only by position, so list entry i
 * is written back to slot i of the array the caller passed by ref. The UdfAccess object is created
 * for this request from the address book master and the login string. An MxException anywhere in
 * the work makes the method return false and is reported through the out ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Web service methods related to accessing data .
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

/// <summary>
/// Returns true when the engine call and the write-back finish, and false when an MxException is
/// caught. In both cases errMsg is assigned, and it is null on success. baseUdfList is both input
/// and output: its elements are replaced in place with new objects, and the array itself is never
/// reassigned, so its length never changes. Example: a caller sending three definitions gets back
/// the same three-slot array, each slot holding a fresh UdfDefinition or KeyFieldDefinition built
/// from the engine list after the call.
/// </summary>
[WebMethod]
    public Boolean UdfAccessPropagateInactiveFolders(String sLoginString, ref UdfDefinition[] baseUdfList, out ErrorMessage errMsg)
    {
        // Starts true and is cleared only in the MxException handler, so any path that reaches the
        // return without passing through that handler reports success.
        Boolean bSuccess = true;

        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null here means a successful call hands back no error object; only the catch block
        // replaces it.
        errMsg = null;
    
        // The try covers the access setup, both copy passes and the engine call. Only MxException
        // is caught. Other exceptions, such as the NullReferenceException from a null array or a
        // null element, propagate out of the web method instead of becoming an ErrorMessage.
        try
	    {
            // The address book master comes from a method on this class. Here it is used only to
            // open a UdfAccess for the caller's login string, and the reference is not kept after
            // this request.
            AddressBookMaster aBM = GetAddressBookMaster();
            // The access object is bound to sLoginString and lives only for this request; the
            // propagation below goes through it.
            UdfAccess udfAccess = aBM.CreateUdfAccess(sLoginString);
		    // The flag is set on the access object before PropagateInactiveFolders runs, so the
		    // engine call below sees it switched off.
		    udfAccess.PopulateFieldLabels = false;
            // The engine-side working list. It starts empty and gets exactly one entry per input
            // element, in input order, which is what lets the write-back pass match list position
            // i to array slot i.
            Valraria.Data.UdfDefinitionList e = new Valraria.Data.UdfDefinitionList();

            // A null baseUdfList or a null element makes this loop throw, and that exception is
            // not an MxException. An empty array gives an empty list: the engine call still runs
            // and the write-back loop does nothing.
            foreach (UdfDefinition t in baseUdfList)
            {
                // Reset for each element; the zero is overwritten at once by the index that Add
                // returns.
                int eIndex = 0;
                // Each element gets a new engine definition whatever its wire type, so a
                // KeyFieldDefinition sent by the caller enters the list as a plain
                // Valraria.Data.UdfDefinition. The list starts empty and one entry is added per
                // pass, so the returned index follows the loop count: the third input element
                // lands at index 2.
                eIndex = e.Add(new Valraria.Data.UdfDefinition());
                // Only UserClass, UserInt, Inactive, InInactiveFolder, Mandatory, Tag, Key and
                // Folder are copied at the definition level. Properties such as FieldName,
                // DataType, Items, CodeId and Modifiable stay at the defaults of the new engine
                // object. A property must be added here for the engine call to see the caller's
                // value.
                e[eIndex].UserClass = t.UserClass;
                e[eIndex].UserInt = t.UserInt;
                // Both inactive flags go in as the caller set them. The outbound pass reads the
                // engine entry's values for them back, so any change the call makes shows up in
                // the returned array.
                e[eIndex].Inactive = t.Inactive;
                e[eIndex].InInactiveFolder = t.InInactiveFolder;
                // Mandatory on the definition is sent; the field's own Mandatory is not, although
                // the outbound pass returns both.
                e[eIndex].Mandatory = t.Mandatory;
                // Tag on the definition is separate from Tag on its Field. Both are sent, but the
                // field's Tag only inside the Modifiable check below.
                e[eIndex].Tag = t.Tag;
                // Key and Folder pass straight through to the engine entry and are copied back
                // from it in the outbound pass.
                e[eIndex].Key = t.Key;
                e[eIndex].Folder = t.Folder;
  			    // The check reads Modifiable from the incoming t.Field. When it is false, no value
  			    // or Tag from the caller's field is carried over. The engine then works with the
  			    // defaults of the new object for that field.
  			    if (t.Field.Modifiable)  
				    { 
					     // The field's runtime type is compared exactly with GetType(), so a
					     // subclass of one of these wire types matches none of the typed branches.
					     // Each typed branch builds a matching Valraria.Data field and copies only
					     // Value and Tag. Settings such as MinimumValue, MaximumCharacters or
					     // DecimalPlaces are not sent.
					     if (t.Field.GetType() == typeof(MxInteger)) 
					     {     
						     // A new engine integer field is placed on the new definition. Value
						     // and Tag are then copied with casts on both sides, which hold
						     // because this branch was chosen on the exact type.
						     e[eIndex].Field = new Valraria.Data.MxInteger();
						     ((Valraria.Data.MxInteger)e[eIndex].Field).Value = ((MxInteger)t.Field).Value;
							 ((Valraria.Data.MxInteger)e[eIndex].Field).Tag = ((MxInteger)t.Field).Tag;
					     }
					     else if (t.Field.GetType() == typeof(MxString))
					     {
					         // For strings, Tag is always copied, but Value only when it is not
					         // null.
					         e[eIndex].Field = new Valraria.Data.MxString();
					         // A null string value from the caller is skipped, so the engine field
					         // keeps the value of a freshly constructed MxString instead of being
					         // set to null. The outbound pass, by contrast, copies a null Value
					         // back as null.
					         if (((MxString)t.Field).Value != null) ((Valraria.Data.MxString)e[eIndex].Field).Value = ((MxString)t.Field).Value;
							 ((Valraria.Data.MxString)e[eIndex].Field).Tag = ((MxString)t.Field).Tag;
						 }
						 else if (t.Field.GetType() == typeof(MxBoolean))
	 				     {
						     // The boolean branch copies Value and Tag with no null check, like
						     // the integer branch.
						     e[eIndex].Field = new Valraria.Data.MxBoolean();
						     ((Valraria.Data.MxBoolean)e[eIndex].Field).Value = ((MxBoolean)t.Field).Value;
							 ((Valraria.Data.MxBoolean)e[eIndex].Field).Tag = ((MxBoolean)t.Field).Tag;
						}
						 else if (t.Field.GetType() == typeof(MxDouble))
						 {
						     // Doubles follow the same pattern: a new engine field, then Value and
						     // Tag.
						     e[eIndex].Field = new Valraria.Data.MxDouble();
						     ((Valraria.Data.MxDouble)e[eIndex].Field).Value = ((MxDouble)t.Field).Value;
							 ((Valraria.Data.MxDouble)e[eIndex].Field).Tag = ((MxDouble)t.Field).Tag;
						}
						 else if (t.Field.GetType() == typeof(MxDateTime))
						 {
						     // Date-time fields carry three value properties. Each is copied
						     // separately and only when it is not null, and Tag is copied in all
						     // cases.
						     e[eIndex].Field = new Valraria.Data.MxDateTime();
						     // TimeValue is set first, then DateValue, then Value. A property the
						     // caller left null keeps the default of the new engine object.
						     // Example: a caller that sends only DateValue gives the engine a
						     // field with that date, while the time and combined value stay at
						     // their constructed defaults.
						     if (((MxDateTime)t.Field).TimeValue != null) ((Valraria.Data.MxDateTime)e[eIndex].Field).TimeValue = ((MxDateTime)t.Field).TimeValue;
						     // DateValue follows TimeValue; a null date leaves the engine default
						     // in place.
						     if (((MxDateTime)t.Field).DateValue != null) ((Valraria.Data.MxDateTime)e[eIndex].Field).DateValue = ((MxDateTime)t.Field).DateValue;
						     // Value is set last of the three, after the separate time and date
						     // parts.
						     if (((MxDateTime)t.Field).Value != null) ((Valraria.Data.MxDateTime)e[eIndex].Field).Value = ((MxDateTime)t.Field).Value;
							 ((Valraria.Data.MxDateTime)e[eIndex].Field).Tag = ((MxDateTime)t.Field).Tag;
						}
					    else if (t.Field.GetType() == typeof(MxLong))
					    {
						     // Long fields follow the integer pattern: Value and Tag only.
						     e[eIndex].Field = new Valraria.Data.MxLong();
						     ((Valraria.Data.MxLong)e[eIndex].Field).Value = ((MxLong)t.Field).Value;
							 ((Valraria.Data.MxLong)e[eIndex].Field).Tag = ((MxLong)t.Field).Tag;
					    }
					    else if (t.Field.GetType() == typeof(MxTable))
					    {
						     // For tables only Tag is sent, and the caller's table items are not
						     // copied into the engine field. The outbound pass rebuilds Items from
						     // the engine table instead.
						     e[eIndex].Field = new Valraria.Data.MxTable();
							 ((Valraria.Data.MxTable)e[eIndex].Field).Tag = ((MxTable)t.Field).Tag;
					    }
						else
						{
							((Valraria.Data.MxField)e[eIndex].Field).Tag = t.Field.Tag;
						}
				    }
            }
            // The one engine operation. It receives the filled list and works on it; no return
            // value is read, and everything the caller gets back comes from reading e after this
            // line. An MxException thrown here skips the write-back, so the array keeps the
            // objects the caller sent.
            udfAccess.PropagateInactiveFolders(e); 
		{					
			// Walks the list after the call by position and overwrites slot i of the caller's
			// array, so list order must still match input order. The bound is e.Count, not the
			// array length; if the list is shorter than the array, the slots past its end keep the
			// caller's objects.
			for (int i=0; i < e.Count; i++) 
			{ 
			   // A null list entry becomes a null slot rather than a new, empty definition.
			   if (e[i] == null)
			   {
			      // The slot is cleared, so the caller sees null at this position in the returned
			      // array.
			      baseUdfList[i] = null;
			   }
			   else
			   {
    			 // The exact engine type picks the output type. A Valraria.Data.KeyFieldDefinition
    			 // becomes a wire KeyFieldDefinition with its KeyFieldSortValue; anything else
    			 // becomes a plain wire UdfDefinition. The inbound pass adds only plain engine
    			 // definitions, so this branch runs only for entries that are KeyFieldDefinition
    			 // objects after the engine call.
    			 if (e[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) 
    			 {  // Start of (e[i].GetType() == typeof...
                       // A new wire object replaces the caller's element. Each property is then
                       // copied from the engine entry through repeated as-casts, which cannot
                       // yield null here because the type was just checked exactly. The outbound
                       // copy is much wider than the inbound one: it adds KeyFieldSortValue,
                       // CodeId, the recurrence flags, MaximumCharacters, Encrypted, sort values,
                       // the option Items, type and owner data, the style flags, Modifiable,
                       // FieldName and the Field itself.
                       baseUdfList[i] = new KeyFieldDefinition();
                       (baseUdfList[i] as KeyFieldDefinition).KeyFieldSortValue = (e[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                       (baseUdfList[i] as KeyFieldDefinition).CodeId = (e[i] as Valraria.Data.KeyFieldDefinition).CodeId;
                       (baseUdfList[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (e[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                       (baseUdfList[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (e[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                       (baseUdfList[i] as KeyFieldDefinition).MaximumCharacters = (e[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                       (baseUdfList[i] as KeyFieldDefinition).Encrypted = (e[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
                       (baseUdfList[i] as KeyFieldDefinition).AlternateSortValue = (e[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                       (baseUdfList[i] as KeyFieldDefinition).UserClass = (e[i] as Valraria.Data.KeyFieldDefinition).UserClass;
                       (baseUdfList[i] as KeyFieldDefinition).UserInt = (e[i] as Valraria.Data.KeyFieldDefinition).UserInt;
              				(baseUdfList[i] as KeyFieldDefinition).Items = new Option[(e[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
				                // Items is copied element by element into a new Option array sized
				                // to the engine list's Count, so an empty list gives an empty
				                // array, not null. OwnerAddressBook and Key are read through casts
				                // to MxAbObject and MxObject. An item that is not of those types
				                // throws InvalidCastException, which the MxException handler does
				                // not catch.
				                for (int j=0; j < (e[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++) 
				                { 
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j] = new Option();
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].Tag = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].Tag;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].Default = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].Default;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].Inactive = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].AlternateSortValue = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].FieldValue = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].DisplayValue = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].InternalOptionListId = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].OptionListId = (e[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)(e[i] as Valraria.Data.KeyFieldDefinition).Items[j]).OwnerAddressBook;
					                 (baseUdfList[i] as KeyFieldDefinition).Items[j].Key = ((Valraria.Data.MxObject)(e[i] as Valraria.Data.KeyFieldDefinition).Items[j]).Key;
									}
                       (baseUdfList[i] as KeyFieldDefinition).TypeId = (e[i] as Valraria.Data.KeyFieldDefinition).TypeId;
                       (baseUdfList[i] as KeyFieldDefinition).DataType = (e[i] as Valraria.Data.KeyFieldDefinition).DataType;
                       (baseUdfList[i] as KeyFieldDefinition).Owner = (e[i] as Valraria.Data.KeyFieldDefinition).Owner;
                       (baseUdfList[i] as KeyFieldDefinition).Key = (e[i] as Valraria.Data.KeyFieldDefinition).Key;
                       (baseUdfList[i] as KeyFieldDefinition).Folder = (e[i] as Valraria.Data.KeyFieldDefinition).Folder;
                       (baseUdfList[i] as KeyFieldDefinition).FormulaStyle = (e[i] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
                       (baseUdfList[i] as KeyFieldDefinition).YesNoStyle = (e[i] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
                       (baseUdfList[i] as KeyFieldDefinition).SingleSelect = (e[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                       (baseUdfList[i] as KeyFieldDefinition).Inactive = (e[i] as Valraria.Data.KeyFieldDefinition).Inactive;
                       (baseUdfList[i] as KeyFieldDefinition).InInactiveFolder = (e[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                       (baseUdfList[i] as KeyFieldDefinition).Mandatory = (e[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
                       (baseUdfList[i] as KeyFieldDefinition).Modifiable = (e[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
                       (baseUdfList[i] as KeyFieldDefinition).FieldName = (e[i] as Valraria.Data.KeyFieldDefinition).FieldName;
                       (baseUdfList[i] as KeyFieldDefinition).Tag = (e[i] as Valraria.Data.KeyFieldDefinition).Tag;
				       // A missing engine field is returned as null. Otherwise the exact type of
				       // the engine field selects one of seven branches, each of which builds a
				       // new wire field of the same kind.
				       if ((e[i] as Valraria.Data.KeyFieldDefinition).Field == null) 
				       { 
				         (baseUdfList[i] as KeyFieldDefinition).Field = null; 
				       } 
				       else  
				       { 
					    // Each branch first copies the type's own settings: the value, limits,
					    // character counts, decimal places, date patterns or table items. It then
					    // copies the ten properties every MxField shares: Key, OptionListDefined,
					    // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
					    // FieldLabel, FieldName and Tag. A new field kind needs its own branch
					    // both here and in the plain-definition pass below.
					    if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxInteger();
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxInteger)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxString();
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxString)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxBoolean();
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxBoolean)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxDouble();
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(e[i] as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxDouble)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxDateTime();
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(e[i] as Valraria.Data.KeyFieldDefinition).Field).NullPossible; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(e[i] as Valraria.Data.KeyFieldDefinition).Field).TimeValue; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(e[i] as Valraria.Data.KeyFieldDefinition).Field).DateValue; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxDateTime)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxLong();
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(e[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Value; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxLong)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else if ((e[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable)) 
					    {
					        (baseUdfList[i] as KeyFieldDefinition).Field = new MxTable();
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items.Count]; 
						    // Table items get the same per-option copy as the definition's Items,
						    // including the casts to MxAbObject and MxObject for OwnerAddressBook
						    // and Key. The new Option array has exactly Count slots, each filled
						    // in order.
						    for (int j=0; j < ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items.Count; j++) 
						    { 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j] = new Option(); 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].Tag = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].Tag; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].Default = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].Default; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].Inactive = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].Inactive; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].AlternateSortValue; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].FieldValue; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].DisplayValue; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].InternalOptionListId; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j].OptionListId; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j]).OwnerAddressBook; 
							    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Items[j]).Key; 
						    } 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						    ((MxTable)(baseUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					    }
					    else 
					    {
						    (baseUdfList[i] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.Key = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Key; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName; 
						    (baseUdfList[i] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.MxField)(e[i] as Valraria.Data.KeyFieldDefinition).Field).Tag; 
					    }
				     }
                 }  // End of if (e[i].GetType() == typeof...
				  else 
				 { 
                        // Plain definitions are rebuilt as new wire UdfDefinition objects, with
                        // the same property set as the key-field branch minus KeyFieldSortValue.
                        // The engine entry is read directly, without the as-casts the key-field
                        // branch needs.
                        baseUdfList[i] = new UdfDefinition();
                        // CodeId and most of the scalar properties after it were not sent inbound.
                        // Their values here are whatever the engine entry holds after the call,
                        // not anything the caller supplied.
                        baseUdfList[i].CodeId = e[i].CodeId;
                        baseUdfList[i].AnnuallyRecurringNoYear = e[i].AnnuallyRecurringNoYear;
                        baseUdfList[i].AnnuallyRecurringWithYear = e[i].AnnuallyRecurringWithYear;
                        // This MaximumCharacters belongs to the definition. The string field's own
                        // MaximumCharacters is copied separately in the MxString branch below.
                        baseUdfList[i].MaximumCharacters = e[i].MaximumCharacters;
                        // Encrypted was not sent inbound; the returned flag is whatever the engine
                        // entry holds.
                        baseUdfList[i].Encrypted = e[i].Encrypted;
                        // AlternateSortValue exists on both the definition and each option, and
                        // the two are copied separately.
                        baseUdfList[i].AlternateSortValue = e[i].AlternateSortValue;
                        // UserClass and UserInt make a round trip: they went into the engine list
                        // inbound and return from it here, so the caller sees any change the
                        // engine call made.
                        baseUdfList[i].UserClass = e[i].UserClass;
                        baseUdfList[i].UserInt = e[i].UserInt;
						// The option array is sized to the engine list's Count and filled in
						// order, so Items[j] on the wire matches Items[j] in the engine list. An
						// empty list gives a zero-length array.
						baseUdfList[i].Items = new Option[e[i].Items.Count];
						// Each option is rebuilt as a new wire Option. Eight properties are copied
						// directly and two through base-type casts.
						for (int j=0; j < e[i].Items.Count; j++) 
						{ 
							// A fresh Option goes into each slot, because the array created above
							// starts with every slot null.
							baseUdfList[i].Items[j] = new Option();
							baseUdfList[i].Items[j].Tag = e[i].Items[j].Tag;
							baseUdfList[i].Items[j].Default = e[i].Items[j].Default;
							// An option's own Inactive flag is returned separately from the
							// definition's Inactive and InInactiveFolder flags.
							baseUdfList[i].Items[j].Inactive = e[i].Items[j].Inactive;
							baseUdfList[i].Items[j].AlternateSortValue = e[i].Items[j].AlternateSortValue;
							// FieldValue is copied next to DisplayValue on the following line, so
							// each option keeps both forms as the engine holds them.
							baseUdfList[i].Items[j].FieldValue = e[i].Items[j].FieldValue;
							baseUdfList[i].Items[j].DisplayValue = e[i].Items[j].DisplayValue;
							// Both option list ids, the internal one and the other one, are
							// returned as the engine holds them.
							baseUdfList[i].Items[j].InternalOptionListId = e[i].Items[j].InternalOptionListId;
							baseUdfList[i].Items[j].OptionListId = e[i].Items[j].OptionListId;
							// OwnerAddressBook is reached through a cast to MxAbObject, which
							// throws InvalidCastException if the item is not one. That exception
							// is not an MxException.
							baseUdfList[i].Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)e[i].Items[j]).OwnerAddressBook;
							// Key is read through a cast to MxObject in the same way.
							baseUdfList[i].Items[j].Key = ((Valraria.Data.MxObject)e[i].Items[j]).Key;
						} 
                        // TypeId, DataType and Owner describe the definition itself and, like
                        // CodeId, were not sent inbound.
                        baseUdfList[i].TypeId = e[i].TypeId;
                        baseUdfList[i].DataType = e[i].DataType;
                        baseUdfList[i].Owner = e[i].Owner;
                        // Key and Folder make a round trip: they were sent inbound and are copied
                        // back here from the engine entry.
                        baseUdfList[i].Key = e[i].Key;
                        baseUdfList[i].Folder = e[i].Folder;
                        // The three style flags, FormulaStyle, YesNoStyle and SingleSelect, come
                        // from the engine entry only.
                        baseUdfList[i].FormulaStyle = e[i].FormulaStyle;
                        baseUdfList[i].YesNoStyle = e[i].YesNoStyle;
                        baseUdfList[i].SingleSelect = e[i].SingleSelect;
                        // The two inactive flags are read back after PropagateInactiveFolders, so
                        // they carry any change that call made to the list entry.
                        baseUdfList[i].Inactive = e[i].Inactive;
                        baseUdfList[i].InInactiveFolder = e[i].InInactiveFolder;
                        // Mandatory at the definition level makes a round trip. The field-level
                        // Mandatory is copied inside each field branch.
                        baseUdfList[i].Mandatory = e[i].Mandatory;
                        // Modifiable on the definition was not sent inbound, so this value is the
                        // one the engine entry holds.
                        baseUdfList[i].Modifiable = e[i].Modifiable;
                        // FieldName is set on the definition here and again on the field inside
                        // each typed branch, from the engine field's own FieldName.
                        baseUdfList[i].FieldName = e[i].FieldName;
                        // Tag makes a round trip like Key: it was sent inbound and is returned
                        // from the engine entry.
                        baseUdfList[i].Tag = e[i].Tag;
				        // A null engine field is returned as null. Any other field is matched by
				        // exact type against seven field kinds, the same set as in the key-field
				        // branch.
				        if (e[i].Field == null) 
				        { 
				            // The slot's Field is set to null explicitly instead of being left at
				            // whatever the UdfDefinition constructor sets.
				            baseUdfList[i].Field = null; 
				        } 
				        else  
				        { 
					    // Integer fields return Value plus MaximumValue and MinimumValue, then the
					    // ten shared MxField properties. The limits were not sent inbound, so they
					    // come from the engine field.
					    if (e[i].Field.GetType() == typeof(Valraria.Data.MxInteger)) 
					    {
					        // A new wire field replaces anything in the slot. Each property is
					        // then copied through casts that hold because the engine type was just
					        // matched exactly.
					        baseUdfList[i].Field = new MxInteger();
						    ((MxInteger)baseUdfList[i].Field).Value = ((Valraria.Data.MxInteger)e[i].Field).Value; 
						    ((MxInteger)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)e[i].Field).MaximumValue; 
						    ((MxInteger)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)e[i].Field).MinimumValue; 
						    ((MxInteger)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxInteger)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxInteger)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxInteger)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxInteger)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxInteger)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxInteger)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxInteger)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxInteger)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxInteger)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxString)) 
					    {
					        // String fields return the two key-constraint flags
					        // MustBeUserOrGroupKey and MustBeUserKey, the character limits and
					        // Value, then the shared properties. Value is copied even when it is
					        // null, unlike the inbound pass, which skipped a null string.
					        baseUdfList[i].Field = new MxString();
						    ((MxString)baseUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)e[i].Field).MustBeUserOrGroupKey; 
						    ((MxString)baseUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)e[i].Field).MustBeUserKey; 
						    ((MxString)baseUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)e[i].Field).MaximumCharacters; 
						    ((MxString)baseUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)e[i].Field).MinimumCharacters; 
						    ((MxString)baseUdfList[i].Field).Value = ((Valraria.Data.MxString)e[i].Field).Value; 
						    ((MxString)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxString)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxString)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxString)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxString)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxString)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxString)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxString)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxString)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxString)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxBoolean)) 
					    {
					        // Boolean fields have no type-specific setting beyond Value, so only
					        // Value and the shared properties are copied.
					        baseUdfList[i].Field = new MxBoolean();
						    ((MxBoolean)baseUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)e[i].Field).Value; 
						    ((MxBoolean)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxBoolean)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxBoolean)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxBoolean)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxBoolean)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxBoolean)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxBoolean)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxBoolean)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxBoolean)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxBoolean)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxDouble)) 
					    {
					        // Double fields also return DecimalPlaces and the value limits, which
					        // were not part of the inbound copy.
					        baseUdfList[i].Field = new MxDouble();
						    ((MxDouble)baseUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)e[i].Field).DecimalPlaces; 
						    ((MxDouble)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)e[i].Field).MaximumValue; 
						    ((MxDouble)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)e[i].Field).MinimumValue; 
						    ((MxDouble)baseUdfList[i].Field).Value = ((Valraria.Data.MxDouble)e[i].Field).Value; 
						    ((MxDouble)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxDouble)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxDouble)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxDouble)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxDouble)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxDouble)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxDouble)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxDouble)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxDouble)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxDouble)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxDateTime)) 
					    {
					        // Date-time fields copy NullPossible and all three value properties
					        // without null checks, in the same time, date, value order as inbound.
					        // The three pattern properties are taken from static members of the
					        // engine MxDateTime type, not from the engine field, so every returned
					        // date-time field gets the same patterns.
					        baseUdfList[i].Field = new MxDateTime();
						    ((MxDateTime)baseUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)e[i].Field).NullPossible; 
						    ((MxDateTime)baseUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)e[i].Field).TimeValue; 
						    ((MxDateTime)baseUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)e[i].Field).DateValue; 
						    ((MxDateTime)baseUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)e[i].Field).Value; 
						    ((MxDateTime)baseUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern; 
						    ((MxDateTime)baseUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern; 
						    ((MxDateTime)baseUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern; 
						    ((MxDateTime)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxDateTime)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxDateTime)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxDateTime)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxDateTime)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxDateTime)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxDateTime)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxDateTime)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxDateTime)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxDateTime)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxLong)) 
					    {
					        // Long fields return the limits before Value, the same set as
					        // integers.
					        baseUdfList[i].Field = new MxLong();
						    ((MxLong)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)e[i].Field).MaximumValue; 
						    ((MxLong)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)e[i].Field).MinimumValue; 
						    ((MxLong)baseUdfList[i].Field).Value = ((Valraria.Data.MxLong)e[i].Field).Value; 
						    ((MxLong)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxLong)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxLong)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxLong)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxLong)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxLong)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxLong)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxLong)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxLong)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxLong)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else if (e[i].Field.GetType() == typeof(Valraria.Data.MxTable)) 
					    {
					        // Table fields are rebuilt from the engine table: a new Option array
					        // sized to its Items.Count, each option copied like the definition's
					        // Items, then the shared properties. This is the only way table
					        // contents reach the caller, since the inbound pass sent only the
					        // table's Tag.
					        baseUdfList[i].Field = new MxTable();
						    ((MxTable)baseUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)e[i].Field).Items.Count]; 
						    // j walks the engine table's items in order. The same casts to
						    // MxAbObject and MxObject as above apply to each item.
						    for (int j=0; j < ((Valraria.Data.MxTable)e[i].Field).Items.Count; j++) 
						    { 
							    ((MxTable)baseUdfList[i].Field).Items[j] = new Option(); 
							    ((MxTable)baseUdfList[i].Field).Items[j].Tag = ((Valraria.Data.MxTable)e[i].Field).Items[j].Tag; 
							    ((MxTable)baseUdfList[i].Field).Items[j].Default = ((Valraria.Data.MxTable)e[i].Field).Items[j].Default; 
							    ((MxTable)baseUdfList[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)e[i].Field).Items[j].Inactive; 
							    ((MxTable)baseUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)e[i].Field).Items[j].AlternateSortValue; 
							    ((MxTable)baseUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)e[i].Field).Items[j].FieldValue; 
							    ((MxTable)baseUdfList[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)e[i].Field).Items[j].DisplayValue; 
							    ((MxTable)baseUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)e[i].Field).Items[j].InternalOptionListId; 
							    ((MxTable)baseUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)e[i].Field).Items[j].OptionListId; 
							    ((MxTable)baseUdfList[i].Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)e[i].Field).Items[j]).OwnerAddressBook; 
							    ((MxTable)baseUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)e[i].Field).Items[j]).Key; 
						    } 
						    ((MxTable)baseUdfList[i].Field).Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    ((MxTable)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    ((MxTable)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    ((MxTable)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    ((MxTable)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    ((MxTable)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    ((MxTable)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    ((MxTable)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    ((MxTable)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    ((MxTable)baseUdfList[i].Field).Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					    }
					    else 
					    {
						    baseUdfList[i].Field.Key = ((Valraria.Data.MxField)e[i].Field).Key; 
						    baseUdfList[i].Field.OptionListDefined = ((Valraria.Data.MxField)e[i].Field).OptionListDefined; 
						    baseUdfList[i].Field.OptionListExclusive = ((Valraria.Data.MxField)e[i].Field).OptionListExclusive; 
						    baseUdfList[i].Field.Mandatory = ((Valraria.Data.MxField)e[i].Field).Mandatory; 
						    baseUdfList[i].Field.OptionListId = ((Valraria.Data.MxField)e[i].Field).OptionListId; 
						    baseUdfList[i].Field.ResourceId = ((Valraria.Data.MxField)e[i].Field).ResourceId; 
						    baseUdfList[i].Field.Modifiable = ((Valraria.Data.MxField)e[i].Field).Modifiable; 
						    baseUdfList[i].Field.FieldLabel = ((Valraria.Data.MxField)e[i].Field).FieldLabel; 
						    baseUdfList[i].Field.FieldName = ((Valraria.Data.MxField)e[i].Field).FieldName;
						    baseUdfList[i].Field.Tag = ((Valraria.Data.MxField)e[i].Field).Tag;

					     }
				      } 
                    } // End of else 
			   } // End of else for if (e[i] == null)
            } }
        }
        catch (MxException ex)
        {
            // Reached only for an MxException thrown anywhere in the try block; this flag becomes
            // the return value.
            bSuccess = false;
            // A new ErrorMessage is created only on this path, so a non-null errMsg on return
            // always comes with false.
            errMsg = new ErrorMessage();		
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage. If
            // the exception came during the write-back, slots before the failing index already
            // hold new objects, while later slots keep what the caller sent.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

	    // True after a full pass with no MxException, and false after one was caught.
	    return bSuccess;
    }
}
