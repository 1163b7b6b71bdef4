/*
 * Sets the visibility, maximum length and label text of the mobile controls on an address book
 * entry editing panel. The public SetFieldProperties fetches a field omission string for the
 * entity type, then walks ControlList and sends each control to a private overload chosen by the
 * suffix of its type name. Each overload comes in two forms: one for entries that hold an MxField
 * and one for entries keyed by a plain string. ControlList is created by Const, not by the
 * constructor, so Const must run before SetFieldProperties.
 */
using System;
using System.Collections;
using System.Web.UI.MobileControls;

using Valraria.Administrator;


namespace Valraria.Wireless.PanelControls.ABook
{
	public class EditAbEntryPanelControls
	{
		/// <summary>
		/// Each element is an object array with an MxField or a string key at index 0 and its
		/// mobile control at index 1.
		/// </summary>
		protected System.Collections.ArrayList ControlList;
		StrResourceMgr m_StrMgr;

		public void Const()
		{
			ControlList = new ArrayList();
		}

		public EditAbEntryPanelControls(StrResourceMgr strResourceMgr)
		{
			m_StrMgr = strResourceMgr;
		}

		public void SetFieldProperties(string sEntityType)
		{
			string sFieldOmissionString = DetailsOutput.DetailsOutputAssistant.GetFieldOmissionString(sEntityType);

			string sSpecialCaseString; 
			
			foreach	( object[] info in ControlList )
			{
				Valraria.Data.MxField oField = null;
				sSpecialCaseString = "";
				

				// A string at index 0 marks a special-case entry for the string overloads;
				// anything else is cast to MxField, and that cast throws if the value is some
				// other type.
				if (info.GetValue(0).GetType().ToString().CompareTo("System.String") == 0)
				{
					sSpecialCaseString = info.GetValue(0).ToString();
				}
				else
				{
					oField = (Valraria.Data.MxField)info.GetValue(0);
				}

				Type oControlType = info.GetValue(1).GetType();

				// Controls are matched by type-name suffix; an entry whose type ends in none of
				// these four suffixes is skipped and left as it is.
				if ( oControlType.ToString().EndsWith("TextBox") )
				{
					if (oField == null)
					{
						SetFieldProperties(sSpecialCaseString,sFieldOmissionString, (TextBox)info.GetValue(1));
					}
					else
					{
						SetFieldProperties(oField, sFieldOmissionString, (TextBox)info.GetValue(1));
					}
				}
				else if ( oControlType.ToString().EndsWith("SelectionList") )
				{
					if (oField == null)
					{
						SetFieldProperties(sSpecialCaseString,sFieldOmissionString, (SelectionList)info.GetValue(1));
					}
					else
					{
						SetFieldProperties(oField, sFieldOmissionString, (SelectionList)info.GetValue(1));
					}
				}
				else if (oControlType.ToString().EndsWith("Label") )
				{
					if (oField == null)
					{
						SetFieldProperties(sSpecialCaseString,sFieldOmissionString, (Label)info.GetValue(1));
					}
					else
					{
						SetFieldProperties(oField, sFieldOmissionString, (Label)info.GetValue(1));
					}
				}
				else if (oControlType.ToString().EndsWith("Command") )
				{
					// Command entries always go to the MxField overload, whatever index 0 holds.
					SetFieldProperties(oField, sFieldOmissionString, (Command)info.GetValue(1));
				}
				
			}

		}

		private void SetFieldProperties(Valraria.Data.MxField oField, string sFieldOmissionString, SelectionList oDdl)
		{
			oDdl.Visible = Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
			
		}

		/// <summary>
		/// Selection lists keyed by a string are always hidden.
		/// </summary>
		private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, SelectionList oDdl)
		{
			oDdl.Visible = false;
			
		}


		private void SetFieldProperties(Valraria.Data.MxField oField, string sFieldOmissionString, TextBox oTextBox)
		{
			int iMaximumCharacters;

			// Fields that are not MxString fail the cast and fall back to a limit of 255
			// characters.
			try 
			{
				iMaximumCharacters = ((Valraria.Data.MxString)oField).MaximumCharacters;
			}
			catch(Exception)
			{
				iMaximumCharacters = 255;
			}

			// The owner and read-access key boxes are hidden with a 10000-character limit before
			// the visibility rule runs, so the omission string never affects them.
			if(oTextBox.ID == "txtOwnerKeys" || oTextBox.ID == "txtReadAccessKeys")
			{
				oTextBox.Visible = false;
				oTextBox.MaxLength = 10000;
				return;
			}

			oTextBox.Visible = Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
			oTextBox.MaxLength = iMaximumCharacters;
		}

