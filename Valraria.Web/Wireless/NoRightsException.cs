using System;

namespace Valraria.Wireless
{
    /// <summary>
    /// fire it when the user doesn't have enough rights
    /// </summary>
    public class NoRightsException : Exception
    {
        /// <summary>
        /// Used when the user lacks the rights for an action.
        /// </summary>
        public NoRightsException(string errMessage)
            : base(errMessage)
        {
        }
    }
}
