/*
 * Holds the settings for a customer service case wizard: default field values, localized prompts
 * and step headers, and flags for which fields are shown and which must be filled. The constructor
 * fills every field, reading each prompt and header from the supplied StrResourceMgr. The object
 * is usable once built, and callers may then overwrite any public field.
 */
namespace Valraria.External
{
  using System.Data;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Data.SqlClient;
  using System.Security.Cryptography.X509Certificates;

  using Valraria.Administrator;
  using Valraria.Data;

  public class CustomCSCaseWizard
  {
    public string Id;
    public string MenuOption;
    public string DefaultOrigin;
    public string DefaultType;
    public string DefaultProduct;
    public string DefaultCategory;
    public string DefaultPriority;
    public string DefaultSeverity;
    public string DefaultAssignedTo;
    public string DefaultOwner;
    public string DefaultQueue;
    public string OriginPrompt;
    public string TypePrompt;
    public string ProductPrompt;
    public string CategoryPrompt;
    public string PriorityPrompt;
    public string SeverityPrompt;
    public string SubjectPrompt;
    public string DescriptionPrompt1;
    public string DescriptionPrompt2;
    /// <summary>
    /// Mandatory flags exist only for origin, type, product and category; priority and severity
    /// have a Show flag but no Mandatory flag.
    /// </summary>
    public bool MandatoryOrigin;
    public bool MandatoryType;
    public bool MandatoryProduct;
    public bool MandatoryCategory;
    public bool ShowOrigin;
    public bool ShowType;
    public bool ShowProduct;
    public bool ShowCategory;
    public bool ShowPriority;
    public bool ShowSeverity;
    public string HeaderStep1;
    public string HeaderStep2;
    public string HeaderStep3;
    /// <summary>
    /// Three user-defined field slots, each with a prompt, type id, mandatory flag and default; the
    /// constructor leaves every slot with an empty prompt and type id 0.
    /// </summary>
    public string UdfPrompt1;
    public int UdfTypeId1;
    public bool MandatoryUdf1;
    public string DefaultUdf1;
    public string UdfPrompt2;
    public int UdfTypeId2;
    public bool MandatoryUdf2;
    public string DefaultUdf2;
    public string UdfPrompt3;
    public int UdfTypeId3;
    public bool MandatoryUdf3;
    public string DefaultUdf3;

    /// <summary>
    /// strMgr must not be null, because every prompt and header is read from it; each lookup passes
    /// -1 and a resource key.
    /// </summary>
    public CustomCSCaseWizard(StrResourceMgr strMgr)
    {
      this.Id = "";
      this.MenuOption = "";
      this.DefaultOrigin = "";
      this.DefaultType = "";
      this.DefaultProduct = "";
      this.DefaultCategory = "";
      // Priority and severity are the only defaults that start non-empty; the assignment, owner
      // and queue defaults start empty like the rest.
      this.DefaultPriority = "Medium";
      this.DefaultSeverity = "Medium";
      this.DefaultAssignedTo = "";
      this.DefaultOwner = "";
      this.DefaultQueue = "";

      // By default origin is hidden and optional, type and product are shown and mandatory, and
      // category is shown but optional.
      this.ShowOrigin = false;
      this.ShowType = true;
      this.ShowProduct = true;
      this.ShowCategory = true;
      this.ShowPriority = true;
      this.ShowSeverity = true;

      this.MandatoryOrigin = false;
      this.MandatoryType = true;
      this.MandatoryProduct = true;
      this.MandatoryCategory = false;

      this.UdfPrompt1 = "";
      this.UdfTypeId1 = 0;
      this.MandatoryUdf1 = false;
      this.DefaultUdf1 = "";

      this.UdfPrompt2 = "";
      this.UdfTypeId2 = 0;
      this.MandatoryUdf2 = false;
      this.DefaultUdf2 = "";

      this.UdfPrompt3 = "";
      this.UdfTypeId3 = 0;
      this.MandatoryUdf3 = false;
      this.DefaultUdf3 = "";

      this.OriginPrompt = strMgr.GetString(-1, "GEN_CS_ORIGIN"); 
      this.TypePrompt = strMgr.GetString(-1, "GEN_CSCASE_FEEDBACK_TYPE"); 
      this.ProductPrompt = strMgr.GetString(-1, "GEN_CSCASE_PRODUCT");
      this.CategoryPrompt = strMgr.GetString(-1, "GEN_CSCASE_CATEGORY");
      this.PriorityPrompt = strMgr.GetString(-1, "GEN_CSCASE_PRIORITY");
      this.SeverityPrompt = strMgr.GetString(-1, "GEN_CSCASE_SEVERITY");
      this.SubjectPrompt = strMgr.GetString(-1, "FLD_CSCaseWizardFieldNameSubject");
      this.DescriptionPrompt1 =  strMgr.GetString(-1, "MSG_CSCaseWizardFieldNameDescription1");
      this.DescriptionPrompt2 = strMgr.GetString(-1, "MSG_CSCaseWizardFieldNameDescription2");
      this.HeaderStep1 =  strMgr.GetString(-1, "MSG_CSCaseWizardPanelHeaderStart");
      this.HeaderStep2 = strMgr.GetString(-1, "MSG_CSCaseWizardPanelHeaderDescription");
      this.HeaderStep3 = strMgr.GetString(-1, "MSG_CSCaseWizardPanelHeaderSummary");
    }
  } //End of Class

}
