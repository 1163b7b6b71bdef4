/*
 * Reads the entries under one company library folder through the Valraria.Data library and
 * rebuilds each one as the web service's own serializable type, so clients receive plain copies
 * instead of library objects. Everything happens in a single pass. An access object is made from
 * the login string and field labels are switched off. The folder list is then read and an output
 * array of the same length is allocated. Each entry is copied field by field according to its
 * exact runtime type. Library MxExceptions end the pass and are reported through the out
 * ErrorMessage rather than thrown to the client.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Valraria Wrapper for the Valraria.Data namespace
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Lists the entries of one company library folder as web service types, one output slot per
    /// entry, in the order the library returns them. It returns true on success, and false when the
    /// library raises an MxException. On success errMsg stays null and ReturnValue is replaced by a
    /// new array. On failure errMsg carries the library's detail and message. Any other exception
    /// type is not caught here and leaves the method.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessReadFolderList (string sLoginString, string parentFolderKey, ref CompanyLibInfo [] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default, and only the MxException handler below turns it to false.
        bool bRetVal = true;
        // The out parameter must be assigned on every path, so it starts as null, and a null
        // errMsg means the call succeeded.
        errMsg = null;

        // Everything from building the access object to the last field copy sits inside this one
        // try, so an MxException from the access call, the folder read or any property getter
        // during copying reaches the same handler. Where the failure happens decides what the
        // caller sees in ReturnValue. If it is thrown before the new array is assigned,
        // ReturnValue keeps whatever the caller passed in, for example an array left from an
        // earlier call, because a ref parameter changes only when it is assigned.
        try
        {
            // A new access object is built from the caller's login string on every call, so the
            // library works with that caller's session and nothing is shared between requests.
            Valraria.Data.CompanyLibAccess companyLibAccess = GetAddressBookMaster ().CreateCompanyLibAccess (sLoginString);
            // This is set before ReadFolderList so that it applies to the read below. The
            // FieldLabel values copied later come from a list read with this setting.
            companyLibAccess.PopulateFieldLabels = false;
            // An empty folder gives a list with Count zero. The loop then does nothing and the
            // caller gets a zero-length array, not null.
            Valraria.Data.CompanyLibInfoList companyLibInfoList = companyLibAccess.ReadFolderList (parentFolderKey);
            // The array is assigned before any entry is copied. If an MxException is thrown
            // partway through the loop, the caller's ReturnValue still holds this array, with the
            // slots before the failure filled and the rest null. Index i of the output always
            // matches index i of the library list.
            ReturnValue = new CompanyLibInfo [companyLibInfoList.Count];

            // The loop bound is the library list's Count, evaluated again on each pass. The list
            // is not changed inside the loop, so Count stays equal to the array length and index i
            // is always in range for both. The checks run in a fixed order: null first, then the
            // exact folder type, then the exact document type, then the base fallback. For
            // example, a list of a folder, a null, a document and an entry of some other type
            // gives a four-slot array holding a CompanyLibFolderInfo, null, a CompanyLibDocInfo
            // and a plain CompanyLibInfo, in that order.
            for (int i = 0; i < companyLibInfoList.Count; ++i)
            {
                // A null entry stays null at the same index, so the positions of the remaining
                // entries are kept. Without this check, the GetType calls below would throw on it.
                if (companyLibInfoList [i] == null)
                {
                    // This slot would already be null as a new array element; setting it makes the
                    // one-for-one mapping explicit.
                    ReturnValue [i] = null;
                }
                else if (companyLibInfoList [i].GetType () == typeof (Valraria.Data.CompanyLibFolderInfo))
                {
                    // The type test is an exact GetType comparison, not "is". A type derived from
                    // the library folder class does not match here and falls through to the
                    // base-class branch, so only the common fields get copied. A folder carries no
                    // fields beyond the common ones, and each field of its Name is copied one by
                    // one into the service's own type, which is what gets serialized.
                    ReturnValue [i] = new CompanyLibFolderInfo ();
                    (ReturnValue [i] as CompanyLibFolderInfo).m_DataType                            = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).m_DataType;                                   
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.MustBeUserOrGroupKey             = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.MustBeUserOrGroupKey;                                  
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.MustBeUserKey                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.MustBeUserKey;                                         
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.MaximumCharacters                = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.MaximumCharacters;                                     
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.MinimumCharacters                = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.MinimumCharacters;                                     
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.Value                            = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.Value;                                                 
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.Key                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.Key;                                                   
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.OptionListDefined                = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListDefined;                                     
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.OptionListExclusive              = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListExclusive;                                   
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.Mandatory                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.Mandatory;                                             
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.OptionListId                     = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListId;                                          
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.ResourceId                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.ResourceId;                                            
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.Modifiable                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.Modifiable;                                            
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.FieldLabel                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.FieldLabel;                                            
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.FieldName                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.FieldName;                                             
                    (ReturnValue [i] as CompanyLibFolderInfo).Name.Tag                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Name.Tag;                                                   
                    (ReturnValue [i] as CompanyLibFolderInfo).ParentFolder                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).ParentFolder;                                                      
                    (ReturnValue [i] as CompanyLibFolderInfo).DataType                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).DataType;                                                  
                    (ReturnValue [i] as CompanyLibFolderInfo).OwnerAddressBook                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).OwnerAddressBook;                                                 
                    (ReturnValue [i] as CompanyLibFolderInfo).Key                                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibFolderInfo).Key;                                              
                    }
                else if (companyLibInfoList [i].GetType () == typeof (Valraria.Data.CompanyLibDocInfo))
                {
                    // The exact-type rule applies here too: only the library document class itself
                    // takes this branch. A document copies its Owner, Creator, Category,
                    // Description and OleDocType text fields, its CreationDate and LastAccessDate
                    // date fields, its Size numeric field, and then the common Name, ParentFolder,
                    // DataType, OwnerAddressBook and Key fields. Every field is copied member by
                    // member, so a member added to a library field type stays empty in the output
                    // until a line is added for it in each branch that uses that field. The three
                    // date-pattern members are taken from the static MxDateTime patterns, not from
                    // the entry, so every date in the response has the same patterns.
                    ReturnValue [i] = new CompanyLibDocInfo ();
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.MustBeUserOrGroupKey               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserOrGroupKey;                                             
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.MustBeUserKey                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserKey;                                                    
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.MaximumCharacters                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.MaximumCharacters;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.MinimumCharacters                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.MinimumCharacters;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.Value                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.Value;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.Key                                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.Key;                                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.OptionListDefined                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListDefined;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.OptionListExclusive                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListExclusive;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.Mandatory                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.Mandatory;                                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.OptionListId                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListId;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.ResourceId                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.ResourceId;                                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.Modifiable                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.Modifiable;                                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.FieldLabel                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.FieldLabel;                                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.FieldName                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.FieldName;                                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Owner.Tag                                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Owner.Tag;                                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.MustBeUserOrGroupKey             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserOrGroupKey;                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.MustBeUserKey                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserKey;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.MaximumCharacters                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.MaximumCharacters;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.MinimumCharacters                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.MinimumCharacters;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.Value                            = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.Value;                                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.Key                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.Key;                                                         
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.OptionListDefined                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListDefined;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.OptionListExclusive              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListExclusive;                                         
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.Mandatory                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.Mandatory;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.OptionListId                     = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListId;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.ResourceId                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.ResourceId;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.Modifiable                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.Modifiable;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.FieldLabel                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.FieldLabel;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.FieldName                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.FieldName;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Creator.Tag                              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Creator.Tag;                                                         
                    (ReturnValue [i] as CompanyLibDocInfo).Category.MustBeUserOrGroupKey            = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserOrGroupKey;                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Category.MustBeUserKey                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserKey;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Category.MaximumCharacters               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.MaximumCharacters;                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Category.MinimumCharacters               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.MinimumCharacters;                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Category.Value                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.Value;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).Category.Key                             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.Key;                                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Category.OptionListDefined               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListDefined;                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Category.OptionListExclusive             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListExclusive;                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Category.Mandatory                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.Mandatory;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Category.OptionListId                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListId;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).Category.ResourceId                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.ResourceId;                                                 
                    (ReturnValue [i] as CompanyLibDocInfo).Category.Modifiable                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.Modifiable;                                                 
                    (ReturnValue [i] as CompanyLibDocInfo).Category.FieldLabel                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.FieldLabel;                                                 
                    (ReturnValue [i] as CompanyLibDocInfo).Category.FieldName                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.FieldName;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Category.Tag                             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Category.Tag;                                                        
                    (ReturnValue [i] as CompanyLibDocInfo).Description.MustBeUserOrGroupKey         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserOrGroupKey;                                    
                    (ReturnValue [i] as CompanyLibDocInfo).Description.MustBeUserKey                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserKey;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).Description.MaximumCharacters            = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.MaximumCharacters;                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Description.MinimumCharacters            = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.MinimumCharacters;                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Description.Value                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.Value;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Description.Key                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.Key;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Description.OptionListDefined            = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListDefined;                                       
                    (ReturnValue [i] as CompanyLibDocInfo).Description.OptionListExclusive          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListExclusive;                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Description.Mandatory                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.Mandatory;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).Description.OptionListId                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListId;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Description.ResourceId                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.ResourceId;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Description.Modifiable                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.Modifiable;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Description.FieldLabel                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.FieldLabel;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Description.FieldName                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.FieldName;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).Description.Tag                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Description.Tag;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey;                                     
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.MustBeUserKey                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserKey;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.MaximumCharacters             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MaximumCharacters;                                        
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.MinimumCharacters             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MinimumCharacters;                                        
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.Value                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Value;                                                    
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.Key                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Key;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.OptionListDefined             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListDefined;                                        
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.OptionListExclusive           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListExclusive;                                      
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.Mandatory                     = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Mandatory;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.OptionListId                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListId;                                             
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.ResourceId                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.ResourceId;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.Modifiable                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Modifiable;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.FieldLabel                    = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldLabel;                                               
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.FieldName                     = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldName;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).OleDocType.Tag                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Tag;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.Modifiable                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Modifiable;                                             
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.NullPossible                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.NullPossible;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.TimeValue                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.TimeValue;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.DateValue                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.DateValue;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.Value                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Value;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.MxTimePattern               = Valraria.Data.MxDateTime.MxTimePattern;                                                                                             
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.MxDatePattern               = Valraria.Data.MxDateTime.MxDatePattern;                                                                                             
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.MxDateTimePattern           = Valraria.Data.MxDateTime.MxDateTimePattern;                                                                                         
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.Key                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Key;                                                    
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.OptionListDefined           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListDefined;                                      
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.OptionListExclusive         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListExclusive;                                    
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.Mandatory                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Mandatory;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.OptionListId                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListId;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.ResourceId                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.ResourceId;                                             
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.FieldLabel                  = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldLabel;                                             
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.FieldName                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldName;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).CreationDate.Tag                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Tag;                                                    
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.Modifiable                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Modifiable;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.NullPossible              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.NullPossible;                                         
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.TimeValue                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.TimeValue;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.DateValue                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.DateValue;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.Value                     = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Value;                                                
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.MxTimePattern             = Valraria.Data.MxDateTime.MxTimePattern;                                                                                             
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.MxDatePattern             = Valraria.Data.MxDateTime.MxDatePattern;                                                                                             
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.MxDateTimePattern         = Valraria.Data.MxDateTime.MxDateTimePattern;                                                                                             
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.Key                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Key;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.OptionListDefined         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListDefined;                                    
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.OptionListExclusive       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListExclusive;                                  
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.Mandatory                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Mandatory;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.OptionListId              = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListId;                                         
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.ResourceId                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.ResourceId;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.FieldLabel                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldLabel;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.FieldName                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldName;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).LastAccessDate.Tag                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Tag;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Size.Value                               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.Value;                                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Size.MaximumValue                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.MaximumValue;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Size.MinimumValue                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.MinimumValue;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Size.Key                                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.Key;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Size.OptionListDefined                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListDefined;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Size.OptionListExclusive                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListExclusive;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Size.Mandatory                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.Mandatory;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).Size.OptionListId                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListId;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Size.ResourceId                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.ResourceId;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Size.Modifiable                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.Modifiable;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Size.FieldLabel                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.FieldLabel;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Size.FieldName                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.FieldName;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).Size.Tag                                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Size.Tag;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).m_DataType                               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).m_DataType;                                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Name.MustBeUserOrGroupKey                = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserOrGroupKey;                                           
                    (ReturnValue [i] as CompanyLibDocInfo).Name.MustBeUserKey                       = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserKey;                                                  
                    (ReturnValue [i] as CompanyLibDocInfo).Name.MaximumCharacters                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.MaximumCharacters;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Name.MinimumCharacters                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.MinimumCharacters;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Name.Value                               = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.Value;                                                          
                    (ReturnValue [i] as CompanyLibDocInfo).Name.Key                                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.Key;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Name.OptionListDefined                   = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListDefined;                                              
                    (ReturnValue [i] as CompanyLibDocInfo).Name.OptionListExclusive                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListExclusive;                                            
                    (ReturnValue [i] as CompanyLibDocInfo).Name.Mandatory                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.Mandatory;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).Name.OptionListId                        = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListId;                                                   
                    (ReturnValue [i] as CompanyLibDocInfo).Name.ResourceId                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.ResourceId;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Name.Modifiable                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.Modifiable;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Name.FieldLabel                          = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.FieldLabel;                                                     
                    (ReturnValue [i] as CompanyLibDocInfo).Name.FieldName                           = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.FieldName;                                                      
                    (ReturnValue [i] as CompanyLibDocInfo).Name.Tag                                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Name.Tag;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).ParentFolder                             = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).ParentFolder;                                                        
                    (ReturnValue [i] as CompanyLibDocInfo).DataType                                 = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).DataType;                                                            
                    (ReturnValue [i] as CompanyLibDocInfo).OwnerAddressBook                         = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).OwnerAddressBook;                                                    
                    (ReturnValue [i] as CompanyLibDocInfo).Key                                      = (companyLibInfoList [i] as Valraria.Data.CompanyLibDocInfo).Key;                                                                 
                    }
                else
                {
                    // Any entry that is neither exactly a folder nor exactly a document is
                    // returned as the base web type, with only the common fields filled. The
                    // output still has one element for every library entry.
                    ReturnValue [i] = new CompanyLibInfo ();
                    // m_DataType and DataType are copied separately, one from each member, in
                    // every branch, so a client sees both as the library reports them.
                    ReturnValue [i].m_DataType                            = companyLibInfoList [i].m_DataType;                                   
                    // These lines write into the members of Name rather than assigning a new Name,
                    // so the new base-type instance must already hold a Name object. If the web
                    // type's constructor left Name null, the first of these lines would throw a
                    // NullReferenceException, which the MxException handler does not catch. The
                    // same holds for Name in the folder and document branches and for every field
                    // object in the document branch. On the right-hand side, the library entry's
                    // Name must likewise be non-null for the reads to succeed.
                    ReturnValue [i].Name.MustBeUserOrGroupKey             = companyLibInfoList [i].Name.MustBeUserOrGroupKey;                                  
                    // MustBeUserKey is copied independently of MustBeUserOrGroupKey on the line
                    // above. Nothing here checks that the two flags agree, so a client gets each
                    // one exactly as the library set it.
                    ReturnValue [i].Name.MustBeUserKey                    = companyLibInfoList [i].Name.MustBeUserKey;                                         
                    // The character limits pass through untouched. The method does not compare
                    // MaximumCharacters with MinimumCharacters or measure Name.Value against them,
                    // so a name longer than its maximum still reaches the client with both the
                    // long value and the limit.
                    ReturnValue [i].Name.MaximumCharacters                = companyLibInfoList [i].Name.MaximumCharacters;                                     
                    // MinimumCharacters gets its own line after the maximum. The order of these
                    // assignments makes no difference, because each writes a separate member and
                    // none of them reads another output member.
                    ReturnValue [i].Name.MinimumCharacters                = companyLibInfoList [i].Name.MinimumCharacters;                                     
                    // Value is the entry's name text as the library returns it. No trimming,
                    // escaping or length check happens here, and any XML encoding is left to
                    // serialization when the response is written.
                    ReturnValue [i].Name.Value                            = companyLibInfoList [i].Name.Value;                                                 
                    // Name.Key belongs to the Name field itself and is a separate member from the
                    // entry-level Key copied at the end of this branch. The two are copied
                    // independently and are never compared.
                    ReturnValue [i].Name.Key                              = companyLibInfoList [i].Name.Key;                                                   
                    // OptionListDefined is copied as a flag next to OptionListExclusive and
                    // OptionListId below. The method fetches and attaches no option list, so when
                    // this flag is set the client receives only the id, not any list contents.
                    ReturnValue [i].Name.OptionListDefined                = companyLibInfoList [i].Name.OptionListDefined;                                     
                    // OptionListExclusive is passed through even when OptionListDefined is false.
                    // No combination of the two flags is rejected or normalized here.
                    ReturnValue [i].Name.OptionListExclusive              = companyLibInfoList [i].Name.OptionListExclusive;                                   
                    // Mandatory is reported as the library stores it. This method only reads and
                    // never enforces the flag, so a mandatory Name with an empty Value still comes
                    // through as it is.
                    ReturnValue [i].Name.Mandatory                        = companyLibInfoList [i].Name.Mandatory;                                             
                    // OptionListId is copied without being looked up, so an id that matches no
                    // list still reaches the client unchanged.
                    ReturnValue [i].Name.OptionListId                     = companyLibInfoList [i].Name.OptionListId;                                          
                    // ResourceId is copied as a plain value. Nothing in this method resolves or
                    // validates it.
                    ReturnValue [i].Name.ResourceId                       = companyLibInfoList [i].Name.ResourceId;                                            
                    // Modifiable is copied as reported. No step in this method reads it, so its
                    // value has no effect on which entries or fields are returned.
                    ReturnValue [i].Name.Modifiable                       = companyLibInfoList [i].Name.Modifiable;                                            
                    // FieldLabel is taken from the entry with whatever it holds after the read.
                    // The folder and document branches copy their FieldLabel members from the same
                    // read, so the PopulateFieldLabels setting made before the read affects every
                    // branch alike.
                    ReturnValue [i].Name.FieldLabel                       = companyLibInfoList [i].Name.FieldLabel;                                            
                    // FieldName is copied next to FieldLabel but separately, so an empty label
                    // does not clear or replace the name, and the reverse holds too.
                    ReturnValue [i].Name.FieldName                        = companyLibInfoList [i].Name.FieldName;                                             
                    // Tag is the last member of Name. The folder and document branches copy the
                    // same fifteen Name members in the same order, so entries whose library Names
                    // are equal produce equal Name output whichever branch handles them.
                    ReturnValue [i].Name.Tag                              = companyLibInfoList [i].Name.Tag;                                                   
                    // This and the next line copy static members of the library base class onto
                    // the instance, so the serialized response carries them. Only this branch sets
                    // them, so folder and document entries carry whatever their own constructors
                    // give.
                    ReturnValue [i].EntityType_CompanyLibFolder           = Valraria.Data.CompanyLibInfo.EntityType_CompanyLibFolder;                         
                    // This is the same as above: a library-wide constant is copied per entry, and
                    // every base-type element gets the identical value.
                    ReturnValue [i].CompanyRecord_Type                    = Valraria.Data.CompanyLibInfo.CompanyRecord_Type;                                  
                    // The parent folder reference is passed through unchanged and is not checked
                    // against the parentFolderKey that was requested.
                    ReturnValue [i].ParentFolder                          = companyLibInfoList [i].ParentFolder;                                               
                    // DataType comes straight from the library entry, not from the branch that was
                    // taken. An entry that fell to this fallback therefore still reports the
                    // library's DataType, even though it is returned as the base web type rather
                    // than as a folder or document type.
                    ReturnValue [i].DataType                              = companyLibInfoList [i].DataType;                                                   
                    // OwnerAddressBook is passed through as the library reports it. It is not
                    // compared with anything derived from sLoginString or with parentFolderKey.
                    ReturnValue [i].OwnerAddressBook                      = companyLibInfoList [i].OwnerAddressBook;                                           
                    // Key is copied last, as in the other two branches, and is the identifier the
                    // client would pass back for this entry.
                    ReturnValue [i].Key                                   = companyLibInfoList [i].Key;                                                        
                    }
            }
        }
        catch (Valraria.Data.MxException mxException)
        {
            // Only library MxExceptions are turned into a false return. The array assigned above
            // is not cleared, so callers must check the return value before using ReturnValue.
            bRetVal = false;
            // A new ErrorMessage is created only on failure, which keeps the null-means-success
            // rule for errMsg.
            errMsg = new ErrorMessage();
            // Detail and Message are copied straight from the exception, with no translation, so
            // the client sees the library's own text.
            errMsg.Detail = mxException.ErrorDetail;
            // After this line errMsg is non-null and bRetVal is false. These two only ever change
            // together, so either one tells a caller that the call failed. Message and Detail are
            // copied even when either is null or empty, so a failure whose exception carries no
            // text still returns false with an ErrorMessage present. Callers should therefore test
            // the return value or errMsg itself, not whether message text is present.
            errMsg.Message = mxException.ErrorMessage;
        }
        // True here always means the read and every copy finished without an MxException.
        return bRetVal;
    }
}
