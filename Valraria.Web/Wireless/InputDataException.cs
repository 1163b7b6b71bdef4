using System;

namespace Valraria.Wireless
{
    /// <summary>
    /// throw it when the input is not valid
    /// </summary>
    public class InputDataException : Exception
    {
        /// <summary>
        /// Used when user input fails validation.
        /// </summary>
        public InputDataException(string errMessage)
            :base(errMessage)
        {
        }
    }
}
