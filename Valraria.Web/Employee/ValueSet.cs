using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee
{
    /// <summary>
    /// Definition of strongly typed Serializable object to hold a field-value pair set.  
    /// This object can hold a min-max range for non equality conditions, or the same value for
    /// each member of the set for equality conditions.
    /// </summary>
    [Serializable]
    public class ValueSet : ISerializable
    {
        private int m_iFieldType;
        private String m_sFieldCode;
        public bool DoMatchAll;
        
        public const bool MatchAll = true;
        public const bool MatchOneOrMore = false;

        public bool IsEqual;
        public bool IsTable;
        public bool IsDate;
        public bool IsRange;
        public bool NoLike;
        public bool IsAbEntryKey;
        public bool IsBoolean;
        public string[] BoolItems;
        public int MaxFieldID; 
        public string FieldName;
        public bool IsNumeric;


        
        public ArrayList Values; 

		//ctor
        public ValueSet(MaxField maxField, StrResourceMgr m_StrResMgr)
        {
            IsEqual = true;
            DoMatchAll = MatchOneOrMore;
            m_iFieldType = maxField.Type;
            MaxFieldID = maxField.ID;
            FieldName = maxField.Label;
            FieldCode = maxField.Key;
            IsDate = maxField.IsDate;
            IsRange = maxField.DoMakeRangeFromPrevious || maxField.IsNumeric;
            IsNumeric = maxField.IsNumeric;
            IsAbEntryKey = maxField.IsAbEntryKey;
            IsBoolean = maxField.IsBoolean;
            if (IsBoolean)
            {
                BoolItems = ((MaxBooleanField)maxField).Items;
            }
            NoLike = maxField.NoLike;
            if (maxField.Type == 2) // table field
            {
                IsTable = true;
            }
            else
            {
                IsTable = false;
            }
            if (maxField.Definition != null)
            {
                if (maxField.Definition.DataType == Valraria.Data.FieldDefinition.FieldDataType.tstring)
                {
                    IsTable = true; /* Choice: Multiple value UDF, TABLE is not always set on the definition */
                }
                else
                {
                    IsTable = false;
                }
            }

            Values = new ArrayList();

            if ((FieldName.ToUpper() == "PRODUCTS/SERVICES") ||
                (FieldName.ToUpper() == "PRODUCTS / SERVICES"))
            {
                FieldName = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV");
            }
            else if (FieldName.ToUpper() == "CATEGORIES")
            {
                FieldName = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
            }
        }

        public string FieldCodeClean
        {
            get
            {
                return m_sFieldCode;
            }
        }

        public string FieldCode
        {
            get
            {
                string keyConstruction = "{0}";
                if (m_iFieldType == 1) // UDF field
                    keyConstruction = "UDF, \"{0}\""; //always use the Composite UDF format "UDF, \"SR:DATE\""
                return string.Format(keyConstruction, this.m_sFieldCode);
            }
            set
            {
                m_sFieldCode = value;
            }
        }

        /// <summary>
        /// Returns the number of ValueRanges in the set
        /// </summary>
        public int Count
        {
            get
            {
                if (Values == null)
                    return 0;
                return Values.Count;
            }
        }

        /// <summary>
        /// Adds a new field-value pair to the set
        /// </summary>
        public void Add(object From, object To)
        {
            Values.Add(new ValueRange(From, To));
        }

        /// <summary>
        /// Removes all field-value pairs from the set
        /// </summary>
        public void RemoveAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Changes the values of the index'th field-value pair
        /// </summary>
        public void Change(int index, object From, object To)
        {
            if ((index > -1) && (index < Count))
                Values[index] = new ValueRange(From, To);
        }

        /// <summary>
        /// Removes a field-value pair from the set
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            if ((index > -1) && (index < Count))
                Values.RemoveAt(index);
        }

        /// <summary>
        /// Sets the matching condition of the set to 'ALL' (true) or one-or-more (false)
        /// </summary>
        /// <param name="Condition"></param>
        public void SetConditions(bool Condition)
        {
            this.DoMatchAll = Condition;
        }


        /// <summary>
        /// Builds the text of the set for list box display, cut to 80 characters
        /// </summary>
        public string BuildListItem() // get list item for list box display
        {
            string sConstructed = this.FieldName + (this.IsEqual ? " = " : " <> ");
            for (int i = 0; i < this.Count; ++i)
            {
                ValueRange vr = (ValueRange)Values[i];
                string sAppend = vr.DisplayString(this.IsNumeric, this.IsBoolean, this.BoolItems);
                if (m_iFieldType == 2 || IsBoolean || IsTable || IsAbEntryKey ||
                    String.Compare(vr.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
                    sAppend = vr.From.ToString();
                else if (MxSearchString.IsPredefinedDateConstant(vr.NonQuotedFrom))
                    sAppend = string.Format("'{0}'", SearchStringParser.GetPredefinedDateText(vr.NonQuotedFrom)); // need both delimiters (quotes) to signify that this is a date constant
                sConstructed += sAppend;
                if (i < this.Count - 1)
                    sConstructed += DoMatchAll ? " AND " : " OR ";
            }
            return sConstructed.Length > 80 ? sConstructed.Substring(0, 80) + "..." : sConstructed;
        }

        //ctor
        public ValueSet(Boolean DoMatchAllParameter)
        {
            DoMatchAll = DoMatchAllParameter;
            Values = new ArrayList();
        }

        private static readonly ValueSet theOneObject = new ValueSet();

        private ValueSet()
        {
        }

        public static ValueSet GetValueSet()
        {
            return theOneObject;
        }

        private ValueSet(SerializationInfo info, StreamingContext context)
        {

            DoMatchAll = (bool)info.GetValue("DoMatchAll", typeof(bool));
            FieldName = (string)info.GetValue("FieldName", typeof(string));
            m_sFieldCode = (string)info.GetValue("m_sFieldCode", typeof(string));
            IsEqual = (bool)info.GetValue("IsEqual", typeof(bool));
            IsTable = (bool)info.GetValue("IsTable", typeof(bool));
            IsDate = (bool)info.GetValue("IsDate", typeof(bool));
            IsNumeric = (bool)info.GetValue("IsNumeric", typeof(bool));
            IsRange = (bool)info.GetValue("IsRange", typeof(bool));
            this.IsAbEntryKey = (bool)info.GetValue("IsAbEntryKey", typeof(bool));
            this.IsBoolean = (bool)info.GetValue("IsBoolean", typeof(bool));
            this.NoLike = (bool)info.GetValue("NoLike", typeof(bool));
            MaxFieldID = info.GetInt32("MaxFieldID");
            m_iFieldType = info.GetInt32("m_iFieldType");

            int count = info.GetInt32("Count");
            Values = new ArrayList();
            if (count > 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    object f = info.GetValue("F" + i.ToString(), typeof(object));
                    object t = info.GetValue("T" + i.ToString(), typeof(object));
                    Values.Add(new ValueRange(f, t));
                }
            }
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("DoMatchAll", DoMatchAll);
            info.AddValue("FieldName", FieldName);
            info.AddValue("m_sFieldCode", this.m_sFieldCode);
            info.AddValue("IsEqual", IsEqual);
            info.AddValue("IsTable", IsTable);
            info.AddValue("IsDate", IsDate);
            info.AddValue("IsNumeric", IsNumeric);
            info.AddValue("IsRange", IsRange);
            info.AddValue("IsAbEntryKey", this.IsAbEntryKey);
            info.AddValue("IsBoolean", this.IsBoolean);
            info.AddValue("NoLike", this.NoLike);
            info.AddValue("Count", Count);
            info.AddValue("MaxFieldID", this.MaxFieldID);
            info.AddValue("m_iFieldType", this.m_iFieldType);
            if (Count > 0) // if the collection is not empty, we need to save all it members
            {
                for (int i = 0; i < this.Count; ++i)
                {
                    info.AddValue("F" + i.ToString(), ((ValueRange)Values[i]).From.ToString());
                    info.AddValue("T" + i.ToString(), ((ValueRange)Values[i]).To.ToString());
                }
            }
        }
    }

    [Serializable]
    public sealed class ValueSetSerializationHelper : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            // This is needed cause we don't want to really create a new 
            // theOneObject if it already exists
            return ValueSet.GetValueSet();
        }
    }


    /// <summary>
    /// Object for holding a field-value pair (non-serializable)
    /// </summary>
    public class ValueRange
    {
        public const string DisplaySeparator = " TO ";
        public const char ValueSeparator = '|';
        
        private object m_oFrom;
        private object m_oTo;

        string QuoteChar = "'";

        /// <summary>
        /// QUOTED property, For scripting out this item, if it's a string we need to begin and end with a QUOTE
        /// </summary>
        public string From
        {
            set { m_oFrom = value; }
            get { return Quote(m_oFrom as string); }
        }

        /// <summary>
        /// QUOTED property, For scripting out this item, if it's a string we need to begin and end with a QUOTE
        /// </summary>
        public string To
        {
            set { m_oTo = value; }
            get { return Quote(m_oTo as string); }
        }

        /// <summary>
        /// The value 'as is' (non-wrapped in quotes).
        /// </summary>
        public string NonQuotedFrom
        {
            get { return Unquote(m_oFrom as string); }
        }

        /// <summary>
        /// The 'To' property as it was set 
        /// </summary>
        public string NonQuotedTo
        {
            get { return Unquote(m_oTo as string); }
        }

		//ctor
		public ValueRange(Object RangeFrom, Object RangeTo)
		{
            From = RangeFrom.ToString();
            To = RangeTo.ToString();
		}

        //returns true if the range has a 'To' value
        public Boolean IsToSet()
        {
            return NonQuotedTo != String.Empty;
        }

        /// <summary>
        /// Returns the ValueRange as a display string with separator.
        /// </summary>
        /// <returns>String containing the ValueRange</returns>
        public string DisplayString()
        {
            return DisplayString(false,false, null);
        }

        public string DisplayString(bool IsNumeric)
        {
            return DisplayString(IsNumeric, false, null);
        }

        public string DisplayString(bool IsNumeric, bool IsBoolean,string[] boolItems)
        {
            string from = this.From;
            if(IsNumeric)
            {
                try
                {
                    double d = Convert.ToDouble(this.NonQuotedFrom);
                    from = String.Format("{0:N}", d);
                }catch
                { 
                    //not much to do here, start date must not be numeric
                }
            }
            if (IsBoolean)
            {
                int iIndex = 0;
                try
                {
                      iIndex = Convert.ToInt32(this.NonQuotedFrom);
                    
                }catch{}
                from = String.Format("'{0}'", boolItems[iIndex]);//should prob be in resource
            }

            if (this.IsToSet())
            {
                string to = this.To;
                if (IsNumeric)
                {
                    try
                    {
                        double d = Convert.ToDouble(this.NonQuotedTo);
                        to = String.Format("{0:N}", d);
                    }
                    catch { }
                }
                if (IsBoolean)
                {
                    int iIndex = 0;
                    try
                    {
                        iIndex = Convert.ToInt32(this.NonQuotedTo);
                    }
                    catch { }
                    to = String.Format("'{0}'", boolItems[iIndex]);
                }
                if (to == from)
                {
                    return from;
                }
                return from + ValueRange.DisplaySeparator + to;
            }

            if (from.Contains(MxSearchString.NoValueAssignedCode))
            {
                return String.Format("'{0}'", MxSearchString.NoValueAssignedValue);
            }

            return from;
        }

        /// <summary>
        /// Returns the ValueRange in the form From[Separator]To.
        /// </summary>
        /// <returns>String with the ValueRange in the form From[Separator]To</returns>
        public string ValueString()
        {
            if (this.IsToSet())
            {
                return From + ValueSeparator + To;
            }
            return From;
        }

        /// <summary>
        /// Parses the valueString as returned from ValueString method above.
        /// </summary>
        /// <param name="valueString">A string in the form of From[Separator]To</param>
        public void ResolveValue(string valueString)
        {
            string[] values = valueString.Split(new char[] { ValueSeparator }, 2);

            if (values.Length > 1)
            {
                this.From = values[0];
                this.To = values[1];
            }
            else
            {
                this.From = values[0];
                this.To = String.Empty;
            }
        }

        private string Quote(string Text)
        {
            if (Text == null || Text == string.Empty)
                return string.Empty;

            if (Text.Substring(0, 1) == QuoteChar && Text.Substring(Text.Length - 1, 1) == QuoteChar)
                return Text;

            return QuoteChar + Text + QuoteChar;
        }
        
        private string Unquote(string Text)
        {
            if (Text == null || Text.Length < 2)
                return Text;

            if (Text.Substring(0, 1) == QuoteChar && Text.Substring(Text.Length - 1, 1) == QuoteChar)
                return Text.Substring(1, Text.Length - 2);

            return Text;
        }
    }
}
