/*
 * Holds one module tab's display name, its enabled and disabled image paths, and whether it is
 * enabled; the constructor copies its four arguments into the public fields.
 */
using System.Web;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee
{
    internal class ModuleTab
    {
        public string Name;
        public string ImageUrl;
        public string DisabledImageUrl;
        public bool Enabled;

        public ModuleTab(string name, string imageUrl, string disabledImageUrl, bool enabled)
        {
            Name = name;
            ImageUrl = imageUrl;
            DisabledImageUrl = disabledImageUrl;
            Enabled = enabled;
        }
    }
}
