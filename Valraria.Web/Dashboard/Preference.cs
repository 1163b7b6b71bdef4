/*
 * Describes one user preference and builds the Web Forms controls that edit it. A Preference is
 * made with one of two constructors, chosen by its choice type. It is then filled with choices
 * through AddChoice and given a default through SetDefaultValue. After that it is asked for a
 * drop-down, a radio list, a checkbox or a labelled table row. The default must be set before a
 * create call, because that call marks the item whose value matches it as selected.
 * PreferenceNames gathers the key strings used for individual preferences.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Enumeration;

namespace Valraria.Dashboard
{
	/// <summary>
	/// Several members hold key strings that differ from their names, for example GridSize holds
	/// "DefaultRecordsPerPage", so search by the string when tracing a stored key.
	/// </summary>
	public class PreferenceNames
	{
		public const string ShowTreeView = "bShowTreeView";
		public const string CarryForward = "CarryForward";
        public const string GridSize = "DefaultRecordsPerPage";
        public const string DisplayInactiveUDFs = "DisplayInactiveUDFs";
        public const string DisplayBlankUDFs = "DisplayBlankUDFs";
        public const string MaximumRecordsReturned = "MaximumRecordsReturned";
        public const string PhoneListPreferredView = "PhoneListPreference";
        public const string ShowModuleTabs = "HIDE_ICONBAR_COMPONENT_TABS";
        public const string SearchAllMulti = "SearchAllMulti";
        public const string CheckABSizeOnLogin = "CheckDBSizeOnLogin";
        public const string AlwaysSpellCheck = "AutoSpellCheckOn";

        public struct Calendar {
            public const string WorkingHourStart = "WorkingHour_Start";
            public const string WorkingHourEnd = "WorkingHour_End";
        }
	}

	public class Preference
	{
		public PreferenceType Type;
		public PreferenceChoiceType ChoiceType;
		public PreferenceBooleanType BooleanType;
		public ArrayList Choices;
		public string LabelText;
		private string defaultValue;

		/// <summary>
		/// Rejects YesNo, which must go through the three-parameter constructor; every other choice
		/// type gets BooleanType None.
		/// </summary>
		public Preference(PreferenceType type, PreferenceChoiceType choiceType)
		{
			if (choiceType == PreferenceChoiceType.YesNo)
			{
				throw new Exception("Invalid constructor used. Use the one with three parameters.");
			}

			Type = type;
			ChoiceType = choiceType;
			BooleanType = PreferenceBooleanType.None;
			Choices = new ArrayList();
		}

		/// <summary>
		/// Accepts only YesNo, so BooleanType is meaningful only for yes/no preferences.
		/// </summary>
		public Preference(PreferenceType type, PreferenceChoiceType choiceType, PreferenceBooleanType booleanType)
		{
			if (choiceType != PreferenceChoiceType.YesNo)
			{
				throw new Exception("Invalid constructor used. Use the one with two parameters.");
			}

			Type = type;
			ChoiceType = choiceType;
			BooleanType = booleanType;
			Choices = new ArrayList();
		}

		public void AddChoice(string Text, string Value)
		{
			Choices.Add(new ListItem(Text, Value));
		}

		public void SetDefaultValue(string DefaultValue)
		{
			defaultValue = DefaultValue;
		}

		/// <summary>
		/// The list receives the very ListItem objects held in Choices. A Selected flag set here
		/// stays on them for later create calls. Matching is an exact, case-sensitive string
		/// comparison with the default.
		/// </summary>
		public DropDownList CreateDropDown(string id)
		{
			DropDownList ddl = new DropDownList();
			ddl.ID = id;

			for (int i = 0; i < Choices.Count; i++)
			{
				ListItem li = (ListItem)Choices[i];
				if (defaultValue == li.Value)
				{
					li.Selected = true;
				}

				ddl.Items.Add(li);
			}

			ddl.CssClass = "toolbar_text";

			return ddl;
		}

		public RadioButtonList CreateRadioButtons(string id, bool bStringValues, string aYes, string aNo)
		{
			RadioButtonList rbl = new RadioButtonList();
			rbl.ID = id;

			// An empty Choices list is filled once and kept, so later calls reuse these two items
			// and ignore new aYes/aNo texts. With bStringValues false the values are "1" and "0",
			// so a default of "1" selects the first button.
			if (Choices.Count == 0)
			{
				if (bStringValues == true)
				{
					Choices.Add(new ListItem(aYes, "Yes"));
					Choices.Add(new ListItem(aNo, "No"));
				}
				else
				{
					Choices.Add(new ListItem(aYes, "1"));
					Choices.Add(new ListItem(aNo, "0"));
				}
			}

			for (int i = 0; i < Choices.Count; i++)
			{
				ListItem li = (ListItem)Choices[i];
				if (defaultValue == li.Value)
				{
					li.Selected = true;
				}

				rbl.Items.Add(li);
			}

			rbl.RepeatDirection = RepeatDirection.Horizontal;
			rbl.CssClass = "toolbar_text";
			return rbl;
		}

		public Label CreateLabel()
		{
			Label lbl = new Label();
			// LabelText must be set beforehand, or Trim throws. "Name" becomes "Name:", while
			// "Name: " already ends with a colon once trimmed and is left as is.
			lbl.Text = LabelText + (LabelText.Trim().EndsWith(":") ? "" : ":");
			lbl.CssClass = "toolbar_text";
			return lbl;
		}

		/// <summary>
		/// Only the first cell is filled, with the label; the caller is expected to add the editing
		/// control to the second.
		/// </summary>
		public TableRow CreateRowWithLabel()
		{
			TableRow tr = new TableRow();
			tr.Cells.Add(new TableCell());
			tr.Cells.Add(new TableCell());
			tr.Cells[0].Width = Unit.Percentage(50);
			tr.Cells[1].Width = Unit.Percentage(50);

			tr.Cells[0].HorizontalAlign = HorizontalAlign.Left;
			tr.Cells[1].HorizontalAlign = HorizontalAlign.Left;
			tr.Cells[0].Controls.Add(CreateLabel());

			return tr;
		}

		public CheckBox CreateCheckBox(string id)
		{
			CheckBox cb = new CheckBox();
			cb.ID = id;

			// The default must be set beforehand, or ToUpperInvariant throws. Both "yes" and "Yes"
			// check the box, but "1" does not.
			if (defaultValue.ToUpperInvariant() == "YES") // Nothing is stored in the database about a checkbox being checked or not checked
			{
				cb.Checked = true;
			}
			else
			{
				cb.Checked = false;
			}

			return cb;
		}
	}
}
