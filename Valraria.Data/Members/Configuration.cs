using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	public partial class SearchCatalogAccess
	{
		/// <summary>
		/// The saved search's full string for entries of one kind: the object type (10 company, 11 contact,
		/// 12 individual) limits it to that kind, any other type leaves it as it is.
		/// </summary>
		public string ReadSearchStringForObjectType(string catalogKey, int realObjectTypeOverride)
		{
			string search = ReadFullSearchString(catalogKey);
			string kind = realObjectTypeOverride == 10 ? "Company" : realObjectTypeOverride == 11 ? "Contact" : realObjectTypeOverride == 12 ? "Individual" : null;
			if (kind == null) return search;
			string filter = MxSearchString.MakeEQ("AbEntryType", kind);
			return search.Length == 0 ? filter : MxSearchString.MakeAND(search, filter);
		}
	}

	public partial class UdfAccess
	{
		private static readonly Regex FormulaField = new Regex("\\{([^{}]+)\\}");

		/// <summary>Sets the record's value of the field with the number (its type id).</summary>
		public void SetFieldValue(int fieldId, string parentKey, string value)
		{
			string key = UdfKeyOf(Store, fieldId);
			if (key == null || FindSetup(key) == null) throw new MxRecordNotFoundException("The field was not found.");
			SetFieldValue(key, parentKey, value, null);
		}

		private static string FormulaOf(UdfSetup s)
		{
			return s is UdfSetupAlphanumericFormula ? ((UdfSetupAlphanumericFormula)s).Formula.Value
				: s is UdfSetupNumericFormula ? ((UdfSetupNumericFormula)s).Formula.Value
				: s is UdfSetupDateFormula ? ((UdfSetupDateFormula)s).Formula.Value : null;
		}

		/// <summary>
		/// Works out again the record's formula fields that use a field of the type ids (all of them when none
		/// is given), and those that use a formula field whose value changed. A formula is an expression of
		/// System.Data's DataColumn expressions (arithmetic, + joining text, IIF, LEN, SUBSTRING ...) in which
		/// the merge fields that the setup page inserts stand for the record's values: "{U.&lt;type id&gt;}" a
		/// user-defined field, "{X.&lt;field&gt;}" a field of the entry.
		/// </summary>
		public void CalculateAffectedFormulaUDFs(string parentKey, ArrayList typeIdsChanged)
		{
			AbEntry entry = AbEntryAccess.Find(Store, parentKey);
			if (entry == null && Store.TypeOfKey(parentKey) == null) throw new MxRecordNotFoundException("The record was not found.");
			Dictionary<string, string> native = entry == null ? new Dictionary<string, string>() : AbStore.Values(entry);
			UdfDefinitionList definitions = Udfs.Read(Store, parentKey, null, ObjectCulture);
			List<string> changed = new List<string>();
			if (typeIdsChanged != null) foreach (object id in typeIdsChanged) changed.Add(Convert.ToString(id, CultureInfo.InvariantCulture));
			bool all = changed.Count == 0;
			for (int pass = 0; pass <= definitions.Count; pass++)
			{
				bool more = false;
				foreach (UdfDefinition d in definitions)
				{
					UdfSetup setup = d.FormulaStyle ? FindSetup(d.Key) : null;
					string formula = setup == null ? null : FormulaOf(setup);
					if (string.IsNullOrEmpty(formula) || (!all && !UsesAny(formula, changed))) continue;
					string value = EvaluateFormula(setup, formula, parentKey, native, definitions);
					UdfValue v = Udfs.FindValue(Store, parentKey, d.Key) ?? new UdfValue();
					if (v.Key != null && v.Value.Value == value) continue;
					v.ParentKey.Value = parentKey;
					v.UdfKey.Value = d.Key;
					v.Value.Value = value;
					SaveObject(v);
					string typeId = d.TypeId.ToString(CultureInfo.InvariantCulture);
					if (!changed.Contains(typeId)) changed.Add(typeId);
					more = true;
				}
				if (!more) break;
			}
		}

		private static bool UsesAny(string formula, List<string> typeIds)
		{
			foreach (Match m in FormulaField.Matches(formula))
				if (m.Groups[1].Value.StartsWith("U.") && typeIds.Contains(m.Groups[1].Value.Substring(2))) return true;
			return false;
		}

		/// <summary>The formula's value for the record, as the field of its return type keeps it.</summary>
		private string EvaluateFormula(UdfSetup setup, string formula, string parentKey, Dictionary<string, string> native, UdfDefinitionList definitions)
		{
			string expression = FormulaField.Replace(formula, delegate (Match m)
			{
				string name = m.Groups[1].Value;
				int dot = name.IndexOf('.');
				string field = dot < 0 ? name : name.Substring(dot + 1), value = null;
				int dataType = (int)UdfDataType.Text;
				if (dot > 0 && name.Substring(0, dot) == "U")
				{
					foreach (UdfDefinition d in definitions)
						if (d.TypeId.ToString(CultureInfo.InvariantCulture) == field)
						{
							UdfValue v = Udfs.FindValue(Store, parentKey, d.Key);
							value = v == null ? "" : v.Value.Value;
							dataType = d.DataType;
						}
					if (value == null) throw new MxValidationException("The formula names a field that the record does not have: " + name);
				}
				else native.TryGetValue(field, out value);
				return Literal(value ?? "", dataType);
			});
			object result;
			try { result = new DataTable().Compute(expression, ""); }
			catch (Exception e) when (e is EvaluateException || e is SyntaxErrorException || e is InvalidCastException || e is FormatException || e is OverflowException)
			{
				throw new MxValidationException("The formula of " + setup.Name.Value + " cannot be worked out: " + e.Message);
			}
			if (result == null || result is DBNull) return "";
			if (setup is UdfSetupNumericFormula)
			{
				double number = Convert.ToDouble(result, CultureInfo.InvariantCulture);
				return Math.Round(number, Math.Max(0, ((UdfSetupNumericFormula)setup).DecimalPlaces.Value)).ToString("R", CultureInfo.InvariantCulture);
			}
			if (setup is UdfSetupDateFormula)
				return Convert.ToDateTime(result, CultureInfo.InvariantCulture).ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture);
			return Convert.ToString(result, CultureInfo.InvariantCulture);
		}

		/// <summary>A value as an expression literal: a number, a date (#...#) or quoted text; an empty number is 0.</summary>
		private static string Literal(string value, int dataType)
		{
			double number;
			DateTime date;
			if (dataType == (int)UdfDataType.Numeric && value.Length == 0) return "0";
			if (dataType != (int)UdfDataType.Date && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number.ToString("R", CultureInfo.InvariantCulture);
			if (dataType == (int)UdfDataType.Date && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return "#" + date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			return "'" + value.Replace("'", "''") + "'";
		}
	}

	public partial class AbEntry
	{
		/// <summary>Gives the new entry the values that the user's default entry holds for its fields.</summary>
		protected void CopyDefaults(DefaultEntry defaults)
		{
			if (defaults == null) return;
			CopyFields(defaults, this);
			// and its address's (City, ...), not to a contact, whose address is its company's
			if (!(this is Contact)) CopyFields(defaults.CurrentAddress, CurrentAddress);
		}

		/// <summary>Gives to's fields the values that from's fields of the same name and kind hold.</summary>
		private static void CopyFields(object from, object to)
		{
			foreach (FieldInfo f in to.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				FieldInfo field = from.GetType().GetField(f.Name, BindingFlags.Public | BindingFlags.Instance);
				MxField source = field == null ? null : field.GetValue(from) as MxField, target = f.GetValue(to) as MxField;
				if (source != null && target != null && !source.IsNull && source.GetType() == target.GetType()) target.Text = source.Text;
			}
		}
	}

	public partial class Individual
	{
		public Individual() { }
		public Individual(DefaultEntry defaults) { CopyDefaults(defaults); }
	}

	public partial class Company
	{
		public Company() { }
		public Company(DefaultEntry defaults) { CopyDefaults(defaults); }
	}

	public partial class Contact
	{
		public Contact() { }
		public Contact(string parentKey, DefaultEntry defaults) { CopyDefaults(defaults); ParentKey.Value = parentKey; }
		public Contact(Company company, DefaultEntry defaults) : this(company.Key, defaults) { CompanyName.Value = company.CompanyName.Value; }
	}

	public partial class CSCaseAccess
	{
		/// <summary>Adds a case to its entry (which must exist), with the products and categories as its product and category names.</summary>
		public void Insert(CSCase cscase, string products, string categories)
		{
			if (string.IsNullOrEmpty(cscase.ParentKey) || AbEntryAccess.Find(Store, cscase.ParentKey) == null)
				throw new MxRecordNotFoundException("The address-book entry of the case was not found.");
			if (!string.IsNullOrEmpty(products)) cscase.ProductName.Value = products;
			if (!string.IsNullOrEmpty(categories)) cscase.CategoryName.Value = categories;
			Insert(cscase);
		}
	}

	public partial class EmailAccess
	{
		/// <summary>
		/// Keeps an e-mail as a document of the address-book entry: the message (its headers and body, as
		/// HTML or text) under the subject as file name, with the owner given, and each attachment as a document of its own.
		/// </summary>
		public bool SaveEmailAsDocument(string parentKey, DateTime date, string from, string to, string cc, string bcc, string subject, string body, bool isHtml, AttachmentList attachments, int importance, string description, string category, string longDescription, bool received, string owner = "")
		{
			if (AbEntryAccess.Find(Store, parentKey) == null) throw new MxRecordNotFoundException("The address-book entry was not found.");
			return SaveEmail(parentKey, date, from, to, cc, bcc, subject, body, isHtml, attachments, description, category, longDescription, owner);
		}

		/// <summary>Keeps an e-mail as a document of the case, as SaveEmailAsDocument does for an entry.</summary>
		public bool SaveEmailAsCSCaseDocument(string caseKey, DateTime date, string from, string to, string cc, string bcc, string subject, string body, bool isHtml, AttachmentList attachments, int importance, string description, string category, string longDescription, bool received, string owner = "")
		{
			if (Store.Read<CSCase>(caseKey ?? "") == null) throw new MxRecordNotFoundException("The case was not found.");
			return SaveEmail(caseKey, date, from, to, cc, bcc, subject, body, isHtml, attachments, description, category, longDescription, owner);
		}

		private bool SaveEmail(string parentKey, DateTime date, string from, string to, string cc, string bcc, string subject, string body, bool isHtml, AttachmentList attachments, string description, string category, string longDescription, string owner = "")
		{
			DocumentAccess documents = new DocumentAccess(LoginString);
			StringBuilder message = new StringBuilder();
			string[,] headers = { { "From", from }, { "To", to }, { "Cc", cc }, { "Bcc", bcc }, { "Date", date.ToString("r", CultureInfo.InvariantCulture) }, { "Subject", subject } };
			for (int i = 0; i < headers.GetLength(0); i++)
				if (!string.IsNullOrEmpty(headers[i, 1]))
					message.Append(isHtml ? "<b>" + headers[i, 0] + ":</b> " + System.Net.WebUtility.HtmlEncode(headers[i, 1]) + "<br/>" : headers[i, 0] + ": " + headers[i, 1]).Append("\r\n");
			message.Append(isHtml ? "<hr/>\r\n" : "\r\n").Append(body ?? "");
			Document document = new Document(parentKey);
			document.Description.Value = string.IsNullOrEmpty(description) ? subject ?? "" : description;
			document.DateTime.Value = date.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture);
			document.Category.Value = category ?? "";
			document.LongDescription.Value = longDescription ?? "";
			document.Owner.Value = owner ?? "";
			string name = Regex.Replace(string.IsNullOrEmpty(subject) ? "email" : subject, "[\\\\/:*?\"<>|]", "_");
			documents.Insert(document, name + (isHtml ? ".htm" : ".txt"), Encoding.UTF8.GetBytes(message.ToString()));
			if (attachments != null)
				foreach (Attachment a in attachments)
				{
					Document file = new Document(parentKey);
					file.Description.Value = a.Filename.Value;
					file.DateTime.Value = document.DateTime.Value;
					file.Category.Value = category ?? "";
					documents.Insert(file, a.Filename.Value, a.Data.ToArray());
				}
			return true;
		}
	}
}
