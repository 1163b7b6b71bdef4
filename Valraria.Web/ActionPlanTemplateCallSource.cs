/*
 * Groups two string constants in a static class, so callers can compare against or pass these
 * values without repeating the literals.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.DBOperations;
using Valraria.BusinessProcesses;
using Karamasoft.WebControls.UltimateSpell;
using System.Resources;

using Valraria;

internal static class ActionPlanTemplateCallSource
{
    public const string Regular = "";
    public const string ScheduleDialog = "SCHEDULEDIALOG";
}
