// $Workfile: OpportunityTypes.cs $ $Revision: 8 $ $Date: 9/09/03 4:15p $
using System;

namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.Opportunity
{
    /// <summary>
    /// Enumeration that represents User Defined Action for
    /// Global Update
    /// </summary>
    public enum GlobalEditUDFRule
    {
        /// <summary>
        /// The order sets the numbers, Add = 0 and Replace = 1, so reordering changes any stored
        /// value.
        /// </summary>
        Add
        ,Replace
    }

    /// <summary>
    /// Enumeration that represents the update option of the
    /// Global Update
    /// </summary>
    public enum GlobalEditUpdateOption
    {
        SelectedOnly
        , All
    }

}
