/*
 * Three SOAP web methods each open a data-layer access object for the caller's login string, make
 * one read, and hand the result back through a ref parameter, returning true on success. Each one
 * fetches the address book master, has it create the needed access object, turns
 * PopulateFieldLabels off, and then makes the read call, all inside a single try block. List
 * results arrive as Valraria.Data objects and are copied member by member into the service's own
 * types of the same names, so the caller never receives the data layer's list items themselves. An
 * MxException from any step is caught and turned into an ErrorMessage in the out parameter, with
 * false as the result. The methods share this error shape but keep no shared state between calls.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;
using MxData = Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

/// <summary>
/// Returns a group's printing rights as web-service Right objects, copied from the Valraria.Data
/// list. Returns true on success. When an MxException is raised, returns false and errMsg carries
/// its detail and message. Any other exception type is not caught and leaves the method.
/// </summary>
[WebMethod]
public bool GroupAccessGetGroupPrintingRights(string sLoginString,
 string groupKey,
 ref Right[] ReturnValue,
 out ErrorMessage errMsg)
		{
			// Success is the default, and only the catch block below sets it to false, so a read
			// that finds nothing still returns true.
			bool eFlag = true;
			// An out parameter must be assigned on every path, and null here tells the caller that
			// no error happened; the catch replaces it only on failure.
			errMsg = null;
			
			// The whole sequence, including getting the address book master, sits inside the try,
			// so an MxException from any of those steps is reported through errMsg.
			try
			{
				// Fetched at the start of every call; the access object is created from it on the
				// next line.
				AddressBookMaster abMaster = this.GetAddressBookMaster();
				// The login string goes only to this factory call, and the later calls on the
				// access object take no credentials of their own.
				MxData.GroupAccess access = abMaster.CreateGroupAccess( sLoginString );	
				// Set after creation and before the read, in the same order as the other two web
				// methods here.
				access.PopulateFieldLabels = false;
				// The MxData list returned here is only read from; each item is copied below into
				// a new service-side object rather than returned itself.
				RightList l = access.GetGroupPrintingRights( groupKey );
				// The new array always has the same length as the source list, and its slots match
				// the source index for index; an empty list gives a zero-length array and a true
				// result.
				ReturnValue = new Right[ l.Count ];
				// Each pass handles one item, chosen by its exact runtime type.
				for( int i = 0 ; i < l.Count ; i++ )
				{
					// A null source item stays null at the same index rather than being dropped,
					// so positions in the result still line up with the source list.
					if( l[ i ] == null )
					{
						// Without this check, the GetType calls in the branches below would throw
						// a NullReferenceException, which the MxException catch would not handle.
						ReturnValue[ i ] = null;
					}
										
					else if( l[ i ].GetType() == typeof( MxData.SecurityPermissions ) )
					{
						// GetType() == typeof(...) is an exact-type test, so the order of these
						// branches does not matter, and a subclass of one of these four types
						// skips them all and falls through to the plain Right branch. The
						// MxData-qualified type is the source, and the unqualified type of the
						// same name is what goes back to the caller. This branch is the only one
						// that copies Delete, Modify, Insert and Read; the other three copy Access
						// instead.
						ReturnValue[ i ] = new SecurityPermissions();
						((SecurityPermissions)ReturnValue[ i ]).Delete = ((MxData.SecurityPermissions)l[ i ]).Delete;
						((SecurityPermissions)ReturnValue[ i ]).Modify = ((MxData.SecurityPermissions)l[ i ]).Modify;
						((SecurityPermissions)ReturnValue[ i ]).Insert = ((MxData.SecurityPermissions)l[ i ]).Insert;
						((SecurityPermissions)ReturnValue[ i ]).Read = ((MxData.SecurityPermissions)l[ i ]).Read;
						((SecurityPermissions)ReturnValue[ i ]).RightCode = ((MxData.SecurityPermissions)l[ i ]).RightCode;
						((SecurityPermissions)ReturnValue[ i ]).OwnerAddressBook = ((MxData.SecurityPermissions)l[ i ]).OwnerAddressBook;
						((SecurityPermissions)ReturnValue[ i ]).Key = ((MxData.SecurityPermissions)l[ i ]).Key;
					}
					else if( l[ i ].GetType() == typeof( MxData.SecurityPrinting ) )
					{
						// Copies Access, RightCode, OwnerAddressBook and Key. Example: a source
						// list of [SecurityPrinting, null, a subclass of SecurityRole] gives a
						// three-slot array holding a SecurityPrinting copy with those four values,
						// then null, then a plain Right with only OwnerAddressBook and Key.
						ReturnValue[ i ] = new SecurityPrinting();
						((SecurityPrinting)ReturnValue[ i ]).Access = ((MxData.SecurityPrinting)l[ i ]).Access;
						((SecurityPrinting)ReturnValue[ i ]).RightCode = ((MxData.SecurityPrinting)l[ i ]).RightCode;
						((SecurityPrinting)ReturnValue[ i ]).OwnerAddressBook = ((MxData.SecurityPrinting)l[ i ]).OwnerAddressBook;
						((SecurityPrinting)ReturnValue[ i ]).Key = ((MxData.SecurityPrinting)l[ i ]).Key;
					}
					else if( l[ i ].GetType() == typeof( MxData.SecurityRole ) )
					{
						// Same four members as the printing branch, but only for items whose
						// runtime type is exactly MxData.SecurityRole.
						ReturnValue[ i ] = new SecurityRole();
						((SecurityRole)ReturnValue[ i ]).Access = ((MxData.SecurityRole)l[ i ]).Access;
						((SecurityRole)ReturnValue[ i ]).RightCode = ((MxData.SecurityRole)l[ i ]).RightCode;
						((SecurityRole)ReturnValue[ i ]).OwnerAddressBook = ((MxData.SecurityRole)l[ i ]).OwnerAddressBook;
						((SecurityRole)ReturnValue[ i ]).Key = ((MxData.SecurityRole)l[ i ]).Key;
					}
					else if( l[ i ].GetType() == typeof( MxData.SecurityPrivilege ) )
					{
						// Same four members again, for items whose runtime type is exactly
						// MxData.SecurityPrivilege.
						ReturnValue[ i ] = new SecurityPrivilege();
						((SecurityPrivilege)ReturnValue[ i ]).Access = ((MxData.SecurityPrivilege)l[ i ]).Access;
						((SecurityPrivilege)ReturnValue[ i ]).RightCode = ((MxData.SecurityPrivilege)l[ i ]).RightCode;
						((SecurityPrivilege)ReturnValue[ i ]).OwnerAddressBook = ((MxData.SecurityPrivilege)l[ i ]).OwnerAddressBook;
						((SecurityPrivilege)ReturnValue[ i ]).Key = ((MxData.SecurityPrivilege)l[ i ]).Key;
					}
					else
					{
						// Used for any non-null item that matched none of the four exact types
						// above; only the two base members are carried over, and the rest of the
						// item's data is left out.
						ReturnValue[ i ] = new Right();
						// OwnerAddressBook and Key are read through the list's element type
						// without a cast, so every item that reaches this point has them.
						ReturnValue[ i ].OwnerAddressBook = l[ i ].OwnerAddressBook;
						ReturnValue[ i ].Key = l[ i ].Key;
					}
				} // for
			
			} // try
			catch(MxException ex)
			{
				// Reached only for MxException; any other exception skips this block, leaves the
				// method, and reaches a SOAP caller as a fault rather than as a false result.
				eFlag = false;
				// A new ErrorMessage is built on each failure; on success errMsg stays null as set
				// at the top of the method.
				errMsg = new ErrorMessage();
				// If the failure happens before the array is allocated, the ref ReturnValue still
				// holds whatever the caller sent in; if it happens during the loop, the new array
				// is left with only the earlier slots filled.
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			} // catch
			
			// True unless the catch ran; callers should check this before using ReturnValue.
			return eFlag;
		} // GroupAccessGetGroupPrintingRights
/// <summary>
/// Reads a list of articles matching sSearchString, passing iMaxRecords straight to the data layer,
/// and returns them as service-side Article objects. The error handling, true/false result and
/// errMsg contract are the same as in the printing-rights method above.
/// </summary>
[WebMethod]
public bool ArticleAccessReadList(string sLoginString,
 string sSearchString,
 int iMaxRecords,
 ref Article[] ReturnValue,
 out ErrorMessage errMsg)
		{
			// Starts true and is cleared only by the MxException catch, so a search that finds
			// nothing still returns true with an empty array.
			bool eFlag = true;
			// Null in errMsg on return means success; the catch fills it in only on failure.
			errMsg = null;

			// As in the other methods, creating the master and the access object happens inside
			// the try, so their MxExceptions are reported the same way.
			try
			{
				// Fetched at the start of every call; each web method gets its own access object
				// from it.
				AddressBookMaster abMaster = this.GetAddressBookMaster();
				// The article access object is bound to the caller's login string here, and
				// ReadList below takes no separate credentials.
				MxData.ArticleAccess access = abMaster.CreateArticleAccess( sLoginString );	
				// Set before the read call, in the same order as in the other two methods.
				access.PopulateFieldLabels = false;
				// Both arguments are passed unchanged; this method does not check or limit
				// iMaxRecords itself, so its handling is left to ReadList.
				MxData.ArticleList l = access.ReadList( sSearchString,
					iMaxRecords );
				// One slot per source article, in the same order; an empty result gives a
				// zero-length array.
				ReturnValue = new Article[ l.Count ];
				// Unlike the printing-rights loop, this loop has no null check or type test: every
				// item is read as an article and copied the same way.
				for( int i = 0 ; i < l.Count ; i++ )
				{
					// Each field object on the new Article is filled one property at a time from
					// the matching field on the source item. RecordId, Flag and Status carry
					// Value, MaximumValue and MinimumValue; Creator, Owner, Name, Extension,
					// Description, KeyWords, ArticleNumber and Data carry the MustBeUser and
					// character-limit settings; CreationDate and LastModifyDate carry
					// NullPossible, TimeValue, DateValue and Value. Every field also copies Key,
					// the option-list settings, Mandatory, ResourceId, Modifiable, FieldLabel,
					// FieldName and Tag. The three date pattern properties are the one exception:
					// they are taken from the static Valraria.Data.MxDateTime patterns rather than
					// from the source item. The article's own OwnerAddressBook and Key are copied
					// last.
					ReturnValue[ i ] = new Article();
					((Article)ReturnValue[ i ]).RecordId.Value = l[ i ].RecordId.Value;
					((Article)ReturnValue[ i ]).RecordId.MaximumValue = l[ i ].RecordId.MaximumValue;
					((Article)ReturnValue[ i ]).RecordId.MinimumValue = l[ i ].RecordId.MinimumValue;
					((Article)ReturnValue[ i ]).RecordId.Key = l[ i ].RecordId.Key;
					((Article)ReturnValue[ i ]).RecordId.OptionListDefined = l[ i ].RecordId.OptionListDefined;
					((Article)ReturnValue[ i ]).RecordId.OptionListExclusive = l[ i ].RecordId.OptionListExclusive;
					((Article)ReturnValue[ i ]).RecordId.Mandatory = l[ i ].RecordId.Mandatory;
					((Article)ReturnValue[ i ]).RecordId.OptionListId = l[ i ].RecordId.OptionListId;
					((Article)ReturnValue[ i ]).RecordId.ResourceId = l[ i ].RecordId.ResourceId;
					((Article)ReturnValue[ i ]).RecordId.Modifiable = l[ i ].RecordId.Modifiable;
					((Article)ReturnValue[ i ]).RecordId.FieldLabel = l[ i ].RecordId.FieldLabel;
					((Article)ReturnValue[ i ]).RecordId.FieldName = l[ i ].RecordId.FieldName;
					((Article)ReturnValue[ i ]).RecordId.Tag = l[ i ].RecordId.Tag;
					((Article)ReturnValue[ i ]).Creator.MustBeUserOrGroupKey = l[ i ].Creator.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Creator.MustBeUserKey = l[ i ].Creator.MustBeUserKey;
					((Article)ReturnValue[ i ]).Creator.MaximumCharacters = l[ i ].Creator.MaximumCharacters;
					((Article)ReturnValue[ i ]).Creator.MinimumCharacters = l[ i ].Creator.MinimumCharacters;
					((Article)ReturnValue[ i ]).Creator.Value = l[ i ].Creator.Value;
					((Article)ReturnValue[ i ]).Creator.Key = l[ i ].Creator.Key;
					((Article)ReturnValue[ i ]).Creator.OptionListDefined = l[ i ].Creator.OptionListDefined;
					((Article)ReturnValue[ i ]).Creator.OptionListExclusive = l[ i ].Creator.OptionListExclusive;
					((Article)ReturnValue[ i ]).Creator.Mandatory = l[ i ].Creator.Mandatory;
					((Article)ReturnValue[ i ]).Creator.OptionListId = l[ i ].Creator.OptionListId;
					((Article)ReturnValue[ i ]).Creator.ResourceId = l[ i ].Creator.ResourceId;
					((Article)ReturnValue[ i ]).Creator.Modifiable = l[ i ].Creator.Modifiable;
					((Article)ReturnValue[ i ]).Creator.FieldLabel = l[ i ].Creator.FieldLabel;
					((Article)ReturnValue[ i ]).Creator.FieldName = l[ i ].Creator.FieldName;
					((Article)ReturnValue[ i ]).Creator.Tag = l[ i ].Creator.Tag;
					((Article)ReturnValue[ i ]).CreationDate.NullPossible = l[ i ].CreationDate.NullPossible;
					((Article)ReturnValue[ i ]).CreationDate.TimeValue = l[ i ].CreationDate.TimeValue;
					((Article)ReturnValue[ i ]).CreationDate.DateValue = l[ i ].CreationDate.DateValue;
					((Article)ReturnValue[ i ]).CreationDate.Value = l[ i ].CreationDate.Value;
					((Article)ReturnValue[ i ]).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
					((Article)ReturnValue[ i ]).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
					((Article)ReturnValue[ i ]).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					((Article)ReturnValue[ i ]).CreationDate.Key = l[ i ].CreationDate.Key;
					((Article)ReturnValue[ i ]).CreationDate.OptionListDefined = l[ i ].CreationDate.OptionListDefined;
					((Article)ReturnValue[ i ]).CreationDate.OptionListExclusive = l[ i ].CreationDate.OptionListExclusive;
					((Article)ReturnValue[ i ]).CreationDate.Mandatory = l[ i ].CreationDate.Mandatory;
					((Article)ReturnValue[ i ]).CreationDate.OptionListId = l[ i ].CreationDate.OptionListId;
					((Article)ReturnValue[ i ]).CreationDate.ResourceId = l[ i ].CreationDate.ResourceId;
					((Article)ReturnValue[ i ]).CreationDate.Modifiable = l[ i ].CreationDate.Modifiable;
					((Article)ReturnValue[ i ]).CreationDate.FieldLabel = l[ i ].CreationDate.FieldLabel;
					((Article)ReturnValue[ i ]).CreationDate.FieldName = l[ i ].CreationDate.FieldName;
					((Article)ReturnValue[ i ]).CreationDate.Tag = l[ i ].CreationDate.Tag;
					((Article)ReturnValue[ i ]).LastModifyDate.NullPossible = l[ i ].LastModifyDate.NullPossible;
					((Article)ReturnValue[ i ]).LastModifyDate.TimeValue = l[ i ].LastModifyDate.TimeValue;
					((Article)ReturnValue[ i ]).LastModifyDate.DateValue = l[ i ].LastModifyDate.DateValue;
					((Article)ReturnValue[ i ]).LastModifyDate.Value = l[ i ].LastModifyDate.Value;
					((Article)ReturnValue[ i ]).LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
					((Article)ReturnValue[ i ]).LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
					((Article)ReturnValue[ i ]).LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					((Article)ReturnValue[ i ]).LastModifyDate.Key = l[ i ].LastModifyDate.Key;
					((Article)ReturnValue[ i ]).LastModifyDate.OptionListDefined = l[ i ].LastModifyDate.OptionListDefined;
					((Article)ReturnValue[ i ]).LastModifyDate.OptionListExclusive = l[ i ].LastModifyDate.OptionListExclusive;
					((Article)ReturnValue[ i ]).LastModifyDate.Mandatory = l[ i ].LastModifyDate.Mandatory;
					((Article)ReturnValue[ i ]).LastModifyDate.OptionListId = l[ i ].LastModifyDate.OptionListId;
					((Article)ReturnValue[ i ]).LastModifyDate.ResourceId = l[ i ].LastModifyDate.ResourceId;
					((Article)ReturnValue[ i ]).LastModifyDate.Modifiable = l[ i ].LastModifyDate.Modifiable;
					((Article)ReturnValue[ i ]).LastModifyDate.FieldLabel = l[ i ].LastModifyDate.FieldLabel;
					((Article)ReturnValue[ i ]).LastModifyDate.FieldName = l[ i ].LastModifyDate.FieldName;
					((Article)ReturnValue[ i ]).LastModifyDate.Tag = l[ i ].LastModifyDate.Tag;
					((Article)ReturnValue[ i ]).Owner.MustBeUserOrGroupKey = l[ i ].Owner.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Owner.MustBeUserKey = l[ i ].Owner.MustBeUserKey;
					((Article)ReturnValue[ i ]).Owner.MaximumCharacters = l[ i ].Owner.MaximumCharacters;
					((Article)ReturnValue[ i ]).Owner.MinimumCharacters = l[ i ].Owner.MinimumCharacters;
					((Article)ReturnValue[ i ]).Owner.Value = l[ i ].Owner.Value;
					((Article)ReturnValue[ i ]).Owner.Key = l[ i ].Owner.Key;
					((Article)ReturnValue[ i ]).Owner.OptionListDefined = l[ i ].Owner.OptionListDefined;
					((Article)ReturnValue[ i ]).Owner.OptionListExclusive = l[ i ].Owner.OptionListExclusive;
					((Article)ReturnValue[ i ]).Owner.Mandatory = l[ i ].Owner.Mandatory;
					((Article)ReturnValue[ i ]).Owner.OptionListId = l[ i ].Owner.OptionListId;
					((Article)ReturnValue[ i ]).Owner.ResourceId = l[ i ].Owner.ResourceId;
					((Article)ReturnValue[ i ]).Owner.Modifiable = l[ i ].Owner.Modifiable;
					((Article)ReturnValue[ i ]).Owner.FieldLabel = l[ i ].Owner.FieldLabel;
					((Article)ReturnValue[ i ]).Owner.FieldName = l[ i ].Owner.FieldName;
					((Article)ReturnValue[ i ]).Owner.Tag = l[ i ].Owner.Tag;
					((Article)ReturnValue[ i ]).Flag.Value = l[ i ].Flag.Value;
					((Article)ReturnValue[ i ]).Flag.MaximumValue = l[ i ].Flag.MaximumValue;
					((Article)ReturnValue[ i ]).Flag.MinimumValue = l[ i ].Flag.MinimumValue;
					((Article)ReturnValue[ i ]).Flag.Key = l[ i ].Flag.Key;
					((Article)ReturnValue[ i ]).Flag.OptionListDefined = l[ i ].Flag.OptionListDefined;
					((Article)ReturnValue[ i ]).Flag.OptionListExclusive = l[ i ].Flag.OptionListExclusive;
					((Article)ReturnValue[ i ]).Flag.Mandatory = l[ i ].Flag.Mandatory;
					((Article)ReturnValue[ i ]).Flag.OptionListId = l[ i ].Flag.OptionListId;
					((Article)ReturnValue[ i ]).Flag.ResourceId = l[ i ].Flag.ResourceId;
					((Article)ReturnValue[ i ]).Flag.Modifiable = l[ i ].Flag.Modifiable;
					((Article)ReturnValue[ i ]).Flag.FieldLabel = l[ i ].Flag.FieldLabel;
					((Article)ReturnValue[ i ]).Flag.FieldName = l[ i ].Flag.FieldName;
					((Article)ReturnValue[ i ]).Flag.Tag = l[ i ].Flag.Tag;
					((Article)ReturnValue[ i ]).Status.Value = l[ i ].Status.Value;
					((Article)ReturnValue[ i ]).Status.MaximumValue = l[ i ].Status.MaximumValue;
					((Article)ReturnValue[ i ]).Status.MinimumValue = l[ i ].Status.MinimumValue;
					((Article)ReturnValue[ i ]).Status.Key = l[ i ].Status.Key;
					((Article)ReturnValue[ i ]).Status.OptionListDefined = l[ i ].Status.OptionListDefined;
					((Article)ReturnValue[ i ]).Status.OptionListExclusive = l[ i ].Status.OptionListExclusive;
					((Article)ReturnValue[ i ]).Status.Mandatory = l[ i ].Status.Mandatory;
					((Article)ReturnValue[ i ]).Status.OptionListId = l[ i ].Status.OptionListId;
					((Article)ReturnValue[ i ]).Status.ResourceId = l[ i ].Status.ResourceId;
					((Article)ReturnValue[ i ]).Status.Modifiable = l[ i ].Status.Modifiable;
					((Article)ReturnValue[ i ]).Status.FieldLabel = l[ i ].Status.FieldLabel;
					((Article)ReturnValue[ i ]).Status.FieldName = l[ i ].Status.FieldName;
					((Article)ReturnValue[ i ]).Status.Tag = l[ i ].Status.Tag;
					((Article)ReturnValue[ i ]).Name.MustBeUserOrGroupKey = l[ i ].Name.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Name.MustBeUserKey = l[ i ].Name.MustBeUserKey;
					((Article)ReturnValue[ i ]).Name.MaximumCharacters = l[ i ].Name.MaximumCharacters;
					((Article)ReturnValue[ i ]).Name.MinimumCharacters = l[ i ].Name.MinimumCharacters;
					((Article)ReturnValue[ i ]).Name.Value = l[ i ].Name.Value;
					((Article)ReturnValue[ i ]).Name.Key = l[ i ].Name.Key;
					((Article)ReturnValue[ i ]).Name.OptionListDefined = l[ i ].Name.OptionListDefined;
					((Article)ReturnValue[ i ]).Name.OptionListExclusive = l[ i ].Name.OptionListExclusive;
					((Article)ReturnValue[ i ]).Name.Mandatory = l[ i ].Name.Mandatory;
					((Article)ReturnValue[ i ]).Name.OptionListId = l[ i ].Name.OptionListId;
					((Article)ReturnValue[ i ]).Name.ResourceId = l[ i ].Name.ResourceId;
					((Article)ReturnValue[ i ]).Name.Modifiable = l[ i ].Name.Modifiable;
					((Article)ReturnValue[ i ]).Name.FieldLabel = l[ i ].Name.FieldLabel;
					((Article)ReturnValue[ i ]).Name.FieldName = l[ i ].Name.FieldName;
					((Article)ReturnValue[ i ]).Name.Tag = l[ i ].Name.Tag;
					((Article)ReturnValue[ i ]).Extension.MustBeUserOrGroupKey = l[ i ].Extension.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Extension.MustBeUserKey = l[ i ].Extension.MustBeUserKey;
					((Article)ReturnValue[ i ]).Extension.MaximumCharacters = l[ i ].Extension.MaximumCharacters;
					((Article)ReturnValue[ i ]).Extension.MinimumCharacters = l[ i ].Extension.MinimumCharacters;
					((Article)ReturnValue[ i ]).Extension.Value = l[ i ].Extension.Value;
					((Article)ReturnValue[ i ]).Extension.Key = l[ i ].Extension.Key;
					((Article)ReturnValue[ i ]).Extension.OptionListDefined = l[ i ].Extension.OptionListDefined;
					((Article)ReturnValue[ i ]).Extension.OptionListExclusive = l[ i ].Extension.OptionListExclusive;
					((Article)ReturnValue[ i ]).Extension.Mandatory = l[ i ].Extension.Mandatory;
					((Article)ReturnValue[ i ]).Extension.OptionListId = l[ i ].Extension.OptionListId;
					((Article)ReturnValue[ i ]).Extension.ResourceId = l[ i ].Extension.ResourceId;
					((Article)ReturnValue[ i ]).Extension.Modifiable = l[ i ].Extension.Modifiable;
					((Article)ReturnValue[ i ]).Extension.FieldLabel = l[ i ].Extension.FieldLabel;
					((Article)ReturnValue[ i ]).Extension.FieldName = l[ i ].Extension.FieldName;
					((Article)ReturnValue[ i ]).Extension.Tag = l[ i ].Extension.Tag;
					((Article)ReturnValue[ i ]).Description.MustBeUserOrGroupKey = l[ i ].Description.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Description.MustBeUserKey = l[ i ].Description.MustBeUserKey;
					((Article)ReturnValue[ i ]).Description.MaximumCharacters = l[ i ].Description.MaximumCharacters;
					((Article)ReturnValue[ i ]).Description.MinimumCharacters = l[ i ].Description.MinimumCharacters;
					((Article)ReturnValue[ i ]).Description.Value = l[ i ].Description.Value;
					((Article)ReturnValue[ i ]).Description.Key = l[ i ].Description.Key;
					((Article)ReturnValue[ i ]).Description.OptionListDefined = l[ i ].Description.OptionListDefined;
					((Article)ReturnValue[ i ]).Description.OptionListExclusive = l[ i ].Description.OptionListExclusive;
					((Article)ReturnValue[ i ]).Description.Mandatory = l[ i ].Description.Mandatory;
					((Article)ReturnValue[ i ]).Description.OptionListId = l[ i ].Description.OptionListId;
					((Article)ReturnValue[ i ]).Description.ResourceId = l[ i ].Description.ResourceId;
					((Article)ReturnValue[ i ]).Description.Modifiable = l[ i ].Description.Modifiable;
					((Article)ReturnValue[ i ]).Description.FieldLabel = l[ i ].Description.FieldLabel;
					((Article)ReturnValue[ i ]).Description.FieldName = l[ i ].Description.FieldName;
					((Article)ReturnValue[ i ]).Description.Tag = l[ i ].Description.Tag;
					((Article)ReturnValue[ i ]).KeyWords.MustBeUserOrGroupKey = l[ i ].KeyWords.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).KeyWords.MustBeUserKey = l[ i ].KeyWords.MustBeUserKey;
					((Article)ReturnValue[ i ]).KeyWords.MaximumCharacters = l[ i ].KeyWords.MaximumCharacters;
					((Article)ReturnValue[ i ]).KeyWords.MinimumCharacters = l[ i ].KeyWords.MinimumCharacters;
					((Article)ReturnValue[ i ]).KeyWords.Value = l[ i ].KeyWords.Value;
					((Article)ReturnValue[ i ]).KeyWords.Key = l[ i ].KeyWords.Key;
					((Article)ReturnValue[ i ]).KeyWords.OptionListDefined = l[ i ].KeyWords.OptionListDefined;
					((Article)ReturnValue[ i ]).KeyWords.OptionListExclusive = l[ i ].KeyWords.OptionListExclusive;
					((Article)ReturnValue[ i ]).KeyWords.Mandatory = l[ i ].KeyWords.Mandatory;
					((Article)ReturnValue[ i ]).KeyWords.OptionListId = l[ i ].KeyWords.OptionListId;
					((Article)ReturnValue[ i ]).KeyWords.ResourceId = l[ i ].KeyWords.ResourceId;
					((Article)ReturnValue[ i ]).KeyWords.Modifiable = l[ i ].KeyWords.Modifiable;
					((Article)ReturnValue[ i ]).KeyWords.FieldLabel = l[ i ].KeyWords.FieldLabel;
					((Article)ReturnValue[ i ]).KeyWords.FieldName = l[ i ].KeyWords.FieldName;
					((Article)ReturnValue[ i ]).KeyWords.Tag = l[ i ].KeyWords.Tag;
					((Article)ReturnValue[ i ]).ArticleNumber.MustBeUserOrGroupKey = l[ i ].ArticleNumber.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).ArticleNumber.MustBeUserKey = l[ i ].ArticleNumber.MustBeUserKey;
					((Article)ReturnValue[ i ]).ArticleNumber.MaximumCharacters = l[ i ].ArticleNumber.MaximumCharacters;
					((Article)ReturnValue[ i ]).ArticleNumber.MinimumCharacters = l[ i ].ArticleNumber.MinimumCharacters;
					((Article)ReturnValue[ i ]).ArticleNumber.Value = l[ i ].ArticleNumber.Value;
					((Article)ReturnValue[ i ]).ArticleNumber.Key = l[ i ].ArticleNumber.Key;
					((Article)ReturnValue[ i ]).ArticleNumber.OptionListDefined = l[ i ].ArticleNumber.OptionListDefined;
					((Article)ReturnValue[ i ]).ArticleNumber.OptionListExclusive = l[ i ].ArticleNumber.OptionListExclusive;
					((Article)ReturnValue[ i ]).ArticleNumber.Mandatory = l[ i ].ArticleNumber.Mandatory;
					((Article)ReturnValue[ i ]).ArticleNumber.OptionListId = l[ i ].ArticleNumber.OptionListId;
					((Article)ReturnValue[ i ]).ArticleNumber.ResourceId = l[ i ].ArticleNumber.ResourceId;
					((Article)ReturnValue[ i ]).ArticleNumber.Modifiable = l[ i ].ArticleNumber.Modifiable;
					((Article)ReturnValue[ i ]).ArticleNumber.FieldLabel = l[ i ].ArticleNumber.FieldLabel;
					((Article)ReturnValue[ i ]).ArticleNumber.FieldName = l[ i ].ArticleNumber.FieldName;
					((Article)ReturnValue[ i ]).ArticleNumber.Tag = l[ i ].ArticleNumber.Tag;
					((Article)ReturnValue[ i ]).Data.MustBeUserOrGroupKey = l[ i ].Data.MustBeUserOrGroupKey;
					((Article)ReturnValue[ i ]).Data.MustBeUserKey = l[ i ].Data.MustBeUserKey;
					((Article)ReturnValue[ i ]).Data.MaximumCharacters = l[ i ].Data.MaximumCharacters;
					((Article)ReturnValue[ i ]).Data.MinimumCharacters = l[ i ].Data.MinimumCharacters;
					((Article)ReturnValue[ i ]).Data.Value = l[ i ].Data.Value;
					((Article)ReturnValue[ i ]).Data.Key = l[ i ].Data.Key;
					((Article)ReturnValue[ i ]).Data.OptionListDefined = l[ i ].Data.OptionListDefined;
					((Article)ReturnValue[ i ]).Data.OptionListExclusive = l[ i ].Data.OptionListExclusive;
					((Article)ReturnValue[ i ]).Data.Mandatory = l[ i ].Data.Mandatory;
					((Article)ReturnValue[ i ]).Data.OptionListId = l[ i ].Data.OptionListId;
					((Article)ReturnValue[ i ]).Data.ResourceId = l[ i ].Data.ResourceId;
					((Article)ReturnValue[ i ]).Data.Modifiable = l[ i ].Data.Modifiable;
					((Article)ReturnValue[ i ]).Data.FieldLabel = l[ i ].Data.FieldLabel;
					((Article)ReturnValue[ i ]).Data.FieldName = l[ i ].Data.FieldName;
					((Article)ReturnValue[ i ]).Data.Tag = l[ i ].Data.Tag;
					((Article)ReturnValue[ i ]).OwnerAddressBook = l[ i ].OwnerAddressBook;
					((Article)ReturnValue[ i ]).Key = l[ i ].Key;
				} // for
			
			} // try
			catch(MxException ex)
			{
				// Reached only for MxException; other exception types leave the method uncaught.
				eFlag = false;
				// The error details come from the exception, and errMsg was null up to this point.
				errMsg = new ErrorMessage();
				// If the read fails before allocation, ReturnValue keeps the array the caller sent
				// in; a failure partway through the copy leaves the new array with only the
				// earlier articles filled.
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			} // catch
			
			// False here means errMsg is set and ReturnValue should not be relied on.
			return eFlag;
		} // ArticleAccessReadList
/// <summary>
/// Reads a single string from the MECISync schedule access object and returns it through the ref
/// parameter, with no per-item copying. It follows the same error contract as the two methods
/// above.
/// </summary>
[WebMethod]
public bool MECISyncScheduleAccessReadCorporateCurrencyKey(string sLoginString,
 ref string ReturnValue,
 out ErrorMessage errMsg)
		{
			// Stays true unless the catch below runs.
			bool eFlag = true;
			// Cleared up front so the out parameter is assigned on the success path as well.
			errMsg = null;

			// All four steps share this single try block, so a failure in any of them returns
			// false.
			try
			{
				// Fetched at the start of every call, as in the other two methods.
				AddressBookMaster abMaster = this.GetAddressBookMaster();
				// The login string is used only here, when the schedule access object is created.
				MxData.MECISyncScheduleAccess access = abMaster.CreateMECISyncScheduleAccess( sLoginString );	
				// Set before the read, in the same order as the other methods.
				access.PopulateFieldLabels = false;
				// The string from the data layer is assigned straight to ReturnValue; if any
				// earlier step throws, this line never runs and the caller's incoming value comes
				// back unchanged.
				ReturnValue = access.ReadCorporateCurrencyKey();
			} // try
			catch(MxException ex)
			{
				// Only MxException is turned into a false result; any other exception leaves the
				// method.
				eFlag = false;
				// A fresh ErrorMessage replaces the null set at the top of the method.
				errMsg = new ErrorMessage();
				// Detail and Message are copied straight from the exception without any change.
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			} // catch
			
			// True means ReturnValue now holds the value read by ReadCorporateCurrencyKey.
			return eFlag;
		} // MECISyncScheduleAccessReadCorporateCurrencyKey
}
