/*
 * Exposes Valraria data operations as web methods that share one pattern: obtain the
 * AddressBookMaster, create the matching access object from the caller's login string, switch off
 * field-label population, run one operation and copy its result into the ref parameter. Every
 * method reports success through its bool return. Each catches only MxException, turning it into
 * false plus an ErrorMessage; any other exception leaves the method uncaught. RightAccessInsert
 * converts the incoming Right into a new Valraria.Data object chosen by its exact runtime type,
 * inserts it, then copies the stored values back into the caller's object.
 * MxAccessSetObjectCulture takes no login string and builds its access object directly.
 */
using System;
using System.Web.Services;
using Valraria.Data;

/// <summary>
///  Web service data layer for Valraria.
///  All CIM data access functionality to Master(s) resides here.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Implements the ReadDashboardList method in DocumentAccess 
    /// </summary>
    /// <param name="sLoginString">Login string for logging user into Master</param>
    /// <param name="ReturnValue">Array of Option objects</param>
    /// <param name="errMsg">ErrorMessage object</param>
    /// <returns>True = operation succeeded; False = operation failed</returns>
    [WebMethod]
    public bool DocumentAccessReadDashboardList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success so that only the catch block can turn the result into false.
        bool retVal = true;

        // errMsg is an out parameter and must be assigned on every path; setting it to null first
        // means a caller that gets true also gets no error object.
        errMsg = null;
        try
        {
            // Each call builds its own DocumentAccess from sLoginString as a local, so the other
            // methods here never share it.
            AddressBookMaster aBook = GetAddressBookMaster();
            DocumentAccess dAccess = aBook.CreateDocumentAccess(sLoginString);
            // Set before ReadDashboardList runs, so the read happens with field-label population
            // off; every method in this file sets the same switch before its operation.
            dAccess.PopulateFieldLabels = false;
            OptionList classReturnValue = dAccess.ReadDashboardList();
            // The array is sized from the list's Count, so an empty list yields a zero-length
            // array rather than null. If ReadDashboardList throws MxException, this line is never
            // reached and ReturnValue keeps the value the caller passed in.
            ReturnValue = new Option[classReturnValue.Count];
            for (int i = 0; i < classReturnValue.Count; i++)
            {
                // Each element is a fresh Option filled property by property. For a list of 3
                // entries, the loop creates 3 Option objects and copies the same ten properties
                // into each. A property not listed in this block never reaches the caller.
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = classReturnValue[i].Tag;
                ReturnValue[i].Default = classReturnValue[i].Default;
                ReturnValue[i].Inactive = classReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = classReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = classReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = classReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = classReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = classReturnValue[i].OptionListId;
                  ReturnValue[i].OwnerAddressBook = classReturnValue[i].OwnerAddressBook;
                  ReturnValue[i].Key = classReturnValue[i].Key;
            }
                 
        }
        catch (MxException ex)
        {
            // Only MxException lands here. The text the caller reads from errMsg comes from the
            // exception's ErrorDetail and ErrorMessage properties.
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Implements the GetLoggedInUserKey method in ActionPlanAccess 
    /// </summary>
    /// <param name="sLoginString">Login string for logging user into Master</param>
    /// <param name="ReturnValue">Key value</param>
    /// <param name="errMsg">ErrorMessage object</param>
    /// <returns>True = operation succeeded; False = operation failed</returns>
    [WebMethod]
    public bool ActionPlanAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;

        errMsg = null;
        try
        {
            AddressBookMaster aBook = GetAddressBookMaster();
            ActionPlanAccess aPlanAccess = aBook.CreateActionPlanAccess(sLoginString);
            aPlanAccess.PopulateFieldLabels = false;
            // The key is read from an ActionPlanAccess built from sLoginString. On MxException
            // this assignment never happens and ReturnValue keeps the caller's value.
            ReturnValue = aPlanAccess.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Implements the GetNextQuarterEndDate method in GroupAccess 
    /// </summary>
    /// <param name="sLoginString">Login string for logging user into Master</param>
    /// <param name="ReturnValue">Quarter End Date as a string</param>
    /// <param name="errMsg">ErrorMessage object</param>
    /// <returns>True = operation succeeded; False = operation failed</returns>
    [WebMethod]
    public bool GroupAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;

        errMsg = null;
        try
        {
            AddressBookMaster aBook = GetAddressBookMaster();
            GroupAccess gAccess = aBook.CreateGroupAccess(sLoginString);
            gAccess.PopulateFieldLabels = false;
            // The quarter-end date arrives as a string and is passed through unchanged; no parsing
            // or formatting happens here, so its format is whatever GroupAccess returns.
            ReturnValue = gAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Implements the Insert method in RightAccess
    /// </summary>
    /// <param name="sLoginString">Login string for logging user into Master</param>
    /// <param name="ownerKey">Owner Key</param>
    /// <param name="right">Right object</param>
    /// <param name="errMsg">ErrorMessage object</param>
    /// <returns>True = operation succeeded; False = operation failed</returns>
    [WebMethod]
    public bool RightAccessInsert(string sLoginString, string ownerKey, ref Right right, out ErrorMessage errMsg)
    {
        bool retVal = true;

        errMsg = null;
        try
        {
            AddressBookMaster aBook = GetAddressBookMaster();
            RightAccess rAccess = aBook.CreateRightAccess(sLoginString);
            rAccess.PopulateFieldLabels = false;
            // classRight is the Valraria.Data object that is actually inserted. Every branch of
            // the chain below assigns it, which the compiler requires before the Insert call.
            Valraria.Data.Right classRight;
            // Types are compared with == on GetType() rather than with is. As a result, only an
            // exact SecurityPermissions, SecurityPrinting, SecurityRole or SecurityPrivilege
            // matches its branch. A subclass of any of these falls to the final else, where only
            // OwnerAddressBook is carried over. A null right throws here; that exception is not an
            // MxException and is not caught.
            if (right.GetType() == typeof(SecurityPermissions))
            {
                classRight = new Valraria.Data.SecurityPermissions();
                ((Valraria.Data.SecurityPermissions)classRight).Delete = ((SecurityPermissions)right).Delete;
                ((Valraria.Data.SecurityPermissions)classRight).Modify = ((SecurityPermissions)right).Modify;
                ((Valraria.Data.SecurityPermissions)classRight).Insert = ((SecurityPermissions)right).Insert;
                ((Valraria.Data.SecurityPermissions)classRight).Read = ((SecurityPermissions)right).Read;
                ((Valraria.Data.SecurityPermissions)classRight).RightCode = ((SecurityPermissions)right).RightCode;
                // OwnerAddressBook is copied only when it is neither null nor empty. Otherwise the
                // new object keeps its own default, and the value read back after the insert then
                // overwrites the caller's field.
                if (((SecurityPermissions)right).OwnerAddressBook != null && ((SecurityPermissions)right).OwnerAddressBook != "")
                {
                    ((Valraria.Data.SecurityPermissions)classRight).OwnerAddressBook = ((SecurityPermissions)right).OwnerAddressBook;
                }
                 
            }
            
            else if (right.GetType() == typeof(SecurityPrinting))
            {
                classRight = new Valraria.Data.SecurityPrinting();
                ((Valraria.Data.SecurityPrinting)classRight).Access = ((SecurityPrinting)right).Access;
                ((Valraria.Data.SecurityPrinting)classRight).RightCode = ((SecurityPrinting)right).RightCode;
                if (((SecurityPrinting)right).OwnerAddressBook != null && ((SecurityPrinting)right).OwnerAddressBook != "")
                {
                    ((Valraria.Data.SecurityPrinting)classRight).OwnerAddressBook = ((SecurityPrinting)right).OwnerAddressBook;
                }
                  
            }
            else if (right.GetType() == typeof(SecurityRole))
            {
                classRight = new Valraria.Data.SecurityRole();
                ((Valraria.Data.SecurityRole)classRight).Access = ((SecurityRole)right).Access;
                ((Valraria.Data.SecurityRole)classRight).RightCode = ((SecurityRole)right).RightCode;
                if (((SecurityRole)right).OwnerAddressBook != null && ((SecurityRole)right).OwnerAddressBook != "")
                {               
                    ((Valraria.Data.SecurityRole)classRight).OwnerAddressBook = ((SecurityRole)right).OwnerAddressBook;
                }
            }
            else if (right.GetType() == typeof(SecurityPrivilege))
            {
                classRight = new Valraria.Data.SecurityPrivilege();
                ((Valraria.Data.SecurityPrivilege)classRight).Access = ((SecurityPrivilege)right).Access;
                ((Valraria.Data.SecurityPrivilege)classRight).RightCode = ((SecurityPrivilege)right).RightCode;

                if (((SecurityPrivilege)right).OwnerAddressBook != null && ((SecurityPrivilege)right).OwnerAddressBook != "")
                {                
                    ((Valraria.Data.SecurityPrivilege)classRight).OwnerAddressBook = ((SecurityPrivilege)right).OwnerAddressBook;
                }
            }

            else
            {
                // This fallback covers the base type and any unlisted subtype. The new base Right
                // carries only OwnerAddressBook, so subtype fields such as Access are not sent to
                // the insert.
                classRight = new Valraria.Data.Right();
                if (right.OwnerAddressBook != null && right.OwnerAddressBook != "")
                {
                    classRight.OwnerAddressBook = right.OwnerAddressBook;
                }
            }

            // Insert receives the converted object, and the blocks that follow read it back
            // afterwards. Any value Insert leaves on classRight, such as Key, therefore reaches
            // the caller through the ref parameter.
            rAccess.Insert(ownerKey, classRight);
            // The read-back branches on classRight's type. The first chain chose that type to
            // match right's exact type, so each cast of right back to the same subtype succeeds.
            // Unlike on the way in, OwnerAddressBook and Key are copied here without any null or
            // empty check.
            if (classRight.GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                ((SecurityPermissions)right).Delete = ((Valraria.Data.SecurityPermissions)classRight).Delete;
                ((SecurityPermissions)right).Modify = ((Valraria.Data.SecurityPermissions)classRight).Modify;
                ((SecurityPermissions)right).Insert = ((Valraria.Data.SecurityPermissions)classRight).Insert;
                ((SecurityPermissions)right).Read = ((Valraria.Data.SecurityPermissions)classRight).Read;
                ((SecurityPermissions)right).RightCode = ((Valraria.Data.SecurityPermissions)classRight).RightCode;
                ((SecurityPermissions)right).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)classRight).OwnerAddressBook;
                ((SecurityPermissions)right).Key = ((Valraria.Data.SecurityPermissions)classRight).Key;

            }
            else if (classRight.GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                ((SecurityPrinting)right).Access = ((Valraria.Data.SecurityPrinting)classRight).Access;
                ((SecurityPrinting)right).RightCode = ((Valraria.Data.SecurityPrinting)classRight).RightCode;
                ((SecurityPrinting)right).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)classRight).OwnerAddressBook;
                ((SecurityPrinting)right).Key = ((Valraria.Data.SecurityPrinting)classRight).Key;
            }

            else if (classRight.GetType() == typeof(Valraria.Data.SecurityRole))
            {
                ((SecurityRole)right).Access = ((Valraria.Data.SecurityRole)classRight).Access;
                ((SecurityRole)right).RightCode = ((Valraria.Data.SecurityRole)classRight).RightCode;
                ((SecurityRole)right).OwnerAddressBook = ((Valraria.Data.SecurityRole)classRight).OwnerAddressBook;
                ((SecurityRole)right).Key = ((Valraria.Data.SecurityRole)classRight).Key;
            }

                          

            else if (classRight.GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                ((SecurityPrivilege)right).Access = ((Valraria.Data.SecurityPrivilege)classRight).Access;
                ((SecurityPrivilege)right).RightCode = ((Valraria.Data.SecurityPrivilege)classRight).RightCode;
                ((SecurityPrivilege)right).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)classRight).OwnerAddressBook;
                ((SecurityPrivilege)right).Key = ((Valraria.Data.SecurityPrivilege)classRight).Key;
            }
            else
            {
                // In the base case only OwnerAddressBook and Key are returned, and the caller's
                // other fields are left as they were.
                right.OwnerAddressBook = classRight.OwnerAddressBook;
                right.Key = classRight.Key;
            }
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Implements the SetObjectCulture method in MxAccess
    /// </summary>
    /// <param name="sCultureString">IETF language tag for the requested culture</param>
    /// <param name="errMsg">ErrorMessage object</param>
    /// <returns>True = operation succeeded; False = operation failed</returns>
    [WebMethod]
    public bool MxAccessSetObjectCulture(string sCultureString, out ErrorMessage errMsg)
    {
        bool retVal = true;

        errMsg = null;
        try
        {
            MxAccess mxAccess = null;
            // MxAccess is constructed directly rather than through GetAddressBookMaster, and no
            // login string is passed to it.
            mxAccess = new MxAccess();
            mxAccess.PopulateFieldLabels = false;
            // sCultureString is passed through unchanged; this method does not check the tag
            // itself.
            mxAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }  
}
