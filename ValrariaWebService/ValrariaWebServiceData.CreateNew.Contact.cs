/*
 * Builds an empty contact for web-service callers. It constructs a Valraria.Data.Contact as a
 * template, then copies that template's field objects into a new Contact one property at a time,
 * and hands the result back through the NewContact out parameter. The copy only sets properties;
 * none of the field objects it writes into, nor the nested CurrentAddress, is ever replaced.
 * Blocks differ in what they copy: most copy character bounds and user-key flags, ContactNumber
 * and LeadStatus copy value bounds, ReceivesMail and UseCompanyName start at Value, and the two
 * date fields copy date parts and patterns. An MxException becomes an ErrorMessage and a false
 * return.
 */
using System.Web;
using System.Web.UI;
using System.Web.Services;
using Valraria.Data;

//
// Description: Defines the Methods and Service behavior for the WebServiceData class.
//

/// <summary>
/// Exposes methods that allow you to create, modify, delete, and query Valraria Contacts.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// This web service method creates a new contact.
	/// </summary>
	/// <param name="NewContact">The new contact.</param>
	/// <param name="errMsg">
	///		<para>
	///     An object of type <see cref="ErrorMessage"/>.  
	///     That if set represents an error if the method
	///     call was unsuceessful and returned false.
	///		</para>
	/// </param>
	/// <returns>
	/// Returns true if the method call was successful and returned the new contact.
	/// If the method call was unsuccessful it returns false, 
	/// <see cref="errMsg"/> will be set to an instance of <see cref="ErrorMessage"/> 
	/// that represents the error that occurred.
	/// </returns>
	/// <remarks>
	///		<para>
	///		The resulting object only contains those fields on the Valraria 
	///		form that are set to visible except @Unused,  Unused1, and  Unused2.  
	///		If the administrator has set a field to mandatory but is hidden or 
	///		the field cannot modified then Valraria will  automatically try to generate a 
	///		value for it. Examples of these fields are Creator, CreationDate, 
	///		ModifiedBy, LastModifyDate, and Owner. 
	///		</para>
	///		<para>
	///		To insure that all of the fields are exposed in the returned object 
	///		make sure that they are all set to visible in the Contact form in the Valraria
	///		<see cref="application">Application</see>.  In the Valraria user interface in the Contact form
	///		select the Tools - Administration - Form - Visibility - Hide or show fields on detail form
	///		for contact action then make sure all fields are selected.
	///		</para>
	///		<para>
	///		The <see cref="ValrariaWebServiceData.CreateNewContact(out Contact,out ErrorMessage)">CreateNewContact</see> method returns an unpopulated <see cref="instance">instance</see> 
	///		of the Contact object that has appropriate fields based 
	///		upon the administrative Form Setup.  This allows the <see cref="User">developer user</see> 
	///		to create a new Contact that can then be completed and saved using the Save method.
	///		</para>
	///	</remarks>
	///	<example>
	/// This example creates a new contact, sets the Last Name, Address line 1, City and Zip Code
	/// then saves the new contact.
	/// <code>
	///		ValrariaWebServiceData objValrariaWebServiceData = new ValrariaWebServiceData();
	///		Contact objContact;
	///		ErrorMessage objErrMessage;
	///	
	///		objValrariaWebServiceData.SessionHeaderValue = Session;
	///	
	///		if(objValrariaWebServiceData.CreateNewContact(out objContact, out objErrMessage))
	///		{
	///			objContact.LastName.Value = "Example Company";
	///			objContact.CurrentAddress.AddressLine1.Value = "1 Example Street";
	///			objContact.CurrentAddress.City.Value = "Sampleton";
	///			objContact.CurrentAddress.ZipCode.Value = "00000";
	///			
	///			objValrariaWebServiceData.SaveContact(ref objContact, out objErrMessage);
	///		}
	///		else
	///		{
	///			// Error occurred
	///		}
	/// </code>
	///	</example>
	[WebMethod]
	public bool CreateNewContact(out Contact NewContact, out ErrorMessage errMsg)
	{
		// result starts true, and only the MxException handler sets it to false. Any run that
		// reaches the return without that exception therefore reports success, and nothing in
		// between inspects the values that were copied.
		bool result = true;
		// C# requires both out parameters to be assigned on every path before the method returns.
		// Assigning null here covers the case where the Valraria.Data.Contact constructor itself
		// throws an MxException. The handler sets only result and errMsg, so in that case the
		// caller receives a null NewContact together with false.
		NewContact = null;
		// errMsg stays null whenever the method returns true. Only the handler replaces it, and
		// that handler also sets result to false, so a non-null errMsg appears exactly when the
		// return value is false.
		errMsg = null;
		
		// Construction and every copy block share this one try, so a failure in any block aborts
		// all later ones. Blocks run top to bottom. For example, an MxException raised in the
		// Phone3 block leaves MrMs through Phone2 already copied and Phone3 possibly half done.
		// Every later field keeps whatever the new Contact held at construction. The caller still
		// receives that partly filled object through the out parameter, together with a false
		// result.
		try
		{
		
			// create a blank contact object
			Valraria.Data.Contact objContact = new Valraria.Data.Contact();
			
			// create a new contact object
			NewContact = new Contact();
			
			
			// copy the mrms object to contact object
			NewContact.MrMs.MustBeUserOrGroupKey = objContact.MrMs.MustBeUserOrGroupKey;
			
			// Each assignment dereferences both NewContact.MrMs and objContact.MrMs, and nothing
			// here creates either field object, so both must already be non-null. A null would
			// raise NullReferenceException. The handler catches only MxException, so that
			// exception would propagate out of the method instead of producing a false return with
			// errMsg set.
			NewContact.MrMs.MustBeUserKey = objContact.MrMs.MustBeUserKey;

			// MaximumCharacters and MinimumCharacters are copied as a pair in every block that has
			// them. The returned field therefore never mixes a bound from the template with a
			// default bound left on the new object. Keep the two lines together when editing any
			// block.
			NewContact.MrMs.MaximumCharacters = objContact.MrMs.MaximumCharacters;

			NewContact.MrMs.MinimumCharacters = objContact.MrMs.MinimumCharacters;

			// Value is copied just like the metadata properties. Whatever starting value the
			// template holds for this field becomes the returned field's initial Value, and the
			// method neither clears it nor sets it to anything of its own.
			NewContact.MrMs.Value = objContact.MrMs.Value;

			// Key is copied per field here, separately from the contact-level Key assigned at the
			// end. Each field object in the result therefore carries the same Key as the
			// template's matching field object.
			NewContact.MrMs.Key = objContact.MrMs.Key;

			// Each line reads only from objContact and writes only to NewContact. In the shown
			// code no assignment depends on the result of an earlier one, so the lines inside a
			// block can be reordered without changing which values arrive, provided the property
			// setters do nothing beyond storing.
			NewContact.MrMs.OptionListDefined = objContact.MrMs.OptionListDefined;

			// OptionListDefined, OptionListExclusive and OptionListId are copied as three
			// independent properties. The method never checks that they agree with each other, so
			// the client receives whatever combination the template holds.
			NewContact.MrMs.OptionListExclusive = objContact.MrMs.OptionListExclusive;

			// Mandatory is passed through unchanged. This method neither checks nor enforces it,
			// and it copies the flag the same way for every field whatever the field's Value is.
			NewContact.MrMs.Mandatory = objContact.MrMs.Mandatory;

			NewContact.MrMs.OptionListId = objContact.MrMs.OptionListId;

			NewContact.MrMs.ResourceId = objContact.MrMs.ResourceId;

			// Modifiable is copied rather than computed. A client that needs to know whether a
			// field may be changed reads it from the returned object. This method does nothing to
			// stop a later write to a field the flag marks as not modifiable.
			NewContact.MrMs.Modifiable = objContact.MrMs.Modifiable;
			
			// FieldLabel and FieldName are copied as separate properties, and neither is derived
			// from the other. A block that copied only one would leave the other at the new
			// object's constructor default.
			NewContact.MrMs.FieldLabel = objContact.MrMs.FieldLabel;

			NewContact.MrMs.FieldName = objContact.MrMs.FieldName;

			// Tag closes the MrMs list of fifteen properties, which is the list most later blocks
			// repeat in the same order. Nothing in this method reads Tag after copying it.
			NewContact.MrMs.Tag = objContact.MrMs.Tag;

			
			// copy the FirstName object to contact object
			NewContact.FirstName.MustBeUserOrGroupKey = objContact.FirstName.MustBeUserOrGroupKey;
			
			// Blocks differ only in the field member name. When adding a block for another contact
			// field, change every occurrence of the name on both sides. A leftover name from a
			// copied block would still compile and silently copy another field's metadata into
			// this one.
			NewContact.FirstName.MustBeUserKey = objContact.FirstName.MustBeUserKey;

			NewContact.FirstName.MaximumCharacters = objContact.FirstName.MaximumCharacters;

			NewContact.FirstName.MinimumCharacters = objContact.FirstName.MinimumCharacters;

			NewContact.FirstName.Value = objContact.FirstName.Value;

			// As with MrMs, FirstName.Key comes from the template's FirstName field object rather
			// than from the contact-level Key. The two are assigned independently.
			NewContact.FirstName.Key = objContact.FirstName.Key;

			NewContact.FirstName.OptionListDefined = objContact.FirstName.OptionListDefined;

			NewContact.FirstName.OptionListExclusive = objContact.FirstName.OptionListExclusive;

			NewContact.FirstName.Mandatory = objContact.FirstName.Mandatory;

			NewContact.FirstName.OptionListId = objContact.FirstName.OptionListId;

			NewContact.FirstName.ResourceId = objContact.FirstName.ResourceId;

			NewContact.FirstName.Modifiable = objContact.FirstName.Modifiable;
			
			NewContact.FirstName.FieldLabel = objContact.FirstName.FieldLabel;

			NewContact.FirstName.FieldName = objContact.FirstName.FieldName;

			NewContact.FirstName.Tag = objContact.FirstName.Tag;

			
			// copy the MiddleName object to contact object
			NewContact.MiddleName.MustBeUserOrGroupKey = objContact.MiddleName.MustBeUserOrGroupKey;
			
			// MiddleName repeats the MrMs list property for property. No shared helper copies a
			// field object, so adding or removing a property on this field shape needs the same
			// edit in every block that has that shape.
			NewContact.MiddleName.MustBeUserKey = objContact.MiddleName.MustBeUserKey;

			NewContact.MiddleName.MaximumCharacters = objContact.MiddleName.MaximumCharacters;

			NewContact.MiddleName.MinimumCharacters = objContact.MiddleName.MinimumCharacters;

			NewContact.MiddleName.Value = objContact.MiddleName.Value;

			NewContact.MiddleName.Key = objContact.MiddleName.Key;

			NewContact.MiddleName.OptionListDefined = objContact.MiddleName.OptionListDefined;

			NewContact.MiddleName.OptionListExclusive = objContact.MiddleName.OptionListExclusive;

			NewContact.MiddleName.Mandatory = objContact.MiddleName.Mandatory;

			NewContact.MiddleName.OptionListId = objContact.MiddleName.OptionListId;

			NewContact.MiddleName.ResourceId = objContact.MiddleName.ResourceId;

			NewContact.MiddleName.Modifiable = objContact.MiddleName.Modifiable;
			
			NewContact.MiddleName.FieldLabel = objContact.MiddleName.FieldLabel;

			NewContact.MiddleName.FieldName = objContact.MiddleName.FieldName;

			NewContact.MiddleName.Tag = objContact.MiddleName.Tag;

			
			// copy the LastName object to contact object
			NewContact.LastName.MustBeUserOrGroupKey = objContact.LastName.MustBeUserOrGroupKey;
			
			// Because NewContact.LastName is never replaced, the character bounds, Mandatory and
			// Modifiable copied below stay attached to the same object. A client later writes its
			// LastName.Value to that object.
			NewContact.LastName.MustBeUserKey = objContact.LastName.MustBeUserKey;

			NewContact.LastName.MaximumCharacters = objContact.LastName.MaximumCharacters;

			NewContact.LastName.MinimumCharacters = objContact.LastName.MinimumCharacters;

			NewContact.LastName.Value = objContact.LastName.Value;

			NewContact.LastName.Key = objContact.LastName.Key;

			NewContact.LastName.OptionListDefined = objContact.LastName.OptionListDefined;

			NewContact.LastName.OptionListExclusive = objContact.LastName.OptionListExclusive;

			NewContact.LastName.Mandatory = objContact.LastName.Mandatory;

			NewContact.LastName.OptionListId = objContact.LastName.OptionListId;

			NewContact.LastName.ResourceId = objContact.LastName.ResourceId;

			NewContact.LastName.Modifiable = objContact.LastName.Modifiable;
			
			NewContact.LastName.FieldLabel = objContact.LastName.FieldLabel;

			NewContact.LastName.FieldName = objContact.LastName.FieldName;

			NewContact.LastName.Tag = objContact.LastName.Tag;

			
			// copy the Position object to contact object
			NewContact.Position.MustBeUserOrGroupKey = objContact.Position.MustBeUserOrGroupKey;
			
			// Block order has no effect on a successful run, since each block reads and writes a
			// different field. It matters only on failure: an MxException leaves every block above
			// the failing one copied and every block below it untouched.
			NewContact.Position.MustBeUserKey = objContact.Position.MustBeUserKey;

			NewContact.Position.MaximumCharacters = objContact.Position.MaximumCharacters;

			NewContact.Position.MinimumCharacters = objContact.Position.MinimumCharacters;

			NewContact.Position.Value = objContact.Position.Value;

			NewContact.Position.Key = objContact.Position.Key;

			NewContact.Position.OptionListDefined = objContact.Position.OptionListDefined;

			NewContact.Position.OptionListExclusive = objContact.Position.OptionListExclusive;

			NewContact.Position.Mandatory = objContact.Position.Mandatory;

			NewContact.Position.OptionListId = objContact.Position.OptionListId;

			NewContact.Position.ResourceId = objContact.Position.ResourceId;

			NewContact.Position.Modifiable = objContact.Position.Modifiable;
			
			NewContact.Position.FieldLabel = objContact.Position.FieldLabel;

			NewContact.Position.FieldName = objContact.Position.FieldName;

			NewContact.Position.Tag = objContact.Position.Tag;

			
			// copy the Salutation object to contact object
			NewContact.Salutation.MustBeUserOrGroupKey = objContact.Salutation.MustBeUserOrGroupKey;
			
			// Salutation's Value is copied exactly as read. The code does not trim it, and it does
			// not replace a null or empty value with a default.
			NewContact.Salutation.MustBeUserKey = objContact.Salutation.MustBeUserKey;

			NewContact.Salutation.MaximumCharacters = objContact.Salutation.MaximumCharacters;

			NewContact.Salutation.MinimumCharacters = objContact.Salutation.MinimumCharacters;

			NewContact.Salutation.Value = objContact.Salutation.Value;

			NewContact.Salutation.Key = objContact.Salutation.Key;

			NewContact.Salutation.OptionListDefined = objContact.Salutation.OptionListDefined;

			NewContact.Salutation.OptionListExclusive = objContact.Salutation.OptionListExclusive;

			NewContact.Salutation.Mandatory = objContact.Salutation.Mandatory;

			NewContact.Salutation.OptionListId = objContact.Salutation.OptionListId;

			NewContact.Salutation.ResourceId = objContact.Salutation.ResourceId;

			NewContact.Salutation.Modifiable = objContact.Salutation.Modifiable;
			
			NewContact.Salutation.FieldLabel = objContact.Salutation.FieldLabel;

			NewContact.Salutation.FieldName = objContact.Salutation.FieldName;

			NewContact.Salutation.Tag = objContact.Salutation.Tag;

			
			// copy the CompanyName object to contact object
			NewContact.CompanyName.MustBeUserOrGroupKey = objContact.CompanyName.MustBeUserOrGroupKey;
			
			// CompanyName is copied independently of the UseCompanyName block further down. The
			// method links the two in no way, so each arrives exactly as the template holds it.
			NewContact.CompanyName.MustBeUserKey = objContact.CompanyName.MustBeUserKey;

			NewContact.CompanyName.MaximumCharacters = objContact.CompanyName.MaximumCharacters;

			NewContact.CompanyName.MinimumCharacters = objContact.CompanyName.MinimumCharacters;

			NewContact.CompanyName.Value = objContact.CompanyName.Value;

			NewContact.CompanyName.Key = objContact.CompanyName.Key;

			NewContact.CompanyName.OptionListDefined = objContact.CompanyName.OptionListDefined;

			NewContact.CompanyName.OptionListExclusive = objContact.CompanyName.OptionListExclusive;

			NewContact.CompanyName.Mandatory = objContact.CompanyName.Mandatory;

			NewContact.CompanyName.OptionListId = objContact.CompanyName.OptionListId;

			NewContact.CompanyName.ResourceId = objContact.CompanyName.ResourceId;

			NewContact.CompanyName.Modifiable = objContact.CompanyName.Modifiable;
			
			NewContact.CompanyName.FieldLabel = objContact.CompanyName.FieldLabel;

			NewContact.CompanyName.FieldName = objContact.CompanyName.FieldName;

			NewContact.CompanyName.Tag = objContact.CompanyName.Tag;

			
			// copy the Parent object to contact object
			NewContact.Parent.MustBeUserOrGroupKey = objContact.Parent.MustBeUserOrGroupKey;
			
			// Parent is copied with the full text-field property list. Its Value reaches the
			// client unchanged from the template.
			NewContact.Parent.MustBeUserKey = objContact.Parent.MustBeUserKey;

			NewContact.Parent.MaximumCharacters = objContact.Parent.MaximumCharacters;

			NewContact.Parent.MinimumCharacters = objContact.Parent.MinimumCharacters;

			NewContact.Parent.Value = objContact.Parent.Value;

			NewContact.Parent.Key = objContact.Parent.Key;

			NewContact.Parent.OptionListDefined = objContact.Parent.OptionListDefined;

			NewContact.Parent.OptionListExclusive = objContact.Parent.OptionListExclusive;

			NewContact.Parent.Mandatory = objContact.Parent.Mandatory;

			NewContact.Parent.OptionListId = objContact.Parent.OptionListId;

			NewContact.Parent.ResourceId = objContact.Parent.ResourceId;

			NewContact.Parent.Modifiable = objContact.Parent.Modifiable;
			
			NewContact.Parent.FieldLabel = objContact.Parent.FieldLabel;

			NewContact.Parent.FieldName = objContact.Parent.FieldName;

			NewContact.Parent.Tag = objContact.Parent.Tag;

			
			// copy the ParentKey object to contact object
			NewContact.ParentKey.MustBeUserOrGroupKey = objContact.ParentKey.MustBeUserOrGroupKey;
			
			// ParentKey is a field object with its own full copy. It is separate from the
			// contact-level Key assigned at the very end, and this method never relates the two.
			NewContact.ParentKey.MustBeUserKey = objContact.ParentKey.MustBeUserKey;

			NewContact.ParentKey.MaximumCharacters = objContact.ParentKey.MaximumCharacters;

			NewContact.ParentKey.MinimumCharacters = objContact.ParentKey.MinimumCharacters;

			NewContact.ParentKey.Value = objContact.ParentKey.Value;

			NewContact.ParentKey.Key = objContact.ParentKey.Key;

			NewContact.ParentKey.OptionListDefined = objContact.ParentKey.OptionListDefined;

			NewContact.ParentKey.OptionListExclusive = objContact.ParentKey.OptionListExclusive;

			NewContact.ParentKey.Mandatory = objContact.ParentKey.Mandatory;

			NewContact.ParentKey.OptionListId = objContact.ParentKey.OptionListId;

			NewContact.ParentKey.ResourceId = objContact.ParentKey.ResourceId;

			NewContact.ParentKey.Modifiable = objContact.ParentKey.Modifiable;
			
			NewContact.ParentKey.FieldLabel = objContact.ParentKey.FieldLabel;

			NewContact.ParentKey.FieldName = objContact.ParentKey.FieldName;

			NewContact.ParentKey.Tag = objContact.ParentKey.Tag;

			
			// copy the ReportsTo object to contact object
			NewContact.ReportsTo.MustBeUserOrGroupKey = objContact.ReportsTo.MustBeUserOrGroupKey;
			
			// MustBeUserOrGroupKey and MustBeUserKey are copied as two independent properties here
			// and in every text block. The method does not reconcile them when both are set.
			NewContact.ReportsTo.MustBeUserKey = objContact.ReportsTo.MustBeUserKey;

			NewContact.ReportsTo.MaximumCharacters = objContact.ReportsTo.MaximumCharacters;

			NewContact.ReportsTo.MinimumCharacters = objContact.ReportsTo.MinimumCharacters;

			NewContact.ReportsTo.Value = objContact.ReportsTo.Value;

			NewContact.ReportsTo.Key = objContact.ReportsTo.Key;

			NewContact.ReportsTo.OptionListDefined = objContact.ReportsTo.OptionListDefined;

			NewContact.ReportsTo.OptionListExclusive = objContact.ReportsTo.OptionListExclusive;

			NewContact.ReportsTo.Mandatory = objContact.ReportsTo.Mandatory;

			NewContact.ReportsTo.OptionListId = objContact.ReportsTo.OptionListId;

			NewContact.ReportsTo.ResourceId = objContact.ReportsTo.ResourceId;

			NewContact.ReportsTo.Modifiable = objContact.ReportsTo.Modifiable;
			
			NewContact.ReportsTo.FieldLabel = objContact.ReportsTo.FieldLabel;

			NewContact.ReportsTo.FieldName = objContact.ReportsTo.FieldName;

			NewContact.ReportsTo.Tag = objContact.ReportsTo.Tag;

			
			// copy the ReceivesMail object to contact object
			NewContact.ReceivesMail.Value = objContact.ReceivesMail.Value;

			// This block starts at Value and has no user-key or character-bound lines. This
			// field's property set therefore differs from the text blocks above. Adding those
			// lines would compile only if both sides expose such properties.
			NewContact.ReceivesMail.Key = objContact.ReceivesMail.Key;

			NewContact.ReceivesMail.OptionListDefined = objContact.ReceivesMail.OptionListDefined;

			NewContact.ReceivesMail.OptionListExclusive = objContact.ReceivesMail.OptionListExclusive;

			NewContact.ReceivesMail.Mandatory = objContact.ReceivesMail.Mandatory;

			NewContact.ReceivesMail.OptionListId = objContact.ReceivesMail.OptionListId;

			NewContact.ReceivesMail.ResourceId = objContact.ReceivesMail.ResourceId;

			NewContact.ReceivesMail.Modifiable = objContact.ReceivesMail.Modifiable;
			
			NewContact.ReceivesMail.FieldLabel = objContact.ReceivesMail.FieldLabel;

			NewContact.ReceivesMail.FieldName = objContact.ReceivesMail.FieldName;

			NewContact.ReceivesMail.Tag = objContact.ReceivesMail.Tag;

			
			// copy the UseCompanyName object to contact object
			NewContact.UseCompanyName.Value = objContact.UseCompanyName.Value;

			// UseCompanyName has the same reduced shape as ReceivesMail, from Value through Tag.
			// Any change to that shape has to be made in both blocks.
			NewContact.UseCompanyName.Key = objContact.UseCompanyName.Key;

			NewContact.UseCompanyName.OptionListDefined = objContact.UseCompanyName.OptionListDefined;

			NewContact.UseCompanyName.OptionListExclusive = objContact.UseCompanyName.OptionListExclusive;

			NewContact.UseCompanyName.Mandatory = objContact.UseCompanyName.Mandatory;

			NewContact.UseCompanyName.OptionListId = objContact.UseCompanyName.OptionListId;

			NewContact.UseCompanyName.ResourceId = objContact.UseCompanyName.ResourceId;

			NewContact.UseCompanyName.Modifiable = objContact.UseCompanyName.Modifiable;
			
			NewContact.UseCompanyName.FieldLabel = objContact.UseCompanyName.FieldLabel;

			NewContact.UseCompanyName.FieldName = objContact.UseCompanyName.FieldName;

			NewContact.UseCompanyName.Tag = objContact.UseCompanyName.Tag;

			
			// copy the FullName object to contact object
			NewContact.FullName.MustBeUserOrGroupKey = objContact.FullName.MustBeUserOrGroupKey;
			
			// FullName is copied from the template like any other field. This method does not
			// compose it from FirstName, MiddleName or LastName, so its Value is whatever the
			// template holds.
			NewContact.FullName.MustBeUserKey = objContact.FullName.MustBeUserKey;

			NewContact.FullName.MaximumCharacters = objContact.FullName.MaximumCharacters;

			NewContact.FullName.MinimumCharacters = objContact.FullName.MinimumCharacters;

			NewContact.FullName.Value = objContact.FullName.Value;

			NewContact.FullName.Key = objContact.FullName.Key;

			NewContact.FullName.OptionListDefined = objContact.FullName.OptionListDefined;

			NewContact.FullName.OptionListExclusive = objContact.FullName.OptionListExclusive;

			NewContact.FullName.Mandatory = objContact.FullName.Mandatory;

			NewContact.FullName.OptionListId = objContact.FullName.OptionListId;

			NewContact.FullName.ResourceId = objContact.FullName.ResourceId;

			NewContact.FullName.Modifiable = objContact.FullName.Modifiable;
			
			NewContact.FullName.FieldLabel = objContact.FullName.FieldLabel;

			NewContact.FullName.FieldName = objContact.FullName.FieldName;

			NewContact.FullName.Tag = objContact.FullName.Tag;

			
			// copy the ClientId object to contact object
			NewContact.ClientId.MustBeUserOrGroupKey = objContact.ClientId.MustBeUserOrGroupKey;
			
			// ClientId is copied rather than generated. This method assigns no identifier of its
			// own, so its Value is whatever the Valraria.Data.Contact constructor left in the
			// template.
			NewContact.ClientId.MustBeUserKey = objContact.ClientId.MustBeUserKey;

			NewContact.ClientId.MaximumCharacters = objContact.ClientId.MaximumCharacters;

			NewContact.ClientId.MinimumCharacters = objContact.ClientId.MinimumCharacters;

			NewContact.ClientId.Value = objContact.ClientId.Value;

			NewContact.ClientId.Key = objContact.ClientId.Key;

			NewContact.ClientId.OptionListDefined = objContact.ClientId.OptionListDefined;

			NewContact.ClientId.OptionListExclusive = objContact.ClientId.OptionListExclusive;

			NewContact.ClientId.Mandatory = objContact.ClientId.Mandatory;

			NewContact.ClientId.OptionListId = objContact.ClientId.OptionListId;

			NewContact.ClientId.ResourceId = objContact.ClientId.ResourceId;

			NewContact.ClientId.Modifiable = objContact.ClientId.Modifiable;
			
			NewContact.ClientId.FieldLabel = objContact.ClientId.FieldLabel;

			NewContact.ClientId.FieldName = objContact.ClientId.FieldName;

			NewContact.ClientId.Tag = objContact.ClientId.Tag;

			
			// copy the ContactNumber object to contact object
			NewContact.ContactNumber.Value = objContact.ContactNumber.Value;

			// In this block MaximumValue and MinimumValue take the place of the character bounds,
			// and it has no user-key lines. Like the character bounds, the two are copied as a
			// pair, so the returned range comes entirely from the template.
			NewContact.ContactNumber.MaximumValue = objContact.ContactNumber.MaximumValue;

			NewContact.ContactNumber.MinimumValue = objContact.ContactNumber.MinimumValue;

			NewContact.ContactNumber.Key = objContact.ContactNumber.Key;

			NewContact.ContactNumber.OptionListDefined = objContact.ContactNumber.OptionListDefined;

			NewContact.ContactNumber.OptionListExclusive = objContact.ContactNumber.OptionListExclusive;

			NewContact.ContactNumber.Mandatory = objContact.ContactNumber.Mandatory;

			NewContact.ContactNumber.OptionListId = objContact.ContactNumber.OptionListId;

			NewContact.ContactNumber.ResourceId = objContact.ContactNumber.ResourceId;

			NewContact.ContactNumber.Modifiable = objContact.ContactNumber.Modifiable;
			
			NewContact.ContactNumber.FieldLabel = objContact.ContactNumber.FieldLabel;

			NewContact.ContactNumber.FieldName = objContact.ContactNumber.FieldName;

			NewContact.ContactNumber.Tag = objContact.ContactNumber.Tag;

			
			// copy the Phone1 object to contact object
			NewContact.Phone1.MustBeUserOrGroupKey = objContact.Phone1.MustBeUserOrGroupKey;
			
			// The four numbered phone fields are spelled out one block each, with no loop or
			// indexer. A block that read objContact.Phone1 while writing NewContact.Phone2 would
			// still compile, so the index must match on both sides.
			NewContact.Phone1.MustBeUserKey = objContact.Phone1.MustBeUserKey;

			NewContact.Phone1.MaximumCharacters = objContact.Phone1.MaximumCharacters;

			NewContact.Phone1.MinimumCharacters = objContact.Phone1.MinimumCharacters;

			NewContact.Phone1.Value = objContact.Phone1.Value;

			NewContact.Phone1.Key = objContact.Phone1.Key;

			NewContact.Phone1.OptionListDefined = objContact.Phone1.OptionListDefined;

			NewContact.Phone1.OptionListExclusive = objContact.Phone1.OptionListExclusive;

			NewContact.Phone1.Mandatory = objContact.Phone1.Mandatory;

			NewContact.Phone1.OptionListId = objContact.Phone1.OptionListId;

			NewContact.Phone1.ResourceId = objContact.Phone1.ResourceId;

			NewContact.Phone1.Modifiable = objContact.Phone1.Modifiable;
			
			NewContact.Phone1.FieldLabel = objContact.Phone1.FieldLabel;

			NewContact.Phone1.FieldName = objContact.Phone1.FieldName;

			NewContact.Phone1.Tag = objContact.Phone1.Tag;

			
			// copy the Phone2 object to contact object
			NewContact.Phone2.MustBeUserOrGroupKey = objContact.Phone2.MustBeUserOrGroupKey;
			
			// Phone2 repeats the same full text-field list. Nothing in its block refers to Phone1,
			// so each phone field's metadata stays independent.
			NewContact.Phone2.MustBeUserKey = objContact.Phone2.MustBeUserKey;

			NewContact.Phone2.MaximumCharacters = objContact.Phone2.MaximumCharacters;

			NewContact.Phone2.MinimumCharacters = objContact.Phone2.MinimumCharacters;

			NewContact.Phone2.Value = objContact.Phone2.Value;

			NewContact.Phone2.Key = objContact.Phone2.Key;

			NewContact.Phone2.OptionListDefined = objContact.Phone2.OptionListDefined;

			NewContact.Phone2.OptionListExclusive = objContact.Phone2.OptionListExclusive;

			NewContact.Phone2.Mandatory = objContact.Phone2.Mandatory;

			NewContact.Phone2.OptionListId = objContact.Phone2.OptionListId;

			NewContact.Phone2.ResourceId = objContact.Phone2.ResourceId;

			NewContact.Phone2.Modifiable = objContact.Phone2.Modifiable;
			
			NewContact.Phone2.FieldLabel = objContact.Phone2.FieldLabel;

			NewContact.Phone2.FieldName = objContact.Phone2.FieldName;

			NewContact.Phone2.Tag = objContact.Phone2.Tag;

			
			// copy the Phone3 object to contact object
			NewContact.Phone3.MustBeUserOrGroupKey = objContact.Phone3.MustBeUserOrGroupKey;
			
			NewContact.Phone3.MustBeUserKey = objContact.Phone3.MustBeUserKey;

			NewContact.Phone3.MaximumCharacters = objContact.Phone3.MaximumCharacters;

			NewContact.Phone3.MinimumCharacters = objContact.Phone3.MinimumCharacters;

			NewContact.Phone3.Value = objContact.Phone3.Value;

			NewContact.Phone3.Key = objContact.Phone3.Key;

			NewContact.Phone3.OptionListDefined = objContact.Phone3.OptionListDefined;

			NewContact.Phone3.OptionListExclusive = objContact.Phone3.OptionListExclusive;

			NewContact.Phone3.Mandatory = objContact.Phone3.Mandatory;

			NewContact.Phone3.OptionListId = objContact.Phone3.OptionListId;

			NewContact.Phone3.ResourceId = objContact.Phone3.ResourceId;

			NewContact.Phone3.Modifiable = objContact.Phone3.Modifiable;
			
			NewContact.Phone3.FieldLabel = objContact.Phone3.FieldLabel;

			NewContact.Phone3.FieldName = objContact.Phone3.FieldName;

			NewContact.Phone3.Tag = objContact.Phone3.Tag;

			
			// copy the Phone4 object to contact object
			NewContact.Phone4.MustBeUserOrGroupKey = objContact.Phone4.MustBeUserOrGroupKey;
			
			// Phone4 is the last numbered phone block. The extension and description blocks that
			// follow use the same four indexes, one block per index.
			NewContact.Phone4.MustBeUserKey = objContact.Phone4.MustBeUserKey;

			NewContact.Phone4.MaximumCharacters = objContact.Phone4.MaximumCharacters;

			NewContact.Phone4.MinimumCharacters = objContact.Phone4.MinimumCharacters;

			NewContact.Phone4.Value = objContact.Phone4.Value;

			NewContact.Phone4.Key = objContact.Phone4.Key;

			NewContact.Phone4.OptionListDefined = objContact.Phone4.OptionListDefined;

			NewContact.Phone4.OptionListExclusive = objContact.Phone4.OptionListExclusive;

			NewContact.Phone4.Mandatory = objContact.Phone4.Mandatory;

			NewContact.Phone4.OptionListId = objContact.Phone4.OptionListId;

			NewContact.Phone4.ResourceId = objContact.Phone4.ResourceId;

			NewContact.Phone4.Modifiable = objContact.Phone4.Modifiable;
			
			NewContact.Phone4.FieldLabel = objContact.Phone4.FieldLabel;

			NewContact.Phone4.FieldName = objContact.Phone4.FieldName;

			NewContact.Phone4.Tag = objContact.Phone4.Tag;

			
			// copy the Phone1Extension object to contact object
			NewContact.Phone1Extension.MustBeUserOrGroupKey = objContact.Phone1Extension.MustBeUserOrGroupKey;
			
			// Each extension is a field object of its own on the contact, not a property of the
			// matching phone field. It is therefore copied with its own full list, including its
			// own character bounds and Mandatory flag.
			NewContact.Phone1Extension.MustBeUserKey = objContact.Phone1Extension.MustBeUserKey;

			NewContact.Phone1Extension.MaximumCharacters = objContact.Phone1Extension.MaximumCharacters;

			NewContact.Phone1Extension.MinimumCharacters = objContact.Phone1Extension.MinimumCharacters;

			NewContact.Phone1Extension.Value = objContact.Phone1Extension.Value;

			NewContact.Phone1Extension.Key = objContact.Phone1Extension.Key;

			NewContact.Phone1Extension.OptionListDefined = objContact.Phone1Extension.OptionListDefined;

			NewContact.Phone1Extension.OptionListExclusive = objContact.Phone1Extension.OptionListExclusive;

			NewContact.Phone1Extension.Mandatory = objContact.Phone1Extension.Mandatory;

			NewContact.Phone1Extension.OptionListId = objContact.Phone1Extension.OptionListId;

			NewContact.Phone1Extension.ResourceId = objContact.Phone1Extension.ResourceId;

			NewContact.Phone1Extension.Modifiable = objContact.Phone1Extension.Modifiable;
			
			NewContact.Phone1Extension.FieldLabel = objContact.Phone1Extension.FieldLabel;

			NewContact.Phone1Extension.FieldName = objContact.Phone1Extension.FieldName;

			NewContact.Phone1Extension.Tag = objContact.Phone1Extension.Tag;

			
			// copy the Phone2Extension object to contact object
			NewContact.Phone2Extension.MustBeUserOrGroupKey = objContact.Phone2Extension.MustBeUserOrGroupKey;
			
			// Phone2Extension is copied the same way as Phone1Extension. The extension blocks
			// share no state, so editing one does not affect the others.
			NewContact.Phone2Extension.MustBeUserKey = objContact.Phone2Extension.MustBeUserKey;

			NewContact.Phone2Extension.MaximumCharacters = objContact.Phone2Extension.MaximumCharacters;

			NewContact.Phone2Extension.MinimumCharacters = objContact.Phone2Extension.MinimumCharacters;

			NewContact.Phone2Extension.Value = objContact.Phone2Extension.Value;

			NewContact.Phone2Extension.Key = objContact.Phone2Extension.Key;

			NewContact.Phone2Extension.OptionListDefined = objContact.Phone2Extension.OptionListDefined;

			NewContact.Phone2Extension.OptionListExclusive = objContact.Phone2Extension.OptionListExclusive;

			NewContact.Phone2Extension.Mandatory = objContact.Phone2Extension.Mandatory;

			NewContact.Phone2Extension.OptionListId = objContact.Phone2Extension.OptionListId;

			NewContact.Phone2Extension.ResourceId = objContact.Phone2Extension.ResourceId;

			NewContact.Phone2Extension.Modifiable = objContact.Phone2Extension.Modifiable;
			
			NewContact.Phone2Extension.FieldLabel = objContact.Phone2Extension.FieldLabel;

			NewContact.Phone2Extension.FieldName = objContact.Phone2Extension.FieldName;

			NewContact.Phone2Extension.Tag = objContact.Phone2Extension.Tag;

			
			// copy the Phone3Extension object to contact object
			NewContact.Phone3Extension.MustBeUserOrGroupKey = objContact.Phone3Extension.MustBeUserOrGroupKey;
			
			NewContact.Phone3Extension.MustBeUserKey = objContact.Phone3Extension.MustBeUserKey;

			NewContact.Phone3Extension.MaximumCharacters = objContact.Phone3Extension.MaximumCharacters;

			NewContact.Phone3Extension.MinimumCharacters = objContact.Phone3Extension.MinimumCharacters;

			NewContact.Phone3Extension.Value = objContact.Phone3Extension.Value;

			NewContact.Phone3Extension.Key = objContact.Phone3Extension.Key;

			NewContact.Phone3Extension.OptionListDefined = objContact.Phone3Extension.OptionListDefined;

			NewContact.Phone3Extension.OptionListExclusive = objContact.Phone3Extension.OptionListExclusive;

			NewContact.Phone3Extension.Mandatory = objContact.Phone3Extension.Mandatory;

			NewContact.Phone3Extension.OptionListId = objContact.Phone3Extension.OptionListId;

			NewContact.Phone3Extension.ResourceId = objContact.Phone3Extension.ResourceId;

			NewContact.Phone3Extension.Modifiable = objContact.Phone3Extension.Modifiable;
			
			NewContact.Phone3Extension.FieldLabel = objContact.Phone3Extension.FieldLabel;

			NewContact.Phone3Extension.FieldName = objContact.Phone3Extension.FieldName;

			NewContact.Phone3Extension.Tag = objContact.Phone3Extension.Tag;

			
			// copy the Phone4Extension object to contact object
			NewContact.Phone4Extension.MustBeUserOrGroupKey = objContact.Phone4Extension.MustBeUserOrGroupKey;
			
			NewContact.Phone4Extension.MustBeUserKey = objContact.Phone4Extension.MustBeUserKey;

			NewContact.Phone4Extension.MaximumCharacters = objContact.Phone4Extension.MaximumCharacters;

			NewContact.Phone4Extension.MinimumCharacters = objContact.Phone4Extension.MinimumCharacters;

			NewContact.Phone4Extension.Value = objContact.Phone4Extension.Value;

			NewContact.Phone4Extension.Key = objContact.Phone4Extension.Key;

			NewContact.Phone4Extension.OptionListDefined = objContact.Phone4Extension.OptionListDefined;

			NewContact.Phone4Extension.OptionListExclusive = objContact.Phone4Extension.OptionListExclusive;

			NewContact.Phone4Extension.Mandatory = objContact.Phone4Extension.Mandatory;

			NewContact.Phone4Extension.OptionListId = objContact.Phone4Extension.OptionListId;

			NewContact.Phone4Extension.ResourceId = objContact.Phone4Extension.ResourceId;

			NewContact.Phone4Extension.Modifiable = objContact.Phone4Extension.Modifiable;
			
			NewContact.Phone4Extension.FieldLabel = objContact.Phone4Extension.FieldLabel;

			NewContact.Phone4Extension.FieldName = objContact.Phone4Extension.FieldName;

			NewContact.Phone4Extension.Tag = objContact.Phone4Extension.Tag;

			
			// copy the Phone1Description object to contact object
			NewContact.Phone1Description.MustBeUserOrGroupKey = objContact.Phone1Description.MustBeUserOrGroupKey;
			
			// Phone descriptions are separate field objects too, copied with the same full list.
			// Their Value, if the template has one, reaches the client unchanged.
			NewContact.Phone1Description.MustBeUserKey = objContact.Phone1Description.MustBeUserKey;

			NewContact.Phone1Description.MaximumCharacters = objContact.Phone1Description.MaximumCharacters;

			NewContact.Phone1Description.MinimumCharacters = objContact.Phone1Description.MinimumCharacters;

			NewContact.Phone1Description.Value = objContact.Phone1Description.Value;

			NewContact.Phone1Description.Key = objContact.Phone1Description.Key;

			NewContact.Phone1Description.OptionListDefined = objContact.Phone1Description.OptionListDefined;

			NewContact.Phone1Description.OptionListExclusive = objContact.Phone1Description.OptionListExclusive;

			NewContact.Phone1Description.Mandatory = objContact.Phone1Description.Mandatory;

			NewContact.Phone1Description.OptionListId = objContact.Phone1Description.OptionListId;

			NewContact.Phone1Description.ResourceId = objContact.Phone1Description.ResourceId;

			NewContact.Phone1Description.Modifiable = objContact.Phone1Description.Modifiable;
			
			NewContact.Phone1Description.FieldLabel = objContact.Phone1Description.FieldLabel;

			NewContact.Phone1Description.FieldName = objContact.Phone1Description.FieldName;

			NewContact.Phone1Description.Tag = objContact.Phone1Description.Tag;

			
			// copy the Phone2Description object to contact object
			NewContact.Phone2Description.MustBeUserOrGroupKey = objContact.Phone2Description.MustBeUserOrGroupKey;
			
			// Phone2Description follows the same list. Like every block here, it copies Value
			// along with the metadata rather than leaving Value empty.
			NewContact.Phone2Description.MustBeUserKey = objContact.Phone2Description.MustBeUserKey;

			NewContact.Phone2Description.MaximumCharacters = objContact.Phone2Description.MaximumCharacters;

			NewContact.Phone2Description.MinimumCharacters = objContact.Phone2Description.MinimumCharacters;

			NewContact.Phone2Description.Value = objContact.Phone2Description.Value;

			NewContact.Phone2Description.Key = objContact.Phone2Description.Key;

			NewContact.Phone2Description.OptionListDefined = objContact.Phone2Description.OptionListDefined;

			NewContact.Phone2Description.OptionListExclusive = objContact.Phone2Description.OptionListExclusive;

			NewContact.Phone2Description.Mandatory = objContact.Phone2Description.Mandatory;

			NewContact.Phone2Description.OptionListId = objContact.Phone2Description.OptionListId;

			NewContact.Phone2Description.ResourceId = objContact.Phone2Description.ResourceId;

			NewContact.Phone2Description.Modifiable = objContact.Phone2Description.Modifiable;
			
			NewContact.Phone2Description.FieldLabel = objContact.Phone2Description.FieldLabel;

			NewContact.Phone2Description.FieldName = objContact.Phone2Description.FieldName;

			NewContact.Phone2Description.Tag = objContact.Phone2Description.Tag;

			
			// copy the Phone3Description object to contact object
			NewContact.Phone3Description.MustBeUserOrGroupKey = objContact.Phone3Description.MustBeUserOrGroupKey;
			
			NewContact.Phone3Description.MustBeUserKey = objContact.Phone3Description.MustBeUserKey;

			NewContact.Phone3Description.MaximumCharacters = objContact.Phone3Description.MaximumCharacters;

			NewContact.Phone3Description.MinimumCharacters = objContact.Phone3Description.MinimumCharacters;

			NewContact.Phone3Description.Value = objContact.Phone3Description.Value;

			NewContact.Phone3Description.Key = objContact.Phone3Description.Key;

			NewContact.Phone3Description.OptionListDefined = objContact.Phone3Description.OptionListDefined;

			NewContact.Phone3Description.OptionListExclusive = objContact.Phone3Description.OptionListExclusive;

			NewContact.Phone3Description.Mandatory = objContact.Phone3Description.Mandatory;

			NewContact.Phone3Description.OptionListId = objContact.Phone3Description.OptionListId;

			NewContact.Phone3Description.ResourceId = objContact.Phone3Description.ResourceId;

			NewContact.Phone3Description.Modifiable = objContact.Phone3Description.Modifiable;
			
			NewContact.Phone3Description.FieldLabel = objContact.Phone3Description.FieldLabel;

			NewContact.Phone3Description.FieldName = objContact.Phone3Description.FieldName;

			NewContact.Phone3Description.Tag = objContact.Phone3Description.Tag;

			
			// copy the Phone4Description object to contact object
			NewContact.Phone4Description.MustBeUserOrGroupKey = objContact.Phone4Description.MustBeUserOrGroupKey;
			
			NewContact.Phone4Description.MustBeUserKey = objContact.Phone4Description.MustBeUserKey;

			NewContact.Phone4Description.MaximumCharacters = objContact.Phone4Description.MaximumCharacters;

			NewContact.Phone4Description.MinimumCharacters = objContact.Phone4Description.MinimumCharacters;

			NewContact.Phone4Description.Value = objContact.Phone4Description.Value;

			NewContact.Phone4Description.Key = objContact.Phone4Description.Key;

			NewContact.Phone4Description.OptionListDefined = objContact.Phone4Description.OptionListDefined;

			NewContact.Phone4Description.OptionListExclusive = objContact.Phone4Description.OptionListExclusive;

			NewContact.Phone4Description.Mandatory = objContact.Phone4Description.Mandatory;

			NewContact.Phone4Description.OptionListId = objContact.Phone4Description.OptionListId;

			NewContact.Phone4Description.ResourceId = objContact.Phone4Description.ResourceId;

			NewContact.Phone4Description.Modifiable = objContact.Phone4Description.Modifiable;
			
			NewContact.Phone4Description.FieldLabel = objContact.Phone4Description.FieldLabel;

			NewContact.Phone4Description.FieldName = objContact.Phone4Description.FieldName;

			NewContact.Phone4Description.Tag = objContact.Phone4Description.Tag;

			
			// copy the EmailAddress1 object to contact object
			NewContact.EmailAddress1.MustBeUserOrGroupKey = objContact.EmailAddress1.MustBeUserOrGroupKey;
			
			// EmailAddress1 is copied with the full text-field list. This method does no format
			// check on its Value.
			NewContact.EmailAddress1.MustBeUserKey = objContact.EmailAddress1.MustBeUserKey;

			NewContact.EmailAddress1.MaximumCharacters = objContact.EmailAddress1.MaximumCharacters;

			NewContact.EmailAddress1.MinimumCharacters = objContact.EmailAddress1.MinimumCharacters;

			NewContact.EmailAddress1.Value = objContact.EmailAddress1.Value;

			NewContact.EmailAddress1.Key = objContact.EmailAddress1.Key;

			NewContact.EmailAddress1.OptionListDefined = objContact.EmailAddress1.OptionListDefined;

			NewContact.EmailAddress1.OptionListExclusive = objContact.EmailAddress1.OptionListExclusive;

			NewContact.EmailAddress1.Mandatory = objContact.EmailAddress1.Mandatory;

			NewContact.EmailAddress1.OptionListId = objContact.EmailAddress1.OptionListId;

			NewContact.EmailAddress1.ResourceId = objContact.EmailAddress1.ResourceId;

			NewContact.EmailAddress1.Modifiable = objContact.EmailAddress1.Modifiable;
			
			NewContact.EmailAddress1.FieldLabel = objContact.EmailAddress1.FieldLabel;

			NewContact.EmailAddress1.FieldName = objContact.EmailAddress1.FieldName;

			NewContact.EmailAddress1.Tag = objContact.EmailAddress1.Tag;

			
			// copy the EmailAddress1Description object to contact object
			NewContact.EmailAddress1Description.MustBeUserOrGroupKey = objContact.EmailAddress1Description.MustBeUserOrGroupKey;
			
			// EmailAddress1Description has the same shape as EmailAddress1 and is copied as a
			// separate field object. The code ties it to EmailAddress1 only through the name.
			NewContact.EmailAddress1Description.MustBeUserKey = objContact.EmailAddress1Description.MustBeUserKey;

			NewContact.EmailAddress1Description.MaximumCharacters = objContact.EmailAddress1Description.MaximumCharacters;

			NewContact.EmailAddress1Description.MinimumCharacters = objContact.EmailAddress1Description.MinimumCharacters;

			NewContact.EmailAddress1Description.Value = objContact.EmailAddress1Description.Value;

			NewContact.EmailAddress1Description.Key = objContact.EmailAddress1Description.Key;

			NewContact.EmailAddress1Description.OptionListDefined = objContact.EmailAddress1Description.OptionListDefined;

			NewContact.EmailAddress1Description.OptionListExclusive = objContact.EmailAddress1Description.OptionListExclusive;

			NewContact.EmailAddress1Description.Mandatory = objContact.EmailAddress1Description.Mandatory;

			NewContact.EmailAddress1Description.OptionListId = objContact.EmailAddress1Description.OptionListId;

			NewContact.EmailAddress1Description.ResourceId = objContact.EmailAddress1Description.ResourceId;

			NewContact.EmailAddress1Description.Modifiable = objContact.EmailAddress1Description.Modifiable;
			
			NewContact.EmailAddress1Description.FieldLabel = objContact.EmailAddress1Description.FieldLabel;

			NewContact.EmailAddress1Description.FieldName = objContact.EmailAddress1Description.FieldName;

			NewContact.EmailAddress1Description.Tag = objContact.EmailAddress1Description.Tag;

			
			// copy the EmailAddress2Description object to contact object
			NewContact.EmailAddress2Description.MustBeUserOrGroupKey = objContact.EmailAddress2Description.MustBeUserOrGroupKey;
			
			// Description blocks copy the same fifteen properties as other text fields, character
			// bounds included. They are handled no differently from any other text-shaped field
			// here.
			NewContact.EmailAddress2Description.MustBeUserKey = objContact.EmailAddress2Description.MustBeUserKey;

			NewContact.EmailAddress2Description.MaximumCharacters = objContact.EmailAddress2Description.MaximumCharacters;

			NewContact.EmailAddress2Description.MinimumCharacters = objContact.EmailAddress2Description.MinimumCharacters;

			NewContact.EmailAddress2Description.Value = objContact.EmailAddress2Description.Value;

			NewContact.EmailAddress2Description.Key = objContact.EmailAddress2Description.Key;

			NewContact.EmailAddress2Description.OptionListDefined = objContact.EmailAddress2Description.OptionListDefined;

			NewContact.EmailAddress2Description.OptionListExclusive = objContact.EmailAddress2Description.OptionListExclusive;

			NewContact.EmailAddress2Description.Mandatory = objContact.EmailAddress2Description.Mandatory;

			NewContact.EmailAddress2Description.OptionListId = objContact.EmailAddress2Description.OptionListId;

			NewContact.EmailAddress2Description.ResourceId = objContact.EmailAddress2Description.ResourceId;

			NewContact.EmailAddress2Description.Modifiable = objContact.EmailAddress2Description.Modifiable;
			
			NewContact.EmailAddress2Description.FieldLabel = objContact.EmailAddress2Description.FieldLabel;

			NewContact.EmailAddress2Description.FieldName = objContact.EmailAddress2Description.FieldName;

			NewContact.EmailAddress2Description.Tag = objContact.EmailAddress2Description.Tag;

			
			// copy the EmailAddress3Description object to contact object
			NewContact.EmailAddress3Description.MustBeUserOrGroupKey = objContact.EmailAddress3Description.MustBeUserOrGroupKey;
			
			// EmailAddress3Description is the last of the email-related blocks. After it, the copy
			// moves on to the two date fields, whose blocks have a different shape.
			NewContact.EmailAddress3Description.MustBeUserKey = objContact.EmailAddress3Description.MustBeUserKey;

			NewContact.EmailAddress3Description.MaximumCharacters = objContact.EmailAddress3Description.MaximumCharacters;

			NewContact.EmailAddress3Description.MinimumCharacters = objContact.EmailAddress3Description.MinimumCharacters;

			NewContact.EmailAddress3Description.Value = objContact.EmailAddress3Description.Value;

			NewContact.EmailAddress3Description.Key = objContact.EmailAddress3Description.Key;

			NewContact.EmailAddress3Description.OptionListDefined = objContact.EmailAddress3Description.OptionListDefined;

			NewContact.EmailAddress3Description.OptionListExclusive = objContact.EmailAddress3Description.OptionListExclusive;

			NewContact.EmailAddress3Description.Mandatory = objContact.EmailAddress3Description.Mandatory;

			NewContact.EmailAddress3Description.OptionListId = objContact.EmailAddress3Description.OptionListId;

			NewContact.EmailAddress3Description.ResourceId = objContact.EmailAddress3Description.ResourceId;

			NewContact.EmailAddress3Description.Modifiable = objContact.EmailAddress3Description.Modifiable;
			
			NewContact.EmailAddress3Description.FieldLabel = objContact.EmailAddress3Description.FieldLabel;

			NewContact.EmailAddress3Description.FieldName = objContact.EmailAddress3Description.FieldName;

			NewContact.EmailAddress3Description.Tag = objContact.EmailAddress3Description.Tag;

			
			// copy the LastModifyDate object to contact object
			NewContact.LastModifyDate.NullPossible = objContact.LastModifyDate.NullPossible;

			// Date blocks begin with NullPossible and then copy TimeValue, DateValue and Value as
			// three separate properties. None of them is computed from the others here, so all
			// three arrive as the template holds them.
			NewContact.LastModifyDate.TimeValue = objContact.LastModifyDate.TimeValue;

			NewContact.LastModifyDate.DateValue = objContact.LastModifyDate.DateValue;

			NewContact.LastModifyDate.Value = objContact.LastModifyDate.Value;

			// The three pattern properties are read through the Valraria.Data.MxDateTime type
			// itself, not from objContact.LastModifyDate. The returned value therefore does not
			// depend on what the template field holds.
			NewContact.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

			NewContact.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

			NewContact.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			
			// From Key onward, the date block copies the same metadata list as the text blocks,
			// except that it has no user-key lines and no character bounds.
			NewContact.LastModifyDate.Key = objContact.LastModifyDate.Key;

			NewContact.LastModifyDate.OptionListDefined = objContact.LastModifyDate.OptionListDefined;

			NewContact.LastModifyDate.OptionListExclusive = objContact.LastModifyDate.OptionListExclusive;

			NewContact.LastModifyDate.Mandatory = objContact.LastModifyDate.Mandatory;

			NewContact.LastModifyDate.OptionListId = objContact.LastModifyDate.OptionListId;

			NewContact.LastModifyDate.ResourceId = objContact.LastModifyDate.ResourceId;

			NewContact.LastModifyDate.Modifiable = objContact.LastModifyDate.Modifiable;
			
			NewContact.LastModifyDate.FieldLabel = objContact.LastModifyDate.FieldLabel;

			NewContact.LastModifyDate.FieldName = objContact.LastModifyDate.FieldName;

			NewContact.LastModifyDate.Tag = objContact.LastModifyDate.Tag;

			
			// copy the CreationDate object to contact object
			NewContact.CreationDate.NullPossible = objContact.CreationDate.NullPossible;

			// CreationDate mirrors the LastModifyDate block line for line. A change to one date
			// block's shape needs the same change in the other.
			NewContact.CreationDate.TimeValue = objContact.CreationDate.TimeValue;

			NewContact.CreationDate.DateValue = objContact.CreationDate.DateValue;

			NewContact.CreationDate.Value = objContact.CreationDate.Value;

			// Both date fields take their patterns from the same MxDateTime members. The returned
			// CreationDate and LastModifyDate therefore always carry identical time, date and
			// date-time patterns.
			NewContact.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

			NewContact.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

			NewContact.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			
			NewContact.CreationDate.Key = objContact.CreationDate.Key;

			NewContact.CreationDate.OptionListDefined = objContact.CreationDate.OptionListDefined;

			NewContact.CreationDate.OptionListExclusive = objContact.CreationDate.OptionListExclusive;

			NewContact.CreationDate.Mandatory = objContact.CreationDate.Mandatory;

			NewContact.CreationDate.OptionListId = objContact.CreationDate.OptionListId;

			NewContact.CreationDate.ResourceId = objContact.CreationDate.ResourceId;

			NewContact.CreationDate.Modifiable = objContact.CreationDate.Modifiable;
			
			NewContact.CreationDate.FieldLabel = objContact.CreationDate.FieldLabel;

			NewContact.CreationDate.FieldName = objContact.CreationDate.FieldName;

			NewContact.CreationDate.Tag = objContact.CreationDate.Tag;

			
			// copy the Creator object to contact object
			NewContact.Creator.MustBeUserOrGroupKey = objContact.Creator.MustBeUserOrGroupKey;
			
			// Creator is copied with the full text shape, including MustBeUserKey. This method
			// puts no user into it, so its Value is only what the template holds.
			NewContact.Creator.MustBeUserKey = objContact.Creator.MustBeUserKey;

			NewContact.Creator.MaximumCharacters = objContact.Creator.MaximumCharacters;

			NewContact.Creator.MinimumCharacters = objContact.Creator.MinimumCharacters;

			NewContact.Creator.Value = objContact.Creator.Value;

			NewContact.Creator.Key = objContact.Creator.Key;

			NewContact.Creator.OptionListDefined = objContact.Creator.OptionListDefined;

			NewContact.Creator.OptionListExclusive = objContact.Creator.OptionListExclusive;

			NewContact.Creator.Mandatory = objContact.Creator.Mandatory;

			NewContact.Creator.OptionListId = objContact.Creator.OptionListId;

			NewContact.Creator.ResourceId = objContact.Creator.ResourceId;

			NewContact.Creator.Modifiable = objContact.Creator.Modifiable;
			
			NewContact.Creator.FieldLabel = objContact.Creator.FieldLabel;

			NewContact.Creator.FieldName = objContact.Creator.FieldName;

			NewContact.Creator.Tag = objContact.Creator.Tag;

			
			// copy the ModifiedBy object to contact object
			NewContact.ModifiedBy.MustBeUserOrGroupKey = objContact.ModifiedBy.MustBeUserOrGroupKey;
			
			// ModifiedBy is handled exactly like Creator. This method does not record who made the
			// call.
			NewContact.ModifiedBy.MustBeUserKey = objContact.ModifiedBy.MustBeUserKey;

			NewContact.ModifiedBy.MaximumCharacters = objContact.ModifiedBy.MaximumCharacters;

			NewContact.ModifiedBy.MinimumCharacters = objContact.ModifiedBy.MinimumCharacters;

			NewContact.ModifiedBy.Value = objContact.ModifiedBy.Value;

			NewContact.ModifiedBy.Key = objContact.ModifiedBy.Key;

			NewContact.ModifiedBy.OptionListDefined = objContact.ModifiedBy.OptionListDefined;

			NewContact.ModifiedBy.OptionListExclusive = objContact.ModifiedBy.OptionListExclusive;

			NewContact.ModifiedBy.Mandatory = objContact.ModifiedBy.Mandatory;

			NewContact.ModifiedBy.OptionListId = objContact.ModifiedBy.OptionListId;

			NewContact.ModifiedBy.ResourceId = objContact.ModifiedBy.ResourceId;

			NewContact.ModifiedBy.Modifiable = objContact.ModifiedBy.Modifiable;
			
			NewContact.ModifiedBy.FieldLabel = objContact.ModifiedBy.FieldLabel;

			NewContact.ModifiedBy.FieldName = objContact.ModifiedBy.FieldName;

			NewContact.ModifiedBy.Tag = objContact.ModifiedBy.Tag;

			
			// copy the Owner object to contact object
			NewContact.Owner.MustBeUserOrGroupKey = objContact.Owner.MustBeUserOrGroupKey;
			
			// Owner is likewise copied from the template without any value of its own. The method
			// reads no instance state that could supply one.
			NewContact.Owner.MustBeUserKey = objContact.Owner.MustBeUserKey;

			NewContact.Owner.MaximumCharacters = objContact.Owner.MaximumCharacters;

			NewContact.Owner.MinimumCharacters = objContact.Owner.MinimumCharacters;

			NewContact.Owner.Value = objContact.Owner.Value;

			NewContact.Owner.Key = objContact.Owner.Key;

			NewContact.Owner.OptionListDefined = objContact.Owner.OptionListDefined;

			NewContact.Owner.OptionListExclusive = objContact.Owner.OptionListExclusive;

			NewContact.Owner.Mandatory = objContact.Owner.Mandatory;

			NewContact.Owner.OptionListId = objContact.Owner.OptionListId;

			NewContact.Owner.ResourceId = objContact.Owner.ResourceId;

			NewContact.Owner.Modifiable = objContact.Owner.Modifiable;
			
			NewContact.Owner.FieldLabel = objContact.Owner.FieldLabel;

			NewContact.Owner.FieldName = objContact.Owner.FieldName;

			NewContact.Owner.Tag = objContact.Owner.Tag;

			
			// copy the ReadAccess object to contact object
			NewContact.ReadAccess.MustBeUserOrGroupKey = objContact.ReadAccess.MustBeUserOrGroupKey;
			
			// ReadAccess is copied with the same list as the other text fields. This method does
			// not interpret its Value or apply it in any way.
			NewContact.ReadAccess.MustBeUserKey = objContact.ReadAccess.MustBeUserKey;

			NewContact.ReadAccess.MaximumCharacters = objContact.ReadAccess.MaximumCharacters;

			NewContact.ReadAccess.MinimumCharacters = objContact.ReadAccess.MinimumCharacters;

			NewContact.ReadAccess.Value = objContact.ReadAccess.Value;

			NewContact.ReadAccess.Key = objContact.ReadAccess.Key;

			NewContact.ReadAccess.OptionListDefined = objContact.ReadAccess.OptionListDefined;

			NewContact.ReadAccess.OptionListExclusive = objContact.ReadAccess.OptionListExclusive;

			NewContact.ReadAccess.Mandatory = objContact.ReadAccess.Mandatory;

			NewContact.ReadAccess.OptionListId = objContact.ReadAccess.OptionListId;

			NewContact.ReadAccess.ResourceId = objContact.ReadAccess.ResourceId;

			NewContact.ReadAccess.Modifiable = objContact.ReadAccess.Modifiable;
			
			NewContact.ReadAccess.FieldLabel = objContact.ReadAccess.FieldLabel;

			NewContact.ReadAccess.FieldName = objContact.ReadAccess.FieldName;

			NewContact.ReadAccess.Tag = objContact.ReadAccess.Tag;

			
			// copy the PortalPin object to contact object
			NewContact.PortalPin.MustBeUserOrGroupKey = objContact.PortalPin.MustBeUserOrGroupKey;
			
			// PortalPin is copied like every other text field, Value included. The method gives it
			// no masking or other special handling.
			NewContact.PortalPin.MustBeUserKey = objContact.PortalPin.MustBeUserKey;

			NewContact.PortalPin.MaximumCharacters = objContact.PortalPin.MaximumCharacters;

			NewContact.PortalPin.MinimumCharacters = objContact.PortalPin.MinimumCharacters;

			NewContact.PortalPin.Value = objContact.PortalPin.Value;

			NewContact.PortalPin.Key = objContact.PortalPin.Key;

			NewContact.PortalPin.OptionListDefined = objContact.PortalPin.OptionListDefined;

			NewContact.PortalPin.OptionListExclusive = objContact.PortalPin.OptionListExclusive;

			NewContact.PortalPin.Mandatory = objContact.PortalPin.Mandatory;

			NewContact.PortalPin.OptionListId = objContact.PortalPin.OptionListId;

			NewContact.PortalPin.ResourceId = objContact.PortalPin.ResourceId;

			NewContact.PortalPin.Modifiable = objContact.PortalPin.Modifiable;
			
			NewContact.PortalPin.FieldLabel = objContact.PortalPin.FieldLabel;

			NewContact.PortalPin.FieldName = objContact.PortalPin.FieldName;

			NewContact.PortalPin.Tag = objContact.PortalPin.Tag;

			
			// copy the AccountManager object to contact object
			NewContact.AccountManager.MustBeUserOrGroupKey = objContact.AccountManager.MustBeUserOrGroupKey;
			
			// AccountManager has the text shape with both user-key flags. As elsewhere, both flags
			// are copied unchanged and never checked against each other.
			NewContact.AccountManager.MustBeUserKey = objContact.AccountManager.MustBeUserKey;

			NewContact.AccountManager.MaximumCharacters = objContact.AccountManager.MaximumCharacters;

			NewContact.AccountManager.MinimumCharacters = objContact.AccountManager.MinimumCharacters;

			NewContact.AccountManager.Value = objContact.AccountManager.Value;

			NewContact.AccountManager.Key = objContact.AccountManager.Key;

			NewContact.AccountManager.OptionListDefined = objContact.AccountManager.OptionListDefined;

			NewContact.AccountManager.OptionListExclusive = objContact.AccountManager.OptionListExclusive;

			NewContact.AccountManager.Mandatory = objContact.AccountManager.Mandatory;

			NewContact.AccountManager.OptionListId = objContact.AccountManager.OptionListId;

			NewContact.AccountManager.ResourceId = objContact.AccountManager.ResourceId;

			NewContact.AccountManager.Modifiable = objContact.AccountManager.Modifiable;
			
			NewContact.AccountManager.FieldLabel = objContact.AccountManager.FieldLabel;

			NewContact.AccountManager.FieldName = objContact.AccountManager.FieldName;

			NewContact.AccountManager.Tag = objContact.AccountManager.Tag;

			
			// copy the LeadStatus object to contact object
			NewContact.LeadStatus.Value = objContact.LeadStatus.Value;

			// LeadStatus has the same value-bounded shape as ContactNumber. MaximumValue and
			// MinimumValue travel together, and there are no user-key or character-bound lines.
			NewContact.LeadStatus.MaximumValue = objContact.LeadStatus.MaximumValue;

			NewContact.LeadStatus.MinimumValue = objContact.LeadStatus.MinimumValue;

			NewContact.LeadStatus.Key = objContact.LeadStatus.Key;

			NewContact.LeadStatus.OptionListDefined = objContact.LeadStatus.OptionListDefined;

			NewContact.LeadStatus.OptionListExclusive = objContact.LeadStatus.OptionListExclusive;

			NewContact.LeadStatus.Mandatory = objContact.LeadStatus.Mandatory;

			NewContact.LeadStatus.OptionListId = objContact.LeadStatus.OptionListId;

			NewContact.LeadStatus.ResourceId = objContact.LeadStatus.ResourceId;

			NewContact.LeadStatus.Modifiable = objContact.LeadStatus.Modifiable;
			
			NewContact.LeadStatus.FieldLabel = objContact.LeadStatus.FieldLabel;

			NewContact.LeadStatus.FieldName = objContact.LeadStatus.FieldName;

			NewContact.LeadStatus.Tag = objContact.LeadStatus.Tag;

			
			// copy the Department object to contact object
			NewContact.Department.MustBeUserOrGroupKey = objContact.Department.MustBeUserOrGroupKey;
			
			// Department follows the common text list. Its block and the Division block are
			// independent, and neither refers to the other.
			NewContact.Department.MustBeUserKey = objContact.Department.MustBeUserKey;

			NewContact.Department.MaximumCharacters = objContact.Department.MaximumCharacters;

			NewContact.Department.MinimumCharacters = objContact.Department.MinimumCharacters;

			NewContact.Department.Value = objContact.Department.Value;

			NewContact.Department.Key = objContact.Department.Key;

			NewContact.Department.OptionListDefined = objContact.Department.OptionListDefined;

			NewContact.Department.OptionListExclusive = objContact.Department.OptionListExclusive;

			NewContact.Department.Mandatory = objContact.Department.Mandatory;

			NewContact.Department.OptionListId = objContact.Department.OptionListId;

			NewContact.Department.ResourceId = objContact.Department.ResourceId;

			NewContact.Department.Modifiable = objContact.Department.Modifiable;
			
			NewContact.Department.FieldLabel = objContact.Department.FieldLabel;

			NewContact.Department.FieldName = objContact.Department.FieldName;

			NewContact.Department.Tag = objContact.Department.Tag;

			
			// copy the Division object to contact object
			NewContact.Division.MustBeUserOrGroupKey = objContact.Division.MustBeUserOrGroupKey;
			
			// Division is the last contact-level field block. The address sub-fields that follow
			// live one level deeper, under CurrentAddress.
			NewContact.Division.MustBeUserKey = objContact.Division.MustBeUserKey;

			NewContact.Division.MaximumCharacters = objContact.Division.MaximumCharacters;

			NewContact.Division.MinimumCharacters = objContact.Division.MinimumCharacters;

			NewContact.Division.Value = objContact.Division.Value;

			NewContact.Division.Key = objContact.Division.Key;

			NewContact.Division.OptionListDefined = objContact.Division.OptionListDefined;

			NewContact.Division.OptionListExclusive = objContact.Division.OptionListExclusive;

			NewContact.Division.Mandatory = objContact.Division.Mandatory;

			NewContact.Division.OptionListId = objContact.Division.OptionListId;

			NewContact.Division.ResourceId = objContact.Division.ResourceId;

			NewContact.Division.Modifiable = objContact.Division.Modifiable;
			
			NewContact.Division.FieldLabel = objContact.Division.FieldLabel;

			NewContact.Division.FieldName = objContact.Division.FieldName;

			NewContact.Division.Tag = objContact.Division.Tag;

			
			// copy the CurrentAddress.Description object to contact object
			NewContact.CurrentAddress.Description.MustBeUserOrGroupKey = objContact.CurrentAddress.Description.MustBeUserOrGroupKey;
			
			// This path goes two levels down, so NewContact.CurrentAddress and its Description
			// must both be non-null. CurrentAddress itself is never assigned, so its sub-fields
			// are filled in place on the object the new Contact already holds.
			NewContact.CurrentAddress.Description.MustBeUserKey = objContact.CurrentAddress.Description.MustBeUserKey;

			NewContact.CurrentAddress.Description.MaximumCharacters = objContact.CurrentAddress.Description.MaximumCharacters;

			NewContact.CurrentAddress.Description.MinimumCharacters = objContact.CurrentAddress.Description.MinimumCharacters;

			NewContact.CurrentAddress.Description.Value = objContact.CurrentAddress.Description.Value;

			NewContact.CurrentAddress.Description.Key = objContact.CurrentAddress.Description.Key;

			NewContact.CurrentAddress.Description.OptionListDefined = objContact.CurrentAddress.Description.OptionListDefined;

			NewContact.CurrentAddress.Description.OptionListExclusive = objContact.CurrentAddress.Description.OptionListExclusive;

			NewContact.CurrentAddress.Description.Mandatory = objContact.CurrentAddress.Description.Mandatory;

			NewContact.CurrentAddress.Description.OptionListId = objContact.CurrentAddress.Description.OptionListId;

			NewContact.CurrentAddress.Description.ResourceId = objContact.CurrentAddress.Description.ResourceId;

			NewContact.CurrentAddress.Description.Modifiable = objContact.CurrentAddress.Description.Modifiable;
			
			NewContact.CurrentAddress.Description.FieldLabel = objContact.CurrentAddress.Description.FieldLabel;

			NewContact.CurrentAddress.Description.FieldName = objContact.CurrentAddress.Description.FieldName;

			NewContact.CurrentAddress.Description.Tag = objContact.CurrentAddress.Description.Tag;

			
			// copy the CurrentAddress.AddressLine1 object to contact object
			NewContact.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = objContact.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
			
			// AddressLine1 is copied with the full text list. Its Value starts as the template's
			// and is one of the fields a client fills before saving.
			NewContact.CurrentAddress.AddressLine1.MustBeUserKey = objContact.CurrentAddress.AddressLine1.MustBeUserKey;

			NewContact.CurrentAddress.AddressLine1.MaximumCharacters = objContact.CurrentAddress.AddressLine1.MaximumCharacters;

			NewContact.CurrentAddress.AddressLine1.MinimumCharacters = objContact.CurrentAddress.AddressLine1.MinimumCharacters;

			NewContact.CurrentAddress.AddressLine1.Value = objContact.CurrentAddress.AddressLine1.Value;

			NewContact.CurrentAddress.AddressLine1.Key = objContact.CurrentAddress.AddressLine1.Key;

			NewContact.CurrentAddress.AddressLine1.OptionListDefined = objContact.CurrentAddress.AddressLine1.OptionListDefined;

			NewContact.CurrentAddress.AddressLine1.OptionListExclusive = objContact.CurrentAddress.AddressLine1.OptionListExclusive;

			NewContact.CurrentAddress.AddressLine1.Mandatory = objContact.CurrentAddress.AddressLine1.Mandatory;

			NewContact.CurrentAddress.AddressLine1.OptionListId = objContact.CurrentAddress.AddressLine1.OptionListId;

			NewContact.CurrentAddress.AddressLine1.ResourceId = objContact.CurrentAddress.AddressLine1.ResourceId;

			NewContact.CurrentAddress.AddressLine1.Modifiable = objContact.CurrentAddress.AddressLine1.Modifiable;
			
			NewContact.CurrentAddress.AddressLine1.FieldLabel = objContact.CurrentAddress.AddressLine1.FieldLabel;

			NewContact.CurrentAddress.AddressLine1.FieldName = objContact.CurrentAddress.AddressLine1.FieldName;

			NewContact.CurrentAddress.AddressLine1.Tag = objContact.CurrentAddress.AddressLine1.Tag;

			
			// copy the CurrentAddress.AddressLine2 object to contact object
			NewContact.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = objContact.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
			
			// AddressLine2 is copied as an independent field object. It does not depend on
			// AddressLine1.
			NewContact.CurrentAddress.AddressLine2.MustBeUserKey = objContact.CurrentAddress.AddressLine2.MustBeUserKey;

			NewContact.CurrentAddress.AddressLine2.MaximumCharacters = objContact.CurrentAddress.AddressLine2.MaximumCharacters;

			NewContact.CurrentAddress.AddressLine2.MinimumCharacters = objContact.CurrentAddress.AddressLine2.MinimumCharacters;

			NewContact.CurrentAddress.AddressLine2.Value = objContact.CurrentAddress.AddressLine2.Value;

			NewContact.CurrentAddress.AddressLine2.Key = objContact.CurrentAddress.AddressLine2.Key;

			NewContact.CurrentAddress.AddressLine2.OptionListDefined = objContact.CurrentAddress.AddressLine2.OptionListDefined;

			NewContact.CurrentAddress.AddressLine2.OptionListExclusive = objContact.CurrentAddress.AddressLine2.OptionListExclusive;

			NewContact.CurrentAddress.AddressLine2.Mandatory = objContact.CurrentAddress.AddressLine2.Mandatory;

			NewContact.CurrentAddress.AddressLine2.OptionListId = objContact.CurrentAddress.AddressLine2.OptionListId;

			NewContact.CurrentAddress.AddressLine2.ResourceId = objContact.CurrentAddress.AddressLine2.ResourceId;

			NewContact.CurrentAddress.AddressLine2.Modifiable = objContact.CurrentAddress.AddressLine2.Modifiable;
			
			NewContact.CurrentAddress.AddressLine2.FieldLabel = objContact.CurrentAddress.AddressLine2.FieldLabel;

			NewContact.CurrentAddress.AddressLine2.FieldName = objContact.CurrentAddress.AddressLine2.FieldName;

			NewContact.CurrentAddress.AddressLine2.Tag = objContact.CurrentAddress.AddressLine2.Tag;

			
			// copy the CurrentAddress.City object to contact object
			NewContact.CurrentAddress.City.MustBeUserOrGroupKey = objContact.CurrentAddress.City.MustBeUserOrGroupKey;
			
			// City repeats the address-field list. Its MaximumCharacters and MinimumCharacters
			// come from the template's City field object, not from any other field.
			NewContact.CurrentAddress.City.MustBeUserKey = objContact.CurrentAddress.City.MustBeUserKey;

			NewContact.CurrentAddress.City.MaximumCharacters = objContact.CurrentAddress.City.MaximumCharacters;

			NewContact.CurrentAddress.City.MinimumCharacters = objContact.CurrentAddress.City.MinimumCharacters;

			NewContact.CurrentAddress.City.Value = objContact.CurrentAddress.City.Value;

			NewContact.CurrentAddress.City.Key = objContact.CurrentAddress.City.Key;

			NewContact.CurrentAddress.City.OptionListDefined = objContact.CurrentAddress.City.OptionListDefined;

			NewContact.CurrentAddress.City.OptionListExclusive = objContact.CurrentAddress.City.OptionListExclusive;

			NewContact.CurrentAddress.City.Mandatory = objContact.CurrentAddress.City.Mandatory;

			NewContact.CurrentAddress.City.OptionListId = objContact.CurrentAddress.City.OptionListId;

			NewContact.CurrentAddress.City.ResourceId = objContact.CurrentAddress.City.ResourceId;

			NewContact.CurrentAddress.City.Modifiable = objContact.CurrentAddress.City.Modifiable;
			
			NewContact.CurrentAddress.City.FieldLabel = objContact.CurrentAddress.City.FieldLabel;

			NewContact.CurrentAddress.City.FieldName = objContact.CurrentAddress.City.FieldName;

			NewContact.CurrentAddress.City.Tag = objContact.CurrentAddress.City.Tag;

			
			// copy the CurrentAddress.StateProvince object to contact object
			NewContact.CurrentAddress.StateProvince.MustBeUserOrGroupKey = objContact.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
			
			// StateProvince is copied like the other address lines. Nothing here checks its Value
			// against Country.
			NewContact.CurrentAddress.StateProvince.MustBeUserKey = objContact.CurrentAddress.StateProvince.MustBeUserKey;

			NewContact.CurrentAddress.StateProvince.MaximumCharacters = objContact.CurrentAddress.StateProvince.MaximumCharacters;

			NewContact.CurrentAddress.StateProvince.MinimumCharacters = objContact.CurrentAddress.StateProvince.MinimumCharacters;

			NewContact.CurrentAddress.StateProvince.Value = objContact.CurrentAddress.StateProvince.Value;

			NewContact.CurrentAddress.StateProvince.Key = objContact.CurrentAddress.StateProvince.Key;

			NewContact.CurrentAddress.StateProvince.OptionListDefined = objContact.CurrentAddress.StateProvince.OptionListDefined;

			NewContact.CurrentAddress.StateProvince.OptionListExclusive = objContact.CurrentAddress.StateProvince.OptionListExclusive;

			NewContact.CurrentAddress.StateProvince.Mandatory = objContact.CurrentAddress.StateProvince.Mandatory;

			NewContact.CurrentAddress.StateProvince.OptionListId = objContact.CurrentAddress.StateProvince.OptionListId;

			NewContact.CurrentAddress.StateProvince.ResourceId = objContact.CurrentAddress.StateProvince.ResourceId;

			NewContact.CurrentAddress.StateProvince.Modifiable = objContact.CurrentAddress.StateProvince.Modifiable;
			
			NewContact.CurrentAddress.StateProvince.FieldLabel = objContact.CurrentAddress.StateProvince.FieldLabel;

			NewContact.CurrentAddress.StateProvince.FieldName = objContact.CurrentAddress.StateProvince.FieldName;

			NewContact.CurrentAddress.StateProvince.Tag = objContact.CurrentAddress.StateProvince.Tag;

			
			// copy the CurrentAddress.ZipCode object to contact object
			NewContact.CurrentAddress.ZipCode.MustBeUserOrGroupKey = objContact.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
			
			// ZipCode is copied as text, with character bounds rather than value bounds. This
			// method does no format check on it.
			NewContact.CurrentAddress.ZipCode.MustBeUserKey = objContact.CurrentAddress.ZipCode.MustBeUserKey;

			NewContact.CurrentAddress.ZipCode.MaximumCharacters = objContact.CurrentAddress.ZipCode.MaximumCharacters;

			NewContact.CurrentAddress.ZipCode.MinimumCharacters = objContact.CurrentAddress.ZipCode.MinimumCharacters;

			NewContact.CurrentAddress.ZipCode.Value = objContact.CurrentAddress.ZipCode.Value;

			NewContact.CurrentAddress.ZipCode.Key = objContact.CurrentAddress.ZipCode.Key;

			NewContact.CurrentAddress.ZipCode.OptionListDefined = objContact.CurrentAddress.ZipCode.OptionListDefined;

			NewContact.CurrentAddress.ZipCode.OptionListExclusive = objContact.CurrentAddress.ZipCode.OptionListExclusive;

			NewContact.CurrentAddress.ZipCode.Mandatory = objContact.CurrentAddress.ZipCode.Mandatory;

			NewContact.CurrentAddress.ZipCode.OptionListId = objContact.CurrentAddress.ZipCode.OptionListId;

			NewContact.CurrentAddress.ZipCode.ResourceId = objContact.CurrentAddress.ZipCode.ResourceId;

			NewContact.CurrentAddress.ZipCode.Modifiable = objContact.CurrentAddress.ZipCode.Modifiable;
			
			NewContact.CurrentAddress.ZipCode.FieldLabel = objContact.CurrentAddress.ZipCode.FieldLabel;

			NewContact.CurrentAddress.ZipCode.FieldName = objContact.CurrentAddress.ZipCode.FieldName;

			NewContact.CurrentAddress.ZipCode.Tag = objContact.CurrentAddress.ZipCode.Tag;

			
			// copy the CurrentAddress.Country object to contact object
			NewContact.CurrentAddress.Country.MustBeUserOrGroupKey = objContact.CurrentAddress.Country.MustBeUserOrGroupKey;
			
			// Country is the last address sub-field. After it come the properties that belong to
			// CurrentAddress itself.
			NewContact.CurrentAddress.Country.MustBeUserKey = objContact.CurrentAddress.Country.MustBeUserKey;

			NewContact.CurrentAddress.Country.MaximumCharacters = objContact.CurrentAddress.Country.MaximumCharacters;

			NewContact.CurrentAddress.Country.MinimumCharacters = objContact.CurrentAddress.Country.MinimumCharacters;

			NewContact.CurrentAddress.Country.Value = objContact.CurrentAddress.Country.Value;

			NewContact.CurrentAddress.Country.Key = objContact.CurrentAddress.Country.Key;

			NewContact.CurrentAddress.Country.OptionListDefined = objContact.CurrentAddress.Country.OptionListDefined;

			NewContact.CurrentAddress.Country.OptionListExclusive = objContact.CurrentAddress.Country.OptionListExclusive;

			NewContact.CurrentAddress.Country.Mandatory = objContact.CurrentAddress.Country.Mandatory;

			NewContact.CurrentAddress.Country.OptionListId = objContact.CurrentAddress.Country.OptionListId;

			NewContact.CurrentAddress.Country.ResourceId = objContact.CurrentAddress.Country.ResourceId;

			NewContact.CurrentAddress.Country.Modifiable = objContact.CurrentAddress.Country.Modifiable;
			
			NewContact.CurrentAddress.Country.FieldLabel = objContact.CurrentAddress.Country.FieldLabel;

			NewContact.CurrentAddress.Country.FieldName = objContact.CurrentAddress.Country.FieldName;

			NewContact.CurrentAddress.Country.Tag = objContact.CurrentAddress.Country.Tag;

			
			// copy the CurrentAddress object to contact object
			NewContact.CurrentAddress.OwnerAddressBook = objContact.CurrentAddress.OwnerAddressBook;

			// CurrentAddress.Key and CurrentAddress.OwnerAddressBook are copied only after every
			// address sub-field. After them, the contact-level IsPartnerFieldMandatory,
			// OwnerAddressBook and Key are copied last. An MxException in any earlier block
			// therefore leaves all of these at the new Contact's defaults.
			NewContact.CurrentAddress.Key = objContact.CurrentAddress.Key;

			
			// copy the IsPartnerFieldMandatory object to contact object
			NewContact.IsPartnerFieldMandatory = objContact.IsPartnerFieldMandatory;

			
			// copy the OwnerAddressBook object to contact object
			NewContact.OwnerAddressBook = objContact.OwnerAddressBook;

			
			// copy the Key object to contact object
			NewContact.Key = objContact.Key;

			
		}
		catch(MxException exc)
		{
			// Only MxException reaches this handler. It does not reset NewContact, so after a
			// failure past construction the caller receives the partly copied object along with
			// false.
			result = false;
			// A new ErrorMessage is created only on this path. Its two properties come solely from
			// the caught exception.
			errMsg = new ErrorMessage();
			
			// Detail is filled from the exception's ErrorDetail property. The two names differ, so
			// a maintainer mapping new properties should follow this pairing rather than matching
			// names.
			errMsg.Detail = exc.ErrorDetail;
			// Message is filled from ErrorMessage on the exception, a property that shares its
			// name with the ErrorMessage type assigned to errMsg.
			errMsg.Message = exc.ErrorMessage;
		}

		// The return value is the only success signal. After a failure NewContact may still be
		// non-null, so callers must check the boolean rather than NewContact.
		return result;
	}
 }
