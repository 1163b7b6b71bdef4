/*
 * Handles the submit and cancel postbacks of the panels that edit user-defined fields (UDFs),
 * their table items and their folders, and moving a field or folder to another folder. Each submit
 * handler takes the setup object kept in session and runs a chain of checks; the first failing
 * check shows its warning label, focuses the offending control and returns. Otherwise the handler
 * copies the form values onto that same session object, saves it with WriteToDatabase (or
 * WriteItemToDatabase for items), hides all panels and reloads the list. Most checks return true
 * when the input is invalid; CheckForSelectedClientType is the exception and returns true when it
 * is valid. The duplicate-name check branches on Session["UdfClient"], a code that
 * UdfFolderContainsMandatory writes from ContentID.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using System.IO;

using Valraria.Data;
using Valraria.Administrator;
using Valraria.Extensions;
using Valraria.Administrator.Comparers;

/// <summary>
/// Manages UDFs dialog
/// </summary>
public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Checks run in this order: no slash in the name, a unique name in the folder, a description
    /// of at most 1024 characters, then a client type for address-book setups. Formula fields are
    /// copied only after that. The edited setup is then verified against an empty record of the
    /// matching kind before anything is saved. The session object is changed before verification,
    /// so after a failed verification it still holds the edited values while the formula panel
    /// stays open.
    /// </summary>
    protected void UdfFormulaSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetup currentUdfSetup = GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        // ValidateName returns true when the name contains a backslash or a forward slash. Because
        // this branch leaves the warning label showing, the duplicate check below is never
        // reached.
        if (ValidateName(UdfFormulaName.Text, UdfFormulaDuplicateNameWarning))
        {
            UdfFormulaName.Focus();
            return;
        }

        // Passing the setup's own key as the key to ignore lets an existing field keep its name
        // without matching itself.
        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfFormulaName.Text, currentUdfSetup.Key, UdfFormulaDuplicateNameWarning))
        {
            UdfFormulaName.Focus();
            return;
        }

        // The limit is exclusive of equality: 1024 characters pass, 1025 show MSG_UDF_TOO_LONG.
        if (CheckForBelowMaxValue(UdfFormulaDescription.Text, 1024, UdfFormulaDescriptionLengthError))
        {
            UdfFormulaDescription.Focus();
            return;
        }

        // Only address-book setups need a client type. CheckForSelectedClientType returns true
        // when at least one box is ticked, hence the negation here.
        if (currentUdfSetup.ForAbEntry && !CheckForSelectedClientType(UdfFormulaAddedToCompany, UdfFormulaAddedToIndividual, UdfFormulaAddedToContact, UdfFormulaMustSelectClientType))
        {
            UdfFormulaAddedToCompany.Focus();
            return;
        }

        // GetType().Equals compares exact runtime types, so a subclass of these three types
        // matches no branch and gets only the common fields set below.
        if (currentUdfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula)))
        {
            ((UdfSetupAlphanumericFormula)currentUdfSetup).Formula.Value = txtFormula.Text;
            ((UdfSetupAlphanumericFormula)currentUdfSetup).Encrypted.Value = UdfFormulaEncrypted.Checked;
            ((UdfSetupAlphanumericFormula)currentUdfSetup).MaximumCharacters.Value = 255;
        }
        else if (currentUdfSetup.GetType().Equals(typeof(UdfSetupNumericFormula)))
        {
            // The allowed range comes from the setup's own DecimalPlaces bounds. The int.Parse
            // below runs only after this check has accepted the text.
            if (CheckForValueInRange(UdfFormulaDecimalPlaces.Text, ((UdfSetupNumericFormula)currentUdfSetup).DecimalPlaces.MinimumValue, ((UdfSetupNumericFormula)currentUdfSetup).DecimalPlaces.MaximumValue, UdfFormulaDecPlacesValidator))
            {
                UdfFormulaDecimalPlaces.Focus();
                return;
            }

            ((UdfSetupNumericFormula)currentUdfSetup).Formula.Value = txtFormula.Text;
            ((UdfSetupNumericFormula)currentUdfSetup).DecimalPlaces.Value = int.Parse(UdfFormulaDecimalPlaces.Text);
        }
        else if (currentUdfSetup.GetType().Equals(typeof(UdfSetupDateFormula)))
        {
            ((UdfSetupDateFormula)currentUdfSetup).Formula.Value = txtFormula.Text;
        }

        // Formula setups set no Mandatory value here, unlike the numeric, date, table and yes/no
        // handlers.
        currentUdfSetup.Name.Value = UdfFormulaName.Text;
        currentUdfSetup.RequestedBy.Value = UdfFormulaRequestedBy.Text;
        currentUdfSetup.Owner.Value = UdfFormulaOwner.Text;
        currentUdfSetup.ReadAccess.Value = UdfFormulaReadAccess.Text;
        currentUdfSetup.Inactive.Value = UdfFormulaInactive.Checked;
        currentUdfSetup.ParentFolder.Value = parentFolderKey;
        // The three client-type flags are written only for address-book setups; other kinds keep
        // whatever values they already had.
        if (currentUdfSetup.ForAbEntry)
        {
            currentUdfSetup.ToCompany = UdfFormulaAddedToCompany.Checked;
            currentUdfSetup.ToIndividual = UdfFormulaAddedToIndividual.Checked;
            currentUdfSetup.ToContact = UdfFormulaAddedToContact.Checked;
        }

        try
        {
            // The first true flag picks the record type, in the order AbEntry, Campaign, CSCase,
            // Opportunity. If none is true, for example for a user UDF, null is passed to
            // VerifyFormula.
            MxAbObject testObject = null;

            if (currentUdfSetup.ForAbEntry)
            {
                testObject = new AbEntry();
            }
            else if (currentUdfSetup.ForCampaign)
            {
                testObject = new Campaign();
            }
            else if (currentUdfSetup.ForCSCase)
            {
                testObject = new CSCase();
            }
            else if (currentUdfSetup.ForOpportunity)
            {
                testObject = new Opportunity();
            }

            // Check the formula
            UdfAccess tempAccess = CreateUdfAccess();
            // VerifyFormula reports a bad formula by throwing. The catch below turns any exception
            // into the on-page problem text and skips the save.
            tempAccess.VerifyFormula(currentUdfSetup, testObject);
        }
        catch (Exception ex)
        {
            // ex.ToString() includes the exception type and stack trace along with the message, so
            // all of that is shown in the label.
            UdfFormulaProblem.Visible = true;
            UdfFormulaProblem.Text = ex.ToString();
            txtFormula.Focus();

            return;
        }

        // Field saves pass true plus the description. Folder saves and moves pass false and an
        // empty string.
        WriteToDatabase(currentUdfSetup, true, UdfFormulaDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        // Save handlers reload with false, while the cancel handlers also rewrite the breadcrumb
        // and reload with true.
        ReloadUdfListFromAnActivePanel(false);
    }


    /// <summary>
    /// Saves one item of a table or yes/no UDF. The item name must be unique in the folder; a new
    /// item's name must also differ from every existing item of its parent setup. After the save
    /// the item panel is shown again, not the main panel.
    /// </summary>
    protected void UdfItemSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupTableItem currentUdfSetupTableItem = GetCurrentUdfSetupItemFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfItemName.Text, currentUdfSetupTableItem.Key, UdfItemDuplicateNameWarning))
        {
            UdfItemName.Focus();
            return;
        }

        bool isNew = false;
        try
        {
            // An item is treated as new when its Creator value is empty. Any exception while
            // reading it, such as a null value, counts as not new and so skips the item-name loop
            // below.
            isNew = (0 == (GetCurrentUdfSetupItemFromSession().Creator.Value).Length);
        }
        catch (Exception)
        {
            isNew = false;
        }

        // Name must not be same as existing Item's
        if (isNew)
        {
            // The parent setup in session decides which item list is searched. Any type other than
            // UdfSetupYesNoTable reaches the cast to UdfSetupTable, which throws
            // InvalidCastException if the object is not one.
            UdfSetup currentUdfSetup = GetCurrentUdfSetupFromSession();
            if (currentUdfSetup.GetType().Equals(typeof(UdfSetupYesNoTable)))
            {
                UdfSetupYesNoTable udfTable = (UdfSetupYesNoTable)currentUdfSetup;

                foreach (UdfSetupTableItem item in udfTable.Items)
                {
                    // Only the typed name is trimmed and CompareTo is case-sensitive. So typing
                    // "Red " matches an existing "Red", but "red" does not.
                    if (item.Name.Value.CompareTo(UdfItemName.Text.Trim()) == 0)
                    {
                        UdfItemDuplicateNameWarning.Visible = true;
                        UdfItemDuplicateNameWarning.Text = string.Format(Resources.ValrariaAdministrator.MSG_UDF_TABLE_ITEM_NAME_EXSITS, item.Name.Value);
                        UdfItemName.Focus();
                        return;
                    }
                }
            }
            else
            {
                UdfSetupTable udfTable = (UdfSetupTable)currentUdfSetup;

                foreach (UdfSetupTableItem item in udfTable.Items)
                {
                    if (item.Name.Value.CompareTo(UdfItemName.Text.Trim()) == 0)
                    {
                        UdfItemDuplicateNameWarning.Visible = true;
                        UdfItemDuplicateNameWarning.Text = string.Format(Resources.ValrariaAdministrator.MSG_UDF_TABLE_ITEM_NAME_EXSITS, item.Name.Value);
                        UdfItemName.Focus();
                        return;
                    }
                }
            }
        }

        // The untrimmed text is stored, even though the comparison above trimmed it.
        currentUdfSetupTableItem.Name.Value = UdfItemName.Text;
        currentUdfSetupTableItem.RequestedBy.Value = UdfItemRequestedBy.Text;
        currentUdfSetupTableItem.IsInactive.Value = UdfItemInactive.Checked;
        // The Default checkbox is stored as 1 when checked and 0 otherwise.
        currentUdfSetupTableItem.Default.Value = UdfItemDefault.Checked ? 1 : 0;

        WriteItemToDatabase(currentUdfSetupTableItem);

        HideAllPanels();
        UdfItemPanel.Visible = true;
        // Reloads the items of the parent setup, identified by the session setup's key, not by the
        // item's key.
        LoadUDFItemList(GetCurrentUdfSetupFromSession().Key);
    }

    /// <summary>
    /// Unlike the other cancel handlers, this one returns to the item list instead of the main UDF
    /// panel.
    /// </summary>
    protected void UdfItemCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();
        UdfItemPanel.Visible = true;
        LoadUDFItemList(GetCurrentUdfSetupFromSession().Key);
    }

    /// <summary>
    /// This function checks if none of the three check boxes (Company, Individual, Contact)
    /// is checked, if so, then set the label to 'error' by setting Visible to true,
    /// and return false.
    /// Other wise clear and hide the label, and return true.
    /// </summary>
    /// <param name="company"></param>
    /// <param name="individual"></param>
    /// <param name="contact"></param>
    /// <param name="lbl"></param>
    /// <returns></returns>
    private bool CheckForSelectedClientType(CheckBox company, CheckBox individual, CheckBox contact, Label lbl)
    {
        // Valid when any one of the three boxes is ticked. Success also clears and hides the
        // label, so a message from an earlier failed submit disappears.
        if (!company.Checked && !individual.Checked && !contact.Checked)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_SELECT_TYPE"));
            return false;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
            return true;
        }
    }

    /// <summary>
    /// This function checks if the value of 's' is outside the range minimum..maximum,
    /// if so, then set the label to 'error',
    /// otherwise clear the label.
    /// If not Ok to save, return true, returns false otherwise
    /// </summary>
    /// <param name="s"></param>
    /// <param name="minimum"></param>
    /// <param name="maximum"></param>
    /// <param name="lbl"></param>
    /// <returns></returns>
    private bool CheckForValueInRange(string s, int minimum, int maximum, Label lbl)
    {
        // Text that does not parse becomes -1. With a range of 0..10, "abc" gives -1 and fails,
        // "4" passes, and "11" fails.
        int result = -1;
        bool invalid = false;
        try
        {
            result = int.Parse(s);
        }
        catch (Exception)
        {
            result = -1;
        }

        if (result < minimum || result > maximum)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_VALID_LENGTH"), minimum.ToString(), maximum.ToString());
            invalid = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }

        // True means the value is out of range and the label now shows MSG_UDF_VALID_LENGTH filled
        // with the minimum and maximum.
        return invalid;
    }

    // If not valid return true
    private bool CheckForBelowMaxValue(string s, int maxchars, Label lbl)
    {
        bool invalid = false;
        // Only lengths strictly greater than maxchars fail; a string of exactly maxchars
        // characters passes and clears the label.
        if (s.Length > maxchars)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_TOO_LONG"), maxchars);
            invalid = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }

        return invalid;
    }

    /// <summary>
    /// If Mandatory is checked, UdfSetup cannot exist in a hidden folder.
    /// </summary>
    /// <returns></returns>
    private bool UdfFolderContainsMandatory(UdfSetup setup)
    {
        // Reads the full setup list for the page's UDF kind and records that kind in
        // Session["UdfClient"]. It then collects the folders below the given setup's key with
        // AddFoldersBelow and returns what FolderContainsMandatory reports for them.
        UdfAccess udfHelper = CreateUdfAccess();

        UdfSetupList udfList = null;
        // ToUpper makes the ContentID match case-insensitive. An unrecognised ContentID leaves
        // udfList null and Session["UdfClient"] unchanged.
        switch (ContentID.ToUpper())
        {
            case "UDFAB":
                udfList = udfHelper.ReadAbEntryUdfSetupList();
                Session["UdfClient"] = "AB";
                break;
            case "UDFOPP":
                udfList = udfHelper.ReadOpportunityUdfSetupList();
                Session["UdfClient"] = "OPP";
                break;
            case "UDFCS":
                udfList = udfHelper.ReadCSCaseUdfSetupList();
                Session["UdfClient"] = "CS";
                break;
            case "UDFCAM":
                udfList = udfHelper.ReadCampaignUdfSetupList();
                Session["UdfClient"] = "CAM";
                break;
            case "UDFUSER":
                udfList = udfHelper.ReadUserUdfSetupList();
                Session["UdfClient"] = "USER";
                break;
        }

        ArrayList folderList = new ArrayList();

        // folderList starts empty and is filled by AddFoldersBelow. The same udfList is then
        // handed to FolderContainsMandatory.
        AddFoldersBelow(folderList, udfList, setup.Key);

        return FolderContainsMandatory(folderList, udfList);
    }

    // Check duplicate name within the same folder
    private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey, Label lbl)
    {
        // A blank or whitespace-only name is reported as required and returns true without any
        // database lookup.
        if (name.Trim().Length == 0)
        {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_REQUIRED");
            return true;
        }

        // When the label is already showing and its text contains the name wrapped in double
        // quotes after the first character, the check returns false (not a duplicate) without a
        // lookup. So a second submit with the same name passes while the earlier warning text
        // stays visible.
        if (lbl.Visible)
        {
            //
            // This one protects us from checking twice, since we can retrip the validator
            // when CheckForDuplicateUdfNameInFolder(...) executes the second time
            //
            if (0 < lbl.Text.IndexOf("\"" + name + "\""))
            {
                return false;
            }
        }
        
        UdfAccess udfHelper = CreateUdfAccess();
        bool found = false;

        // Session["UdfClient"] must already hold a value, or ToString() throws
        // NullReferenceException. A value matching none of the five codes leaves found false, so
        // the name counts as free.
        if (Session["UdfClient"].ToString().CompareTo("AB") == 0)
        {
            found = udfHelper.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0)
        {
            found = udfHelper.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (Session["UdfClient"].ToString().CompareTo("CS") == 0)
        {
            found = udfHelper.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0)
        {
            found = udfHelper.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (Session["UdfClient"].ToString().CompareTo("USER") == 0)
        {
            found = udfHelper.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }

        // The label is rewritten either way. A free name therefore also clears a message left by
        // ValidateName, which the submit handlers pass the same label.
        if (found)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_NAME_EXSITS"), name);
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }

        return found;
    }

    //check UDF name whether it contains '\' or '/'
    private bool ValidateName(string name, Label lbl)
    {
        // Only the two slash characters are rejected. A valid name leaves the label as it is; the
        // duplicate check that follows resets it.
        if (name.Contains(@"\") || name.Contains("/"))
        {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_CONTAINS_INVALID_CHAR");

            return true;
        }

        return false;
    }

    /// <summary>
    /// Each cancel handler clears the validators, returns to the main panel, rewrites the
    /// breadcrumb and reloads the list with true. Nothing from the session setup is saved.
    /// </summary>
    protected void UdfAlphanumericCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    protected void UdfFormulaCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    /// <summary>
    /// Same pattern as the formula handler, but the decimal-places range is checked before the
    /// description length, and there is no formula verification.
    /// </summary>
    protected void UdfNumericSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupNumeric currentUdfSetupNumeric = (UdfSetupNumeric)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfNumericName.Text, UdfNumericDuplicateNameWarning))
        {
            UdfNumericName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfNumericName.Text, currentUdfSetupNumeric.Key, UdfNumericDuplicateNameWarning))
        {
            UdfNumericName.Focus();
            return;
        }

        if (CheckForValueInRange(UdfNumericDecimalPlaces.Text, currentUdfSetupNumeric.DecimalPlaces.MinimumValue, currentUdfSetupNumeric.DecimalPlaces.MaximumValue, UdfNumericDecPlacesValidator))
        {
            UdfNumericDecimalPlaces.Focus();
            return;
        }

        if (CheckForBelowMaxValue(UdfNumericDescription.Text, 1024, UdfNumericDescriptionLengthError))
        {
            UdfNumericDescription.Focus();
            return;
        }

        if (currentUdfSetupNumeric.ForAbEntry && !CheckForSelectedClientType(UdfNumericAddedToCompany, UdfNumericAddedToIndividual, UdfNumericAddedToContact, UdfNumericMustSelectClientType))
        {
            UdfNumericAddedToCompany.Focus();
            return;
        }

        currentUdfSetupNumeric.Name.Value = UdfNumericName.Text;
        currentUdfSetupNumeric.RequestedBy.Value = UdfNumericRequestedBy.Text;
        currentUdfSetupNumeric.Owner.Value = UdfNumericOwner.Text;
        currentUdfSetupNumeric.ReadAccess.Value = UdfNumericReadAccess.Text;
        currentUdfSetupNumeric.Mandatory.Value = UdfNumericMandatory.Checked;
        // Mandatory overrides Inactive: with both boxes ticked the field is saved as mandatory and
        // active.
        currentUdfSetupNumeric.Inactive.Value = (UdfNumericInactive.Checked && !UdfNumericMandatory.Checked);
        // Safe to parse because CheckForValueInRange accepted this same text above.
        currentUdfSetupNumeric.DecimalPlaces.Value = int.Parse(UdfNumericDecimalPlaces.Text);
        currentUdfSetupNumeric.ParentFolder.Value = parentFolderKey;

        if (currentUdfSetupNumeric.ForAbEntry)
        {
            currentUdfSetupNumeric.ToCompany = UdfNumericAddedToCompany.Checked;
            currentUdfSetupNumeric.ToIndividual = UdfNumericAddedToIndividual.Checked;
            currentUdfSetupNumeric.ToContact = UdfNumericAddedToContact.Checked;
        }

        WriteToDatabase(currentUdfSetupNumeric, true, UdfNumericDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }

    protected void UdfNumericCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    /// <summary>
    /// Saves a date field. Along with the common fields it stores the hotlist and annual-recurrence
    /// options.
    /// </summary>
    protected void UdfDateSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupDate currentUdfSetupDate = (UdfSetupDate)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfDateName.Text, UdfDateDuplicateNameWarning))
        {
            UdfDateName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfDateName.Text, currentUdfSetupDate.Key, UdfDateDuplicateNameWarning))
        {
            UdfDateName.Focus();
            return;
        }

        if (CheckForBelowMaxValue(UdfDateDescription.Text, 1024, UdfDateDescriptionLengthError))
        {
            UdfDateDescription.Focus();
            return;
        }

        if (currentUdfSetupDate.ForAbEntry && !CheckForSelectedClientType(UdfDateAddedToCompany, UdfDateAddedToIndividual, UdfDateAddedToContact, UdfDateMustSelectClientType))
        {
            UdfDateAddedToCompany.Focus();
            return;
        }

        currentUdfSetupDate.Name.Value = UdfDateName.Text;
        currentUdfSetupDate.RequestedBy.Value = UdfDateRequestedBy.Text;
        currentUdfSetupDate.Owner.Value = UdfDateOwner.Text;
        currentUdfSetupDate.ReadAccess.Value = UdfDateReadAccess.Text;
        currentUdfSetupDate.Mandatory.Value = UdfDateMandatory.Checked;
        // As with numeric fields, ticking Mandatory forces Inactive to false.
        currentUdfSetupDate.Inactive.Value = (UdfDateInactive.Checked && !UdfDateMandatory.Checked);
        currentUdfSetupDate.ParentFolder.Value = parentFolderKey;
        currentUdfSetupDate.IncludeInHotlist.Value = UdfDateIncludeInHotlist.Checked;
        currentUdfSetupDate.AnnuallyRecurringEvent.Value = UdfDateAnnuallyRecurringEvent.Checked;
        // Keeping the year only counts for a recurring event: with recurrence off and retain-year
        // ticked, false is stored.
        currentUdfSetupDate.AnnuallyRecurringEventWithYear.Value = UdfDateAnnuallyRecurringEvent.Checked && UdfDateRetainYear.Checked;

        if (currentUdfSetupDate.ForAbEntry)
        {
            currentUdfSetupDate.ToCompany = UdfDateAddedToCompany.Checked;
            currentUdfSetupDate.ToIndividual = UdfDateAddedToIndividual.Checked;
            currentUdfSetupDate.ToContact = UdfDateAddedToContact.Checked;
        }

        WriteToDatabase(currentUdfSetupDate, true, UdfDateDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }

    protected void UdfDateCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }


    /// <summary>
    /// Saves a table field. It follows the same checks as the date handler and also stores single
    /// selection and, when allowed, the creator.
    /// </summary>
    protected void UdfTableSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupTable currentUdfSetupTable = (UdfSetupTable)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();
        if (ValidateName(UdfTableName.Text, UdfTableDuplicateNameWarning))
        {
            UdfTableName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfTableName.Text, currentUdfSetupTable.Key, UdfTableDuplicateNameWarning))
        {
            UdfTableName.Focus();
            return;
        }

        if (CheckForBelowMaxValue(UdfTableDescription.Text, 1024, UdfTableDescriptionLengthError))
        {
            UdfTableDescription.Focus();
            return;
        }

        if (currentUdfSetupTable.ForAbEntry && !CheckForSelectedClientType(UdfTableAddedToCompany, UdfTableAddedToIndividual, UdfTableAddedToContact, UdfTableMustSelectClientType))
        {
            UdfTableAddedToCompany.Focus();
            return;
        }

        currentUdfSetupTable.Name.Value = UdfTableName.Text;

        // The creator text is written only when the field reports itself modifiable; otherwise the
        // stored creator is kept.
        if (currentUdfSetupTable.Creator.Modifiable)
        {
            currentUdfSetupTable.Creator.Value = UdfTableCreator.Text;
        }

        currentUdfSetupTable.RequestedBy.Value = UdfTableRequestedBy.Text;
        currentUdfSetupTable.Owner.Value = UdfTableOwner.Text;
        currentUdfSetupTable.ReadAccess.Value = UdfTableReadAccess.Text;
        currentUdfSetupTable.Mandatory.Value = UdfTableMandatory.Checked;
        // Mandatory again overrides Inactive, as for numeric and date fields.
        currentUdfSetupTable.Inactive.Value = (UdfTableInactive.Checked && !UdfTableMandatory.Checked);
        currentUdfSetupTable.SingleSelection.Value = UdfTableSingleSelection.Checked;
        currentUdfSetupTable.ParentFolder.Value = parentFolderKey;

        if (currentUdfSetupTable.ForAbEntry)
        {
            currentUdfSetupTable.ToCompany = UdfTableAddedToCompany.Checked;
            currentUdfSetupTable.ToIndividual = UdfTableAddedToIndividual.Checked;
            currentUdfSetupTable.ToContact = UdfTableAddedToContact.Checked;
        }

        WriteToDatabase(currentUdfSetupTable, true, UdfTableDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }

    protected void UdfTableCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    /// <summary>
    /// Saves a yes/no table field with the same checks as a table field.
    /// </summary>
    protected void UdfYesNoSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupYesNoTable currentUdfSetupTable = (UdfSetupYesNoTable)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfYesNoName.Text, UdfYesNoDuplicateNameWarning))
        {
            UdfYesNoName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfYesNoName.Text, currentUdfSetupTable.Key, UdfYesNoDuplicateNameWarning))
        {
            UdfYesNoName.Focus();
            return;
        }

        if (CheckForBelowMaxValue(UdfYesNoDescription.Text, 1024, UdfYesNoDescriptionLengthError))
        {
            UdfYesNoDescription.Focus();
            return;
        }

        if (currentUdfSetupTable.ForAbEntry && !CheckForSelectedClientType(UdfYesNoAddedToCompany, UdfYesNoAddedToIndividual, UdfYesNoAddedToContact, UdfYesNoMustSelectClientType))
        {
            UdfYesNoAddedToCompany.Focus();
            return;
        }

        currentUdfSetupTable.Name.Value = UdfYesNoName.Text;

        if (currentUdfSetupTable.Creator.Modifiable)
        {
            currentUdfSetupTable.Creator.Value = UdfYesNoCreator.Text;
        }

        currentUdfSetupTable.RequestedBy.Value = UdfYesNoRequestedBy.Text;
        currentUdfSetupTable.Owner.Value = UdfYesNoOwner.Text;
        currentUdfSetupTable.ReadAccess.Value = UdfYesNoReadAccess.Text;
        // Unlike numeric, date and table fields, Inactive is stored as ticked even when Mandatory
        // is also ticked.
        currentUdfSetupTable.Inactive.Value = UdfYesNoInactive.Checked;
        currentUdfSetupTable.Mandatory.Value = UdfYesNoMandatory.Checked;
        currentUdfSetupTable.ParentFolder.Value = parentFolderKey;

        if (currentUdfSetupTable.ForAbEntry)
        {
            currentUdfSetupTable.ToCompany = UdfYesNoAddedToCompany.Checked;
            currentUdfSetupTable.ToIndividual = UdfYesNoAddedToIndividual.Checked;
            currentUdfSetupTable.ToContact = UdfYesNoAddedToContact.Checked;
        }

        WriteToDatabase(currentUdfSetupTable, true, UdfYesNoDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }

    protected void UdfYesNoCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    /// <summary>
    /// Folders get only the slash and duplicate-name checks; there is no description or client-type
    /// check.
    /// </summary>
    protected void UdfFolderSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetup currentUdfSetup = GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();
        if (ValidateName(UdfFolderName.Text, UdfFolderDuplicateNameWarning))
        {
            UdfFolderName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfFolderName.Text, currentUdfSetup.Key, UdfFolderDuplicateNameWarning))
        {
            UdfFolderName.Focus();
            return;
        }

        currentUdfSetup.Name.Value = UdfFolderName.Text;
        currentUdfSetup.Inactive.Value = UdfFolderInactive.Checked;

        // Address-book folders are always flagged for company, individual and contact, whatever
        // boxes the form holds.
        if (currentUdfSetup.ForAbEntry)
        {
            currentUdfSetup.ToCompany = true;
            currentUdfSetup.ToIndividual = true;
            currentUdfSetup.ToContact = true;
        }

        // An empty Creator marks a folder not yet saved. An existing folder keeps its parent here;
        // changing it goes through the move handler.
        if (currentUdfSetup.Creator.Value.Length == 0)
        {
            // Folder is still "new" so set parent folder now.
            currentUdfSetup.ParentFolder.Value = parentFolderKey;
        }

        WriteToDatabase(currentUdfSetup, false, string.Empty);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }

    protected void UdfFolderCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }

    protected void UdfMoveToSubmitButton_Click(object sender, EventArgs e)
    {
        // The current udf setup to be moved.
        UdfSetup currentUdfSetup = GetCurrentUdfSetupFromSession();
        // Also serves as the ignore key and target folder for the duplicate check further down.
        string parentFolderKey = UdfMoveToFolder.SelectedValue; // selection may be empty String /\w*/
        string isFolderOrField = UdfMoveToMandatory.Value; // value == empty String for "root" folder or field value == "folder"|"field"

        // Set through the ref argument of ReadUdfSetupParentFolder, which also returns the
        // target's path used by the level check.
        bool containsMandatoryField_Hidden = false;

        // Read current UdfSetup's ParentFolders Path e.g. \folder\folder2\subfolder
        // Just in case parentFolderKey is empty string (means "root")
        string parentFolderPath = ReadUdfSetupParentFolder(parentFolderKey, false, ref containsMandatoryField_Hidden);

        // Check if Folder/Field contains/is mandatory field, if true folder/field cannot move into a  hidden folder
        if (  (parentFolderKey != System.String.Empty)
           && (isFolderOrField.Length > 0)
           )
        {
            // Fields and folders are blocked by the same flag and differ only in the message. The
            // check is skipped for the root target or when no kind is given.
            if (isFolderOrField == "field")
            {
                if (containsMandatoryField_Hidden)
                {
                    UdfMoveToWarning.Visible = true;

                    UdfMoveToWarning.Text = "A mandatory user-defined field cannot be moved into a hidden folder, in order to move this user-defined field into the hidden folder you must uncheck the 'Mandatory' option for this user-defined field.";

                    UdfMoveToFolder.Focus();

                    return;
                }
            }
            else if (isFolderOrField == "folder")
            {
                if (containsMandatoryField_Hidden)
                {
                    UdfMoveToWarning.Visible = true;

                    UdfMoveToWarning.Text = "This folder contains one or more mandatory fields, in order to move it into a hidden folder you must uncheck the 'Mandatory' option for any user-defined fields it contains.";

                    UdfMoveToFolder.Focus();

                    return;
                }
            } // Must not have any else branch: isFiledOrFolder == "field"|"folder"
        }

        // UdfFolder structure limit to 4 levels including "Root" folder, e.g. \root\level 1\level 2\level 3
        if( IsFolderLevelOverLimit( parentFolderPath ) &&
            currentUdfSetup.GetType().Equals( typeof( UdfSetupFolder ) ) )
        {
            // IsFolderLevelOverLimit(string) has produced UdfMove Warning message for overlimit folder level.
            return;
        }

        //Check whether there is UDF list with the same name in the target folder
        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, currentUdfSetup.Name.ToString(), currentUdfSetup.Key, UdfMoveToWarning))
        {
            // CheckForDuplicateUdfNameInFolder writes to UdfMoveToWarning too. It replaces or
            // clears whatever the level check left there, because IsFolderLevelOverLimit runs for
            // fields as well as folders.
            UdfMoveToFolder.Focus();
            return;
        }

        // Here we go, finally ready to move source folder into target folder.        
        currentUdfSetup.ParentFolder.Value = parentFolderKey;        
        // New field/folder is just children of parent folder and is/are sorted in path directory order.
        currentUdfSetup.AlternateSortValue.Value = "999999999999";

        // The new parent key and the high AlternateSortValue are set just above. The object is
        // then saved like a folder, with false and no description.
        WriteToDatabase(currentUdfSetup, false, string.Empty);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);
    }
    
    /// <summary>
    /// if Udf Folder level is over limit, set UdfMoveToWarning's text to "MSG_UDF_FOLDERLEVEL_OVERLIMIT"
    /// level number seen in "\root\level 1\level 2\level 3" is 4 (four)
    /// </summary>
    /// <param name="sPath">String, source folder path </param>
    /// <returns></returns>
    Boolean IsFolderLevelOverLimit(String sPath)
    {
        // Splits the path on backslashes and counts the parts. A path starting with a backslash
        // gives one empty part first: "\A\B" yields 3 parts and passes, "\A\B\C" yields 4 and is
        // over the limit, and an empty root path yields 1.
        Boolean result = false;
        String[] folder = sPath.Split(new char[] { '\\' }); // C# note '\\' is single back-slash '\'
        // Within the limit the warning is hidden and cleared, so this call also resets
        // UdfMoveToWarning for moves that pass.
        if (folder.Length > 3)
        {
            UdfMoveToWarning.Visible = true;
            UdfMoveToWarning.Text = m_StrResMgr.GetString(-1, "MSG_UDF_FOLDERLEVEL_OVERLIMIT");
            result = true;
        }
        else
        {
            UdfMoveToWarning.Visible = false;
            UdfMoveToWarning.Text = "";
            result = false;
        }

        return result;
    }

    protected void UdfMoveToCancelButton_Click(object sender, EventArgs e)
    {
        ClearValidators();
        HideAllPanels();

        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
        ReloadUdfListFromAnActivePanel(true);
    }


    /// <summary>
    /// Copies the entries into an ArrayList, sorts them with OptionsComparer and rebuilds a new
    /// OptionList. The list passed in keeps its order. ArrayList.Sort is not stable, so entries the
    /// comparer calls equal may swap.
    /// </summary>
    private OptionList SortOptionList(OptionList oList)
    {
        ArrayList temp = new ArrayList(oList);
        temp.Sort(new Valraria.Administrator.Comparers.OptionsComparer());
        
        OptionList sorted = new OptionList();
        foreach (Option o in temp)
        {
            sorted.Add(o);
        }

        return sorted;
    }

    /// <summary>
    /// Same copy-sort-rebuild approach as SortOptionList, using UdfSetupComparer on UDF setups.
    /// </summary>
    private UdfSetupList SortUdfSetupList(UdfSetupList oList)
    {
        ArrayList temp = new ArrayList(oList);
        temp.Sort(new Valraria.Administrator.Comparers.UdfSetupComparer());

        UdfSetupList sorted = new UdfSetupList();
        foreach (UdfSetup u in temp)
        {
            sorted.Add(u);
        }

        return sorted;
    }

    /// <summary>
    /// Same copy-sort-rebuild approach, using UdfSetupTableItemComparer on table items.
    /// </summary>
    private UdfSetupTableItemList SortUdfSetupItemList(UdfSetupTableItemList oList)
    {
        ArrayList temp = new ArrayList(oList);
        temp.Sort(new Valraria.Administrator.Comparers.UdfSetupTableItemComparer());

        UdfSetupTableItemList sorted = new UdfSetupTableItemList();
        foreach (UdfSetupTableItem u in temp)
        {
            sorted.Add(u);
        }

        return sorted;
    }

    /// <summary>
    /// Takes a snapshot of a button's client ID and enabled state at construction. Later changes to
    /// the button are not reflected in it.
    /// </summary>
    private class ImageButtonsEnableStatus
    {
        public string ClientID;
        public bool Enabled;

        public ImageButtonsEnableStatus(Valraria.Web.UI.ImageLinkButton button)
        {
            ClientID = button.ClientID;
            Enabled = button.Enabled;
        }
    }

    /// <summary>
    /// Pairs a tree node with the collection of members shown under it. ItemName keeps the node's
    /// display text.
    /// </summary>
    private class RootNode
    {
        public TreeNode Node;
        public CollectionBase MemberList;
        public string ItemName;

        public RootNode(string NodeText, string NodeValue, CollectionBase Members)
        {
            Node = new TreeNode(NodeText, NodeValue);
            // With Expand, clicking the node only expands or collapses it instead of selecting it,
            // so no selection event is raised for it.
            Node.SelectAction = TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = NodeText;
        }
    }
}
