/*
 * Holds one field's search condition: a list of ValuesRange entries, joined by AND or OR, and
 * matched for equality or inequality. The public constructor copies the field's label, key, type
 * and flags from a MaxField. BuildListItem turns the condition into a short display line.
 * ISerializable support stores each range as quoted From/To strings next to a stored count, and
 * the private constructor reads them back in the same way. ValuesRange keeps raw values and adds
 * single quotes when they are read.
 */
#region Using

using System;
using System.Web;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Valraria.Data;

#endregion

namespace Valraria.External.Dialogs.AdvSearch
{
	[Serializable()]
	public class ValueSet : ISerializable
	{
		/// <summary>
		/// True (MatchAll) joins ranges with AND; false (MatchOneOrMore) joins them with OR.
		/// </summary>
		public bool Conditions;

		public string FieldName; // text-friendly field name

		public string _fieldCode; // value set given to this field code

		public bool IsEqual;

		public bool IsTable;

		public bool IsDate;

		public bool NoLike;

		public int MaxFieldID;

		private int _maxFieldType;

		// collection of ValuesRange object 
		public ArrayList Values;

		/// <summary>
		/// Built by the private parameterless constructor, so its Values list is null and Count
		/// reports 0.
		/// </summary>
		private static readonly ValueSet theOneObject = new ValueSet();

		public const bool MatchAll = true;
		public const bool MatchOneOrMore = false;

		/// <summary>
		/// _maxFieldType is assigned before FieldCode, but the FieldCode setter only stores the raw
		/// key; the type is checked when FieldCode is read.
		/// </summary>
		public ValueSet(MaxField maxField)
		{
			IsEqual = true;
			MaxFieldID = maxField.ID;
			_maxFieldType = maxField.Type;
			FieldName = maxField.Label;
			FieldCode = maxField.Key;
			Conditions = MatchOneOrMore; //default setting

			//check whether UDF of type table or basic field of SimpleTable
			IsTable = (maxField.Type == MaxFieldType.SimpleTable);

			// When a UDF definition is present, its data type replaces the SimpleTable test above.
			if (maxField.Definition != null)
			{
				IsTable = (maxField.Definition.DataType == (int)UdfDataType.DataTable);
			}

			IsDate = maxField.IsDate;

			//if binary or text then no like
			NoLike = maxField.NoLike;

			Values = new ArrayList();
		}

		/// <summary>
		/// For UDF fields the getter wraps the stored key, so a key X1 reads back as UDF, "X1";
		/// other field types return the key unchanged.
		/// </summary>
		public string FieldCode
		{
			set { _fieldCode = value; }
			get
			{
				if (_maxFieldType == MaxFieldType.UDF)
				{
					return "UDF, \"" + _fieldCode + "\"";
				}

				return _fieldCode;
			}
		}

		public int Count
		{
			get
			{
				if (Values == null)
					return 0;
				return Values.Count;
			}
		}

		public void Add(System.Object From, System.Object To)
		{
			Values.Add(new ValuesRange(From, To));
		}

		/// <summary>
		/// An index outside 0..Count-1 is ignored without error, and Remove does the same.
		/// </summary>
		public void Change(int index, System.Object From, System.Object To)
		{
			if (index > -1 && index < Count)
			{
				Values[index] = new ValuesRange(From, To);
			}
		}

		public void Remove(int index)
		{
			if (index > -1 && index < Count)
			{
				Values.RemoveAt(index);
			}
		}

		public void SetConditions(bool Condition)
		{
			Conditions = Condition;
		}

		/// <summary>
		/// Example: field City, IsEqual true, OR, ranges 'A' and 'B' with no To give City = 'A' OR
		/// 'B'. Output longer than 80 characters is cut to 80 and followed by "...".
		/// </summary>
		public string BuildListItem()
		{
			string Text = FieldName + (IsEqual ? " = " : " <> ");
			for (int i = 0; i < Count; i++)
			{
				ValuesRange v = (ValuesRange)Values[i];
				string tt = v.DisplayString();

				// Table fields show only the From value, even when a To value is set.
				if (_maxFieldType == MaxFieldType.SimpleTable || IsTable) //this is a simpletable field or basic field where simpletable is set to True
					tt = v.From.ToString();

				Text += tt;
				if (i < Count - 1)
					Text += (Conditions ? " AND " : " OR ");
			}
			return (Text.Length > 80 ? (Text.Substring(0, 80) + "...") : Text);
		}

		#region ISerializable Members

		private ValueSet() { }

		public static ValueSet GetValueSet()
		{
			return theOneObject;
		}

