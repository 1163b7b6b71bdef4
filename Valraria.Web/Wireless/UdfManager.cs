using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

namespace Valraria.Wireless
{
    /// <summary>
    /// Summary description for UdfManager
    /// </summary>
    public partial class UdfManager
    {
        #region Retrieve Udf Definition
        /// <summary>
        /// Gets a UDF Definition by name.
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="UdfFieldName"></param>
        public static UdfDefinition GetUdfDefByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            // Only the definition's name is upper-cased, so UdfFieldName must already be in upper
            // case to match. Returns null when nothing matches.
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                if (udfDef.FieldName.ToUpper().CompareTo(UdfFieldName) == 0)
                    return udfDef;
            }
            return null;
        }
        /// <summary>
        /// Gets a UDF Definition by Id.
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="ID"></param>
        public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, Int32 ID)
        {
            foreach (UdfDefinition udfDef in UdfDefList)
            {
                if (udfDef.TypeId == ID)
                    return udfDef;
            }
            return null;
        }
        #endregion
        #region Methods for accessing UDFs
        /// <summary>
        /// Returns an int of the infered UDF Type.
        /// </summary>
        /// <param name="udfDef"></param>
        /// <returns></returns>
        public static int GetUdfType(UdfDefinition udfDef)
        {
            return udfDef.DataType;
        }
        /// <summary>
        /// Returns the UDF specified as a new 'MyUdf'.
        /// </summary>
        /// <param name="udfDef"></param>
        /// <returns></returns>
        public static MyUdf GetMyUdf(UdfDefinition udfDef)
        {
            return new MyUdf(udfDef);
        }
        /// <summary>
        /// Returns the MyUdf with the specified Udf Name.
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="UdfFieldName"></param>
        /// <returns></returns>
        public static MyUdf GetMyUdfByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            // When no definition matches, null is passed straight to the MyUdf constructor.
            return new MyUdf(GetUdfDefByName(UdfDefList, UdfFieldName));
        }
        /// <summary>
        /// Gets a MyUdf  by Id.
        /// </summary>
        /// <param name="UdfDefList"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, Int32 ID)
        {
            return new MyUdf(GetUdfDefByID(UdfDefList, ID));
        }
        #endregion
    }
}
