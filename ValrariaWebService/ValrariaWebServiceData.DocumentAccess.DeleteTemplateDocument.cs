/*
 * Deletes the template records associated with the document identified by sKey, using a
 * DocumentAccess context created for the caller's login; an MxException yields a false return and
 * a filled errMsg.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// DocumentAccessDeleteTemplateDocument 的摘要说明
/// </summary>
public partial class ValrariaWebServiceData
{
	/// <summary>
	/// 删除Document所有关联的模板记录
	/// </summary>
	[WebMethod]
	public bool DocumentAccessDeleteTemplateDocument(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;

		try
		{
			AddressBookMaster _accountMaster = GetAddressBookMaster();
			DocumentAccess documentContext = _accountMaster.CreateDocumentAccess(sLoginString);
			documentContext.PopulateFieldLabels = false;

			// sKey is passed on unchecked, so the library call alone decides the outcome for a
			// null, empty or unknown key.
			documentContext.DeleteTemplateDocument(sKey);

		}
		catch (MxException ex)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return ret;
	}

}
