/*
 * Fills the edit panels of the user-defined-field setup page from a setup object, with one loader
 * for each field kind: folder, alphanumeric, formula, numeric, date, table and yes/no. Each loader
 * copies the setup's values into its panel's controls and binds the creator, requested-by, owner
 * and read-access dropdowns through shared page helpers. It then wires client-side onclick scripts
 * that use the controls' rendered client IDs. The loaders read shared page state: the clone setup
 * kept in session, the current user and, for formulas, the string resource manager. Within each
 * loader, several enabled states are derived from the creator dropdown after binding, so the order
 * of steps decides what the user sees.
 */
using System;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;


public partial class Content_UDFs : MaxAdminContentPage
{
    /// <summary>
    /// Loads the folder panel: the name, its length limit, the parent folder text, the inactive
    /// flag and the client-side check that warns when an inactive folder holds mandatory fields.
    /// </summary>
    private void LoadUpdateFolderPanelFields(UdfSetupFolder setup, string parentFolder)
    {
        // Set the default button of the panel to the submit button.
        UdfFolderPanel.DefaultButton = "UdfFolderSubmitButton";

        // Focus only marks the control for initial focus when the page renders, so calling it
        // before the text is filled is harmless.
        UdfFolderName.Focus();
        UdfFolderName.Text = setup.Name.Value;
        // Ties the textbox limit to the model's own limit, so the browser refuses input that the
        // setup could not store.
        UdfFolderName.MaxLength = setup.Name.MaximumCharacters;
        UdfFolderParentFolder.Text = parentFolder;
        
        UdfFolderInactive.Checked = setup.Inactive.Value;
        // The script receives rendered client IDs rather than server IDs, because naming
        // containers change the IDs in the browser; the error label and hidden flag it reads are
        // set just below.
        UdfFolderInactive.Attributes.Add("onclick",
            "FolderCheckMandatoryContents('" + UdfFolderInactive.ClientID + "','" + UdfFolderContainsMandatoryError.ClientID + "','" + UdfFolderContainsMandatoryFlag.ClientID + "')");

        // The hidden field carries the server's answer to the client as "1" or "0", so the onclick
        // script can decide without a postback.
        UdfFolderContainsMandatoryFlag.Value = UdfFolderContainsMandatory(setup) ? "1" : "0";
        // The label is made visible with empty text so that it is rendered into the page and the
        // client script has an element to write its message into.
        UdfFolderContainsMandatoryError.Visible = true;
        UdfFolderContainsMandatoryError.Text = string.Empty;
    }

    /// <summary>
    /// Loads the alphanumeric panel; the steps match the numeric, date, table and yes/no loaders,
    /// plus the maximum-characters and encryption settings.
    /// </summary>
    private void LoadUpdateAlphanumericPanelFields(UdfSetupAlphanumeric setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        UdfAlphanumericPanel.DefaultButton = "UdfAlphanumericSubmitButton";

        UdfAlphanumericName.Focus();
        UdfAlphanumericName.Text = setup.Name.Value;
        UdfAlphanumericName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfAlphanumericCreator, setup.Creator, true, setup);
        
