using System;

namespace Valraria.Employee
{
    /// <summary>
    /// Action to identify an Opportunity collaboration
    /// with another user. Using this enum I'm trying to refer the
    /// a user with a particular action. It would be very easier
    /// to understand when using the code.
    /// </summary>
    public enum OprAction
    {
        /// <summary>
        /// Adding a new user to the collaboration
        /// </summary>
        Add,

        /// <summary>
        /// Replacing a user collaboration
        /// </summary>
        Replace,

        /// <summary>
        /// Removing a user from collaboration.
        /// </summary>
        Remove,

        /// <summary>
        /// Writing the field's value as it stands (the campaign dialog's OK)
        /// </summary>
        Edit = Replace,

        ActionAdd = Add,
        ActionReplace = Replace,
        ActionRemove = Remove
    }

}
