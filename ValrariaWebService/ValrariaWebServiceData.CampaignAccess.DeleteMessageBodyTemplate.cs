using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    #region TeamAccessGetThisQuarterStartDate

    /// <summary>
    /// This method provides access to the GetThisQuarterStartDate method
    /// on the Valraria.Data.MxAbAccess class.
    /// </summary>
    /// <param name="ReturnValue">The ReturnValue parameter represents the return value
    /// of the Valraria.Data.MxAbAccess.GetThisQuarterStartDate method.
    /// </param>
    /// <returns>
    /// This method returns true if GetThisQuarterStartDate is successful, and false if there is an error.
    /// </returns>
    [WebMethod]
    public bool TeamAccessGetThisQuarterStartDate(
			string sLoginString
			, ref System.String ReturnValue
			    
			, out ErrorMessage errMsg
    )
    {
		bool retVal = true;
		// errMsg stays null on success; callers should check the returned bool rather than testing
		// errMsg alone.
		errMsg = null;

		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			// The login string is handed straight to the access object, so an invalid login fails
			// here and is reported through the catch below.
			TeamAccess objTeamAccess = ab.CreateTeamAccess( sLoginString );
			// Field labels are switched off before the call because this method returns only a
			// date string and never uses labels.
			objTeamAccess.PopulateFieldLabels = false;
			ReturnValue = objTeamAccess.GetThisQuarterStartDate(
			);

		}
		catch( MxException ex )
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
    }    
    #endregion
    #region ArticleAccessGetNextQuarterEndDate

    /// <summary>
    /// This method provides access to the GetNextQuarterEndDate method
    /// on the Valraria.Data.MxAbAccess class.
    /// </summary>
    /// <param name="ReturnValue">The ReturnValue parameter represents the return value
    /// of the Valraria.Data.MxAbAccess.GetNextQuarterEndDate method.
    /// </param>
    /// <returns>
    /// This method returns true if GetNextQuarterEndDate is successful, and false if there is an error.
    /// </returns>
    [WebMethod]
    public bool ArticleAccessGetNextQuarterEndDate(
			string sLoginString
			, ref System.String ReturnValue
			    
			, out ErrorMessage errMsg
    )
    {
		bool retVal = true;
		// ReturnValue is ref, not out, so on an MxException it keeps whatever value the caller
		// sent; read it only when the method returns true.
		errMsg = null;

		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			ArticleAccess objArticleAccess = ab.CreateArticleAccess( sLoginString );
			objArticleAccess.PopulateFieldLabels = false;
			ReturnValue = objArticleAccess.GetNextQuarterEndDate(
			);

		}
		catch( MxException ex )
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
    }    
    #endregion
    #region EntityRightsAccessGetNextQuarterEndDate

    /// <summary>
    /// This method provides access to the GetNextQuarterEndDate method
    /// on the Valraria.Data.MxAbAccess class.
    /// </summary>
    /// <param name="ReturnValue">The ReturnValue parameter represents the return value
    /// of the Valraria.Data.MxAbAccess.GetNextQuarterEndDate method.
    /// </param>
    /// <returns>
    /// This method returns true if GetNextQuarterEndDate is successful, and false if there is an error.
    /// </returns>
    [WebMethod]
    public bool EntityRightsAccessGetNextQuarterEndDate(
			string sLoginString
			, ref System.String ReturnValue
			    
			, out ErrorMessage errMsg
    )
    {
		bool retVal = true;
		// Same contract as the other wrappers: true with ReturnValue set, or false with errMsg
		// filled and ReturnValue left as passed in.
		errMsg = null;

		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			EntityRightsAccess objEntityRightsAccess = ab.CreateEntityRightsAccess( sLoginString );
			objEntityRightsAccess.PopulateFieldLabels = false;
			ReturnValue = objEntityRightsAccess.GetNextQuarterEndDate(
			);

		}
		catch( MxException ex )
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
    }    
    #endregion
    #region CampaignAccessDeleteMessageBodyTemplate

    /// <summary>
    /// This method provides access to the DeleteMessageBodyTemplate method
    /// on the Valraria.Data.CampaignAccess class.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessDeleteMessageBodyTemplate(
			string sLoginString
			, System.String messageBodyTemplateKey
			    
			, out ErrorMessage errMsg
    )
    {
		bool retVal = true;
		// This method has no return value parameter; success is signalled only by the bool and a
		// null errMsg.
		errMsg = null;

		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			CampaignAccess objCampaignAccess = ab.CreateCampaignAccess( sLoginString );
			objCampaignAccess.PopulateFieldLabels = false;
			// The key is passed through unchecked, so a null, empty or unknown key is left for
			// DeleteMessageBodyTemplate to handle. Only an MxException from that call becomes a
			// false result.
			objCampaignAccess.DeleteMessageBodyTemplate(messageBodyTemplateKey
			);

		}
		catch( MxException ex )
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
    }    
    #endregion
    #region CSCaseAccessGetCurrentFiscalYear

    /// <summary>
    /// This method provides access to the GetCurrentFiscalYear method
    /// on the Valraria.Data.MxAbAccess class.
    /// </summary>
    /// <param name="ReturnValue">The ReturnValue parameter represents the return value
    /// of the Valraria.Data.MxAbAccess.GetCurrentFiscalYear method.
    /// </param>
    /// <returns>
    /// This method returns true if GetCurrentFiscalYear is successful, and false if there is an error.
    /// </returns>
    [WebMethod]
    public bool CSCaseAccessGetCurrentFiscalYear(
			string sLoginString
			, ref System.Int32 ReturnValue
			    
			, out ErrorMessage errMsg
    )
    {
		bool retVal = true;
		// ReturnValue is an Int32 here rather than a string, but the same rule holds: on failure
		// it keeps the caller's value.
		errMsg = null;

		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			CSCaseAccess objCSCaseAccess = ab.CreateCSCaseAccess( sLoginString );
			objCSCaseAccess.PopulateFieldLabels = false;
			ReturnValue = objCSCaseAccess.GetCurrentFiscalYear(
			);

		}
		catch( MxException ex )
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
    }    
    #endregion
}
