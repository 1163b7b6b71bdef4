#pragma warning disable 1591

/// <summary>
///Content_Navigation 的类。
///</summary>
/// <remarks>
///生成字段是
///一个新的命名的实例。
///这允许强类型的控件引用
///在定义的内容页中。
///</remarks>
public partial class Content_Navigation {
    /// <summary>
    ///SectionListTable 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Table SectionListTable;
    
    /// <summary>
    ///Profile 属性。
    ///</summary>
    /// <remarks>
    ///自动生成的属性。
    ///</remarks>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        // Hides the base Profile with a typed view; the cast throws if the current profile is not
        // a DefaultProfile.
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///ApplicationInstance 属性。
    ///</summary>
    /// <remarks>
    ///自动生成的属性。
    ///</remarks>
    protected new global::ASP.global_asax ApplicationInstance {
        // Hides the base member with the application's own type; the cast throws if the running
        // application instance is of another class.
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
