namespace Valraria.Employee.Dialogs.Email {
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.Win32;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Profile;
    
    
    /// <summary>
    /// InsertImage
    /// </summary>
    public partial class InsertImage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// pageTitle control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTitle pageTitle;
        
        /// <summary>
        /// hidMessageFolderPath control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMessageFolderPath;
        
        /// <summary>
        /// imageFile control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload imageFile;
        
        /// <summary>
        /// BrowseTable control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table BrowseTable;
        
        /// <summary>
        /// txtAlternateText control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtAlternateText;
        
        /// <summary>
        /// AccessibilityTable control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table AccessibilityTable;
        
        /// <summary>
        /// ddlAlignment control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlAlignment;
        
        /// <summary>
        /// txtBorderThickness control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBorderThickness;
        
        /// <summary>
        /// LayoutTable control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table LayoutTable;
        
        /// <summary>
        /// txtHorizontal control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtHorizontal;
        
        /// <summary>
        /// txtVertical control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtVertical;
        
        /// <summary>
        /// SpacingTable control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table SpacingTable;
        
        /// <summary>
        /// MainTable control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table MainTable;
        
        /// <summary>
        /// OkButton control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button OkButton;
        
        /// <summary>
        /// CancelButton control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button CancelButton;
        
        /// <summary>
        /// lblFileSize control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblFileSize;
        
        /// <summary>
        /// Form1 control. Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
