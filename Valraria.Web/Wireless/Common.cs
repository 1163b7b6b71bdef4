using System;
using System.Web;
using System.Web.UI.MobileControls;
using System.Globalization;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless
{
    /// <summary>
    /// Summary description for Common
    /// </summary>
    public class Common
    {

        /// <summary>
        /// Return a truncated string with "..." appended
        /// </summary>
        /// <param name="stringToCut">string to truncate</param>
        /// <param name="whereToCut">integer that denotes where to truncate</param>
        /// <returns>truncated string</returns>
        public static string CutOff(string stringToCut, int whereToCut)
        {
            // if the string length is OK, return as is
            if (stringToCut.Length <= whereToCut)
            {
                // Strings at or under the limit keep their length and get no ellipsis, so the
                // result can be up to whereToCut + 3 characters long.
                return stringToCut;
            }

            // If it needs to be truncated, do it and add the '...'
            return stringToCut.Substring(0, whereToCut) + "...";
        }

        /// <summary>
        /// Writes out a date.  The format is dependent upon the user (MobilePage) info - whether or not
        /// it should be shortdate formatted.
        /// </summary>
        /// <param name="mPage">The MobilePage</param>
        /// <param name="sValrariaStandardDateTime">The EMS format of the datetime</param>
        /// <returns>The formatted date as a string</returns>
        public static string WriteDate(MobilePage mPage, string sValrariaStandardDateTime)
        {
            string retVal = "";

            // Any parse or format failure leaves retVal empty, so callers get "" instead of an
            // exception for bad or null input.
            try
            {
                // The preference is read from the session or from the logged-in user; both parse
                // paths use the current culture.
                if (IsUseShortDateFormat(mPage))
                {
                    DateTime date = DateTime.Parse(sValrariaStandardDateTime);
                    retVal = date.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                }
                else
                {
                    //cultured format
                    retVal = DateTime.Parse(sValrariaStandardDateTime).ToString(CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern + ", yyyy");
                }
            }
            catch (Exception ex)
            {
                //eat it.
            }
            return retVal;
        }


        /// <summary>
        /// Writes out a time in the current culture's short time format.
        /// </summary>
        /// <param name="mPage">The MobilePage</param>
        /// <param name="sValrariaStandardDateTime">The EMS format of the datetime</param>
        /// <returns>The formatted time as a string</returns>
        public static string WriteTime(MobilePage mPage, string sValrariaStandardDateTime)
        {
            string retVal = "";
            try
            {
                // Seconds are dropped because only the short time pattern is used; a bad input
                // returns "".
                retVal = DateTime.Parse(sValrariaStandardDateTime).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
            }
            catch (Exception ex)
            {
                //eat it.
            }
            return retVal;
        }


        /// <summary>
        /// Currency float to cultured string.
        /// </summary>
        /// <param name="mPage"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        public static string WriteCurrency(MobilePage mPage, double dValue)
        {
            string retVal = "";
            try
            {
                // "C" uses the current thread culture for symbol and decimals, e.g. 1234.5 gives
                // "$1,234.50" under en-US.
                retVal = dValue.ToString("C");
            }
            catch (Exception ex)
            {
                //eat it.
            }
            return retVal;
        }
        /// <summary>
        /// Returns whether or not the User is set to show the shortdate format or not.
        /// </summary>
        /// <param name="mPage"></param>
        /// <returns></returns>
        private static bool IsUseShortDateFormat(MobilePage mPage)
        {
            // Short date format is the default whenever the user record cannot be read.
            bool retVal = true;
            try
            {
                //Pull once per session so each user keeps their own setting.
                if (mPage.Session["__useshortdateformat"] == null)
                {
                    // The user is read only on the first call in a session; later calls use the
                    // cached value.
                    UserAccess userDB = SessionManagement.ABMaster(mPage).CreateUserAccess(SessionManagement.LoginString(mPage));
                    User theUser = userDB.ReadLoggedInUser();
                    retVal = theUser.Calendar.UseShortDateFormat.Value;
                    // The cache is written only after a successful read, so a failed lookup is
                    // retried on the next call.
                    mPage.Session["__useshortdateformat"] = retVal;
                }
                else
                {
                    // A cached value that does not parse as a Boolean falls into the catch and
                    // returns the default true.
                    retVal = Boolean.Parse(mPage.Session["__useshortdateformat"].ToString());
                }
            }
            catch (Exception ex)
            {
                //noop
            }
            return retVal;
        }

        /// <summary>
        /// Returns an array of abbreviated month names based upon the current culture info.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAbreviatedMonthNames()
        {
            // The .NET array has 13 entries and the last one is normally empty, which is why
            // callers skip empty names.
            return CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;
        }


    }
}
