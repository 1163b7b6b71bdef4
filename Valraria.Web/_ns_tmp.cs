namespace Valraria.Web.UI.WebControls { internal class NsTmp1 { } }
namespace Valraria.Security { internal class NsTmp2 { } }
namespace Valraria.Employee.Administrator { internal class NsTmp3 { } }
namespace Valraria.External.FolderTreeView { internal class NsTmp5 { } }
namespace Valraria.External.StaticClasses { internal class NsTmp6 { } }