		private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, TextBox oTextBox)
		{
			// Only the website key goes through the visibility rule, as a non-mandatory field; any
			// other key hides the box. Both cases cap input at 255.
			if (sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE")) == 0)
			{
				oTextBox.Visible = Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.IsFieldVisible(false, m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), sFieldOmissionString);
				oTextBox.MaxLength = 255;
			}
			else
			{
				oTextBox.Visible = false;
				oTextBox.MaxLength = 255;
			}
			
		}

		private void SetFieldProperties(Valraria.Data.MxField oField, string sFieldOmissionString, Command oLink)
		{
			// Only the link text is set, from the field label; the omission string is not used.
			oLink.Text = oField.FieldLabel;
		}

		private void SetFieldProperties(Valraria.Data.MxField oField, string sFieldOmissionString, Label oLabel)
		{
			// Owner and ReadAccess labels are returned from unchanged, keeping their visibility
			// and text.
			if (oField.FieldName == "Owner" || oField.FieldName == "ReadAccess")
				return;

			oLabel.Visible = Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);

			string fieldText = oField.FieldLabel;
			// AddressLine1 gets the generic address caption; AddressLine2 gets empty text and is
			// hidden, so it skips the block below and keeps its old text.
			if (oField.FieldName.CompareTo("AddressLine1") == 0)
				fieldText = m_StrMgr.GetString(-1, "FLD_ABOOK_ADDR");
			else if (oField.FieldName.CompareTo("AddressLine2") == 0)
			{
				fieldText = "";
				oLabel.Visible = false;	// otherwise we would have 2 Address:
			}
			// For example, a mandatory LastName field becomes the GEN_ABOOK_LAST_NAME2 string,
			// then the mark sign, then a colon.
			if (0 < fieldText.Length)
			{
				if (oField.FieldName == "CompanyName")
				{
					fieldText = m_StrMgr.GetString(-1, "GEN_ABOOK_COMPANY");
				}
				else if (oField.FieldName == "FirstName")
				{
					fieldText = m_StrMgr.GetString(-1, "GEN_ABOOK_FIRST_NAME2");
				}
				else if (oField.FieldName == "MiddleName")
				{
					fieldText = m_StrMgr.GetString(-1, "GEN_ABOOK_MIDDLE_NAME");
				}
				else if (oField.FieldName == "LastName")
				{
					fieldText = m_StrMgr.GetString(-1, "GEN_ABOOK_LAST_NAME2");
				}
				else if (oField.FieldName == "AccountManager")
				{
					fieldText = m_StrMgr.GetString(-1, "FLD_ABOOK_ACCOUNT_MANAGER");
				}
				else if (oField.FieldName == "Owner") 
				{
					fieldText = m_StrMgr.GetString(-1, "FLD_ABOOK_FULL_ACCESS2");
				}
				else if (oField.FieldName == "ReadAccess") 
				{
					fieldText = m_StrMgr.GetString(-1, "FLD_ABOOK_READ_ACCESS2");
				}
					else if (oField.FieldName == "LeadStatus") 
				{
					fieldText = m_StrMgr.GetString(-1, "FLD_ABOOK_SALES_LEAD");
				}

				if (oField.Mandatory)
				{
					fieldText += m_StrMgr.GetString(-1, "FLD_ABOOK_MARK_SIGN"); 
				}
				fieldText += ":";
				oLabel.Text = fieldText; 
			}
		}

		private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, Label oLabel)
		{
			string sText = "";
			bool isMandatory = false;

			// Only the website and modify-mailing-address keys produce text; any other key hides
			// the label and leaves its text unchanged.
			if (sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE")) == 0)
			{
				isMandatory = false;
				oLabel.Visible = Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.IsFieldVisible(isMandatory, m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), sFieldOmissionString);
				sText = m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE");
			}
			else if (sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR")) == 0)
			{
				oLabel.Visible = true;
				sText = m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR");
				isMandatory = false;
			}
			else
			{
				oLabel.Visible = false;
			}

			if (0 < sText.Length)
			{
				// Both branches above set isMandatory to false, so the star is added only when the
				// text equals the full-access or read-access string.
				if ( isMandatory
					|| sText.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_FULL_ACCESS")) == 0
					|| sText.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_READ_ACCESS")) == 0 )
				{
					sText += m_StrMgr.GetString(-1, "FLD_ABOOK_STAR_SIGN"); 
				}
				sText += ":";
				oLabel.Text = sText; 
			}
		}

	}
}
