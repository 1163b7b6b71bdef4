using System;
using System.Resources;
using Valraria.Data;
using System.Web;
using System.Web.SessionState;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Collections;

namespace Valraria.Administrator
{
    /// <summary>
    /// Wraps the default ResourceManager with extra functionality
    /// </summary>
    public partial class StrResourceMgr
    {
        ArrayList m_CustomizedStrArray;
        ResourceManager m_SharedResMgr;
        ResourceManager m_PrivateResMgr;
        CustomizationModuleType m_ModuleType;
        HttpSessionState m_Session;
        Hashtable m_StringHT;
        HttpContext m_Context;

        /// <summary>
        /// The module name that was used when this instance was constructed
        /// </summary>
        public string ModuleName
        {
            get { return CustomizationModule.GetModuleName(m_ModuleType); }
        }


        /// <summary>
        /// Constructor for the StrResourceMgr class given the module type and the resource manager definitions
        /// Any application that uses this library should call this constructor
        /// </summary>
        /// <param name="portalType">Module type of the resources to be accessed with this instance</param>
        /// <param name="sharedResourceMgr">A ResourceManager for shared resources that will be uaed as a back up. It cannot be null.</param>
        /// <param name="privateResourceMgr">Can be null.
        /// A non-shared resources(Dashboard or Employee) that can be taken into consideration during the construction of the instance</param>
        public StrResourceMgr(CustomizationModuleType portalType, ResourceManager sharedResourceMgr, ResourceManager privateResourceMgr, HttpContext aContext)
        {
            m_CustomizedStrArray = new ArrayList();
            m_ModuleType = portalType;
            m_SharedResMgr = sharedResourceMgr;
            m_PrivateResMgr = privateResourceMgr;
            this.m_Session = aContext.Session;
            m_StringHT = new Hashtable();
            this.m_Context = aContext;
        }


        /// <summary>
        /// To populate Customized Strs
        /// </summary>
        private void PopulateCustomizedStrs(int customizationId, CustomizationStringList customizedStrList, bool reset)
        {
            CustomizedStrMgr csMgr = null;
            foreach (CustomizedStrMgr mgr in m_CustomizedStrArray)
            {
                // Entries with id -1 never match, so a lookup with -1 always falls to the
                // throwaway manager below.
                if (mgr.CustomizationId == customizationId && mgr.CustomizationId != -1)
                {
                    csMgr = mgr;
                    break;
                }
            }
            if (csMgr == null)
            {
                // Strings for an unknown id go into a manager not kept in the array, so they are
                // dropped.
                csMgr = new CustomizedStrMgr();
                csMgr.CustomizationId = -1;
            }

            if (reset)
            {
                csMgr.CustomizedStrs.Clear();
                // m_StringHT marks upper-cased resource IDs already taken, so clearing it restarts
                // first-wins for a new customization.
                m_StringHT.Clear();
            }

            foreach (CustomizationString str in customizedStrList)
            {
                // The first value seen for an ID wins and the check is case-insensitive; the
                // shared list is loaded before the module list, so shared strings take precedence.
                if (!m_StringHT.ContainsKey(str.ResourceId.ToUpperInvariant()))
                {
                    csMgr.CustomizedStrs.Add(str.ResourceId, str.Value);
                    m_StringHT.Add(str.ResourceId.ToUpperInvariant(), "");
                }
            }
        }


        #region Public Methods

        /// <summary>
        /// Retrieves a customized string given a resource ID
        /// </summary>
        /// <param name="customizationId">The id of customization file</param>
        /// <param name="strResourceId">The string resource Id</param>
        public string GetString(int customizationId, string strResourceId)
        {
            return this.GetString(customizationId, strResourceId, true);
        }

        /// <summary>
        /// Retrieves a customized string given a resource ID
        /// </summary>
        /// <param name="customizationId">The id of customization file</param>
        /// <param name="strResourceId">The string resource Id</param>
        /// <param name="decodeHtmlText">whether to process HTML special characters</param>
        public string GetString(int customizationId, string strResourceId, bool decodeHtmlText)
        {
            string strVal = null;

            // If use eidt this string by GUI(dashboard), take it first. Otherwise, use from xml file.
            // "_CUSTOMIZATION_ON" == null : not use GUI for this string. Read it from xml file
            if (m_Session["_CUSTOMIZATION_ON"] == null)
            {
                strVal = GetCustomizedStr(customizationId, strResourceId);
            }

            // if it was not given a ResourceManager, skip this
            if (strVal == null && m_PrivateResMgr != null)
            {
                strVal = m_PrivateResMgr.GetString(strResourceId);
            }

            // if it was not given a ResourceManager, skip this
            if (strVal == null && m_SharedResMgr != null)
            {
                strVal = m_SharedResMgr.GetString(strResourceId);
            }

            // We want to encode HTML special characters
            // exclude those css style elements and the js emssages they are HTML encoded
            if (decodeHtmlText && strVal != null && !strResourceId.StartsWith("MNU_") && !strResourceId.StartsWith("GEN_DIALOG_") && !strResourceId.StartsWith("MSG_"))
            {
                // numeric entities like '&#160;' produced by the encoding are turned back into characters
                Regex r = new Regex("&#\\d\\d\\d;", RegexOptions.None);
                strVal = r.Replace(m_Context.Server.HtmlEncode(strVal), RestoreSpecialChar);
            }

            return strVal;
        }

