using System;
using System.Collections.Generic;

namespace Valraria.Data
{
	public partial class UdfAccess
	{
	}

	public partial class UdfSetupTableItem
	{
		/// <summary>Whether the option of a table field's value is this item (by key, else by name).</summary>
		public bool CompareWithOption(Option option)
		{
			if (!string.IsNullOrEmpty(option.Key) && option.Key == Key) return true;
			return string.Equals(Name.Value, option.FieldValue, StringComparison.OrdinalIgnoreCase);
		}
	}
}

namespace Valraria.Data
{
	public partial class UdfDefinition
	{
		/// <summary>The kinds of field, as DataType holds them.</summary>
		public enum DataTypes
		{
			Table = UdfDataType.Table,
			Date = UdfDataType.Date,
			Integer = UdfDataType.Numeric
		}

		/// <summary>The bits of UserInt that an edit dialog sets on the definition it changes.</summary>
		[Flags]
		public enum UserIntStates
		{
			IsInsert = 1,
			HasDataValue = 2,
			HasChangedToRemovedValue = 4
		}

		public void SetField(MxField field) { Field = field; }
	}

	public partial class MxDateTime
	{
		/// <summary>A date field of the date (yyyy-MM-dd) and the time (HH:mm:ss); NullPossible says whether it may stay empty.</summary>
		public MxDateTime(string dateValue, string timeValue, bool nullPossible, bool modifiable)
		{
			NullPossible = nullPossible ? 1 : 0;
			Modifiable = modifiable;
			string text = (dateValue + " " + timeValue).Trim();
			if (text.Length > 0) Value = text;
			DateValue = dateValue;
			TimeValue = timeValue;
		}
	}
}

namespace Valraria.Data
{
	public partial class UdfSetup
	{
		public UdfSetup() { }

		/// <summary>A new field set-up for the records of the kind.</summary>
		public UdfSetup(UdfSetupFor setupFor)
		{
			ForAbEntry = setupFor == UdfSetupFor.AbEntry;
			ForCSCase = setupFor == UdfSetupFor.CSCase;
			ForOpportunity = setupFor == UdfSetupFor.Opportunity;
			ForCampaign = setupFor == UdfSetupFor.Campaign;
			ForUser = setupFor == UdfSetupFor.User;
			ForResult = setupFor == UdfSetupFor.Result;
			Deletable = true;
		}
	}

	public partial class UdfSetupAlphanumeric
	{
		public UdfSetupAlphanumeric() { }
		public UdfSetupAlphanumeric(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupAlphanumericFormula
	{
		public UdfSetupAlphanumericFormula() { }
		public UdfSetupAlphanumericFormula(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupNumeric
	{
		public UdfSetupNumeric() { }
		public UdfSetupNumeric(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupNumericFormula
	{
		public UdfSetupNumericFormula() { }
		public UdfSetupNumericFormula(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupDate
	{
		public UdfSetupDate() { }
		public UdfSetupDate(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupDateFormula
	{
		public UdfSetupDateFormula() { }
		public UdfSetupDateFormula(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupFolder
	{
		public UdfSetupFolder() { }
		public UdfSetupFolder(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupTable
	{
		public UdfSetupTable() { }
		public UdfSetupTable(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfSetupYesNoTable
	{
		public UdfSetupYesNoTable() { }
		public UdfSetupYesNoTable(UdfSetupFor setupFor) : base(setupFor) { }
	}

	public partial class UdfAccess
	{
		public void SetUdfSetupDescription(UdfSetup setup, string description) { SetUdfSetupDescription(setup.Key, description); }

		/// <summary>Works out the set-up's formula for an empty record of the kind of the object; an MxValidationException says why it cannot be.</summary>
		public void VerifyFormula(UdfSetup setup, MxAbObject testObject)
		{
			string formula = FormulaOf(setup);
			if (string.IsNullOrEmpty(formula)) throw new MxValidationException("The field has no formula.");
			UdfDefinitionList definitions = new UdfDefinitionList();
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				UdfDefinition d = Udfs.Definition(s);
				d.TypeId = UdfTypeId(Store, s.Key);
				definitions.Add(d);
			}
			EvaluateFormula(setup, formula, "", testObject == null ? new Dictionary<string, string>() : AbStore.Values(testObject), definitions);
		}
	}
}
