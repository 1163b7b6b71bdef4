using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Valraria.Data;
using AbEntry = Valraria.Data.AbEntry;

/// <summary>
/// Builds the HTML links shown in a grid row's inline popup: Open, Edit and a "View:" group. Each
/// link is a literal anchor whose onclick calls a client script with the entry key. The user's
/// rights decide which links appear: a link is left out as an empty string, and a key type with no
/// rights branch raises an exception. Callers may change the public script-name fields after
/// construction and before calling CreateLinks.
/// </summary>
public class GridPopupLinksHelper
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="maxDA">ValrariaDataAccess class</param>
    /// <param name="entryKey">Key</param>
    /// <param name="scriptMethodName">"DisplayObject"</param>
    /// <param name="placeHolder">Holders</param>
    public GridPopupLinksHelper(ValrariaDataAccess maxDA, string entryKey, string scriptMethodName, PlaceHolder placeHolder)
    {
        mda = maxDA;
        Key = entryKey;
        LinksPlaceHolder = placeHolder;
        ScriptName = scriptMethodName;
        // These default to the main script name; the public fields below let callers point edit
        // and view links at other functions.
        EditScriptName = ScriptName;
        NotesScriptName = ScriptName;
        DocsScriptName = ScriptName;
    }

    /// <summary>
    /// Create links for grid inline popup
    /// </summary>
    public void CreateLinks()
    {
        // The open link is built first, so a key of unknown type throws here, before any control
        // is added.
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeOpenEntryLink()));
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeEditEntryLink()));
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeViewNotesAndDocumentsLink()));
    }

    /// <summary>
    /// Creates links for address book entry grid inline popup
    /// </summary>
    public void CreateLinksForAbEntry()
    {
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeOpenEntryLink()));
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeEditEntryLink()));
        LinksPlaceHolder.Controls.Add(new LiteralControl(MakeViewOppsCasesNotesAndDocumentsLink()));
    }

    private string MakeOpenEntryLink()
    {
        string text;
        string sLinkOpenEntry;

        /// validate read rights, return nothing if user does not have read rights
        if (!ValidateReadRights())
            return string.Empty;

        text = "Open";
        // {0} is the key, {1} the text and {2} the script. The click calls script("key", false) to
        // open the entry read-only.
        sLinkOpenEntry = string.Format(
        "<a class='with_right_border' href='javascript:void(0)' onclick='{2}(\"{0}\", false)'>{1}</a> <span class='separator'>|</span> ",
        Key, text, ScriptName);
        return sLinkOpenEntry;

    }

    private string MakeEditEntryLink()
    {
        string text;
        string sLinkOpenEntry;

        /// validate modify rights, return nothing if user does not have modify rights
        if (!ValidateModifyRights())
            return string.Empty;

        text = "Edit";
        // This is the same markup as the open link, but it passes true to EditScriptName.
        sLinkOpenEntry = string.Format(
        "<a class='with_right_border' href='javascript:void(0)' onclick='{2}(\"{0}\", true)'>{1}</a> <span class='separator'>|</span> ",
        Key, text, EditScriptName);
        return sLinkOpenEntry;

    }

    private string MakeViewNotesAndDocumentsLink()
    {
        string text;
        string result = "";

        /// notes
        text = "Notes";
        // Each view link appears only when the matching read right is set, so a user with no
        // rights gets an empty string.
        if (mda.CurrentUser.Rights.NoteRead.Value)
        {
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"notes\")'>{1}</a>",
             Key, text, NotesScriptName);
        }

        /// documents
        text = "Documents";
        if (mda.CurrentUser.Rights.DocumentRead.Value)
        {
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"docs\")'>{1}</a>",
            Key, text, DocsScriptName);

        }

        // The "View:" prefix is added only when at least one link was built.
        if (result != string.Empty)
            result = "<span style='padding-left:10px'>View:</span>" + result;

        return result;
    }

    private string MakeViewOppsCasesNotesAndDocumentsLink()
    {
        string text;
        string result = "";

        /// cases
        text = "Cases";
        if (mda.CurrentUser.Rights.CustomerServiceRead.Value)
        {
            // The cases and opportunities links use DocsScriptName and differ only in the "cs" and
            // "opp" arguments.
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"cs\")'>{1}</a>",
            Key, text, DocsScriptName);
        }

        /// opp
        text = "Opportunities";
        if (mda.CurrentUser.Rights.OpportunityRead.Value)
        {
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"opp\")'>{1}</a>",
            Key, text, DocsScriptName);
        }

        /// notes
        text = "Notes";
        if (mda.CurrentUser.Rights.NoteRead.Value)
        {
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"notes\")'>{1}</a>",
             Key, text, NotesScriptName);
        }

        /// documents
        text = "Documents";
        if (mda.CurrentUser.Rights.DocumentRead.Value)
        {
            result += string.Format(
            "<a href='javascript:void(0)' onclick='{2}(\"{0}\", false, \"docs\")'>{1}</a>",
            Key, text, DocsScriptName);

        }

        if (result != string.Empty)
            result = "<span style='padding-left:10px'>View:</span>" + result;

        return result;
    }

    private bool ValidateReadRights()
    {
        // Entry-like keys are tested first. The numbered object types follow in a fixed order, and
        // the first match decides.
        if (Valraria.Employee.ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(Key))
            return mda.CurrentUser.Rights.AbEntryRead.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 2))
            return mda.CurrentUser.Rights.CustomerServiceRead.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 3))
            return mda.CurrentUser.Rights.OpportunityRead.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 4))
            return mda.CurrentUser.Rights.CampaignRead.Value;
        
        // Keys of types 9 and 8 always pass, so their links appear whatever the user's rights.
        if(Valraria.Employee.ObjectType.IsForObject(Key, 9))
            return true;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 8))
            return true;

        // Any other key type aborts link building with this exception rather than hiding the link.
        throw new Exception("Invalid object type for GridPopupLinksHelper (ReadRights).");

    }

    private bool ValidateModifyRights()
    {
        // This uses the same order of type tests as ValidateReadRights but checks the modify
        // rights.
        if (Valraria.Employee.ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(Key))
            return mda.CurrentUser.Rights.AbEntryModify.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 2))
            return mda.CurrentUser.Rights.CustomerServiceModify.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 3))
            return mda.CurrentUser.Rights.OpportunityModify.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 4))
            return mda.CurrentUser.Rights.CampaignModify.Value;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 9))
            return true;
        
        if(Valraria.Employee.ObjectType.IsForObject(Key, 8))
            return true;

        throw new Exception("Invalid object type for GridPopupLinksHelper (ModifyRights).");
    }

    private ValrariaDataAccess mda;
    private string Key;

    private string ScriptName;
    /// <summary>
    /// Each of these is set in the constructor to the main script name, and callers may overwrite
    /// it.
    /// </summary>
    public string EditScriptName;
    public string NotesScriptName;
    public string DocsScriptName;

    private PlaceHolder LinksPlaceHolder;
}
