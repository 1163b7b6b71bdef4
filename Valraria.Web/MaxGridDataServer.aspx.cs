/// <summary>
/// Serves grid data through the inherited MaxGrid2DataServerPage, requests read-write session
/// state, and exposes typed views of the request's profile and application.
/// </summary>
public class MaxGrid_Server_MaxGridDataServer : global::Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage, global::System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// The direct cast throws InvalidCastException if Context.Profile is not a DefaultProfile.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    public MaxGrid_Server_MaxGridDataServer() {
    }
}
