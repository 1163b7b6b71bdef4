#pragma warning disable 1591

public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Casts Context.Profile to DefaultProfile on every read, with no caching. If the configured
    /// profile object is of another type, the cast throws InvalidCastException instead of returning
    /// null.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Casts Context.ApplicationInstance to the global_asax application class on each access. If
    /// the running application object is not that class, the cast throws instead of yielding null.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Fills every caption on the page in one pass, and the order of the assignments does not
    /// matter. Each control named here must already exist when this runs. If any field is still
    /// null, the assignment throws NullReferenceException and the captions after it stay unset.
    /// Every lookup passes the same first argument, -1, and differs only in its key, so adding a
    /// caption means adding one more line of the same shape.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // Page heading. The rest of the method fills the individual panels and forms.
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_UDF_HEADER");

        //First Right Panel, Default UDF Properties
        AddFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FLD");
        // The first panel's add buttons each take their own key, one per field kind: folder,
        // alphanumeric, formula, numeric, date, table and yes/no.
        AddFolderButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FOLDER");
        AddAlphanumericButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ALPHANUMERIC");
        AddFormulaButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FORMULA");
        AddNumericButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_NUMERIC");
        AddDateButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_DATE");
        AddTableButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_TBL");
        AddYesNoButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_YESNO");
        // Actions on the selected UDF: save as, items, delete, and the three move actions.
        SaveAsButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SAVE_AS");
        ItemsButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS");
        DeleteUdfButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DEL");
        MoveUpButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        MoveToButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");
        // The delete confirmation uses the generic GEN_BTN_YES and GEN_BTN_NO keys, which are
        // shared with the item delete confirmation below. Rewording these keys changes every
        // yes/no pair on the page.
        DeleteUdfYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //2nd Right Panel, Default UDF Properties
        AddFieldButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FLD");
        // The second panel repeats the first panel's keys exactly, button for button. Adding,
        // renaming or rekeying a button in one panel needs the same change here, or the two panels
        // will show different captions.
        AddFolderButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FOLDER");
        AddAlphanumericButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ALPHANUMERIC");
        AddFormulaButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FORMULA");
        AddNumericButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_NUMERIC");
        AddDateButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_DATE");
        AddTableButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_TBL");
        AddYesNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_YESNO");
        SaveAsButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SAVE_AS");
        ItemsButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS");
        DeleteUdfButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DEL");
        // The move captions use the same GEN_UDF_MOVE keys as the UDF panels above and the item
        // panels below.
        MoveUpButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        MoveToButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");
        DeleteUdfYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //Right Panel, UDF Item Properties
        MoveUpUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        // The item panels reuse the UDF move keys. For delete they use GEN_BTN_DEL rather than
        // GEN_UDF_DEL, so their delete caption can differ from the UDF delete button.
        MoveDownUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        DeleteUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        CancelUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        DeleteUdfItemYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfItemNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //2nd Right Panel, UDF Item Properties
        MoveUpUdfItemButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        // Mirrors the first item panel key for key, so the two must be kept in step by hand.
        MoveDownUdfItemButton2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        DeleteUdfItemButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        CancelUdfItemButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        DeleteUdfItemYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfItemNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        // Save and cancel for the item form. These take the same generic GEN_BTN keys as the save
        // and cancel buttons on each field-type form.
        UdfItemSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfItemCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        //UDF Item Form
        Label3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_PROP");
        // Item form labels. The creation-detail keys used here recur on every field form.
        lblItemName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_NAME");
        lblCreationDetails.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblItemCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblItemRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        // The check box named Inactive shows the GEN_UDF_SET_HIDDEN text. The same key labels
        // every Inactive check box on the page: item, alphanumeric, formula, numeric, date, table,
        // yes/no and folder.
        UdfItemInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        UdfItemDefault.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_DEFAULT");

        //Alphanumeric UDF Form
        UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // The alphanumeric section also captions the formula form, line by line beside its
        // alphanumeric twin, because the two forms share most of their keys.
        UdfFormulaFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        UdfAlphanumericSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfFormulaSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfAlphanumericCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        UdfFormulaCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // These field-property, formula return-type, folder and field-name labels head the
        // alphanumeric and formula forms.
        lblFldProp.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFormulaReturnType.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE");
        lblFolderName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        lblAlphanumericName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblFormulaName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblFldMaybeAdded.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");
        // lblFldMaybeAdded44 takes the same key as lblFldMaybeAdded. Each form's own
        // lblFldMaybeAdded label is set separately below.
        lblFldMaybeAdded44.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");
        // The three added-to options, GEN_UDF_CO, GEN_UDF_IND and GEN_UDF_CONTACT, repeat on every
        // field form, once per control.
        UdfAlphanumericAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfAlphanumericAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfAlphanumericAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");
        UdfFormulaAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfFormulaAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfFormulaAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");;
        // Label1 and Label7 both get the attribute heading.
        Label1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        Label7.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        // Only the alphanumeric form's mandatory box is captioned here, so the formula form has
        // encrypted and hidden boxes but no mandatory caption.
        UdfAlphanumericMandatory.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfAlphanumericEncrypted.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ENCRPT");
        UdfAlphanumericInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        // The maximum-length caption is set for both the alphanumeric and the formula forms.
        lblAlphanumericMaximumCharacters.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MAX_FLD_LENGTH");
        UdfFormulaEncrypted.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ENCRPT");
        UdfFormulaInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblFormulaMaximumCharacters.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MAX_FLD_LENGTH");
        lblAccessRight.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        // The controls whose names end in Owner are captioned with GEN_FULL_ACCESS, and those
        // ending in ReadAccess with GEN_READ_ACCESS. This pairing repeats on each field form.
        lblAlphanumericOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblAlphanumericReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        lblFormulaOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblFormulaReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        // Creation-detail labels for the alphanumeric form and the formula form.
        lblCreationDetails1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblAlphanumericCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblAlphanumericRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblAlphanumericDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");
        lblFormulaCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblFormulaRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblFormulaDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");

        //Numeric UDF Form
        UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        UdfNumericSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfNumericCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFldProp1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFolderName1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        lblNumericName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblFldMaybeAdded1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");
        UdfNumericAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfNumericAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfNumericAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");
        lblAttribute.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        UdfNumericMandatory.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfNumericInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        // The formula form's decimal-places label is set in this numeric block because it shares
        // the GEN_UDF_NUM_UDF_PLACES key.
        lblNumericDecimalPlaces.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NUM_UDF_PLACES");
        lblFormulaDecimalPlaces.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NUM_UDF_PLACES");
        lblAccessRight1.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        lblNumericOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblNumericReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        // lblCreationDetail, without a final s, is the numeric form's creation heading.
        lblCreationDetail.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblNumericCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblNumericRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblNumericDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");

        //Date UDF Form
        UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MODIFY");
        UdfDateSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfDateCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFldProp2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFolderName2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        lblDateName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblFldMaybeAdded2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");
        UdfDateAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfDateAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfDateAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");
        lblAttribute2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        // The three date-event options, GEN_UDF_INCLUDE_HIDDEN, GEN_UDF_ANNUALLY_RECUR and
        // GEN_UDF_RETAIN_YEAR, are also applied to the formula form's matching boxes just after.
        UdfDateIncludeInHotlist.Text = m_StrResMgr.GetString(-1, "GEN_UDF_INCLUDE_HIDDEN");
        UdfDateAnnuallyRecurringEvent.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ANNUALLY_RECUR");
        UdfDateRetainYear.Text = m_StrResMgr.GetString(-1, "GEN_UDF_RETAIN_YEAR");
        UdfFormulaIncludeInHotlist.Text = m_StrResMgr.GetString(-1, "GEN_UDF_INCLUDE_HIDDEN");
        UdfFormulaAnnuallyRecurringEvent.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ANNUALLY_RECUR");
        UdfFormulaRetainYear.Text = m_StrResMgr.GetString(-1, "GEN_UDF_RETAIN_YEAR");;
        // The date form gets mandatory and hidden captions like the other field forms.
        UdfDateMandatory.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfDateInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblAccessRight2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        lblDateOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblDateReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        lblCreationDetails2.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblDateCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblDateRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblDateDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");

        //Table UDF Form
        UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        UdfTableSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfTableCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // The yes/no form's save and cancel buttons use the same generic keys as every other form.
        UdfYesNoFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        UdfYesNoSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfYesNoCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFldProp3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFldProp5.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFolderName3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        lblTableName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblYesNoName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        lblFldMaybeAdded3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");
        UdfTableAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfTableAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfTableAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");
        UdfYesNoAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");
        UdfYesNoAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");
        UdfYesNoAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");
        // lblAttribute3 and lblAttribute4 both get the attribute heading.
        lblAttribute3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        lblAttribute4.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        UdfTableMandatory.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfYesNoMandatory.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        // Only the table form has a single-selection option, keyed GEN_UDF_SINGLE_VAL.
        UdfTableSingleSelection.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SINGLE_VAL");
        UdfTableInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        UdfYesNoInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblAccessRight3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        lblAccessRight4.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        // lblAccessRight44 and lblCreationDetails44 take the same keys as their numbered siblings.
        lblAccessRight44.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");
        lblTableOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblTableReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        lblYesNoOwner.Text = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");
        lblYesNoReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");
        // Creation-detail labels 3, 4 and 44.
        lblCreationDetails3.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblCreationDetails4.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        lblCreationDetails44.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");
        // Creator, requested-by and description labels for the table and yes/no forms. They use
        // the GEN_UDF_REQ_BY1 key.
        lblTableCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblTableRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblTableDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");
        lblYesNoCreator.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");
        lblYesNoRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");
        lblYesNoDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");

        //UDF Folder Form
        UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // The folder form has no access-right or creation labels, only the name, parent and hidden
        // captions.
        UdfFolderSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfFolderCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFolderProp.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_PROP");
        lblParentFolder.Text = m_StrResMgr.GetString(-1, "GEN_UDF_PARENT_FOLDER");
        // lblParentFolder44 is captioned with GEN_UDF_FOLDER_NAME, not GEN_UDF_PARENT_FOLDER, so
        // it reads the same as the folder-name labels.
        lblParentFolder44.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        // lblFolderName4 and lblFolderName5 both show the folder-name key.
        lblFolderName4.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        lblFolderName5.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
        UdfFolderInactive.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");

        //Move UDF Form
        UdfMoveToFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        UdfMoveToSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfMoveToCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFldProp4.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblFldProp44.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        lblMoveToName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");
        // Caption of the destination folder on the move form.
        lblFolder.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER");

        //Delete Dependencies Form
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");
        // The dependency list headings use GEN_UDF_REQ_BY, not the GEN_UDF_REQ_BY1 key used on the
        // field forms, so the two captions can be worded differently.
        lblType.Text = m_StrResMgr.GetString(-1, "GEN_UDF_TYPE");
        lblReqBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY");

        // The formula editor's insert-field button and header, each with its own key.
        btnInsertField.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_INSERT_FIELD");
        lblFormulaHeader.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_HEADER");
    }
}

#pragma warning restore 1591
