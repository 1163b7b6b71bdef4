/*
 * Lets an administrator view and change, for each record owner type, whether each field is always
 * mandatory, mandatory or optional. The settings list is read from the data access object into
 * session and drawn as a two-level tree: owner nodes carry the owner enum name as value, and their
 * field children carry the field index. Modify switches to Edit mode, which is kept in view state.
 * Node selection is detected by hand in Page_Load, and the Mandatory and Optional buttons change
 * only the session copy and the node text. OK writes every owner's entry back through Update,
 * while Cancel drops the session copy and rebuilds the tree from storage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valraria.Data;
using Valraria.Administrator;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;

public partial class Content_Pref_ManFields : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Stored through Mode so it survives postbacks; View hides the Mandatory and Optional buttons
    /// and Edit shows them.
    /// </summary>
    private enum PageMode
    {
        View,
        Edit
    }

    /// <summary>
    /// Taken from session on every load and used for all visible text, always with -1 as the first
    /// argument.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Recreated in each Page_Load, before any button or tree event handler of the same request
    /// runs.
    /// </summary>
    private MandatoryFieldsAccess m_ManFldsAccess;

    #region Properties

    /// <summary>
    /// Session copy of all settings, which the Mandatory and Optional buttons edit in place until
    /// OK saves it. The getter reads storage whenever the slot is empty, so assigning null forces a
    /// fresh read on the next access.
    /// </summary>
    private List<MandatoryFields> MandatoryFieldsList
    {
        get
        {
            if (Session["MandatoryFieldsList"] == null)
            {
                Session.Add("MandatoryFieldsList", m_ManFldsAccess.ReadList());
            }

            return (List<MandatoryFields>)Session["MandatoryFieldsList"];
        }
        set { Session["MandatoryFieldsList"] = value; }
    }

    /// <summary>
    /// Falls back to View when nothing is stored, as on the first request before SetPageMode runs.
    /// </summary>
    private PageMode Mode
    {
        set { ViewState["PageMode"] = value; }
        get
        {
            if (ViewState["PageMode"] == null)
                return PageMode.View;

            return (PageMode)ViewState["PageMode"];
        }
    }

    /// <summary>
    /// Null until first set; ReloadMandatoryFields sets it to an empty string, which the selection
    /// handler treats like no selection.
    /// </summary>
    private string CurrentSelectedNodePath
    {
        get
        {
            if (ViewState["CurrentSelectedNodePath"] == null)
            {
                return null;
            }
            else
            {
                return ViewState["CurrentSelectedNodePath"].ToString();
            }
        }
        set
        {
            ViewState["CurrentSelectedNodePath"] = value;
        }
    }

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        m_ManFldsAccess = CreateMandatoryFieldsAccess();

        // On the first request, texts are set, the page starts in View mode and the tree is built
        // from storage.
        if (!IsPostBack)
        {
            SetInterfaceString();
            SetPageMode(PageMode.View);
            ReloadMandatoryFields();
        }
        else
        {
            //Hack since tree doesn't trigger postback
            //Client side scripts submits __doPostBack('tvwManFields$t21','an argument')
            //Retrieve the event target after VS generate ids which is rendered by client side scripts
            string eventTarget = this.Request.Form["__EVENTTARGET"].Replace('$', '_');
            string eventArgument = this.Request.Form["__EVENTARGUMENT"];
            // The posted target has '$' replaced by '_' so that it can be compared, ignoring case,
            // with the tree's ClientID; a match means the postback came from the tree.
            if (String.Compare(eventTarget, this.tvwManFields.ClientID, true) == 0)
            {
                //'s' means selecting tree node
                string nodePath = eventArgument.Substring(1);  //Get rid of 's' in the first place
                // Stored in ViewState so the Mandatory and Optional buttons can find the node on a
                // later postback; the path is owner value, '/', field index, such as
                // "Company/3".
                CurrentSelectedNodePath = nodePath;
                //Cannot enable mandatory button just like tvwManFields_SelectedNodeChanged, otherwise exception will arise
                //http://www.asp.net/Forums/ShowPost.aspx?tabindex=1&PostID=242501
                //Can only change button status in page mode Edit, which is a good choice anyway.
                if (Mode == PageMode.Edit)
                {
                    // In View mode the path is still remembered, so that a later switch to Edit
                    // through SetPageMode can apply the button states for it.
                    this.tvwManFields_SelectedNodeChangedEx(nodePath);
                }
            }
        }
    }

    private void SetInterfaceString()
    {
        // Every label and button caption comes from the resource manager by key.
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TITLE");
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_MAN_FLD");
        lblFormHeader.InnerText = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_MANFIELDS");
        ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS"));

        btnEditOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        btnEditCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        btnModify.Text = m_StrResMgr.GetString(-1, "GEN_PREF_BTN_MODIFY_OPS");

        btnMandatory.Text = m_StrResMgr.GetString(-1, "GEN_PREF_BTN_MANDATORY");
        btnOptional.Text = m_StrResMgr.GetString(-1, "GEN_PREF_BTN_OPTIONAL");
    }

    #region Helper Functions

    /// <summary>
    /// Rebuilds the tree from storage and clears the remembered selection, so no field stays
    /// selected after a reload.
    /// </summary>
    private void ReloadMandatoryFields()
    {
        this.tvwManFields.Nodes.Clear();
        CurrentSelectedNodePath = string.Empty;

        //Reload is necessary.
        MandatoryFieldsList = null;
        TreeNode ownerNode, fieldNode;
        // The list was set to null just before this loop, so the getter reads storage again here;
        // this discards any unsaved edits in the session copy, which Cancel relies on.
        foreach (MandatoryFields mf in MandatoryFieldsList)
        {
            // The owner value must equal Owner.ToString(), because the button handlers find the
            // owner's entry by comparing with the parent node's value.
            ownerNode = new TreeNode(GetMandatoryFieldsOwnerName(mf), mf.Owner.ToString());
            this.tvwManFields.Nodes.Add(ownerNode);
            foreach (MandatoryFieldDef mfd in mf.Fields)
            {
                fieldNode = new TreeNode();
                // With the tree's default '/' separator, field index 3 under owner Company gets
                // the ValuePath "Company/3".
                fieldNode.Value = mfd.Index.ToString();
                // Shows as "Name - State", for example "Phone - Optional".
                fieldNode.Text = string.Format("{0} - {1}", mfd.Name, GetMandatoryValueString(mfd.Value));
                ownerNode.ChildNodes.Add(fieldNode);
            }
            ownerNode.Expanded = false;
        }
    }

    /// <summary>
    /// Starts from the OwnerName supplied by the data and replaces it with a localized string for
    /// the seven owner values listed; any other owner value keeps OwnerName.
    /// </summary>
    private string GetMandatoryFieldsOwnerName(MandatoryFields mf)
    {
        string txt = mf.OwnerName;
        switch (mf.Owner)
        {
            case MandatoryFieldsOwner.Company:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_CPY");
                break;
            case MandatoryFieldsOwner.Individual:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_IND");
                break;
            case MandatoryFieldsOwner.Contact:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_CNT");
                break;
            case MandatoryFieldsOwner.Opportunity:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_OPP");
                break;
            case MandatoryFieldsOwner.CS:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_CS");
                break;
            case MandatoryFieldsOwner.CampaignAuto:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_TCA");
                break;
            case MandatoryFieldsOwner.CampaignTradition:
                txt = m_StrResMgr.GetString(-1, "GEN_PREF_MANFIELDS_OWNERNAME_ACA");
                break;
        }
        return txt;
    }

    /// <summary>
    /// Any value outside the three listed yields an empty string, so the node text ends in " - ".
    /// </summary>
    private string GetMandatoryValueString(MandatoryDefinition value)
    {
        switch (value)
        {
            case MandatoryDefinition.AlwaysMandatory: return m_StrResMgr.GetString(-1, "GEN_PREF_ALW_MANDATORY");
            case MandatoryDefinition.Mandatory: return m_StrResMgr.GetString(-1, "GEN_PREF_BTN_MANDATORY");
            case MandatoryDefinition.Optional: return m_StrResMgr.GetString(-1, "GEN_PREF_BTN_OPTIONAL");
        }
        return string.Empty;
    }

    /// <summary>
    /// Records the mode and switches the button view. In Edit it also reapplies the button
    /// enablement for the remembered path, so the buttons match the selected field's current state.
    /// </summary>
    private void SetPageMode(PageMode mode)
    {
        Mode = mode;

        if (mode == PageMode.Edit)
        {
            mtvButtons.SetActiveView(vueBtnEdit);
            btnMandatory.Visible = btnOptional.Visible = true;
            this.tvwManFields_SelectedNodeChangedEx(CurrentSelectedNodePath);
        }
        else
        {
            mtvButtons.SetActiveView(vueBtnView);
            btnMandatory.Visible = btnOptional.Visible = false;
        }
    }

    #endregion

    #region Event Handlers

    protected void btnViewModify_Click(object sender, EventArgs e)
    {
        SetPageMode(PageMode.Edit);
    }

    /// <summary>
    /// Sends every owner's entry to Update, changed or not; the session copy then stays as the
    /// current state.
    /// </summary>
    protected void btnEditOK_Click(object sender, EventArgs e)
    {
        foreach (MandatoryFields mf in MandatoryFieldsList)
        {
            m_ManFldsAccess.Update(mf);
        }

        SetPageMode(PageMode.View);
    }

    protected void btnEditCancel_Click(object sender, EventArgs e)
    {
        // Switching to View first hides the Mandatory and Optional buttons; the reload then
        // replaces the session copy and clears the selection.
        SetPageMode(PageMode.View);
        ReloadMandatoryFields();
    }

    /// <summary>
    /// Compares the path with each owner node and with its direct children, which covers the two
    /// levels that ReloadMandatoryFields builds; returns null when nothing matches.
    /// </summary>
    private TreeNode LookupSelectedTreeNode(string selNodePath)
    {
        TreeNode node, nodeChild = null;
        foreach (TreeNode n in this.tvwManFields.Nodes)
        {
            if (n.ValuePath == selNodePath)
            {
                nodeChild = n;
                break;
            }
            foreach (TreeNode child in n.ChildNodes)
            {
                if (child.ValuePath == selNodePath)
                {
                    nodeChild = child;
                    break;
                }
            }
            // The inner break only leaves the child loop, so this check stops the outer loop once
            // a match is found.
            if (nodeChild != null)
            {
                break;
            }
        }
        node = nodeChild;
        return node;
    }

    /// <summary>
    /// Enables only the change that makes sense for the field at the given path. Both buttons are
    /// disabled for an empty path or an owner node, and for a field whose value is AlwaysMandatory.
    /// </summary>
    protected void tvwManFields_SelectedNodeChangedEx(string selNodePath)
    {
        if (string.IsNullOrEmpty(selNodePath))
        {
            btnMandatory.Enabled = btnOptional.Enabled = false;
            return;
        }
        TreeNode node = LookupSelectedTreeNode(selNodePath);
        if (node.Parent == null)
        {
            //Root node
            btnMandatory.Enabled = btnOptional.Enabled = false;
        }
        else
        {
            MandatoryFieldDef mfd = null;
            foreach (MandatoryFields mandatoryFields in MandatoryFieldsList)
            {
                // Finds the owner's entry by enum name, then the field through the entry's indexer
                // using the index stored in the node value.
                if (mandatoryFields.Owner.ToString() == node.Parent.Value)
                {
                    mfd = mandatoryFields[Convert.ToInt32(node.Value)];
                }
            }
            if (mfd != null)
            {
                if (mfd.Value == MandatoryDefinition.AlwaysMandatory)
                {
                    btnMandatory.Enabled = btnOptional.Enabled = false;
                }
                else if (mfd.Value == MandatoryDefinition.Mandatory)
                {
                    // A field that is already Mandatory can only be made Optional.
                    btnMandatory.Enabled = false;
                    btnOptional.Enabled = true;
                }
                else
                {
                    // Any other value, such as Optional, can only be made Mandatory.
                    btnMandatory.Enabled = true;
                    btnOptional.Enabled = false;
                }
            }
            else
            {
                // If no matching field is found in the list, both buttons are left enabled.
                btnMandatory.Enabled = btnOptional.Enabled = true;
            }
        }
    }

    #endregion

    #region Tree Control Event Handlers

    /// <summary>
    /// Handles the tree's own SelectedNodeChanged event. It enables both buttons for any field
    /// node, whatever the field's current value, and expands the owner node.
    /// </summary>
    protected void tvwManFields_SelectedNodeChanged(object sender, EventArgs e)
    {
        if (this.tvwManFields.SelectedNode.Parent == null)
        {
            //Root node
            btnMandatory.Enabled = btnOptional.Enabled = false;
        }
        else
        {
            btnMandatory.Enabled = btnOptional.Enabled = true;
            this.tvwManFields.SelectedNode.Parent.Expand();
        }
    }
    
    #endregion

    /// <summary>
    /// Sets the remembered field to Mandatory in the session copy only; nothing reaches storage
    /// until OK. For example, "Phone - Optional" becomes "Phone - Mandatory", and the refresh then
    /// disables Mandatory and enables Optional.
    /// </summary>
    protected void btnMandatory_Click(object sender, EventArgs e)
    {
        if (CurrentSelectedNodePath != null)
        {
            TreeNode node = LookupSelectedTreeNode(CurrentSelectedNodePath);
            MandatoryFieldDef mfd = null;
            foreach (MandatoryFields mandatoryFields in MandatoryFieldsList)
            {
                if (mandatoryFields.Owner.ToString() == node.Parent.Value)
                {
                    mfd = mandatoryFields[Convert.ToInt32(node.Value)];
                }
            }
            mfd.Value = MandatoryDefinition.Mandatory;
            node.Text = string.Format("{0} - {1}", mfd.Name, GetMandatoryValueString(mfd.Value));
            this.tvwManFields_SelectedNodeChangedEx(CurrentSelectedNodePath);
        }
    }
    /// <summary>
    /// Mirror of btnMandatory_Click: sets the field to Optional in the session copy, updates the
    /// node text and leaves only the Mandatory button enabled.
    /// </summary>
    protected void btnOptional_Click(object sender, EventArgs e)
    {
        if (CurrentSelectedNodePath != null)
        {
            TreeNode node = LookupSelectedTreeNode(CurrentSelectedNodePath);
            MandatoryFieldDef mfd = null;
            foreach (MandatoryFields mandatoryFields in MandatoryFieldsList)
            {
                if (mandatoryFields.Owner.ToString() == node.Parent.Value)
                {
                    mfd = mandatoryFields[Convert.ToInt32(node.Value)];
                }
            }
            mfd.Value = MandatoryDefinition.Optional;
            node.Text = string.Format("{0} - {1}", mfd.Name, GetMandatoryValueString(mfd.Value));
            this.tvwManFields_SelectedNodeChangedEx(CurrentSelectedNodePath);
        }
    }
}