        /// <summary>
        /// Retrieves a customized string given a resource ID
        /// </summary>
        /// <param name="customizationId">The id of customization file</param>
        /// <param name="strResourceId">The string resource Id</param>
        public string GetFieldLabel(int customizationId, string strResourceId)
        {
            return this.GetFieldLabel(customizationId, strResourceId, false);
        }


        /// <summary>
        /// Retrieves a customized string given a resource ID
        /// </summary>
        /// <param name="customizationId">The id of customization file</param>
        /// <param name="strResourceId">The string resource Id</param>
        /// <param name="isMandatory">Mandatory requirement of the label</param>
        public string GetFieldLabel(int customizationId, string strResourceId, bool isMandatory)
        {
            string strVal;
            // When this format string is set it must hold {0}; the label text is inserted there.
            string strFormat = this.GetString(customizationId, "GEN_FIELD_LABEL_FORMAT");

            if (string.IsNullOrEmpty(strFormat))
            {
                strVal = this.GetString(customizationId, strResourceId);
            }
            else
            {
                strVal = string.Format(strFormat, this.GetString(customizationId, strResourceId));
            }

            if (isMandatory)
            {
                // The red asterisk is raw HTML added after the lookup, so it is never encoded.
                strVal += "<font color='#ff0000'>*</font>";
            }
            return strVal;
        }


        /// <summary>
        /// To get customized string loaded from DB
        /// </summary>
        private string GetCustomizedStr(int customizationId, string strResId)
        {
            // Until InitAddressBookCustomizedStrings has run, only resource files are used.
            if (m_CustomizedStrArray.Count == 0)
            {
                return null;
            }
            else
            {
                CustomizedStrMgr csMgr = null;
                if (customizationId == -1)
                {
                    // built-in default one
                    csMgr = (CustomizedStrMgr)m_CustomizedStrArray[0];
                }
                else
                {
                    foreach (CustomizedStrMgr mgr in m_CustomizedStrArray)
                    {
                        if (mgr.CustomizationId == customizationId)
                        {
                            csMgr = mgr;
                            break;
                        }
                    }
                }
                if (csMgr != null)
                {
                    // NameValueCollection returns null for a missing key, which lets the caller
                    // fall back to resources.
                    return csMgr.CustomizedStrs[strResId];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Init addressbook Customized Strings
        /// </summary>
        public void InitAddressBookCustomizedStrings(AddressBookMaster abMaster, string loginString)
        {
            CustomizationList cList = abMaster.ReadCustomizationList(loginString);
            CustomizationModuleType custModuleType = m_ModuleType;
            if (m_ModuleType == CustomizationModuleType.Calendar)
            {
                // As Calendar use the customization strings of employee, we need to tell it to look for customization strings in employee module
                custModuleType = CustomizationModuleType.Employee; 
            }
            // Each customization gets its own manager before its strings are read, so
            // PopulateCustomizedStrs finds it by id.
            foreach (Customization cust in cList)
            {
                //add custmization id to match the cusomization sets 
                m_CustomizedStrArray.Add(new CustomizedStrMgr(cust.CustomizationId));
                CustomizationStringList cstrList = abMaster.ReadCustomizationStringList(cust.CustomizationId, 
                    CustomizationModule.GetModuleName(CustomizationModuleType.Shared), 
                                                                   loginString);

                // reset is true only for the shared list, clearing the dedupe table for this
                // customization before the module list follows.
                PopulateCustomizedStrs(cust.CustomizationId, cstrList, true);

                cstrList = abMaster.ReadCustomizationStringList(cust.CustomizationId,
                    CustomizationModule.GetModuleName(custModuleType),
                                                               loginString);

                PopulateCustomizedStrs(cust.CustomizationId, cstrList, false);
            }

            m_StringHT.Clear();
            // The dedupe table is discarded after loading; a further call to
            // PopulateCustomizedStrs would fail on it being null.
            m_StringHT = null;
        }
        #endregion


        class CustomizedStrMgr
        {
            public int CustomizationId;
            public NameValueCollection CustomizedStrs;

            public CustomizedStrMgr()
            {
                CustomizationId = -1;
                CustomizedStrs = new NameValueCollection();
            }

            public CustomizedStrMgr(int customizationId)
            {
                CustomizationId = customizationId;
                CustomizedStrs = new NameValueCollection();
            }
        }


        /// <summary>
        /// Helper method to restre escaped html entity
        /// </summary>
        private static string RestoreSpecialChar(Match m)
        {
            try
            {
                string strMatched = m.ToString();
                // Strips the leading "&#" and trailing ';', e.g. "&#160;" gives "160", char 160.
                string numberString = strMatched.Substring(2, strMatched.Length - 3);
                char c = (char)Convert.ToInt16(numberString);
                return c.ToString();
            }
            catch
            {
                // On any parse failure the entity text is kept as it was.
                return m.ToString();
            }
        }
    }
}
