#pragma warning disable 1591

/// <summary>
/// Controls_GroupTeamListCtrl 的 ASP.NET 应用程序强类型化类。
/// </summary>
public partial class Controls_GroupTeamListCtrl : System.Web.UI.UserControl {
    
    // 已声明 gdvGroupTeam 字段。
    // 此字段在以独立文件形式存在的 Web 站点中是自动填充的。
    protected global::System.Web.UI.WebControls.GridView gdvGroupTeam;
    
    // 已声明 Profile 属性。
    // 此属性由 ProfileCommon 类型的页自动填充。
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            // This cast fails unless the profile is a DefaultProfile.
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    // 已声明 ApplicationInstance 属性。
    // 此属性由 global_asax 类型的页自动填充。
    protected global::ASP.global_asax ApplicationInstance {
        get {
            // This cast fails unless the application instance is the site's global_asax type.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