        // When a clone setup is present in session, the creator shown is the current user rather
        // than the creator bound from the copied setup.
        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfAlphanumericCreator.SelectedValue = CurrentUser.Key;
        }
        // The creator is only ever display; it is disabled after any clone default so that the
        // default still shows.
        UdfAlphanumericCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfAlphanumericRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfAlphanumericOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfAlphanumericReadAccess, setup.ReadAccess, false, setup);

        UdfAlphanumericMandatory.Checked = setup.Mandatory.Value;
        UdfAlphanumericInactive.Checked = setup.Inactive.Value;
        UdfAlphanumericEncrypted.Checked = setup.Encrypted.Value;
        // DropDownList.Text returns the selected value, so encryption can be changed only while no
        // creator is selected. This runs before the empty-creator default further down, so for a
        // new field the box is enabled even though the creator later shows the current user. After
        // a clone default it is disabled whenever that default put a non-empty value in.
        UdfAlphanumericEncrypted.Enabled = 0 == UdfAlphanumericCreator.Text.Length;

        // The numeric limit is shown as plain text, for example 40 becomes "40".
        UdfAlphanumericMaximumCharacters.Text = setup.MaximumCharacters.Value.ToString();

        // The flag is written into the script unquoted, so the client receives the number 1 or 0,
        // not a string.
        string isAnyParentInactiveChecked = (isAnyParentInactive ? "1" : "0");
        // Clicking Mandatory runs InactiveCheck and clicking Inactive runs MandatoryCheck. Each
        // script gets both checkboxes and the shared error label, so either click can show the
        // conflict message.
        UdfAlphanumericMandatory.Attributes.Add("onclick", "InactiveCheck('" + UdfAlphanumericMandatory.ClientID + "','" + UdfAlphanumericInactive.ClientID + "','" + UdfAlphanumericInactiveError.ClientID + "'," + isAnyParentInactiveChecked + ")");
        UdfAlphanumericInactive.Attributes.Add("onclick", "MandatoryCheck('" + UdfAlphanumericMandatory.ClientID + "','" + UdfAlphanumericInactive.ClientID + "','" + UdfAlphanumericInactiveError.ClientID + "')");

        // Ab entry configuration settings are only visible for A/B-entry UDF's.
        UdfAlphanumericAbEntrySettings.Visible = setup.ForAbEntry;
        if (setup.ForAbEntry)
        {
            // No target set at all is treated as a new field and checks all three boxes. Otherwise
            // the saved targets are mirrored: a setup with only ToCompany true checks Company
            // alone.
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfAlphanumericAddedToCompany.Checked = true;
                UdfAlphanumericAddedToIndividual.Checked = true;
                UdfAlphanumericAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfAlphanumericAddedToCompany.Checked = setup.ToCompany;
                UdfAlphanumericAddedToIndividual.Checked = setup.ToIndividual;
                UdfAlphanumericAddedToContact.Checked = setup.ToContact;
            }
        }

        string controlUdfReadAccessOwnerClientId = UdfAlphanumericOwner.ClientID;
        string controlUdfReadAccessClientId = UdfAlphanumericReadAccess.ClientID;
        // Hands both dropdowns and the script call to the shared helper. The script gets the owner
        // and read-access client IDs so that a change of owner can adjust read access in the
        // browser.
        SetupAccessRightsEnableEvents(UdfAlphanumericOwner, UdfAlphanumericReadAccess,
                                      string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId,
                                                    controlUdfReadAccessClientId));

        // An empty creator marks a field not yet saved, so both creator and requested-by default
        // to the current user. This runs after the encryption check above, which therefore still
        // saw the bound value.
        if (setup.Creator.Value.Length == 0)
        {
            UdfAlphanumericCreator.SelectedValue = CurrentUser.Key;
            UdfAlphanumericRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfAlphanumericDescription.Text = description;
        UdfAlphanumericParentFolder.Text = parentFolder;
    }

    /// <summary>
    /// Loads the formula panel. The return type picked here decides which formula subtype's values
    /// are read, and the merge-field button is tied to the record kind the field belongs to.
    /// </summary>
    private void LoadUpdateFormulaPanelFields(UdfSetup setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        // The first true flag wins, in the order address book, opportunity, case, campaign. A
        // setup with both ForAbEntry and ForOpportunity gets 1, and one with none of them keeps 0.
        int entryID = 0;
        if (setup.ForAbEntry)
            entryID = 1;
        else if (setup.ForOpportunity)
            entryID = 2;
        else if (setup.ForCSCase)
            entryID = 3;
        else if (setup.ForCampaign)
            entryID = 4;

        // The list is cleared before the three return types are added, so loading the panel again
        // does not duplicate its items; each item's value is the one-letter code used below.
        UdfFormulaReturnType.Items.Clear();
        UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_ALPHANUMERIC"), "A"));
        UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_DATE"), "D"));
        UdfFormulaReturnType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_NUMERIC"), "N"));

        string mergeFieldExpired = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_MERGEFIELD_SESSION_EXPIRED");
        // The button returns the script's result, so the script can cancel the postback. It gets
        // the record-kind number, the formula textbox's client ID and the localized
        // session-expired message, all embedded as quoted literals.
        btnInsertField.Attributes.Add("onclick", "return callMergeFieldDlg('" + Convert.ToString(entryID) + "','" + txtFormula.ClientID + "','" + mergeFieldExpired + "');");

        // The type must match exactly, so a subclass of these formula types falls through every
        // branch, leaving the formula text empty of its value and the return type at the list's
        // own default selection.
        if (setup.GetType().Equals(typeof(UdfSetupAlphanumericFormula)))
        {
            txtFormula.Text = ((UdfSetupAlphanumericFormula)setup).Formula.Value;
            UdfFormulaEncrypted.Checked = ((UdfSetupAlphanumericFormula)setup).Encrypted.Value;
            // Set the formula return type
            UdfFormulaReturnType.SelectedValue = "A";

        }
        else if (setup.GetType().Equals(typeof(UdfSetupNumericFormula)))
        {
            txtFormula.Text = ((UdfSetupNumericFormula)setup).Formula.Value;
            // Decimal places exist only on the numeric formula, so the alphanumeric and date
            // branches leave that textbox untouched.
            UdfFormulaDecimalPlaces.Text = ((UdfSetupNumericFormula)setup).DecimalPlaces.Value.ToString();
            // Set the formula return type
            UdfFormulaReturnType.SelectedValue = "N";
        }
        else if (setup.GetType().Equals(typeof(UdfSetupDateFormula)))
        {
            txtFormula.Text = ((UdfSetupDateFormula)setup).Formula.Value;
            // Set the formula return type
            UdfFormulaReturnType.SelectedValue = "D";
        }
        // The return type can be chosen, and FormulaRow4 shown, only while the creator is empty,
        // that is, before the field has been saved; afterwards the type is fixed.
        UdfFormulaReturnType.Enabled = 0 == setup.Creator.Value.Length;
        FormulaRow4.Visible = 0 == setup.Creator.Value.Length;

        // Set the default button of the panel to the submit button.
        UdfFormulaPanel.DefaultButton = "UdfFormulaSubmitButton";

        UdfFormulaName.Focus();
        UdfFormulaName.Text = setup.Name.Value;
        UdfFormulaName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfFormulaCreator, setup.Creator, true, setup);
        
        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfFormulaCreator.SelectedValue = CurrentUser.Key;
        }
        UdfFormulaCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfFormulaRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfFormulaOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfFormulaReadAccess, setup.ReadAccess, false, setup);
        UdfFormulaInactive.Checked = setup.Inactive.Value;
        // Same rule as the alphanumeric panel: the selected creator value, read after binding and
        // any clone default, decides whether encryption can be changed.
        UdfFormulaEncrypted.Enabled = 0 == UdfFormulaCreator.Text.Length;

        UdfFormulaAbEntrySettings.Visible = setup.ForAbEntry;

        if (setup.ForAbEntry)
        {
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfFormulaAddedToCompany.Checked = true;
                UdfFormulaAddedToIndividual.Checked = true;
                UdfFormulaAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfFormulaAddedToCompany.Checked = setup.ToCompany;
                UdfFormulaAddedToIndividual.Checked = setup.ToIndividual;
                UdfFormulaAddedToContact.Checked = setup.ToContact;
            }
        }
        string controlUdfReadAccessOwnerClientId = UdfFormulaOwner.ClientID;
        string controlUdfReadAccessClientId = UdfFormulaReadAccess.ClientID;
        SetupAccessRightsEnableEvents(UdfFormulaOwner, UdfFormulaReadAccess, string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId, controlUdfReadAccessClientId));

        if (setup.Creator.Value.Length == 0)
        {
            UdfFormulaCreator.SelectedValue = CurrentUser.Key;
            UdfFormulaRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfFormulaDescription.Text = description;
        UdfFormulaParentFolder.Text = parentFolder;

        // Runs last, once every formula control, including the return type and its enabled state,
        // has been filled from the setup.
        EnableFormulaAttributes(setup);
    }

    /// <summary>
    /// Loads the numeric panel, following the alphanumeric steps with decimal places in place of
    /// length and encryption.
    /// </summary>
    private void LoadUpdateNumericPanelFields(UdfSetupNumeric setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        // Set the default button of the panel to the submit button.
        UdfNumericPanel.DefaultButton = "UdfNumericSubmitButton";

        UdfNumericName.Focus();
        UdfNumericName.Text = setup.Name.Value;
        UdfNumericName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfNumericCreator, setup.Creator, true, setup);

        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfNumericCreator.SelectedValue = CurrentUser.Key;
        }

        UdfNumericCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfNumericRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfNumericOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfNumericReadAccess, setup.ReadAccess, false, setup);
        UdfNumericMandatory.Checked = setup.Mandatory.Value;
        UdfNumericInactive.Checked = setup.Inactive.Value;

        UdfNumericDecimalPlaces.Text = setup.DecimalPlaces.Value.ToString();
        // Decimal places can be edited only while no creator value is selected, so a saved field
        // keeps its precision. As with encryption, this is read before the empty-creator default
        // is applied below.
        UdfNumericDecimalPlaces.Enabled = 0 == UdfNumericCreator.Text.Length;

        string isAnyParentInactiveChecked = (isAnyParentInactive ? "1" : "0");
        UdfNumericMandatory.Attributes.Add("onclick",
            "InactiveCheck('" + UdfNumericMandatory.ClientID + "','" + UdfNumericInactive.ClientID + "','" + UdfNumericInactiveError.ClientID + "'," + isAnyParentInactiveChecked + ")");
        UdfNumericInactive.Attributes.Add("onclick",
            "MandatoryCheck('" + UdfNumericMandatory.ClientID + "','" + UdfNumericInactive.ClientID + "','" + UdfNumericInactiveError.ClientID + "')");

        UdfNumericAbEntrySettings.Visible = setup.ForAbEntry;
        if (setup.ForAbEntry)
        {
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfNumericAddedToCompany.Checked = true;
                UdfNumericAddedToIndividual.Checked = true;
                UdfNumericAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfNumericAddedToCompany.Checked = setup.ToCompany;
                UdfNumericAddedToIndividual.Checked = setup.ToIndividual;
                UdfNumericAddedToContact.Checked = setup.ToContact;
            }
        }
        string controlUdfReadAccessOwnerClientId = UdfNumericOwner.ClientID;
        string controlUdfReadAccessClientId = UdfNumericReadAccess.ClientID;
        SetupAccessRightsEnableEvents(UdfNumericOwner, UdfNumericReadAccess,
                                      string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId,
                                                    controlUdfReadAccessClientId));
        
        if (setup.Creator.Value.Length == 0)
        {
            UdfNumericCreator.SelectedValue = CurrentUser.Key;
            UdfNumericRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfNumericDescription.Text = description;
        UdfNumericParentFolder.Text = parentFolder;
    }

    /// <summary>
    /// Loads the date panel: the common fields, then the hotlist and annually-recurring options,
    /// whose client events and enabled states depend on the mandatory checkbox being enabled.
    /// </summary>
    private void LoadUpdateDatePanelFields(UdfSetupDate setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        // Set the default button of the panel to the submit button.
        UdfDatePanel.DefaultButton = "UdfDateSubmitButton";

        UdfDateName.Focus();
        UdfDateName.Text = setup.Name.Value;
        UdfDateName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfDateCreator, setup.Creator, true, setup);

        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfDateCreator.SelectedValue = CurrentUser.Key;
        }
        UdfDateCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfDateRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfDateOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfDateReadAccess, setup.ReadAccess, false, setup);
        UdfDateMandatory.Checked = setup.Mandatory.Value;
        UdfDateInactive.Checked = setup.Inactive.Value;
        
        string isAnyParentInactiveChecked = (isAnyParentInactive ? "1" : "0");
        UdfDateMandatory.Attributes.Add("onclick", "InactiveCheck('" + UdfDateMandatory.ClientID + "','" + UdfDateInactive.ClientID + "','" + UdfDateInactiveError.ClientID + "'," + isAnyParentInactiveChecked + ")");
        UdfDateInactive.Attributes.Add("onclick", "MandatoryCheck('" + UdfDateMandatory.ClientID + "','" + UdfDateInactive.ClientID + "','" + UdfDateInactiveError.ClientID + "')");

        // RetainYear is filled from AnnuallyRecurringEventWithYear and AnnuallyRecurringEvent from
        // its own flag; the client handler set up below links the two boxes.
        UdfDateIncludeInHotlist.Checked = setup.IncludeInHotlist.Value;
        UdfDateRetainYear.Checked = setup.AnnuallyRecurringEventWithYear.Value;
        UdfDateAnnuallyRecurringEvent.Checked = setup.AnnuallyRecurringEvent.Value;
        
        // Ab entry configuration settings are only visible for A/B-Entry UDF's.
        UdfDateAbEntrySettings.Visible = setup.ForAbEntry;

        if (setup.ForAbEntry)
        {
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfDateAddedToCompany.Checked = true;
                UdfDateAddedToIndividual.Checked = true;
                UdfDateAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfDateAddedToCompany.Checked = setup.ToCompany;
                UdfDateAddedToIndividual.Checked = setup.ToIndividual;
                UdfDateAddedToContact.Checked = setup.ToContact;
            }
        }

        // Only when the mandatory checkbox is enabled are the access-rights script, the
        // retain-year script and the enabled states wired. Otherwise these controls keep whatever
        // state they already had.
        if (UdfDateMandatory.Enabled)
        {
            string controlUdfReadAccessOwnerClientId = UdfDateOwner.ClientID;
            string controlUdfReadAccessClientId = UdfDateReadAccess.ClientID;
            SetupAccessRightsEnableEvents(UdfDateOwner, UdfDateReadAccess,
                                          string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId,
                                                        controlUdfReadAccessClientId));

            SetupRetainYearEvents(UdfDateAnnuallyRecurringEvent, UdfDateRetainYear);

            UdfDateIncludeInHotlist.Enabled = true;
            UdfDateRetainYear.Enabled = true;
            UdfDateAnnuallyRecurringEvent.Enabled = true;

            // The three boxes are first enabled and then disabled again for fields not on address
            // book entries. The net result is that they are editable only for address book fields.
            if (! setup.ForAbEntry)
            {
                UdfDateIncludeInHotlist.Enabled = false;
                UdfDateRetainYear.Enabled = false;
                UdfDateAnnuallyRecurringEvent.Enabled = false;
            }
        }
        
        if (setup.Creator.Value.Length == 0)
        {
            UdfDateCreator.SelectedValue = CurrentUser.Key;
            UdfDateRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfDateDescription.Text = description;
        UdfDateParentFolder.Text = parentFolder;
    }

    /// <summary>
    /// Loads the table panel, following the alphanumeric steps with the single-selection option in
    /// place of length and encryption.
    /// </summary>
    private void LoadUpdateTablePanelFields(UdfSetupTable setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        // Set the default button of the panel to the submit button.
        UdfTablePanel.DefaultButton = "UdfTableSubmitButton";

        UdfTableName.Focus();
        UdfTableName.Text = setup.Name.Value;
        UdfTableName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfTableCreator, setup.Creator, true, setup);
        
        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfTableCreator.SelectedValue = CurrentUser.Key;
        }
        UdfTableCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfTableRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfTableOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfTableReadAccess, setup.ReadAccess, false, setup);
        UdfTableMandatory.Checked = setup.Mandatory.Value;
        UdfTableInactive.Checked = setup.Inactive.Value;
        // Only the saved single-selection value is copied here; unlike decimal places or
        // encryption, its enabled state is not tied to the creator.
        UdfTableSingleSelection.Checked = setup.SingleSelection.Value;

        string isAnyParentInactiveChecked = (isAnyParentInactive ? "1" : "0");
        UdfTableMandatory.Attributes.Add("onclick", "InactiveCheck('" + UdfTableMandatory.ClientID + "','" + UdfTableInactive.ClientID + "','" + UdfTableInactiveError.ClientID + "'," + isAnyParentInactiveChecked + ")");
        UdfTableInactive.Attributes.Add("onclick", "MandatoryCheck('" + UdfTableMandatory.ClientID + "','" + UdfTableInactive.ClientID + "','" + UdfTableInactiveError.ClientID + "')");

        // Ab entry configuration settings are only visible for A/B-entry UDF's.
        UdfTableAbEntrySettings.Visible = setup.ForAbEntry;
        if (setup.ForAbEntry)
        {
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfTableAddedToCompany.Checked = true;
                UdfTableAddedToIndividual.Checked = true;
                UdfTableAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfTableAddedToCompany.Checked = setup.ToCompany;
                UdfTableAddedToIndividual.Checked = setup.ToIndividual;
                UdfTableAddedToContact.Checked = setup.ToContact;
            }
        }

        string controlUdfReadAccessOwnerClientId = UdfTableOwner.ClientID;
        string controlUdfReadAccessClientId = UdfTableReadAccess.ClientID;
        SetupAccessRightsEnableEvents(UdfTableOwner, UdfTableReadAccess, string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId, controlUdfReadAccessClientId));

        if (setup.Creator.Value.Length == 0)
        {
            UdfTableCreator.SelectedValue = CurrentUser.Key;
            UdfTableRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfTableDescription.Text = description;
        UdfTableParentFolder.Text = parentFolder;
    }

    /// <summary>
    /// Loads the yes/no panel, following the common steps with no type-specific options.
    /// </summary>
    private void LoadUpdateYesNoPanelFields(UdfSetupYesNoTable setup, string description, string parentFolder, bool isAnyParentInactive)
    {
        // Set the default button of the panel to the submit button.
        UdfYesNoPanel.DefaultButton = "UdfYesNoSubmitButton";

        UdfYesNoName.Focus();
        UdfYesNoName.Text = setup.Name.Value;
        UdfYesNoName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfYesNoCreator, setup.Creator, true, setup);

        UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
        if (cloneUdfSetup != null)
        {
            // Creator dropdown should default Current User
            UdfYesNoCreator.SelectedValue = CurrentUser.Key;
        }
        UdfYesNoCreator.Enabled = false; // Creator dropdown should be disabled

        BindDropDownToUserField(UdfYesNoRequestedBy, setup.RequestedBy, true, setup);
        BindDropDownToOwnerTypeField(UdfYesNoOwner, setup.Owner, false, setup);
        BindDropDownToOwnerTypeField(UdfYesNoReadAccess, setup.ReadAccess, false, setup);
        UdfYesNoInactive.Checked = setup.Inactive.Value;
        UdfYesNoMandatory.Checked = setup.Mandatory.Value;
        // The address book section is shown or hidden before the onclick scripts are added; this
        // order does not matter, because visibility only affects rendering.
        UdfYesNoAbEntrySettings.Visible = setup.ForAbEntry;

        string isAnyParentInactiveChecked = (isAnyParentInactive ? "1" : "0");
        UdfYesNoMandatory.Attributes.Add("onclick", "InactiveCheck('" + UdfYesNoMandatory.ClientID + "','" + UdfYesNoInactive.ClientID + "','" + UdfYesNoInactiveError.ClientID + "'," + isAnyParentInactiveChecked + ")");
        UdfYesNoInactive.Attributes.Add("onclick", "MandatoryCheck('" + UdfYesNoMandatory.ClientID + "','" + UdfYesNoInactive.ClientID + "','" + UdfYesNoInactiveError.ClientID + "')");

        if (setup.ForAbEntry)
        {
            if (!setup.ToCompany && !setup.ToIndividual && !setup.ToContact)
            {
                // New created UDF scenario.
                UdfYesNoAddedToCompany.Checked = true;
                UdfYesNoAddedToIndividual.Checked = true;
                UdfYesNoAddedToContact.Checked = true;
            }
            else
            {
                // UDF Properties scenario.
                UdfYesNoAddedToCompany.Checked = setup.ToCompany;
                UdfYesNoAddedToIndividual.Checked = setup.ToIndividual;
                UdfYesNoAddedToContact.Checked = setup.ToContact;
            }
        }

        string controlUdfReadAccessOwnerClientId = UdfYesNoOwner.ClientID;
        string controlUdfReadAccessClientId = UdfYesNoReadAccess.ClientID;
        SetupAccessRightsEnableEvents(UdfYesNoOwner, UdfYesNoReadAccess,
                                      string.Format("controlUdfReadAccess('{0}','{1}');", controlUdfReadAccessOwnerClientId,
                                                    controlUdfReadAccessClientId));

        // As in the other loaders, a new field defaults creator and requested-by to the current
        // user after both dropdowns are bound, so the binding cannot overwrite the default.
        if (setup.Creator.Value.Length == 0)
        {
            UdfYesNoCreator.SelectedValue = CurrentUser.Key;
            UdfYesNoRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfYesNoDescription.Text = description;
        UdfYesNoParentFolder.Text = parentFolder;
    }
}
