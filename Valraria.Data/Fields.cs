/*
 * Typed values for the fields of address-book records. MxField keeps a null flag and a text form
 * of the value. Each subclass stores a typed value and maps it to and from invariant text through
 * Text: assigning Value always clears the null flag, while null or empty text calls SetNull, which
 * resets both the flag and the typed value. ToFriendlyString parses that invariant text back and
 * formats it for a culture, so it depends on every subclass writing Text in the invariant form.
 */
using System;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>
	/// A field of an address-book object: its value, label and the rules the portals show.
	/// </summary>
	[Serializable]
	public partial class MxField
	{
		public string Key = "";
		public string FieldName = "";
		public string FieldLabel = "";
		public string Label = "";
		public bool Mandatory;
		public bool Modifiable = true;
		public bool ReadOnly;
		public int OptionListId;
		public bool OptionListDefined;
		public bool OptionListExclusive;
		public int MaximumCharacters = 255;
		public object Tag;
		/// <summary>
		/// Starts true, so a new field is null until a value is assigned; the subclasses' Value
		/// setters clear it.
		/// </summary>
		protected bool isNull = true;

		public bool IsNull { get { return isNull; } }
		/// <summary>
		/// A field holding "" counts as empty though it is not null, for example MxString after
		/// Value = "".
		/// </summary>
		public bool IsEmpty { get { return isNull || Text.Length == 0; } }
		public virtual void SetNull() { isNull = true; }
		/// <summary>
		/// SetNull is virtual, so Clear also resets a subclass's typed value.
		/// </summary>
		public virtual void Clear() { SetNull(); }
		public string DisplayValue { get { return Text; } }

		/// <summary>The value as stored: invariant text, empty when null.</summary>
		public virtual string Text
		{
			get { return text ?? ""; }
			// Only null marks the base field null; "" is a value here.
			set { text = value; isNull = value == null; }
		}
		private string text;
		public override string ToString() { return Text; }

		/// <summary>The value as shown to a user of the culture (numbers and dates in its format, whole numbers without grouping, as list values match them); empty when null.</summary>
		public virtual string ToFriendlyString(string cultureName)
		{
			// A null field gives "" before any culture is looked up.
			if (isNull) return "";
			CultureInfo culture;
			// An unknown culture name throws ArgumentException or a type derived from it, so it
			// falls back to the current culture instead of failing.
			try { culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo(cultureName); }
			catch (ArgumentException) { culture = CultureInfo.CurrentCulture; }
			double d;
			DateTime dt;
			// With DecimalPlaces 2, an MxDouble holding "1234.5" gives "1,234.50" under en-US. An
			// MxInteger holding "1234" uses the format "0", so it gives "1234" with no group
			// separator.
			if ((this is MxInteger || this is MxLong || this is MxDouble) && double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return this is MxDouble ? d.ToString("N" + ((MxDouble)this).DecimalPlaces, culture) : d.ToString("0", culture);
			// A value at exactly midnight gives the short date alone; any other time gives the
			// short date and short time.
			if (this is MxDateTime && DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				return dt.TimeOfDay == TimeSpan.Zero ? dt.ToString("d", culture) : dt.ToString("g", culture);
			return Text;
		}
	}

	[Serializable]
	public partial class MxString : MxField
	{
		private string val = "";
		public bool MustBeUserKey;
		public bool MustBeUserOrGroupKey;
		public int MinimumCharacters;
		public MxString() { }
		public MxString(string value) { Value = value; }
		public string Value
		{
			get { return val; }
			// A null value is stored as "" with the null flag set; "" is a non-null empty string.
			set { val = value ?? ""; isNull = value == null; }
		}
		public void SetValue(string value) { Value = value; }
		/// <summary>
		/// The override keeps the text in val, so the base class's text field stays unused for
		/// strings.
		/// </summary>
		public override string Text { get { return val; } set { Value = value; } }
		public override void SetNull() { base.SetNull(); val = ""; }
	}

	[Serializable]
	public partial class MxInteger : MxField
	{
		private int val;
		public int MinimumValue = int.MinValue;
		public int MaximumValue = int.MaxValue;
		public MxInteger() { }
		public MxInteger(int value) { Value = value; }
		/// <summary>
		/// Null is shown by the flag alone: val holds 0 both for a null field and for a real 0.
		/// </summary>
		public int Value { get { return val; } set { val = value; isNull = false; } }
		public void SetValue(int value) { Value = value; }
		public override string Text
		{
			get { return isNull ? "" : val.ToString(CultureInfo.InvariantCulture); }
			// int.Parse throws on text that is not a whole number or lies outside the int range,
			// such as "3000000000". MinimumValue and MaximumValue are not checked here.
			set { if (string.IsNullOrEmpty(value)) SetNull(); else Value = int.Parse(value, CultureInfo.InvariantCulture); }
		}
		public override void SetNull() { base.SetNull(); val = 0; }
	}

	[Serializable]
	public partial class MxLong : MxField
	{
		private long val;
		public MxLong() { }
		public long Value { get { return val; } set { val = value; isNull = false; } }
		public override string Text
		{
			get { return isNull ? "" : val.ToString(CultureInfo.InvariantCulture); }
			set { if (string.IsNullOrEmpty(value)) SetNull(); else Value = long.Parse(value, CultureInfo.InvariantCulture); }
		}
		public override void SetNull() { base.SetNull(); val = 0; }
	}

	[Serializable]
	public partial class MxDouble : MxField
	{
		private double val;
		public int DecimalPlaces = 2;
		public MxDouble() { }
		public double Value { get { return val; } set { val = value; isNull = false; } }
		public override string Text
		{
			// The "R" format round-trips, so the text parses back to the same double.
			get { return isNull ? "" : val.ToString("R", CultureInfo.InvariantCulture); }
			set
			{
				// the engine's own text first, then a number as the user's culture writes it
				double d;
				// Invariant parsing with Float takes "1.5" in every culture but rejects "1,234".
				// The current-culture parse then takes it, for example as 1234 under en-US, or
				// "1,5" as 1.5 where the comma is the decimal mark.
				if (string.IsNullOrEmpty(value)) SetNull();
				else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || double.TryParse(value, out d)) Value = d;
				else throw new MxValidationException("\"" + value + "\" is not a number.");
			}
		}
		public override void SetNull() { base.SetNull(); val = 0; }
	}

	[Serializable]
	public class MxBoolean : MxField
	{
		private bool val;
		public MxBoolean() { }
		public MxBoolean(bool value) { Value = value; }
		public bool Value { get { return val; } set { val = value; isNull = false; } }
		public override string Text
		{
			get { return isNull ? "" : (val ? "1" : "0"); }
			// Only "1", "true" and "yes" (any case) give true. Any other non-empty text, such as
			// "0", "no" or "x", gives false rather than null.
			set { if (string.IsNullOrEmpty(value)) SetNull(); else Value = value == "1" || string.Compare(value, "true", true) == 0 || string.Compare(value, "yes", true) == 0; }
		}
		public override void SetNull() { base.SetNull(); val = false; }
		/// <summary>
		/// The cast reads Value, so a null field casts to false.
		/// </summary>
		public static explicit operator bool(MxBoolean b) { return b.Value; }
	}

	/// <summary>A date and time held as text in the engine's format (see MaxData.ParseDateTimeToMxDateTime).</summary>
	[Serializable]
	public partial class MxDateTime : MxField
	{
		private string val = "";
		public int NullPossible;
		public string DateValue = "";
		public string TimeValue = "";
		public MxDateTime() { }
		public string Value
		{
			get { return val; }
			// Unlike MxString, "" counts as null here, as null does.
			set { val = value ?? ""; isNull = string.IsNullOrEmpty(value); Split(this); }
		}
		/// <summary>
		/// Text checks and normalises its input through Read, while Value takes the text as given.
		/// </summary>
		public override string Text { get { return val; } set { Value = Read(value); } }
		public override void SetNull() { base.SetNull(); val = ""; }

		/// <summary>
		/// Text that matches one of these forms exactly under the invariant culture is kept
		/// unchanged.
		/// </summary>
		private static readonly string[] Forms = { MxDateTimePattern, MxDatePattern, MxTimePattern, "yyyy-MM-dd HH:mm:ss.fff" };

		/// <summary>The text as the engine holds it: its own forms as they are, a date the user's culture reads in the form "yyyy-MM-dd HH:mm:ss.fff"; what is no date is refused.</summary>
		private static string Read(string text)
		{
			DateTime d;
			// Null or empty text passes through, and Value then marks the field null.
			if (string.IsNullOrEmpty(text) || DateTime.TryParseExact(text, Forms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return text;
			// Anything the current culture cannot read as a date or time is refused with
			// MxValidationException.
			if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) throw new MxValidationException("\"" + text + "\" is not a date.");
			// The result uses the last form in Forms, so reading it again keeps it as it is.
			return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}
	}

}