		/// <summary>
		/// The keys read here must match the names written in GetObjectData. The values come back
		/// as the quoted strings written there, and Quote leaves them unchanged.
		/// </summary>
		private ValueSet(SerializationInfo info, StreamingContext context)
		{
			Conditions = (bool)info.GetValue("Conditions", typeof(bool));
			FieldName = (string)info.GetValue("FieldName", typeof(string));
			_fieldCode = (string)info.GetValue("_fieldCode", typeof(string));
			IsEqual = (bool)info.GetValue("IsEqual", typeof(bool));
			IsTable = (bool)info.GetValue("IsTable", typeof(bool));
			IsDate = (bool)info.GetValue("IsDate", typeof(bool));
			NoLike = (bool)info.GetValue("NoLike", typeof(bool));
			MaxFieldID = info.GetInt32("MaxFieldID");
			_maxFieldType = info.GetInt32("_maxFieldType");


			int ValueCount = info.GetInt32("Count");
			// With a stored count of zero, Values is an empty list, so Add still works.
			Values = new ArrayList();
			if (ValueCount > 0)
			{
				for (int i = 0; i < ValueCount; i++)
				{
					object from = info.GetValue("From" + i.ToString(), typeof(object));
					object to = info.GetValue("To" + i.ToString(), typeof(object));
					Values.Add(new ValuesRange(from, to));
				}
			}
		}

		/// <summary>
		/// From and To are written through their quoting getters, as strings, under keys From0,
		/// To0, From1 and so on, up to the stored Count.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			int ValueCount;

			info.AddValue("Conditions", Conditions);
			info.AddValue("FieldName", FieldName);
			info.AddValue("_fieldCode", _fieldCode);
			info.AddValue("IsEqual", IsEqual);
			info.AddValue("IsTable", IsTable);
			info.AddValue("IsDate", IsDate);
			info.AddValue("NoLike", NoLike);
			ValueCount = Count;
			info.AddValue("Count", ValueCount);
			info.AddValue("MaxFieldID", MaxFieldID);
			info.AddValue("_maxFieldType", _maxFieldType);
			if (ValueCount > 0)
			{
				for (int i = 0; i < ValueCount; i++)
				{
					info.AddValue("From" + i.ToString(), ((ValuesRange)Values[i]).From.ToString());
					info.AddValue("To" + i.ToString(), ((ValuesRange)Values[i]).To.ToString());
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Deserializes to the shared instance from GetValueSet, whose Values list is null, and never
	/// builds a new object.
	/// </summary>
	[Serializable()]
	public sealed class ValueSetSerializationHelper : IObjectReference
	{
		public object GetRealObject(StreamingContext context)
		{
			return ValueSet.GetValueSet();
		}
	}

	/// <summary>
	/// One From/To pair. A To that is empty, or only a pair of quotes, means a single value rather
	/// than a range.
	/// </summary>
	public class ValuesRange
	{
		public const string DisplaySeparator = " TO ";
		public const char ValueSeparator = '|';

		private System.Object _from;
		private System.Object _to;

		/// <summary>
		/// Reads give the value as a string in single quotes, while the raw object stays in _from.
		/// </summary>
		public System.Object From
		{
			set
			{
				_from = value;
			}
			get
			{
				return Quote(_from.ToString());
			}
		}

		public System.Object To
		{
			set
			{
				_to = value;
			}
			get
			{
				return Quote(_to.ToString());
			}
		}

		public System.Object NonQuotedFrom
		{
			get
			{
				return Unquote(_from.ToString());
			}
		}

		public System.Object NonQuotedTo
		{
			get
			{
				return Unquote(_to.ToString());
			}
		}

		public ValuesRange(System.Object _From, System.Object _To)
		{
			From = _From;
			To = _To;
		}

		/// <summary>
		/// Examples: abc becomes 'abc', 'abc' is returned unchanged, and an empty string stays
		/// empty, so an unset To never becomes ''.
		/// </summary>
		private string Quote(string text)
		{
			if (text.Length > 0)
			{
				if (text.Substring(0, 1) == "'" && text.Substring(text.Length - 1, 1) == "'")
				{
					return text;
				}
				return "'" + text + "'";
			}
			return "";
		}

		/// <summary>
		/// Strips one pair of outer quotes: 'abc' becomes abc, and a lone ' becomes an empty
		/// string.
		/// </summary>
		private string Unquote(string text)
		{
			if (text.Length > 0)
			{
				if (text.Substring(0, 1) == "'" && text.Substring(text.Length - 1, 1) == "'")
				{
					return text.Length > 1 ? text.Substring(1, text.Length - 2) : "";
				}
				return text;
			}
			return text;
		}

		public bool IsToSet()
		{
			return (NonQuotedTo.ToString() != "");
		}

		public string DisplayString()
		{
			if (IsToSet())
			{
				return From.ToString() + DisplaySeparator + To.ToString();
			}
			return From.ToString();
		}

		/// <summary>
		/// Gives the pipe-joined form that ResolveValue splits again, such as '1'|'5'.
		/// </summary>
		public string ValueString()
		{
			if (IsToSet())
			{
				return From.ToString() + ValueSeparator + To.ToString();
			}
			return From.ToString();
		}

		/// <summary>
		/// Splits at the first pipe only, so x|y|z gives From x and To y|z. Text with no pipe
		/// clears To.
		/// </summary>
		public void ResolveValue(string valueString)
		{
			string[] vio = valueString.Split(new char[] { ValueSeparator }, 2);
			if (vio.Length > 1)
			{
				From = vio[0];
				To = vio[1];
			}
			else
			{
				From = vio[0];
				To = "";
			}
		}
	}
}
