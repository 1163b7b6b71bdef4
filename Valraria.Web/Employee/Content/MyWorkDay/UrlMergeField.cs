/*
 * Pairs a field token with the value meant to replace it, stored in public fields set by the
 * constructor; neither value is checked, so either may be null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Web;
using System.Web.Caching;

namespace Valraria.Employee.Content.MyWorkDay
{
    public class UrlMergeField
    {
        public string Field;
        public string ReplaceWithValue;

        public UrlMergeField( string sField,
            string sReplaceWithValue )
        {
            Field = sField;
            ReplaceWithValue = sReplaceWithValue;
        }
    }
}
